/*
 * Player data kept in PlayerPrefs: hero levels, coin and diamond totals, and hero unlock state
 * passed through to UiSaveDateManager. The add methods refresh their currency label. canScrollHero
 * is a shared flag that the shop dialog toggles.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;  
using LitJson.Extensions;

public class userDateManger: MonoBehaviour {

	public static userDateManger Static;


	//货币显示
	public UILabel CoinLabel;
	public UILabel DemLabel;

	//能否滑动英雄
	public bool canScrollHero=true;


	// Use this for initialization
	void Awake()
	{

		Static = this;
	}

	// Update is called once per frame
	void Update () {
	
	}



	public int getHeroLevelByID(int ID)
	{
		// The key is built from the ID, such as "hero12level" for hero 12, and defaults to 1.
		return  PlayerPrefs.GetInt("hero"+ID+"level",1);
	}

	public void setHeroLevelByID(int ID , int level)
	{
		PlayerPrefs.SetInt("hero"+ID+"level",level);
	}
	
	//英雄是否解锁
	public bool getHeroHaslockByID(int ID)
	{
		// Negates the stored lock flag, so true here means the hero is unlocked.
		return !UiSaveDateManager.Static.getIsHeroLock(ID);
	}


	public void setHeroHaslockByID(int ID,bool islock)
	{
		UiSaveDateManager.Static.setIsHeroLock(ID,!islock);
		
	}

	public void setcanScrollHeroFalse()
	{
		canScrollHero=false;
	}

	public void setcanScrollHeroTrue()
	{
		canScrollHero=true;
	}

	//购买


	public int getCoin()
	{
		
		// A player with no saved value starts with 100000 coins.
		return PlayerPrefs.GetInt("coinNum",100000);
	}
	
	public void addCoin(int num)
	{

		// Adds to the stored total; with nothing saved, addCoin(100) stores 100100.
		num+=getCoin();

		PlayerPrefs.SetInt("coinNum",num);

		//刷新ui
		CoinLabel.text=string.Empty+num;
		
	}


	public int getDem()
	{
		
		// The diamond total is read and written under this key, and it defaults to 0.
		return PlayerPrefs.GetInt("demnNum",0);
	}
	
	public void addDem(int num)
	{
		num+=getDem();
		
		PlayerPrefs.SetInt("demnNum",num);
		
		//刷新ui
		DemLabel.text=string.Empty+num;

		
	}



}
