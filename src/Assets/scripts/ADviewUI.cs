/*
 * Popup that offers a rewarded ad for ids 1, 2, 3 and 9. show activates it, and initAD fills
 * either the single-reward panel (ids 1 to 3, description from the level table) or the artifact
 * panel (id 9: item, stars and frames from the artifact-table row chosen by the watch counter).
 * Each frame, Update swaps between the watch button and the countdown button using ADmanager's
 * readiness and time text. The watch button calls ADmanager.doShowAD; when the ad finishes,
 * ADmanager.ADshowEndCall calls watchADend, which grants the reward, advances the persisted
 * counter, sets the next cooldown and closes the popup.
 */
using UnityEngine;

public class ADviewUI : MonoBehaviour {

	/// <summary>
	/// Stays 0 until show runs, which checkADcutdowOver treats as not ready.
	/// </summary>
	public int curADid;

	public static ADviewUI Static;
	public UISprite _SpriteBG;
	public UISprite _SpriteKuang;
	public UISprite _SpriteType;
	
	public UIWidget _startContainer;
	
	public UILabel  _desLabel;
	public UIButton _bottomYes;
	public UIButton _bottomCutTime;
	public UILabel  _timeLabel;
	
	
	
	
	
	
	//----------------------神器观看广告
	public GameObject ZB_obj;
public string shengqi_AD_table = "advert_shenqiAD.json";

	
	
	
	
	
	
	
	//单个广告
	public UISprite _SingleSpriteType;
	public GameObject Sigle_obj;
public string Single_AD_table = "advert_dengjiAD.json";
	
	
	
	
	
/// <summary>
/// Item and star of the artifact currently offered; initShengzhunag sets them and watchADend grants
/// them.
/// </summary>
public int equipID;
public int equipStar;
	
