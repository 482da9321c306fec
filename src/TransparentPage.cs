/*
 * Overlay that hides itself once hidedobject has stayed active for more than ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TransparentPage : TargetBaseViewer<TransparentPage> {
	
	private float timer;
	
	protected override void Show (TransparentPage page)
	{
		base.Show (this);		
		// Resetting on every show makes the ten seconds count from the latest show, not the first.
		timer=0f;
	}
	private void LateUpdate()
	{
		if(hidedobject.activeSelf){
			timer+=Time.deltaTime;
			if(timer>10f){
				timer=0f;
				this.Hide();
			}
		}
	}
	
}
