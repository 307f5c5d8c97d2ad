using UnityEngine;

//游戏中的提示音效 (失败 复活 金币 倒计时 胜利 时空 掉金币)
public class gameNewSoundEffect : MonoBehaviour {

	public static gameNewSoundEffect Static;

	public	AudioSource		loseyyAudio;
	public	AudioSource		fuHuoAudio;
	public	AudioSource		getGoldAudio;
	public	AudioSource		countDownAudio;
	public	AudioSource		winyyAudio;
	public	AudioSource		spaceTimeAudio;
	public	AudioSource		goldDownAudio;

	void Awake()
	{
		Static = this;
	}

	//失败
	public void toPlayLoseyy()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		loseyyAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		loseyyAudio.Play();
	}

	//复活
	public void toPlayFuHuo()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		fuHuoAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		fuHuoAudio.Play();
	}

	//获得金币
	public void toPlayGetGold()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		getGoldAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		getGoldAudio.Play();
	}

	//最后5秒倒计时
	public void toPlayCountDown()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		countDownAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		countDownAudio.Play();
	}

	//胜利
	public void toPlayWinyy()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		winyyAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		winyyAudio.Play();
	}

	//白光过场 进入下一关
	public void toPlaySpaceTime()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		spaceTimeAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		spaceTimeAudio.Play();
	}

	//掉落金币
	public void toPlayGoldDown()
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		goldDownAudio.volume = GameBgMusicManager.Static.getSoundVolume();
		goldDownAudio.Play();
	}
}
