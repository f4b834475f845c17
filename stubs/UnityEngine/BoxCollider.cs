// Stand-in, not Unity: a box of the given size centred on its object.
using System;

namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Hit(Ray ray, out float distance)
        {
            Vector3 min = transform.position - size / 2, max = transform.position + size / 2;
            float near = 0, far = Mathf.Infinity;
            bool hit = Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
                && Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
                && Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far);
            distance = near;
            return hit;
        }

        // Narrows the ray's span [near, far] to where it is between min and max on one axis.
        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
