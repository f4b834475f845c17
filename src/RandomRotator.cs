/*
 * Gives the Rigidbody a random spin at start of up to tumble radians per second.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour {

    [SerializeField]
    private float tumble;

    void Start () {
		GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * tumble;
    }
}
