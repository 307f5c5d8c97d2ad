/*
 * Shows a panel of rewards for time spent away, computing and banking them in one call, then
 * counts down ten seconds before closing itself. toGuaJiTimeJudge checks the state, the isNotShow
 * flag, a ten-second minimum and existing save data, then caps the time at six hours. It adds
 * coin, experience, stones and generated equipment through the save, team and drop managers, fills
 * the labels and saves the game. Three TweenScale components play in a chain through the
 * tweenScaleEnd methods. Update ticks the on-screen count until toTouchButtonYes hides the panel
 * and its black background.
 */
using UnityEngine;

public class uiGuaJiManager : MonoBehaviour
{
	// 最少挂机时间
	private  const int MIN_TIME = 10;
	// 最大挂机时间
	private  const int MAX_TIME = 60 * 60 * 6;
	/// <summary>
	/// 界面当前处在的状态类型
	/// </summary>
	private  const int STATE_NULL 				=  0 ;//0.隐藏状态
	private  const int STATE_TIME_COUNT 		=  1 ;//1.倒计时
	
	public static uiGuaJiManager Static = null ;
	
	private int currentState;//当前状态
	private float timeCount;//时间统计用
	private int currentTime;//当前显示时间
	
	//挂机时间显示
	public UILabel timeLabel;
	//挂机时间显示
	public UILabel guaJiTimeLabel;
	//击杀敌人数量
	public UILabel enemyNumberLabel;
	//击杀敌人掉落的金币总量
	public UILabel enemyCoinLabel;
	//击杀敌人掉落的经验总量
	public UILabel enemyExpLabel;
	//击杀敌人掉落的强化石总量
	public UILabel enemyStrengthStoneLabel;
	//击杀敌人受取的装备
	public UILabel enemyEquipLabel;
	//替换的装备
	public UILabel tiHuanEquipLabel;
	//关卡名称
	public UILabel stageNameLabel;
	//收益倍数
	public UILabel shouYiBeiShuLabelA;
	//收益倍数
	public UILabel shouYiBeiShuLabelB;
	//收益倍数
	public UILabel shouYiBeiShuLabelC;
	
	//各种动画效果
	private TweenScale tpA;
	private TweenScale tpB;
	private TweenScale tpC;
	
	public Spine.Unity.SkeletonAnimation animation;
	
