/*
 * Fills a slider from 0 toward 1 at speed units per second. Once the fill passes 0.95, it sends
 * receiveslideroffaction on every fixed step until the fill reaches 1.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class SliderFill : MonoBehaviour {

	public Slider slider;
	public Action receiveslideroffaction=()=>{};
	public float speed=0.01f;
	private float fillamount;
	void OnEnable(){
		fillamount=0f;
	}

	void FixedUpdate () 
	{
		if(fillamount < 1f)
        { 
			// Inside FixedUpdate, Time.deltaTime equals the fixed step. With a 0.02 step and speed
			// 0.01, the fill grows 0.0002 per step and takes about 100 seconds to reach 1.
			fillamount += Time.deltaTime*speed;
			slider.value=fillamount;
			if(receiveslideroffaction!=null  && fillamount>0.95f){
				EventSender.SendEvent(receiveslideroffaction);
			}
        }
	}
	public void CloseFillAnimation(Action handler=null){
		if(slider.value>0.98f){
			EventSender.SendEvent(handler);
		}
	}
}
