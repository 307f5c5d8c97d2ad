/*
 * Plays the xdd sound effects the same way: Start stores the instance in Static, and each play
 * method returns early when DalmebexGameAudioManager reports sound off, else applies
 * GameBgMusicManager's sound volume and plays its AudioSource. The kill02 sound is the exception:
 * toPlayXddkill02 only schedules toPlayXddKill02True one second later, so the sound check and the
 * volume are read at that moment rather than at the call.
 */
using UnityEngine;

public class xiaoDaiDaiMusic : MonoBehaviour {
	public static xiaoDaiDaiMusic Static;
	public AudioSource xddatkAudio;
	public AudioSource xddhurtAudio;
	public AudioSource xddjumpAudio;
	public AudioSource xddkill01Audio;
	public AudioSource xddkill02Audio;
	public AudioSource xddstunt;

	// Use this for initialization
	void Start () {
		Static = this;
	}
	
	public void toPlayXddatk(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddatkAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		xddatkAudio.Play();
	}

	public void toPlayXddhurt(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddhurtAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		xddhurtAudio.Play();
	}

	public void toPlayXddjump(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddjumpAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		xddjumpAudio.Play();
	}

	public void toPlayXddkill01(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddkill01Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		xddkill01Audio.Play();
	}

	public void toPlayXddkill02(){
		// Invoke finds the target by its string name and waits in scaled time; each call queues
		// its own play, so two calls within one second play the sound twice.
		Invoke("toPlayXddKill02True",1.0f);
	}

	public void toPlayXddKill02True(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddkill02Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		xddkill02Audio.Play();
	}

	public void toPlayXddstunt(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		xddstunt.volume = GameBgMusicManager.Static.getSoundVolume();
		xddstunt.Play();
	}
}
