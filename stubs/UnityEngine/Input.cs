// Stand-in for the UnityEngine engine (not the engine): input that the host sets before each frame, and the camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Space, W, S, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, RightShift }

    public static class Input
    {
        internal static bool held, previousHeld;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), previousKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 ever reads as pressed in this stub; Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !previousHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && previousHeld;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !previousKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !keys.Contains(key) && previousKeys.Contains(key);
    }

    // An orthographic camera: the screen's height spans twice orthographicSize world units.
    public class Camera : Behaviour
    {
        private const float orthographicSize = 5f;
        /// <summary>
        /// Fixed at 1600 by 900 pixels and an orthographic size of 5 in this stub; Unity takes them
        /// from the display and the camera.
        /// </summary>
        private const int pixelWidth = 1600, pixelHeight = 900;
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.objects
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        private float unit => 2f * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (p.x - pixelWidth / 2f) * unit, at.y + (p.y - pixelHeight / 2f) * unit, at.z + p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z));

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 at = transform.position;
            return new Vector3((p.x - at.x) / unit + pixelWidth / 2f, (p.y - at.y) / unit + pixelHeight / 2f, p.z - at.z);
        }
    }
}
