// Stand-in, not Unity: a body whose spin is stored, not simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
    }
}
