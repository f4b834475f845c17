/*
 * On each left click, raycasts from this camera. If the hit object's tag matches targetsTag, the
 * RTS camera follows it; if something else is hit, the target is cleared. Clicks that hit nothing
 * leave the target unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(RTS_Cam.RTS_Camera))]
public class TargetSelector : MonoBehaviour
{
    RTS_Cam.RTS_Camera cam;
    Camera camera;
    public string targetsTag;
    
    // Start is called before the first frame update
    void Start()
    {
        cam = gameObject.GetComponent<RTS_Cam.RTS_Camera>();
        // The attribute does not require a Camera, so one must be added to the same object.
        camera = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.transform.CompareTag(targetsTag))
                {
                    cam.SetTarget(hit.transform);
                }
                else
                {
                    cam.ResetTarget();
                }
            }
        }
    }
}
