/*
 * Watches a slider every frame; once its value passes 0.95, it sends sliderfullaction and snaps
 * the slider back to 0, so the action fires once per crossing.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class SlideerGoes : MonoBehaviour {

	public Slider slidera;
	public Action sliderfullaction=()=>{};
	void Start () {
	
	}
	
	void LateUpdate () {
	
		if(slidera.value>0.95f && sliderfullaction!=null)
		{
			
			EventSender.SendEvent(sliderfullaction);
			slidera.value=0f;
		}
	}
}
