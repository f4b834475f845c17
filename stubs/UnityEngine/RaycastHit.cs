// Stand-in, not Unity: what Physics.Raycast hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public BoxCollider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }
}
