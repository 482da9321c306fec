/*
 * Asset listing sound clips, each tagged with a type string and a playback volume.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundAsset : ScriptableObject 
{
	public List<SoundUnit> soundunits;
}
[System.Serializable]
public class SoundUnit
{
	public string soundtype;
	public AudioClip clip;
	public float volume;
}
