/*
 * Keeps the on/off switches and volumes for music and effects as plain fields that other scripts
 * read and set. Awake takes both volumes from GameDateShare, and both switches start on.
 */
using UnityEngine;

//游戏音乐音效总管理 开关与音量
//音量由musicManager在启动0.5秒后从PlayerPrefs(MusicVolum/EffectVolum)传入 设置界面退出时写回
public class DalmebexGameAudioManager : MonoBehaviour
{
	public static DalmebexGameAudioManager Static;

	private bool isBgMusicOpen = true;
	private bool isSoundOpen = true;
	private float bgMusicVolume = 1.0f;
	private float soundVolume = 1.0f;

	void Awake ()
	{
		Static = this;
		bgMusicVolume = GameDateShare.getMusicVolum ();
		soundVolume = GameDateShare.getEffectVolum ();
	}

	//加载完成 播放背景音乐之前调用 打开音乐和音效
	public void initForTest ()
	{
		// Sets both switches back to on, undoing any earlier call that switched them off.
		isBgMusicOpen = true;
		isSoundOpen = true;
	}

	public float getBgMusicVolume ()
	{
		return bgMusicVolume;
	}

	public void setBgMusicVolume (float valueP)
	{
		bgMusicVolume = valueP;
	}

	public float getSoundVolume ()
	{
		return soundVolume;
	}

	public void setSoundVolume (float valueP)
	{
		soundVolume = valueP;
	}

	public bool getIsBgMusicOpen ()
	{
		return isBgMusicOpen;
	}

	public void setIsBgMuiscOpen (bool isP)
	{
		isBgMusicOpen = isP;
	}

	public bool getIsSoundOpen ()
	{
		return isSoundOpen;
	}

	public void setIsSoundOpen (bool isP)
	{
		isSoundOpen = isP;
	}
}
