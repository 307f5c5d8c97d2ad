/*
 * Shop confirmation dialog for buying coins or diamonds. It shows the balances from
 * userDateManger, and opening it blocks hero scrolling. Yes adds 100 of the chosen currency; No
 * allows scrolling again.
 */
using UnityEngine;

public class shopBuy : MonoBehaviour {

	//为了方便，直接显示成字符串属性
	public UILabel	buyLable;
	public UILabel	desLable;

	public UILabel  coinLable;
	public UILabel  demLable;
	
	
	//购买钻石
	public bool	isBuyDem=false;
	//购买金币
	public bool	isBuyCoin=true;
	
	// Use this for initialization
	void Start () {
	
		
		// Balances are read 0.2 s after Start rather than in Start itself.
		Invoke("realStart",0.2f);
	}


	void realStart()
	{
		
		coinLable.text=string.Empty+userDateManger.Static.getCoin();
		demLable.text=string.Empty+userDateManger.Static.getDem();
		
	}




	// Update is called once per frame
	void Update () {
		
		
	}


	public void showShopUI()
	{
		//限制英雄滑动
		userDateManger.Static.setcanScrollHeroFalse();
		
		// Coin mode is checked first, so it wins if both flags are set. setIsBuyCoin and
		// setIsBuyDem keep the flags exclusive.
		if(isBuyCoin)
		{
			
			buyLable.text="购买金币";
			
			desLable.text="是否话费5元购买100金币？";
			
			
		}
		else if(isBuyDem)
		{
			
			buyLable.text="购买钻石";
			
			desLable.text="是否话费5元购买100钻石？";
			
			
		}
		
		
		
		// Needs an active object named "shopPanel" that has a TweenScale component.
		TweenScale ts=GameObject.Find("shopPanel").GetComponent<TweenScale>();
		
		ts.PlayForward();
		
		
	}


	public void onNoBtClick()
	{
		userDateManger.Static.setcanScrollHeroTrue();
	}
	
	
	
	public void onYesBtClick()
	{
		
		//购买
		if(isBuyCoin)
		{
			
			// Parses this dialog's label and adds 100. addCoin separately updates the stored total
			// and userDateManger's own label.
			int coin=int.Parse(coinLable.text)+100;
			coinLable.text=string.Empty+coin;
			userDateManger.Static.addCoin(100);
		}
		else if(isBuyDem)
		{
			
			int dem=int.Parse(demLable.text)+100;
			demLable.text=string.Empty+dem;
			
			userDateManger.Static.addDem(100);
		}
		
		
		
		
		
	}

	public void setIsBuyCoin()
	{
		isBuyCoin=true;
		isBuyDem=false;
	}

	public void setIsBuyDem()
	{
		
		isBuyCoin=false;
		isBuyDem=true;
	}

}
