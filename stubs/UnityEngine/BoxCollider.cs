// Stand-in, not Unity: a box of the given size centred on its object.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        // The stand-in's rays go straight down: one hits the box's top when it starts above the box.
        internal bool Hit(Ray ray, out float distance)
        {
            Vector3 min = transform.position - size / 2, max = transform.position + size / 2;
            distance = ray.origin.y - max.y;
            return distance >= 0 && ray.origin.x >= min.x && ray.origin.x <= max.x && ray.origin.z >= min.z && ray.origin.z <= max.z;
        }
    }
}