	void Start () {
	
	}
	/// <summary>
	/// Runs only while the popup is active; it repeats initAD's button choice so the countdown
	/// label keeps updating.
	/// </summary>
	void Update () {


		//单个广告状态
		if(ADmanager.checkADcutdowOver(curADid))
		{
			NGUITools.SetActive(_bottomYes.gameObject, true);
			NGUITools.SetActive(_bottomCutTime.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(_bottomYes.gameObject, false);
			NGUITools.SetActive(_bottomCutTime.gameObject, true);
			_timeLabel.text = ADmanager.getADcutdowNowTime(curADid);
		}
		
	}
	/// <summary>
	/// Registers the singleton before hiding the popup, so ADmanager can reach Static while it is
	/// closed.
	/// </summary>
	void Awake () 
	{
		Static =this;
		
		this.gameObject.SetActive(false);
	}

	public void show(int ADid)
	{


		this.gameObject.SetActive(true);
		initAD (ADid);
	}
	
	/// <summary>
	/// For ids other than 9, 3, 1 and 2, only curADid changes and the panels are left as they were.
	/// </summary>
	public	void initAD(int ADid)
	{
		
		curADid = ADid;
		if(curADid==9)
		{
			
			shengqi_AD_table = "advert_shenqiAD.json";

			
			// The watch counter, which starts at 1, is also the artifact-table row shown.
			int index = ADmanager.getShowADtimes(curADid);
			initShengzhunag(index);
			
			if(ADmanager.checkADcutdowOver(curADid))
			{
				NGUITools.SetActive(_bottomYes.gameObject, true);
				NGUITools.SetActive(_bottomCutTime.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(_bottomYes.gameObject, false);
				NGUITools.SetActive(_bottomCutTime.gameObject, true);
				_timeLabel.text = ADmanager.getADcutdowNowTime(curADid);
			}
			
			NGUITools.SetActive(Sigle_obj.gameObject, false);
			NGUITools.SetActive(ZB_obj.gameObject, true);
		}
		else if(curADid==3)
		{
			
			Single_AD_table = "advert_dengjiAD.json";
			
			//装备强化
			string typeSpriteName = "ad_zhuangbei";
			_SingleSpriteType.spriteName = typeSpriteName;
			
			
			NGUITools.SetActive(Sigle_obj.gameObject, true);
			NGUITools.SetActive(ZB_obj.gameObject, false);
			
			initNewADRound();
		}
		else if(curADid==1)
		{

			Single_AD_table = "advert_dengjiAD.json";

			//任务加速 
			string typeSpriteName = "ad_renwu";
			_SingleSpriteType.spriteName = typeSpriteName;
			
			
			NGUITools.SetActive(Sigle_obj.gameObject, true);
			NGUITools.SetActive(ZB_obj.gameObject, false);
			
			initNewADRound();
		}
		else if(curADid==2)
		{

			Single_AD_table = "advert_dengjiAD.json";
	
			//小队升级
			string typeSpriteName = "ad_zhandui";
			_SingleSpriteType.spriteName = typeSpriteName;
			
			NGUITools.SetActive(Sigle_obj.gameObject, true);
			NGUITools.SetActive(ZB_obj.gameObject, false);
			
			initNewADRound();
		}
	}
	
	public void bt_showADclick()
	{
		ADmanager.doShowAD(curADid);
	}
	


	/// <summary>
	/// Reads Des, ItemID and Star from the given row; int.Parse throws if those cells are not
	/// numeric.
	/// </summary>
	public void initShengzhunag(int index)
		{
			_desLabel.text = dateTableManger.Static.getValueByIDandItem(shengqi_AD_table, index, "Des");
			equipID = int.Parse(dateTableManger.Static.getValueByIDandItem(shengqi_AD_table, index, "ItemID"));
			equipStar = int.Parse(dateTableManger.Static.getValueByIDandItem(shengqi_AD_table, index, "Star"));


			int star_num = GameEquipIconShowTools.Static.getStarNumberByLevel(equipStar);
			// Five child sprites named "start1" to "start5" sit under the container; the first
			// star_num are shown and the rest are hidden.
			for(int i=1;i <=5;i++)
			{
				string spName = "start"+i;
				UISprite sLabel  = _startContainer.transform.Find(spName).GetComponent<UISprite>();
				
				if(star_num   >= i)
				{	
					sLabel.spriteName = GameDateShare.getStarImgName(equipStar);
					sLabel.enabled =true;
				}
				else
				{
					sLabel.enabled =false;
				}
			}

		EquipDropManager.EquipDrop drop = EquipDropManager.Static.getEquipDropById(equipID);
			
		_SpriteKuang.spriteName = GameEquipIconShowTools.Static.getFrameNameByLevel (equipStar);
		_SpriteType.spriteName = drop.iconName;
		_SpriteBG.spriteName   = GameEquipIconShowTools.Static.getBottomNameByLevel (equipStar);
			
		}
	
	public void bt_timeclick()
	{
		//提示信息
		string tishiInfor =ADmanager.getADcutdowNowTime(curADid)+"后可免费！";
		GamePanelMain.Static.showLessResTishi(tishiInfor);
		
	}
	public void bt_closeClick()
	{
		this.gameObject.SetActive(false);
	}
	
	public void watchADend()
	{
		if(curADid==9)
		{
			// index holds the counter before the increment below.
			int index = ADmanager.getShowADtimes(curADid);
			EquipDropManager.Static.toBuyEquipById(equipID,equipStar);
			
			ADmanager.setShowADtimes(curADid,index+1);
			
			
			RewardPanel.Static.toInitReward();
			int equipID_local = equipID;
			int equip_star    = equipStar;
			EquipDropManager.EquipDrop drop = EquipDropManager.Static.getEquipDropById(equipID_local);
			RewardPanel.Static.toAddZhuangBei (drop.iconName ,equip_star,drop.name);
			
			RewardPanel.Static.toBeginShowReward ();
			
			
			
			
			// Sets the next cooldown from row index+1 only while views remain; for example, with a
			// need of 4 and index 4, no new cooldown is set and the panel keeps the old item.
			if(index<ADmanager.getADneedWatchNum(curADid))
			{
				Debug.LogError("神器广告 观看 times "+index+" shengqi_AD_table "+shengqi_AD_table);
				string timestr = dateTableManger.Static.getValueByIDandItem (shengqi_AD_table,index+1,"Time");
				int CD_seconds = int.Parse(timestr);
				Debug.LogError ("神器广告 观看 times "+index+" CDtime  "+CD_seconds);
				
				ADmanager.SetADcutDownTime (curADid,CD_seconds);
				ADmanager.setADbeginCDtime (curADid);
				initShengzhunag(index+1);
				
			}
		}
		else if(curADid==3||curADid==1||curADid==2)
		{
			// The counter is read before it is incremented; that old value picks the cooldown
			// entry below.
			int index = ADmanager.getShowADtimes(curADid);
			ADmanager.setShowADtimes(curADid,index+1);
			Debug.LogError("单个广告 观看 times "+index+" shengqi_AD_table "+Single_AD_table);
			if(index<ADmanager.getADneedWatchNum(curADid))
			{
				string timestr = dateTableManger.Static.getValueByIDandItem (Single_AD_table,curADid,"Time");

				// The Time cell holds '#'-separated seconds. With "60#120#300" and index 1, the
				// cooldown is 120.
				string[] tempStr =  timestr.Split('#');
				int CD_seconds = int.Parse(tempStr[index]);
				Debug.LogError ("单个广告 观看 times "+index+" CDtime  "+CD_seconds);
				ADmanager.SetADcutDownTime (curADid,CD_seconds);
				ADmanager.setADbeginCDtime (curADid);

			}

			// The stat reward is applied after the counter and cooldown have been updated.
			if(curADid==3)
			{
				//强化
				DalmebexGameSaveManager.Static.toForceLevelUpHeroAllEquipLevel(GameDateShare.getCurRoleID(),1);
				
				
				GamePanelMain.Static.playZhuangbeiUpAction(true,true,true,true);
			}
			else if(curADid==1)
			{

				//等级
				DalmebexGameSaveManager.Static.toForceLevelUpHeroLevel(GameDateShare.getCurRoleID(),1);

				
				GamePanelMain.Static.playHeroUpdateAction();
				
				//等级成功 显示
				RewardPanel.Static.toInitReward();
				RewardPanel.Static.toAddPlayerLevelUp(GameDateShare.getCurRoleID(),1);
				RewardPanel.Static.toBeginShowReward();
			}
			else if(curADid==2)
			{
				DalmebexGameSaveManager.Static.toForceLevelUpSmallTeamLevel(1);
				
				
				RewardPanel.Static.toInitReward();
				RewardPanel.Static.toAddSmallTeamLevelUp(1);
				RewardPanel.Static.toBeginShowReward();
			}
		}
		
		
		// Closes the popup first, then refreshes the hero data on the main panel.
		bt_closeClick();
		GamePanelMain.Static.showCurHeroDate();
		
	}

	/// <summary>
	/// Refreshes only the description text for single ads, using the row for curADid.
	/// </summary>
	public void initNewADRound()
	{
		_desLabel.text = dateTableManger.Static.getValueByIDandItem(Single_AD_table, curADid, "Des");
	}
}
