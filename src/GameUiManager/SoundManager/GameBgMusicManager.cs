/*
 * Plays the background tracks (normal, boss warning, boss and win) and scales them, and sound
 * effects, by local rates on top of the volumes from DalmebexGameAudioManager. The normal and boss
 * tracks are picked from the two inspector lists by the current stage whenever they are played or
 * their rate is set. Play and stop calls do nothing while that manager reports music as off, and
 * videoSeeBegin and videoSeeEnd mute everything around a video and then restore it.
 */
using UnityEngine;
using System.Collections.Generic;
using mygame;

public class GameBgMusicManager : MonoBehaviour
{
	public static GameBgMusicManager Static;
	private AudioSource normalBgMusic;
	public AudioSource bossWarningMusic;
	private AudioSource bossBgMusic;
	public AudioSource winBgMusic;
	private float bgRate;
	private float soundRate;
	/// <summary>
	/// Holds soundRate while a video mutes it; calling videoSeeBegin twice before videoSeeEnd saves
	/// 0 here, so the end call would restore 0.
	/// </summary>
	private float soundRateTemp;

	public List<AudioSource> bgMusicList = new List<AudioSource> ();
	public List<AudioSource> bossMusicList = new List<AudioSource> ();

	void Start ()
	{
		Static = this;
		bgRate = 1;
		soundRate = 1;
	}

	public void toCloseMusicAndSound ()
	{
		toStopAllMusicAndSound ();
		bgRate = 0;
		soundRate = 0;
	}

	public void toRefreshBgMusicAndBossMusic ()
	{
		int currentStage = DalmebexGameSaveManager.Static.getCurrentStage ();
		// For stage 7, the boss index is 7 % 3 = 1 and the background index is (6 / 5) % 6 = 1.
		// The background changes every five stages and wraps after thirty, so bgMusicList needs
		// six entries and bossMusicList needs three.
		int bossIndex = currentStage % 3;
		bossBgMusic = bossMusicList [bossIndex];
		int bgIndex = (currentStage - 1) / 5 % 6;
		normalBgMusic = bgMusicList [bgIndex];
	}

	public float getSoundVolume ()
	{
		return DalmebexGameAudioManager.Static.getSoundVolume () * soundRate;
	}

	public void setSoundRate (float valueP)
	{
		soundRate = valueP;
	}

	public void setMusicRate (float valueP)
	{
		// Refreshes first so the stage-based tracks are assigned before their volumes are set.
		toRefreshBgMusicAndBossMusic ();
		bgRate = valueP;
		normalBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossWarningMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		winBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
	}

	public void toPlayBgMusicNormal ()
	{
		toRefreshBgMusicAndBossMusic ();
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		normalBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		normalBgMusic.Play ();
	}

	public void toStopBgMusicNormal ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		normalBgMusic.Stop ();
	}

	public void toPlayBossWarning ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		bossWarningMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossWarningMusic.Play ();
	}

	public void toStopBossWarning ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		bossWarningMusic.Stop ();
	}

	public void toPlayBossBgMusic ()
	{
		toRefreshBgMusicAndBossMusic ();
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		bossBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossBgMusic.Play ();
	}
	
	public void toStopBossBgMusic ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		bossBgMusic.Stop ();
	}

	public void toPlayWinBgMusic ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		winBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		winBgMusic.Play ();
	}
	
	public void toStopWinBgMusic ()
	{
		if (!DalmebexGameAudioManager.Static.getIsBgMusicOpen ()) {
			return;
		}
		winBgMusic.Stop ();
	}

	public void toStopAllMusicAndSound ()
	{
		toStopBgMusicNormal ();
		toStopBossBgMusic ();
		toStopBossWarning ();
		toStopWinBgMusic ();
		// The flags are cleared only after the stop calls, because each stop returns early once
		// music is marked off.
		DalmebexGameAudioManager.Static.setIsBgMuiscOpen (false);
		DalmebexGameAudioManager.Static.setIsSoundOpen (false);
	}

	public void videoSeeBegin ()
	{
		normalBgMusic.volume = 0;
		bossWarningMusic.volume = 0;
		bossBgMusic.volume = 0;
		winBgMusic.volume = 0;
		soundRateTemp = soundRate;
		soundRate = 0;
	}
	
	public void videoSeeEnd ()
	{
		normalBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossWarningMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		bossBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		winBgMusic.volume = DalmebexGameAudioManager.Static.getBgMusicVolume () * bgRate;
		soundRate = soundRateTemp;
	}
}
