/*
 * Shows a post-boss reward board with a five-second countdown, then flies the rewards to the main
 * menu and hands off to the stage-pass sequence. Callers clear the lists, add goods and equipment,
 * and call toAnalysisGoodsAndEquip, which fills up to four goods slots (0 to 3) and up to four
 * equipment slots (4 to 7). They then call toBeginShow to start the timer. Update counts down only
 * while the game is playing. At zero, toTimeEnd animates the slots, releases the popup flag, saves
 * and enters the animation state. After that, Update hides the board after 0.65 seconds and starts
 * gamePassAnimationLogic.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * BOSS掉落
 * */
public class BossDropUi : MonoBehaviour {
	
	public const int MAX_SIZE = 8;

	private const int STATE_NULL = 0;//空状态
	private const int STATE_TIME_COUNT = 1;//计时状态
	private const int STATE_SHOW_ANIMATION = 2;//播放动画

	//静态引用
	public static BossDropUi Static = null;

	/// <summary>
	/// Indexed as eight fixed slots: the first four hold goods and the last four hold equipment, so
	/// it needs eight entries once four equipment pieces drop.
	/// </summary>
	public List<GameObject> iconList;
	public List<Vector3> iconPositionList;

	public List<goods> goodsList;
	public List<equip> equipList;

	//便捷引用
	public UILabel timeLabel;
	public TweenAlpha tweenAlpha;

	private int currentState;
	private int currentTime;
	private float timeCount;

	public GameObject mainButton;

	public GameObject sonA;
	public GameObject dropItems;
	public ParticleSystem victoryEffect;

	private int visibleItemTotal;

	/// <summary>
	/// Static is assigned in Start, so BossDropUi.Static is null for anything that runs before this
	/// Start.
	/// </summary>
	private void Start(){
		Static = this;
		this.tweenAlpha = this.gameObject.GetComponent<TweenAlpha> ();
		this.currentState = STATE_NULL;
		this.goodsList = new List<goods> ();
		this.equipList = new List<equip>();//最多8个 
		this.iconPositionList = new List<Vector3>();
		// World-space rest positions are captured once, so toAnalysisGoodsAndEquip can put each
		// slot back after a fly-out.
		foreach (GameObject obj in this.iconList) {
			this.iconPositionList.Add(obj.transform.position);
		}
		this.toHide ();
	}

	/**清楚数据*/
	public void toClearGoodsAndEquipList(){
		this.goodsList.Clear ();
		this.equipList.Clear ();
	}

	/**添加物品*/
	public void toAddGoods(int typeP,float valueP){
		goods temp = new goods ();
		temp.type = typeP;
		temp.value = valueP;
		this.goodsList.Add (temp);
	}

	/**添加装备*/
	public void toAddEquip(string iconNameP,int starP,string equipNameP){
		equip temp = new equip ();
		temp.iconName = iconNameP;
		temp.star = starP;
		temp.equipName = equipNameP;
		this.equipList.Add (temp);
	}

	/**判断是否有数据*/
	public bool judgeIsStateNull(){
		// The board counts as busy both while counting down and during the closing animation.
		if (this.currentState == STATE_NULL) {
			return true;
		}
		return false;
	}

	private void Update(){
		//固定
		if (!GameStateManager.Static.getIsGamePlaying()) {
			return;
		}
		
		if (this.currentState == STATE_TIME_COUNT) {
			//计算剩余战斗时间
			this.timeCount += Time.deltaTime;
			if(this.timeCount >= 1.0f){
				//1秒
				this.timeCount --;
				this.currentTime -- ;
				this.timeLabel.text = string.Empty+this.currentTime;
				// Starting from 5, this fires on the fifth whole second; toTimeEnd leaves the
				// counting state, so it runs once.
				if(this.currentTime <= 0){
					//时间到
					toTimeEnd();
				}
			}
		}else if (this.currentState == STATE_SHOW_ANIMATION) {
			this.timeCount += Time.deltaTime;
			// The board closes 0.65 s after toTimeEnd reset timeCount, just after the 0.6 s
			// delayed menu button animation.
			if(this.timeCount >= 0.65f){
				//标记空白
				this.gameObject.SetActive(false);
				this.currentState = STATE_NULL;
				//播放过关
				gamePassAnimationLogic.Static.toBeginShowGamePassInfo();
			}
		}
	}

