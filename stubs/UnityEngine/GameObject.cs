// Stand-in, not Unity: the part of UnityEngine.GameObject that src/ and the host use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();
        bool active = true;

        // A new object is alive in the scene, unless the host makes it a prefab (Host.Prefab).
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Unity runs Awake at once on an active object; this stub only adds the component, leaving
        /// Awake to a scene load or Instantiate.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T found = c as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }
}
