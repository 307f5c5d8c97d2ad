/*
 * Keeps one shared instance that holds the game's background music and UI sound sources and plays
 * each one at one of two stored volumes. Awake publishes the instance through Static and loads the
 * music and effect volumes from GameDateShare. Half a second later it passes them to
 * DalmebexGameAudioManager. Each play method copies the current volume into its AudioSource just
 * before Play, so a volume change reaches effects on their next play. Hero voice lines are picked
 * at random from per-hero lists, except that a hero's first voice is always entry 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class musicManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the most recent instance to wake is the one other scripts such as
	/// jinengWidget reach through musicManager.Static.
	/// </summary>
	public static musicManager Static;
	public AudioSource StartBgMusic;
	public AudioSource UpdateBgMusic;
	public AudioSource ButtonEffect;
	public AudioSource PannelExitEffect;
	public AudioSource BeiBaoEffect;
	public AudioSource ErrorEffect;
	public AudioSource WidgetUpAndDownEffect;
	public AudioSource ZhuanbeiQHEffect;
	public AudioSource HeroUpEffect;
	public AudioSource SkillUpEffect;
	public AudioSource HuanzhuangEffect;
	public AudioSource MoneyLessEffect;

	/// <summary>
	/// Remembers the last hero voice started so the next playCurHeroVoice can stop it first and two
	/// voice lines never overlap.
	/// </summary>
	public AudioSource CurHeroVoice;
	
	/// <summary>
	/// Indexed by a random tag from 0 to 4, so each list needs at least five sources.
	/// </summary>
	public List<AudioSource> HeroVoiceList1;
	public List<AudioSource> HeroVoiceList2;
	public List<AudioSource> HeroVoiceList5;
	public List<AudioSource> HeroVoiceList11;
	public List<AudioSource> HeroVoiceList12;
	public List<AudioSource> HeroVoiceList15;

	/// <summary>
	/// Defaults of 1 are replaced by the saved values in Awake.
	/// </summary>
	public float musicVolum = 1;
	public float effectVolum = 1;
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void Awake () {
		Static = this;

		musicVolum = GameDateShare.getMusicVolum ();
		effectVolum = GameDateShare.getEffectVolum ();
		// Invoke calls the method by its string name, so renaming initMusicAndEffectVolume breaks
		// this silently. DalmebexGameAudioManager.Static is read 0.5 s after Awake, not during it.
		Invoke ("initMusicAndEffectVolume", 0.5f);
	}

	void initMusicAndEffectVolume(){
		DalmebexGameAudioManager.Static.setBgMusicVolume (musicVolum);
		DalmebexGameAudioManager.Static.setSoundVolume (effectVolum);
	}

	
	public void playStartBgMusic(){
		StartBgMusic.volume=musicVolum;
		StartBgMusic.Play();
	}

	public void playUpdateBgMusic(){
	
		UpdateBgMusic.volume=musicVolum;
		UpdateBgMusic.Play();
	}


	/// <summary>
	/// Plaies the button effect.
	/// 播放点击效果
	/// </summary>
	public void playButtonEffect(){
	
		print("playButtonEffect");
		ButtonEffect.volume=effectVolum;
		ButtonEffect.Play();
	}
	
	/// <summary>
	/// 播放使用英雄后播放对话效果
	/// </summary>
	/// <param name="heroId">Hero identifier.</param>
	public void playCurHeroVoice(int heroId){
		// The int overload of Random.Range excludes its maximum, so tag is 0, 1, 2, 3 or 4.
		int tag=Random.Range(0,5);
		print("playCurHeroVoice  eeeeeeeeeeeee "+tag);
		// The first time a hero's voice plays, the random tag is replaced by 0 and the flag is
		// saved, so later calls for that hero are random again.
		if(!GameDateShare.getHasPlayHeroFirtVoice(heroId)){
			tag=0;
			print("playCurHeroVoice  ssss ");
			GameDateShare.setHasPlayHeroFirtVoice(heroId);
		}
		
		// The Unity object test is false for null or destroyed sources, so the first call skips
		// Stop.
		if(CurHeroVoice){
			CurHeroVoice.Stop();
		}
		
		// Only hero ids 1, 2, 5, 11, 12 and 15 have voice lists.
		if(heroId==1){
			CurHeroVoice=HeroVoiceList1[tag];
		}else if(heroId==2){
			CurHeroVoice=HeroVoiceList2[tag];
		}else if(heroId==5){
			CurHeroVoice=HeroVoiceList5[tag];
		}else if(heroId==11){
			CurHeroVoice=HeroVoiceList11[tag];
		}else if(heroId==12){
			CurHeroVoice=HeroVoiceList12[tag];
		}else if(heroId==15){
			CurHeroVoice=HeroVoiceList15[tag];
		}
		CurHeroVoice.volume=effectVolum;
		CurHeroVoice.Play();
	
	
	}

	/// <summary>
	/// Plaies the hero up effect.
	/// 播放英雄升级效果
	/// </summary>
	public void playHeroUpEffect(){
	
		print("playHeroUpEffect");
		HeroUpEffect.volume=effectVolum;
		HeroUpEffect.Play();
	}

	/// <summary>
	/// Plaies the money less effect.
	/// 播放金币不足音效
	/// </summary>
	public void playMoneyLessEffect(){
		print("playMoneyLessEffect");
		MoneyLessEffect.volume=effectVolum;
		MoneyLessEffect.Play();
	}

	public void playHuanzhuangEffect(){
		print("playHuanzhuangEffect");
		HuanzhuangEffect.volume=effectVolum;
		HuanzhuangEffect.Play();
	}
	public void playSkillUpEffect(){
		print("playSkillUpEffect");
		SkillUpEffect.volume=effectVolum;
		SkillUpEffect.Play();
	}

	public void playZhuanbeiQHEffect(){
		print("playZhuanbeiQHEffect");
		ZhuanbeiQHEffect.volume=effectVolum;
		ZhuanbeiQHEffect.Play();
	}
	
	public void playWidgetUpAndDownEffect(){
		print("playWidgetUpAndDownEffect");
		WidgetUpAndDownEffect.volume=effectVolum;
		WidgetUpAndDownEffect.Play();
	}
	public void playPannelExitEffect(){
		print("playPannelExitEffect");
		PannelExitEffect.volume=effectVolum;
		PannelExitEffect.Play();
	}
	
	public void playBeiBaoEffect(){
		print("playBeiBaoEffect DDDDDDDDD");
		BeiBaoEffect.volume=effectVolum;
		BeiBaoEffect.Play();
	}
	
	public void playErrorEffect(){
		print("playErrorEffect DDDDDDDDD");
		ErrorEffect.volume=effectVolum;
		ErrorEffect.Play();
	}
	
	/// <summary>
	/// Stops the bg music.
	/// </summary>
	public void stopBgMusic(){
	
		UpdateBgMusic.Stop();
		print ("stopBgMusic ");
	}

	public void stopStartBgMusic(){
	
		StartBgMusic.Stop();
	}
	
	/// <summary>
	/// Sets both background sources at once, so music that is already playing changes immediately.
	/// The stored value also applies to later plays.
	/// </summary>
	public void setBgMusicVolum(float volumeNum){
		print ("setBgMusicVolum "+volumeNum);
		StartBgMusic.volume=volumeNum;
		UpdateBgMusic.volume=volumeNum;
		 musicVolum=volumeNum;
	}

	/// <summary>
	/// Only stores the value; each effect source picks it up the next time its play method runs.
	/// </summary>
	public void setEffectVolum(float volumeNum){
		print ("setEffectVolum "+volumeNum);
		effectVolum=volumeNum;
	}
}
