/*
 * Slides target back and forth around its starting position along the max minus min offset.
 */
using UnityEngine;

public class SpriteMaskExample06Translator : MonoBehaviour
{
	public Transform target;
	public Vector2 min;
	public Vector2 max;
	private Vector2 basePosition;
	private Vector2 deltaPosition;
	
	void Start () {
		basePosition = target.localPosition;
		deltaPosition = max - min;
	}
	
	void Update () {
		// Sine keeps work within -1..1, so the position ranges over basePosition plus or minus
		// (max - min).
		float work = Mathf.Sin(Time.time);
		
		Vector2 calc = deltaPosition;
		calc.Scale(new Vector2(work, work));
		
		target.localPosition = basePosition + calc;
	}
}
