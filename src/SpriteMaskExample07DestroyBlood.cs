/*
 * Fades the sprite's alpha from 1 to 0 over three seconds, then destroys its GameObject.
 */
using UnityEngine;

public class SpriteMaskExample07DestroyBlood : MonoBehaviour
{
	private float startTime;
	public SpriteRenderer sr;
	
	void Start () {
		startTime = Time.time;
	}
	
	void Update () {
		// For example, 1.5 seconds after Start gives progress 0.5 and alpha 0.5.
		float progress = (Time.time - startTime) / 3f;
		if(progress > 1f){
			enabled = false;
			GameObject.Destroy(this.gameObject);
		}else{
			sr.color = new Color(1f, 1f, 1f, 1f - progress);
		}
	}
}
