/*
 * Plays, stops and mutes one-shot sounds by type name for the other pages, which reach it through
 * three public Action fields. Start subscribes the private handlers to those actions and adds one
 * AudioSource per SoundAsset unit to the audiosource object. A type string is resolved first to
 * that unit's clip, then to the first source whose clip has the same name.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SoundPage : TargetBaseViewer<SoundPage> {

	public List<AudioSource> audiosources=new List<AudioSource>();
	public SoundAsset soundasset;
	public GameObject audiosource;
	public Action<string> playsoundbystate=(string a)=>{};
	public Action<bool> soundmuteaction=(bool a)=>{};
	public Action<string> stopsoundbystateaction=(string a)=>{};

	void Start()
	{
		// The actions start as empty lambdas, so they are never null; events sent before this
		// Start runs reach no handler.
		playsoundbystate+=PlaySoundByAction;
		soundmuteaction+=SoundMuteAction;
		stopsoundbystateaction+=StopSoundByStateAction;
		for(int  i=0;i<soundasset.soundunits.Count;i++)
		{
			AudioSource source;
			source=audiosource.AddComponent<AudioSource>();
			source.mute=false;
			source.clip=soundasset.soundunits[i].clip;
			source.loop=false;
			source.playOnAwake=false;
			source.volume=soundasset.soundunits[i].volume;
			audiosources.Add(source);
		}
	}

	private void SoundMuteAction(bool ismute)
	{
		this.MuteAllSounds(ismute);
	}
	
	private void PlaySoundByAction(string type)
	{
		this.PlaySoundByState(type);
	}

	private void MuteAllSounds(bool ismute)
	{
		foreach(AudioSource source in audiosources)
		{
			source.mute=ismute;
		}
	}

	private void PlaySoundByState(string type)
	{
		AudioSource audiosource=GetAudioSource(type);
		if(audiosource!=null)
		{
			// Stopping before playing restarts the clip from its beginning when the same type is
			// requested again while it still plays.
			audiosource.Stop();
			audiosource.Play();
		}
		
	}

	private void StopSoundByStateAction(string type)
	{
		this.StopSoundByState(type);
	}
	
	private void StopSoundByState(string type)
	{
		AudioSource audiosource=GetAudioSource(type);
		if(audiosource!=null)
		{
			audiosource.Stop();
		}
		
	}

	private AudioSource GetAudioSource(string type)
	{
		// An unknown type gives a null clip name, and Equals(null) is false for every source, so
		// Find returns null and nothing plays or stops.
		string clipname=GetAudioClipByState(type)?.name;
		return audiosources.Find(
			
				x=>x.clip.name.Equals(clipname)
			);
	}

	private AudioClip GetAudioClipByState(string type)
	{
		// An unknown type makes Find return null, and then no clip is returned.
		AudioClip clip=soundasset.soundunits.Find(
			
				x=>x.soundtype.Equals(type)
			)?.clip;
		if(clip!=null)
		{
			return clip;
		}
		return null;
	}

	
}
