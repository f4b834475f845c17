// Stand-in, not Unity: position and hierarchy without rotation or scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain field that returns what was set; Unity derives it from the rotation, so a set
        /// -10 reads back as 350.
        /// </summary>
        public Vector3 localEulerAngles;
        Vector3 localPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        // World position; moving a parent moves its children.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting it keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }
}
