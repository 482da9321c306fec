/*
 * Exposes the latest awakened instance statically and forwards a button click to card generation.
 */
using UnityEngine;

public class AdiingButtons: MonoBehaviour {
	public static AdiingButtons instance;

 void Awake ()
 {
  instance = this;
 }

 void Start () 
 {
 }
 
 public void ClickEvent () {
     _testGenerateCards.instance.OnGenerateCards();
 }
}