	private bool isNotShow;
	private string spStrA;
	private string spStrB;
	private float shouYiBeiShu;

	
	public void	setIsNotShow(bool isP)
	{
		isNotShow = isP;
	}

	
	//游戏开始的初始化方法
	void Awake()
	{
		Static = this;
		currentState = STATE_NULL ;
		isNotShow = false;
		
		// Needs at least three TweenScale components on this object, taken in the order
		// GetComponents returns them; with fewer, indexing throws here.
		TweenScale[] t = this.gameObject.GetComponents<TweenScale>();
		tpA = t[0];
		tpB = t[1];
		tpC = t[2];
		// Starts hidden; toGuaJiTimeJudge reactivates it through the Static reference set above.
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Each end method restarts the next tween, so calling them as each finishes plays A, then B,
	/// then C.
	/// </summary>
	public void tweenScaleEndA()
	{
		tpB.ResetToBeginning ();
		tpB.Play (true);
	}
	
	public void tweenScaleEndB()
	{
		tpC.ResetToBeginning ();
		tpC.Play (true);
	}

	public void tweenScaleEndC()
	{
	}

	
	public void toGuaJiTimeJudge(double second)
	{
		Debug.LogError ("广告挂机。。。。。。。isNotShow = "+isNotShow);
		// Returning while the countdown runs keeps a second call from adding another round of
		// rewards.
		if (currentState != STATE_NULL)
		{
			return ;
		}
		if (isNotShow)
		{
			return ;
		}
		if (second < MIN_TIME)
		{
			return ;
		}
		bool isHaveSave = DalmebexGameSaveManager.Static.getIsHaveGameSaveData ();
		if (! isHaveSave)
		{
			return ;
		}
		
		this.gameObject.SetActive(true);
		
		int totalGuaJiTimeSecond = 0;//挂机秒数
		// For example, 30000 seconds away credits 21600, and that capped value is also added to
		// the saved running total.
		if (second > MAX_TIME)
		{
			totalGuaJiTimeSecond = MAX_TIME;
		}
		else
		{
			totalGuaJiTimeSecond = (int)second ;
		}
		DalmebexGameSaveManager.Static.setTotalGuaJiSecond (totalGuaJiTimeSecond + DalmebexGameSaveManager.Static.getTotalGuaJiSecond ());

		//开始对一些缓存的数据进行介绍
		int currentStage = DalmebexGameSaveManager.Static.getCurrentStage ();//关卡
		// Stages 1-30 keep multiplier 1; above 30 it is 1.5 per full block of 30 passed. For stage
		// 45, spStrA = 60 - 45 = 15, spStrB = 2 * 1.5 = 3 and shouYiBeiShu = (44 / 30) * 1.5 =
		// 1.5.
		if (currentStage <= 30)
		{
			spStrA = "" + (30 - currentStage)  ;
			spStrB = "1.5" ;
			shouYiBeiShu = 1f;
		}
		else
		{
			spStrA = "" + (((currentStage + 30 - 1) / 30) * 30 - currentStage) ;
			spStrB = "" + (((currentStage + 30 - 1) / 30) * 1.5f);
			shouYiBeiShu = ((currentStage - 1) / 30) * 1.5f;
		}
		
		shouYiBeiShuLabelC.text = "" + shouYiBeiShu ;
		
		
		// One kill per 10 seconds: 21600 seconds gives 2160 kills, 21 equipment drops at 1%, and
		// 3240 stones at multiplier 1.5.
		int totalEnemyNumber = totalGuaJiTimeSecond / MIN_TIME;//击杀敌人数量
		
		float enemyCoinFloat = totalEnemyNumber * GameValueTools.Static.getEnemyDropGameCoin (currentStage) * shouYiBeiShu;//击杀敌人掉落的金币总量
		float enemyExp = totalEnemyNumber * GameValueTools.Static.getEnemyDropExp (currentStage) * shouYiBeiShu;//击杀敌人掉落的经验总量
		int enemyStrengthStone = (int) (totalEnemyNumber * shouYiBeiShu) ;//击杀敌人掉落的强化石总量
		int enemyDropEquipCountP = (int) (totalEnemyNumber * 0.01f) ;//挂机替换的装备数量（直接打敌人获得装备的数量）
		int currentEquipCountP = UiSaveDateManager.Static.getSmeltEquipList().Count;//当前已有装备数量

		int totalBagNumber = DalmebexGameSaveManager.Static.getBagTotal ();
		// Clamps drops to the free bag slots; if the result is zero or below, the loop below runs
		// no times.
		if (enemyDropEquipCountP + currentEquipCountP >= totalBagNumber)
		{
			enemyDropEquipCountP = totalBagNumber - currentEquipCountP;//挂机替换的装备数量（直接打敌人获得装备的数量）
		}
		
		//计算替换装备数量
		EquipDropManager.Static.setGuaJiTiHuanEquipCount (0);
		// The counter read back by getGuaJiTiHuanEquipCount was zeroed just before, so it reflects
		// only the items made in this loop.
		for (int i = 0 ; i < enemyDropEquipCountP ; i++ )
		{
			EquipDropManager.Static.toCreateOneGuaJiEquip ();
		}
		int tiHuanEquipCountP = EquipDropManager.Static.getGuaJiTiHuanEquipCount ();
		
		//保存数据
		DalmebexGameSaveManager.Static.setTotalCoin (DalmebexGameSaveManager.Static.getTotalCoin()	 + enemyCoinFloat);
		gameCoin.Static.toGuaJiRefreshCoin ();
		
		TeamManager.Static.toAddSmallTeamExpByGuaJi (enemyExp);

		DalmebexGameSaveManager.Static.setTotalStrengthenStone(DalmebexGameSaveManager.Static.getTotalStrengthenStone () + enemyStrengthStone);
		
		
		//数据开始赋值到显示界面上去
		guaJiTimeLabel.text = getGuaJiTimeStr(totalGuaJiTimeSecond) ;//挂机时间
		enemyNumberLabel.text = "" + totalEnemyNumber;//消灭敌人数量
		enemyCoinLabel.text = "" + GameValueTools.Static.getCoinLabelString (enemyCoinFloat);//敌人掉落的金币
		enemyExpLabel.text = "" + GameValueTools.Static.getCoinLabelString (enemyExp);//敌人掉落的经验
		enemyStrengthStoneLabel.text = "" + enemyStrengthStone; //敌人掉落的强化石
		enemyEquipLabel.text = "" + enemyDropEquipCountP;//敌人掉落的装备
		tiHuanEquipLabel.text = "" + tiHuanEquipCountP; //替换掉的装备
		stageNameLabel.text = "" + DalmebexGameSaveManager.Static.getGuaJiMapName(); //当前关卡名称
		
		shouYiBeiShuLabelA.text = spStrA ;
		shouYiBeiShuLabelB.text = spStrB ;


		currentState = STATE_TIME_COUNT ;
		
		// The on-screen countdown reuses MIN_TIME as its starting value of ten.
		currentTime = MIN_TIME ;
		timeCount = 0;
		timeLabel.text = "" + currentTime ;
		
		//开始播放动画
		tpA.ResetToBeginning ();
		tpA.Play (true);
		
		guaJiBlackBg.Static.toOpen ();
		
		//对存档进行存储，防止挂机数据丢失
		UiSaveDateManager.Static.toSaveGame ();
	}
	private string getGuaJiTimeStr(int rewardTimeSecond)
	{
		// Seconds appear only when the minute part is zero: 3725 gives 1 hour and 2 minutes with
		// the 5 seconds dropped, while 3605 gives 1 hour and 5 seconds.
		int rewardTimeHour = rewardTimeSecond / 3600 ;
		int rewardTimeMinute = (rewardTimeSecond - 3600 * rewardTimeHour) / 60 ;
		string retStr = string.Empty;
		if (rewardTimeHour > 0)
		{
			retStr = retStr + rewardTimeHour + "小时" ;
		}
		if (rewardTimeMinute > 0)
		{
			retStr = retStr + rewardTimeMinute + "分钟" ;
		}
		else
		{
			retStr = retStr + (rewardTimeSecond - 3600 * rewardTimeHour) + "秒" ;
		}
		return retStr ;
	}

	public void toTouchButtonYes()
	{
		currentState = STATE_NULL;
		guaJiBlackBg.Static.toClose ();
		this.gameObject.SetActive(false);
	}

	
	void Update()
	{

		//倒计时处理
		if (currentState == STATE_TIME_COUNT)
		{
			// This countdown ignores the game-playing state. Subtracting 1 instead of zeroing
			// carries the overshoot into the next second, so the count keeps pace with real time.
			timeCount += Time.deltaTime ;
			if (timeCount >= 1)
			{
				timeCount -- ;
				currentTime -- ;
				timeLabel.text = "" + currentTime ;
				if (currentTime <= 0)
				{
					//倒计时结束，直接关闭自己
					toTouchButtonYes();
				}
			}
		}
	}

	/// <summary>
	/// True only during the countdown; after toTouchButtonYes it reports false.
	/// </summary>
	public bool getIsShow()
	{
		if (currentState == STATE_TIME_COUNT)
		{
			return true;
		}
		return false;
	}


}
