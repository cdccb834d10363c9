/*
 * Loads one clip set, named after an enum's members, and plays it on two AudioSources added to
 * this object. SoundInit must run before any play or volume call, since those index clips and
 * source; calling it again swaps the set and reuses the sources.
 */
using UnityEngine;
using System;

// The game's sound: one set of clips (0 the menu's, 1 the game's) on two sources, BGM and EFFECT.
public class SoundManager : MonoBehaviour {
	private AudioClip[] clips;
	private AudioSource[] source;
	
	public void SoundInit(int nSet, int bgmOnOff, int sfxOnOff){
		Type clipEnum = nSet == 0 ? typeof(SOUNDCLIP_MAINMENU) : typeof(SOUNDCLIP_GAME);
		string folder = nSet == 0 ? "Sound/MainMenu/" : "Sound/Game/";
		// The enum's LAST member gives the clip count, and clip i is loaded from the resource
		// named after member i; with LAST = 3, members 0 to 2 are loaded.
		int count = (int)Enum.Parse(clipEnum, "LAST");
		
		clips = new AudioClip[count];
		for(int i = 0; i < count; i++)	clips[i] = (AudioClip)Resources.Load(folder + Enum.GetName(clipEnum, i));
		
		if(source == null){
			source = new AudioSource[2];
			source[(int)SOUND_SOURCE.BGM] = gameObject.AddComponent<AudioSource>();
			source[(int)SOUND_SOURCE.EFFECT] = gameObject.AddComponent<AudioSource>();
		}
		BGMVolume(bgmOnOff);
		EffectVolume(sfxOnOff);
	}
	
	public void Play_Bgm(int nClip){
		AudioSource bgm = source[(int)SOUND_SOURCE.BGM];
		bgm.clip = clips[nClip];
		bgm.loop = true;
		bgm.Play();
	}
	
	public void Play_Effect(int nClip){
		source[(int)SOUND_SOURCE.EFFECT].PlayOneShot(clips[nClip]);
	}
	
	public void Stop_Bgm(int nClip){
		AudioSource bgm = source[(int)SOUND_SOURCE.BGM];
		if(bgm.clip == clips[nClip])	bgm.Stop();
	}
	
	public void BGMVolume(int nOnOff){
		source[(int)SOUND_SOURCE.BGM].volume = nOnOff;
	}
	
	public void EffectVolume(int nOnOff){
		source[(int)SOUND_SOURCE.EFFECT].volume = nOnOff;
	}
	
	public void AllStop(){
		foreach(AudioSource s in source)	s.Stop();
	}
	
	public void Destroy(){
		AllStop();
		clips = null;
		// With one argument this resolves to Unity's Object.Destroy, not this method, and removes
		// the whole object with its sources.
		Destroy(gameObject);
	}
}