	/**开始显示*/
	public void toBeginShow(){
		// sonA is switched back on here because toTimeEnd turns it off.
		this.dropItems.SetActive (true);
		this.sonA.SetActive (true);
		//显示掉落图标
		this.gameObject.SetActive (true);
		//淡入
		this.tweenAlpha.ResetToBeginning ();
		this.tweenAlpha.Play (true);

		// The countdown always restarts at 5 with no carried fraction; the panel flag raised below
		// is lowered again by toTimeEnd or toHide.
		this.currentTime = 5;
		this.timeCount = 0.0f;
		this.timeLabel.text = string.Empty+ this.currentTime;

		//计时状态
		this.currentState = STATE_TIME_COUNT;
		//暂时暂停所有弹窗
		panelManager.Static.setIsPanelShowBossDropUi (true);

		//最后才显示粒子特效
		spineShengLi.Static.toBeginPlayAnimation ();

	}

	/**初始化*/
	private void toHide(){
		panelManager.Static.setIsPanelShowBossDropUi (false);
		this.gameObject.SetActive (false);
	}

	/**设置隐藏*/
	public void setVisible(bool isP){
		this.gameObject.SetActive (isP);
	}

	//分析数据
	public void toAnalysisGoodsAndEquip(){
		
		//隐藏全部
		int size = this.iconList.Count;
		// Each slot gets its scale and stored position back, because the last toPlayAnimation
		// moved and scaled it.
		for (int i = 0; i < size; i++) {
			this.iconList[i].transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			this.iconList[i].transform.position = this.iconPositionList[i];
			BossDropItem boss = this.iconList[i].GetComponent<BossDropItem>();
			boss.toHide();
		}
		//先赋值前4个
		int itemSize = this.goodsList.Count;
		// Goods past the fourth are ignored, so six goods fill slots 0 to 3 only.
		if (itemSize > 4) {
			itemSize = 4;
		}
		for (int changeIndex = 0; changeIndex < itemSize; changeIndex++) {
			goods temp = this.goodsList[changeIndex];
			int type = temp.type;
			float value = temp.value;
			BossDropItem boss = this.iconList[changeIndex].GetComponent<BossDropItem>();
			boss.toShow();
			// Any type other than 1 to 4 leaves the slot visible but with whatever contents it
			// already had.
			if(type == 1){
				//钻石
				Static.setItemZuanShi(changeIndex,value);
			}else if(type == 2){
				//金币
				Static.setItemJinBi(changeIndex,value);
			}else if(type == 3){
				//技能石
				Static.setItemJiNengShi(changeIndex,value);
			}else if(type == 4){
				//强化石
				Static.setItemQiangHuaShi(changeIndex,value);
			}
		}
		//赋值后4个
		int equipSize = this.equipList.Count;
		//最多4个
		if (equipSize > 4) {
			equipSize = 4;
		}
		//排序
		this.equipList.Sort (sortEquip);

		// The list is sorted before the first four are taken, so the highest-ranked pieces are the
		// ones shown.
		for (int changeIndex = 0; changeIndex < equipSize; changeIndex++) {

			equip temp = this.equipList[changeIndex];
			BossDropItem boss = this.iconList[changeIndex + 4].GetComponent<BossDropItem>();
			boss.toShow();
			Static.setItemZhuangBei(changeIndex + 4,temp.iconName,temp.star,temp.equipName);
		}

		//粒子特效
		victoryEffect.Play ();
	}

	/**排序*/
	private int sortEquip(equip e1,equip e2){
		
		// Sorts by level, highest first, with a 2.5 bonus when the colour for that level is 5. If
		// level 4 has colour 5 and level 6 does not, 6.5 beats 6.
		float sortValue1 = e1.star;
		float sortValue2 = e2.star;
		//紫色还要+2.5来排序
		if (GameEquipIconShowTools.Static.getEquipColorByLevel (e1.star) == 5) {
			sortValue1 += 2.5f;
		}
		if (GameEquipIconShowTools.Static.getEquipColorByLevel (e2.star) == 5) {
			sortValue2 += 2.5f;
		}
		if (sortValue1 > sortValue2) {
			return -1;
		} else if (sortValue1 < sortValue2) {
			return 1;
		} else {
			return 0;
		}
	}

