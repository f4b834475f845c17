// Stand-in, not Unity: only the identity rotation, which is all src/ passes.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }
}
