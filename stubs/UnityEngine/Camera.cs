// Stand-in, not Unity: a camera that looks straight down.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first active camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // Screen point (x, y) is the ray down from (x, camera height, y), so it names the world x, z under it.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
        }
    }
}
