/*
 * Plays six one-shot sound effects, one AudioSource per public method. Start publishes the
 * instance through the static Static field so other scripts can reach it without holding a
 * reference. Each play method returns silently when DalmebexGameAudioManager reports sound off.
 * Otherwise it copies GameBgMusicManager's current sound volume onto its source and plays it, so a
 * volume change applies from the next play.
 */
using UnityEngine;

public class feiFeiMusic : MonoBehaviour {
	public static feiFeiMusic Static;
	public AudioSource ffatkAudio;
	public AudioSource ffhurtAudio;
	public AudioSource ffjumpAudio;
	public AudioSource ffkill01Audio;
	public AudioSource ffkill02Audio;
	public AudioSource ffstunt;

	// Use this for initialization
	void Start () {
		// Assigned in Start, so Static stays null until this component's first Start has run; with
		// several instances, the last one to start wins.
		Static = this;
	}
	
	public void toPlayFfatk(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffatkAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		ffatkAudio.Play();
	}

	public void toPlayFfhurt(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffhurtAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		ffhurtAudio.Play();
	}

	public void toPlayFfjump(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffjumpAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		ffjumpAudio.Play();
	}

	public void toPlayFfkill01(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffkill01Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		ffkill01Audio.Play();
	}

	public void toPlayFfkill02(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffkill02Audio.volume = GameBgMusicManager.Static.getSoundVolume();
		ffkill02Audio.Play();
	}

	public void toPlayFfstunt(){
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen()){
			return;
		}
		ffstunt.volume = GameBgMusicManager.Static.getSoundVolume();
		ffstunt.Play();
	}
}
