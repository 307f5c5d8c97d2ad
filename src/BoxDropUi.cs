/*
 * Holds the same reward-board fields, data lists and ordering as BossDropUi for a random-box drop.
 * toBeginShow fades the board in, shows a 5-second label, enters the counting state and raises the
 * same panel flag as BossDropUi. Update and toAnalysisGoodsAndEquip have empty bodies here. Static
 * is assigned in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 随机宝箱掉落
 * */
public class BoxDropUi : MonoBehaviour {
	
	public const int MAX_SIZE = 8;

	private const int STATE_NULL = 0;//空状态
	private const int STATE_TIME_COUNT = 1;//计时状态
	private const int STATE_SHOW_ANIMATION = 2;//播放动画

	//静态引用
	public static BoxDropUi Static = null;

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
	/// Rest positions are read in Awake, so iconList must already be assigned in the inspector.
	/// </summary>
	private void Awake(){
		
		Static = this;
		
		this.tweenAlpha = this.gameObject.GetComponent<TweenAlpha> ();
		this.currentState = STATE_NULL;
		this.goodsList = new List<goods> ();
		this.equipList = new List<equip>();//最多8个 
		this.iconPositionList = new List<Vector3>();
		foreach (GameObject obj in this.iconList) {
			this.iconPositionList.Add(obj.transform.position);
		}
		// Calling toHide during Awake requires panelManager.Static to be assigned by this point.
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
		if (this.currentState == STATE_NULL) {
			return true;
		}
		return false;
	}
	
	private void Update(){
	}
	
	/**开始显示*/
	public void toBeginShow(){
		//显示掉落图标
		this.dropItems.SetActive (true);
		this.sonA.SetActive (true);

		this.gameObject.SetActive (true);
		//淡入
		this.tweenAlpha.ResetToBeginning ();
		this.tweenAlpha.Play (true);
		
		this.currentTime = 5;
		this.timeCount = 0.0f;
		this.timeLabel.text = string.Empty+ this.currentTime;
		
		// This raises the same flag as BossDropUi, so either board blocks other popups the same
		// way.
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
	}
	
	/**排序*/
	private int sortEquip(equip e1,equip e2){
		
		// Same ranking as BossDropUi: higher level first, plus 2.5 when the colour for that level
		// is 5.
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

	/**物品*/
	public class goods {
		/// <summary>
		/// Filled by toAddGoods; type and value are stored exactly as passed in.
		/// </summary>
		public int type;
		public float value;
	}

	/**装备*/
	public class equip {
		public string iconName;
		public int star;
		public string equipName;
	}
}
