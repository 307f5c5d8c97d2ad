/*
 * Wires the shop's third page (index 2). It looks up its sprites and buttons by child path,
 * refills the four item lists and the six hero icons, and attaches click handlers to the icons,
 * the buy button and the page tab. It then refreshes the icons through UpdateWuqiWidgetIcon.
 */
using UnityEngine;

public partial class GameShopPanel
{
	//武器页：英雄装备礼包
	private void InitWuqiWidget()
	{
		Transform widget = _widgetItem[2].transform;
		_wuqiBg = widget.Find("wuqiBg").GetComponent<UISprite>();
		_wuqiMessage = widget.Find("wuqiWidget/message").GetComponent<UISprite>();
		_chengSeImg = widget.Find("wuqiWidget/chengSe").GetComponent<UISprite>();
		_btnWuqiBtn = widget.Find("btnWuqi").gameObject;
		_btnWuqiYiGouMaiBtn = widget.Find("btnYiGouMai").gameObject;
		_wuqiIconGuang = widget.Find("heroIcon/iconGuang").gameObject;
		// The lists are cleared first so that calling this again does not append duplicates after
		// the four entries.
		_ItemBg.Clear();
		_wuqiItemImg.Clear();
		_kuangImg.Clear();
		_effect.Clear();
		for (int i = 1; i <= 4; i++)
		{
			UISprite itemBg = widget.Find("wuqiWidget/ItemBG" + i).GetComponent<UISprite>();
			_ItemBg.Add(itemBg);
			_wuqiItemImg.Add(itemBg.transform.Find("Sprite").GetComponent<UISprite>());
			_kuangImg.Add(itemBg.transform.Find("kuang").GetComponent<UISprite>());
			_effect.Add(widget.Find("wuqiWidget/ItemEffect" + i).gameObject);
		}
		_wuqiIcon.Clear();
		for (int j = 0; j < 6; j++)
		{
			// Copies j so that each delegate keeps its own index; capturing j directly would give
			// every icon the final value 6.
			int k = j;
			// Child names count from 1 while k counts from 0, so icon1 calls DO_Touch_Icon(0).
			UIButton icon = widget.Find("heroIcon/icon" + (j + 1)).GetComponent<UIButton>();
			_wuqiIcon.Add(icon);
			EventDelegate value = new EventDelegate(delegate
			{
				this.DO_Touch_Icon(k);
			});
			// Clearing before Add keeps a repeated init from stacking handlers, so one click still
			// pays or switches only once.
			icon.onClick.Clear();
			icon.onClick.Add(value);
		}
		UIButton component = _btnWuqiBtn.GetComponent<UIButton>();
		EventDelegate value2 = new EventDelegate(delegate
		{
			this.Do_Pay_Wuqi();
		});
		component.onClick.Clear();
		component.onClick.Add(value2);
		//Awake 里跳过了武器页签
		UIButton component2 = _btnItem[2].GetComponent<UIButton>();
		EventDelegate value3 = new EventDelegate(delegate
		{
			this.Do_Item_List(2);
		});
		component2.onClick.Clear();
		component2.onClick.Add(value3);
		UpdateWuqiWidgetIcon();
	}
}
