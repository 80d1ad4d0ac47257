// Stand-in for the UnityEngine engine (not the engine): object lifetime, Destroy and Instantiate.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Uses the short type name, giving "Player (GameObject)"; Unity gives the full one, as in
        /// "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        // Takes effect at the end of the frame, or once the delay has passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!(obj is null))
                Engine.doomed.Add((obj, Engine.time + t));
        }

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Copy(original, position, rotation);

        // Copies the whole hierarchy; fields that point into it point to the copy's counterparts.
        private static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Engine.suppress++;
            GameObject copy = CopyTree(source, null, map);
            foreach (Object made in map.Values)
                if (made is Component c && !(c is Transform))
                    Remap(c, map);
            Engine.suppress--;
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) Engine.Propagate(copy, true);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(g.name, false) { tag = g.tag, layer = g.layer, active = g.active };
            map[g] = c;
            map[g.transform] = c.transform;
            c.transform.SetParent(parent, false);
            c.transform.localPosition = g.transform.localPosition;
            c.transform.rotation = g.transform.rotation;
            c.transform.localScale = g.transform.localScale;
            foreach (Component k in g.components)
                if (!(k is Transform))
                    map[k] = k.CopyOnto(c);
            foreach (Transform child in g.transform)
                CopyTree(child.gameObject, c.transform, map);
            return c;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (System.Type t = c.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object counterpart))
                        f.SetValue(c, counterpart);
        }
    }
}
