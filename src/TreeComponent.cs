/*
 * Gives an object a public method that destroys its whole GameObject.
 */
using UnityEngine;

public class TreeComponent : MonoBehaviour {
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}
