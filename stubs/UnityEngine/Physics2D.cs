// Stand-in for the UnityEngine engine (not the engine): 2D colliders, a point raycast, trigger overlaps, layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 p) => false;
        internal virtual bool Overlaps(Collider2D other) => false;
    }

    // An axis-aligned box of the given size around the object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool Contains(Vector2 p) =>
            Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;

        internal override bool Overlaps(Collider2D other) => other is BoxCollider2D b &&
            Math.Abs(b.transform.position.x - transform.position.x) <= (size.x + b.size.x) / 2 &&
            Math.Abs(b.transform.position.y - transform.position.y) <= (size.y + b.size.y) / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static bool queriesHitTriggers = true;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        private static Collider2D[] Live() => Engine.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        // With a zero direction: a point test on the layers in the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => new RaycastHit2D
        {
            collider = Live().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains(origin))
        };

        // Sends OnTriggerEnter2D to both sides of each pair of colliders that began to overlap.
        internal static void CheckTriggers()
        {
            Collider2D[] live = Live();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j]))
                        now.Add((live[i], live[j]));
            foreach (var (a, b) in now.Except(touching).ToArray())
            {
                foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Call(m, "OnTriggerEnter2D", b);
                foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Call(m, "OnTriggerEnter2D", a);
            }
            touching = now;
        }
    }

    public static class LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        private static readonly List<string> layers = new List<string>(names);

        // An unknown name is given the next free layer, as naming it in the project's settings would.
        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }
}
