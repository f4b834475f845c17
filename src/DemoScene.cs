/*
 * Wires two buttons that tilt the main camera to 45 or 90 degrees about its local x axis. The
 * camera's y and z rotation are kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoScene : MonoBehaviour
{
    public Button btn45, btn90;
    // Start is called before the first frame update
    void Start()
    {
        // The camera transform is captured once in Start, so both listeners act on that camera.
        Transform camT = Camera.main.transform;
        btn45.onClick.AddListener(() => SetXRotation(camT, 45));
        btn90.onClick.AddListener(() => SetXRotation(camT, 90));
    }

    void SetXRotation(Transform t, float angle)
    {
        t.localEulerAngles = new Vector3(angle, t.localEulerAngles.y, t.localEulerAngles.z);
    }
}
