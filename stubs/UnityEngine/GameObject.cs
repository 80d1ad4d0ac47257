// Stand-in for the UnityEngine engine (not the engine): GameObject, Component, Behaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        internal bool active = true;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, Engine.buildingAssets) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            if (!asset) Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            !destroyed && !isAsset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Propagate(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Engine.Attach(c, this);
            if (c is MonoBehaviour m && Engine.suppress == 0 && activeInHierarchy) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() where T : class => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject g, List<T> found) where T : class
        {
            if (!g.activeInHierarchy && !g.isAsset) return;
            found.AddRange(g.GetComponents<T>());
            foreach (Transform child in g.transform) Collect(child.gameObject, found);
        }

        // Active scene objects only.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : class => owner.GetComponentsInChildren<T>();

        internal Component CopyOnto(GameObject target)
        {
            var c = (Component)MemberwiseClone();
            c.Fresh();
            Engine.Attach(c, target);
            return c;
        }

        // Resets what a copy must not share with its original.
        internal virtual void Fresh() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
