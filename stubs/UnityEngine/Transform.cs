// Stand-in for the UnityEngine engine (not the engine): Transform. Rotation and scale do not act on children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// No public setter in this stub; in Unity assigning parent re-parents the transform as
        /// SetParent does, keeping its world position.
        /// </summary>
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public int childCount => children.Count;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion by = Quaternion.Euler(eulers);
            rotation = relativeTo == Space.Self ? rotation * by : by * rotation;
        }

        // Iterates over a copy, so a loop may re-parent or destroy children.
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