	//设置物品
	private void setItemJinBi(int index,float coinTotal){
		BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
		boss.toInitJinBi(coinTotal);
	}

	private void setItemZuanShi(int index,float zuanShiTotal){
		BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
		boss.toInitZuanShi(zuanShiTotal);
	}

	private void setItemJiNengShi(int index,float jiNengShiTotal){
		BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
		boss.toInitJiNengShi (jiNengShiTotal);
	}

	private void setItemQiangHuaShi(int index,float qiangHuaShiTotal){
		BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
		boss.toInitQiangHuaShi (qiangHuaShiTotal);
	}

	private void setItemZhuangBei(int index,string iconName,int star,string equipName){
		BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
		boss.toInitZhuangBei (iconName,star,equipName);
	}

	/**
	 * 淡出
	 * */
	public void toTimeEnd(){
		//最终刷新一次金币显示
		gameCoin.Static.toRefreshCoinByShengLi ();

		// These are the same four-and-four caps as in toAnalysisGoodsAndEquip, so only filled
		// slots fly.
		int size = this.goodsList.Count;
		if (size > 4) {
			size = 4;
		}
		int equipSize = this.equipList.Count;
		if (equipSize > 4) {
			equipSize = 4;
		}
		for (int index = 0; index < size; index++) {
			BossDropItem boss = this.iconList[index].GetComponent<BossDropItem>();
			// The stored world position is converted into this board's local space before it
			// becomes the tween target.
			boss.toPlayAnimation(this.transform.InverseTransformPoint(GamePanelManager.Static.getMainMenuPosition()));
		}

		//播装备动画
		for (int index = 0; index < equipSize; index++) {
			BossDropItem boss = this.iconList[4 + index].GetComponent<BossDropItem>();
			boss.toPlayAnimation(this.transform.InverseTransformPoint(GamePanelManager.Static.getMainMenuPosition()));
		}

		//隐藏自己的儿子A
		this.sonA.SetActive (false);

		//解除弹窗锁
		panelManager.Static.setIsPanelShowBossDropUi (false);
		// The state switch and the timer reset here start Update's 0.65 s close timer from this
		// frame.
		this.currentState = STATE_SHOW_ANIMATION;
		this.timeCount = 0.0f;

		//隐藏完全后播放
		victoryEffect.Stop ();
		victoryEffect.Clear ();

		//声利PK动画结束
		spineShengLi.Static.toStopAnimation ();

		//关闭玩家操控
		dalmebexInputController.Static.setIsCancelPlayerControl(false);

		//播放主菜单的动画
		this.Invoke ("toPlayMainMenuButtonAnimation",0.6f);

		//显示插屏广告
		if (GamePassManager.Static.getIsShowChaPingGuangGao ()) {
			// The interstitial ad is shown only if both the stage-pass check and the ad manager
			// allow it.
			if (ADmanager.getIsOpenAD () ) {
				ADmanager.showChaPingAD ();//广告统一控制#
			}
		}

		//保存下
		GameStateManager.Static.toSaveGame ();
		
	}

	/**
	 * 淡出继续下一关
	 * */
	public void toTouchButtonXiaYiGuan(){
		//等同于点击x，再进行后续工作
		this.toTimeEnd();
		// toTimeEnd runs first; then even stage indices (0, 2, 4 and so on) also ask for the
		// Android interstitial with code 2.
		int stageIndex = UiSaveDateManager.Static.getStageIndex();
		bool isChaPingGuangGaoStage = (stageIndex%2==0);
		if(isChaPingGuangGaoStage){
			//通知java插屏广告
			gamePayManager.showAndroidChaPing(2);
		}
	}

	/**播主菜单 按钮动画*/
	private void toPlayMainMenuButtonAnimation(){
		mainMenuButton.Static.toPlayBigSmallAnimation();
	}

	/**物品*/
	public class goods {
		/// <summary>
		/// type selects the branch in toAnalysisGoodsAndEquip, and value is the amount shown.
		/// </summary>
		public int type;
		public float value;
	}

	/**装备*/
	public class equip {
		public string iconName;
		/// <summary>
		/// star is a level, not a count; BossDropItem converts it through GameEquipIconShowTools.
		/// </summary>
		public int star;
		public string equipName;
	}

}
