/*
 * Component with an empty enable handler, so enabling it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckIfSoundShouldPlay : MonoBehaviour 
{
	void OnEnable()
	{
	}
}
