/*
 * Reads the current stage and the three hero slots, turning each hero id into a model name. The
 * stage comes from PlayerPrefs first, and DalmebexGameSaveManager.Static supplies the fallback and
 * the ids.
 */
using UnityEngine;

//关卡和阵容的存档数据（从DalmebexGameSaveManager读取）
public class GameSaveDateManager : MonoBehaviour {
	public static GameSaveDateManager Static;

	void Awake () {
		Static = this;
	}

	//GuanKaInfo存入PlayerPrefs的关卡（没有时读存档的关卡）
	public int getCurrentStageStage(){
		return PlayerPrefs.GetInt("currentPlayerStage", DalmebexGameSaveManager.Static.getCurrentStage());
	}

	//角色模型名 players/heroNN
	public string getMiddlePlayerName(){
		return this.getPlayerName(DalmebexGameSaveManager.Static.getMiddleHeroId());
	}

	public string getLeftPlayerName(){
		return this.getPlayerName(DalmebexGameSaveManager.Static.getLeftHeroId());
	}

	public string getRightPlayerName(){
		return this.getPlayerName(DalmebexGameSaveManager.Static.getRightHeroId());
	}

	private string getPlayerName(int heroId){
		// The id is padded to at least two digits: 7 gives "hero07" and 123 gives "hero123".
		return "hero" + heroId.ToString("00");
	}
}
