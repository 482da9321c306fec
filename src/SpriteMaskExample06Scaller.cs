/*
 * Squashes and stretches target: x and y scale swing oppositely between 0.8 and 1.2.
 */
using UnityEngine;

public class SpriteMaskExample06Scaller : MonoBehaviour
{
	public Transform target;
	
	void Update () {
		float work = 0.2f*Mathf.Sin(Time.time);
		target.localScale = new Vector3(1f - work, 1f + work, 0);
	}
}
