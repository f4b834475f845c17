// Stand-in, not Unity: raycasts against the live box colliders.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // Every layer is searched, layer 2 included, which Unity's default mask
            // (DefaultRaycastLayers) leaves out.
            return Raycast(ray, out hitInfo, Mathf.Infinity, ~0);
        }

        // Finds the nearest box on a layer in layerMask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject go in Host.objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                float distance;
                if (box != null && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0
                    && box.Hit(ray, out distance) && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
