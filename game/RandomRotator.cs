/*
 * Spins the rigidbody randomly on start, up to tumble radians per second.
 */
using UnityEngine;
public class RandomRotator : MonoBehaviour
{
    public float tumble;
	public Rigidbody miBody;
    void Start ()
    {
        miBody.angularVelocity = Random.insideUnitSphere * tumble;
    }
}
