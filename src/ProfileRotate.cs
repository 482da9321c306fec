/*
 * Spins the object about its Z axis by rotateangle degrees per physics step.
 */
using UnityEngine;

public class ProfileRotate : MonoBehaviour {
	public float rotateangle;
	private void Start()
	{
	}
	private void FixedUpdate()
	{
		this.transform.Rotate(Vector3.forward * this.rotateangle);
	}
}
