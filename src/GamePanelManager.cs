/*
 * Keeps the main menu's world position for the reward fly-out and instantiates popup prefabs from
 * Resources/GamePanelPrefab. Most loaders parent the new instance under this object and reset its
 * local scale to 1; the info panel B loader instead leaves it at scene root, deactivated. Every
 * call creates a new instance, and no loader returns or keeps a reference, so each panel has to be
 * reached through its own means, such as the Static field GamePanelPayForTouch sets.
 */
using UnityEngine;

/**
 * 游戏面板管理
 * */
public class GamePanelManager : MonoBehaviour {
	
	public static GamePanelManager Static = null;
	/// <summary>
	/// Stays Vector3.zero until setMainMenuPosition is called, and BossDropUi would then fly
	/// rewards toward that point.
	/// </summary>
	private Vector3 mainMenuPosition;

	//第一次 加载 界面
	private void Awake(){
		Static = this;
	}
	
	/**设置主菜单位置*/
	public void setMainMenuPosition(Vector3 p){
		this.mainMenuPosition = p;
	}
	
	/**获取主菜单的位置*/
	public Vector3 getMainMenuPosition(){
		return this.mainMenuPosition;
	}
	
	/**首次开始加载==声利PK*/
	public void toFirstBeginLoadGamePanelShengLi(){
		// If the path does not match an asset under a Resources folder, Load returns null and
		// Instantiate throws.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelShengLi",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		// Reparenting keeps the world transform by adjusting local scale, so the scale is set back
		// to 1 to take this object's scale.
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	/**首次开始加载==随机宝箱*/
	public void toFirstBeginLoadGamePanelRandomBox(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelRadnomBox",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载==小队升级*/
	public void toFirstBeginLoadGamePanelXiaoDuiShengJi(){
		// Calling a loader twice leaves two copies of the panel under this object.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelXiaoDuiShengJi",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==挂机弹窗*/
	public void toFirstBeginGuaJiBlackBgPanel(){
		// This and the other loaders below follow the same load, instantiate, parent and rescale
		// steps; only the prefab path differs.
		GameObject prefab = Resources.Load("GamePanelPrefab/GameGuaJiBlackBgPanel",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==挂机快速领取*/
	public void toFirstBeginLoadGamePanelGuaJi(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelGuaJi",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==失败弹窗*/
	public void toFirstBeginLoadGamePanelShiBai(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelShiBai",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	
	
	/**首次开始加载诸侯物语==失败视频购买弹窗*/
	public void toFirstBeginLoadGamePanelShiBaiVideo(){
		// The video variants are separate prefabs from the plain failure and revive panels, each
		// loaded by its own method.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelShiBaiVideo",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==满血复活弹窗*/
	public void toFirstBeginLoadGamePanelFuHuo(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelFuHuo",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==满血复活视频购买弹窗*/
	public void toFirstBeginLoadGamePanelFuHuoVideo(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelFuHuoVideo",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==奖励视频弹窗*/
	public void toFirstBeginLoadGamePanelRewardVideo(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelRewardVideo",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	/**首次开始加载诸侯物语==奖励广告弹窗*/
	public void toFirstBeginLoadGamePanelAdVideo(){
		// The path names GamePanelRewardAD even though the method name ends in AdVideo.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelRewardAD",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	//首次开始加载 诸侯物语==礼包弹窗
	public void toFirstBeginLoadLibaoPanel(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelLibao", typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载诸侯物语==BOSS警告弹窗*/
	public void toFirstBeginLoadGamePanelBossWarning(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelBossWarning",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	//首次开始加载==游戏内信息提示面板==b
	public void toFirstBeginLoadGamePanelInfoTypeB(){
		// Unlike the other loaders, this instance is neither parented nor rescaled, and it starts
		// inactive at scene root.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelInfoTypeB",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.gameObject.SetActive (false);
	}
	
	/**首次开始加载诸侯物语==熔炉警告弹窗*/
	public void toFirstBeginLoadGamePanelSmeltWarning(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelSmeltWarning",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载==游戏PayForTouch弹窗*/
	public void toFirstBeginLoadGamePanelPayForTouch(){
		// If this prefab carries GamePanelPayForTouch, its Start assigns that Static and hides the
		// popup.
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelPayForTouch",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	
	/**首次开始加载报酬弹窗*/
	public void toFirstBeginLoadGamePanelReward(){
		GameObject prefab = Resources.Load("GamePanelPrefab/GamePanelReward",typeof(GameObject)) as GameObject;
		GameObject temp = (GameObject)Instantiate (prefab);
		temp.transform.parent = this.transform;
		temp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		
	}
}
