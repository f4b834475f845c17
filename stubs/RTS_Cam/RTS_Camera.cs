// Replacement, not the RTS camera asset: follows a target over its x and z, keeping its height.
using UnityEngine;

namespace RTS_Cam
{
    public class RTS_Camera : MonoBehaviour
    {
        // The transform followed, or null.
        public Transform target;

        public void SetTarget(Transform target)
        {
            this.target = target;
        }

        public void ResetTarget()
        {
            target = null;
        }

        void Update()
        {
            if (target != null)
            {
                transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
            }
        }
    }
}
