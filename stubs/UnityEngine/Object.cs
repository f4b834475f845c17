// Stand-in, not Unity: the part of UnityEngine.Object that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, null);
        }

        // Copies the whole hierarchy; the copy's behaviours are awake when it returns.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            copy.transform.parent = parent;
            // Only the position is set; Unity would also apply the rotation, which this stub
            // ignores.
            copy.transform.position = position;
            // Every copied script is awoken here, even on an inactive object, where Unity waits
            // until the object becomes active.
            foreach (Object o in copies.Values)
            {
                MonoBehaviour behaviour = o as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Awaken();
                }
            }
            return copy;
        }

        // Takes effect at the end of the frame, children included.
        public static void Destroy(GameObject obj)
        {
            Host.destroying.Add(obj);
        }

        // Each component is made fresh, so its field initialisers run.
        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, while Unity adds "(Clone)" to the name of the
            // copied root.
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
                }
            }
            foreach (Transform child in original.transform)
            {
                GameObject childCopy = Copy(child.gameObject, copies);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.position = copy.transform.position + (child.position - original.transform.position);
            }
            return copy;
        }

        // Public and [SerializeField] fields are copied, as Unity serialises them.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        field.SetValue(to, Map(field.GetValue(from), copies));
                    }
                }
            }
        }

        // References into the copied hierarchy point at the copy; lists become new lists.
        static object Map(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            if (value is Object && copies.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    list.Add(Map(item, copies));
                }
                return list;
            }
            return value;
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aMissing = ReferenceEquals(a, null) || a.destroyed;
            bool bMissing = ReferenceEquals(b, null) || b.destroyed;
            if (aMissing || bMissing)
            {
                return aMissing && bMissing;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }
    }
}
