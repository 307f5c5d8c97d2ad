/*
 * On close, copies musicManager's two volumes to GameDateShare and to DalmebexGameAudioManager,
 * which reads GameDateShare again in its Awake.
 */
using UnityEngine;

//设置界面 (GamePanelMain.setPanel)
public class setPannel : MonoBehaviour
{
	//退出设置界面 保存音乐音效大小
	//musicManager.Awake 从 PlayerPrefs(MusicVolum/EffectVolum) 读回
	public void exitPannel()
	{
		float musicVolum = musicManager.Static.musicVolum;
		float effectVolum = musicManager.Static.effectVolum;

		GameDateShare.setMusicVolum(musicVolum);
		GameDateShare.setEffectVolum(effectVolum);

		DalmebexGameAudioManager.Static.setBgMusicVolume(musicVolum);
		DalmebexGameAudioManager.Static.setSoundVolume(effectVolum);
	}
}
