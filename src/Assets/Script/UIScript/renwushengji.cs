/*
 * Hero upgrade screen. It steps through the hero IDs 1, 2, 3, 11, 12, 13 with the left and right
 * buttons, shows the matching hero item, and fills the labels. The hero's level comes from
 * userDateManger, which stores it in PlayerPrefs. Name and bonus percentages come from the row in
 * hero_id.json keyed by hero ID. HP and ATK come from the row in hero_<id>.json keyed by level.
 * Upgrading raises the stored level by one and refreshes only the level, HP and ATK labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;  
using LitJson.Extensions;

public class renwushengji : MonoBehaviour {

	public GameObject heroObj;

	/// <summary>
	/// Expected order: heroes 1 to 3 at indices 0 to 2, then heroes 11 to 13 at indices 3 to 5.
	/// </summary>
	public List<GameObject> listHeroItems;

	public int curHeroID;  

	//赋值对应的LABEL;
	public UILabel heartLabel;
	public UILabel powerLabel;

	public UILabel nameLabel;
	public UILabel levelLabel;

	public UILabel atk_prLabel;
	public UILabel hp_prLabel;
	public UILabel crit_prLabel;
	public UILabel atkspd_prLabel;
	public UILabel shjm_prLabel;
	public UILabel shmy_prLabel;
	public UILabel xlhf_prLabel;
	public UILabel dodge_prLabel;
	public UILabel jnlq_prLabel;
	public UILabel nqlq_prLabel;



	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}



	public void showHero()
	{

		int index = 0;
		// Maps the ID to a list index. For example, ID 2 gives 1, and ID 12 gives 12-11+3 = 4.
		if (curHeroID < 10) 
		{
			index = curHeroID - 1;
		} 
		else 
		{
			index = curHeroID - 11+3;
		}
		
		for (int i = 0; i < listHeroItems.Count; i++) 
		{
			
			if (i == index) 
			{
				
				NGUITools.SetActive (listHeroItems [i], true);
				
			} 
			else 
			{
				
				NGUITools.SetActive(listHeroItems[i],false);
				
			} 			
		} 

		// PlayerPrefs gives a default of level 1 for a hero that was never upgraded.
		int level=userDateManger.Static.getHeroLevelByID(curHeroID);

		nameLabel.text=dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"NAME");

		levelLabel.text=level+"级";

		string herotable="hero_"+curHeroID+".json";

		print ("curHeroID "+curHeroID+"  level "+level);

		// The level is used as the row ID, so each level needs a row in hero_<id>.json; without
		// one the label is empty.
		heartLabel.text =dateTableManger.Static.getValueByIDandItem(herotable,level,"HP");

		powerLabel.text=dateTableManger.Static.getValueByIDandItem(herotable,level,"ATK");

		showInfo ();

	}

	public void btLeftClick()
	{


		if (curHeroID <= 1)
						return;

		// Skips IDs 4 to 10: going left from 11 lands on 3.
		if (curHeroID == 11) 
		{
			curHeroID=3;
		}
		else
		{
		
			curHeroID -= 1;
		}
		
		showHero ();
		


	}



	public void btRightClick()
	{

		if (curHeroID >= 13)
			return;


		// Going right from 3 jumps to 11. The guard above stops at 13.
		if (curHeroID == 3) 
		{
			curHeroID=11;
		}
		else
		{
			
			curHeroID += 1;
		}

		showHero ();
		
	}



	public void btQianghuaClick()
	{
		
		int level=userDateManger.Static.getHeroLevelByID(curHeroID);




		
		// Stores level+1 with no upper bound before the labels are refreshed.
		userDateManger.Static.setHeroLevelByID(curHeroID,level+1);

		
		level=level+1;
		

		
		levelLabel.text=level+"级";
		
		// showInfo isn't called here because the bonus labels depend only on the hero ID, not on
		// the level.
		string herotable="hero_"+curHeroID+".json";
		
		print ("curHeroID "+curHeroID+"  level "+level);
		
		heartLabel.text =dateTableManger.Static.getValueByIDandItem(herotable,level,"HP");
		
		powerLabel.text=dateTableManger.Static.getValueByIDandItem(herotable,level,"ATK");
		
	}


	public void zhandouButtonClick()
	{
		print("mainMenuSetting zhandouButtonClick() ");
		
		Application.LoadLevelAsync("zhuzhuXiaDemo");
	}


	//更新英雄属性加成信息
	public void showInfo()
	{
		
		atk_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"Atk_PR")+"%";
		hp_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"HP_PR")+"%";
		crit_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"CRIT_PR")+"%";
		atkspd_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"ATKSPD_PR")+"%";
		shjm_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"SHJM_PR")+"%";
		
		
		shmy_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"SHMY_PR")+"%";
		xlhf_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"XLHF_PR")+"%";
		
		dodge_prLabel.text ="+"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"DODGE_PR")+"%";
		
		// The last two bonuses are shown with a minus sign; the others use a plus sign.
		jnlq_prLabel.text ="-"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"JNLQ_PR")+"%";
		
		nqlq_prLabel.text ="-"+dateTableManger.Static.getValueByIDandItem("hero_id.json",curHeroID,"NQLQ_PR")+"%";
		

		
		
		
	}

}
