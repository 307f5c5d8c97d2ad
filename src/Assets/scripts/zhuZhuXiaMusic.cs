/*
 * Plays this character's sound effects on request through the Static instance set in Start. Each
 * method does nothing when DalmebexGameAudioManager reports sound off. Otherwise it copies the
 * current sound volume from GameBgMusicManager onto its AudioSource before playing, so volume
 * changes apply from the next play.
 */
using UnityEngine;

public class zhuZhuXiaMusic : MonoBehaviour {

	public static zhuZhuXiaMusic Static;

	public	AudioSource		zzxatkAudio;
	public	AudioSource		zzxhurtAudio;
	public	AudioSource		zzxjumpAudio;
	public	AudioSource		zzxkill01Audio;
	public	AudioSource		zzxkill02Audio;
	public	AudioSource		zzxstunt;

	void Start()
	{
		Static = this;
	}

	/// <summary>
	/// AudioSource.Play restarts a clip that is already playing, so rapid calls cut off the
	/// previous sound instead of overlapping it.
	/// </summary>
	public void toPlayZzxatk()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxatkAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxatkAudio.Play();
	}
	
	public void toPlayZzxhurt()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxhurtAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxhurtAudio.Play();
	}

	public void toPlayzzxjump()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxjumpAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxjumpAudio.Play();
	}

	public void toPlayZzxkill01()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxkill01Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxkill01Audio.Play();
	}

	public void toPlayZzxkill02()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxkill02Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxkill02Audio.Play();
	}

	public void toPlayZzxstunt()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}
		
		zzxstunt.volume = GameBgMusicManager.Static.getSoundVolume();
		zzxstunt.Play();
	}
}
