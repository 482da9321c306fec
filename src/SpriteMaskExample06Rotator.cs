/*
 * Turns every transform in both arrays about Z at 10 degrees per second, one array in the opposite
 * direction.
 */
using UnityEngine;

public class SpriteMaskExample06Rotator : MonoBehaviour
{
	public Transform[] clockwise;
	public Transform[] counterclockwise;
	
	void Update () {
		float zDelta = Time.deltaTime*10f;
		for(int i=0;i<clockwise.Length;i++){
			clockwise[i].Rotate(0,0,zDelta);
		}
		for(int i=0;i<counterclockwise.Length;i++){
			counterclockwise[i].Rotate(0,0,-zDelta);
		}
	}
}
