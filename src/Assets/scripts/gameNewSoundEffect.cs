/*
 * Plays the game's short cue sounds, each from its own AudioSource set in the inspector. Every
 * public method goes through one helper that plays nothing while effects are switched off.
 */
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
		toPlay(loseyyAudio);
	}

	//复活
	public void toPlayFuHuo()
	{
		toPlay(fuHuoAudio);
	}

	//获得金币
	public void toPlayGetGold()
	{
		toPlay(getGoldAudio);
	}

	//最后5秒倒计时
	public void toPlayCountDown()
	{
		toPlay(countDownAudio);
	}

	//胜利
	public void toPlayWinyy()
	{
		toPlay(winyyAudio);
	}

	//白光过场 进入下一关
	public void toPlaySpaceTime()
	{
		toPlay(spaceTimeAudio);
	}

	//掉落金币
	public void toPlayGoldDown()
	{
		toPlay(goldDownAudio);
	}

	//音效打开时按音效音量播放
	private void toPlay(AudioSource audio)
	{
		if(!DalmebexGameAudioManager.Static.getIsSoundOpen())
		{
			return;
		}

		// The volume comes from GameBgMusicManager on every play, so a volume change applies from
		// the next cue.
		audio.volume = GameBgMusicManager.Static.getSoundVolume();
		audio.Play();
	}
}
