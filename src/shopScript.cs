/*
 * Runs a tabbed shop screen: Start hides every tab except the diamond page, and each tab handler
 * clears the previous tab's highlight and page through the shared bt_curBT and cur_widget before
 * showing its own. The gold, weapon and prop tabs fill their pages from JSON tables read through
 * dateTableManger, and the weapon and prop tabs rebuild their grids from prefabs each time they
 * open. Purchase handlers compare the diamond total from UiSaveDateManager with a table price,
 * then either refresh the currency labels or call show_libao. On the character tab, horizontal
 * swipes and head-button clicks share one path that highlights the chosen head and tweens the
 * scroll view to that head's page.
 */
using UnityEngine;
using LitJson;
using System;
using System.Globalization;

public class shopScript : MonoBehaviour {
	public GameObject shopPanel;
	public GameObject heroPanel;
	/// <summary>
	/// The selected tab button; each tab handler hides the img_xuanzhong highlight under it before
	/// switching.
	/// </summary>
	public UIButton bt_curBT;
	/// <summary>
	/// The page shown for the selected tab, hidden by the next tab handler before its own page is
	/// shown.
	/// </summary>
	public UIWidget cur_widget;

	//钻石购买
	public UIButton bt_zuanshi;
	public UIWidget zuanshi_widget;
	public UIButton bt_jinbi;
	public UIWidget jinbi_widget; 
	public UILabel shopZuanshiLabel;
	public UILabel shopJinbiLabel;



	//武器
	public UIButton bt_wuqi;
	public UIWidget wuqi_widget;

	//任务
	public UIButton bt_renwu;
	public UIWidget renwu_widget;
	public UIScrollView renwuScrollView;
	private UISprite imgRenwuquan;

	//道具
	public UIButton bt_daoju;
	public UIWidget daoju_widget;
	/// <summary>
	/// Screen x (and, for mouse, y) where a press or touch began, compared on release to pick the
	/// swipe direction.
	/// </summary>
	Vector2 lastPosition = Vector2.zero;

	/// <summary>
	/// Set true by the gold tab and false by the diamond tab; the bt_goumaiZSorJBClick handlers act
	/// only while it is true.
	/// </summary>
	public bool isBuyJinBi=true;
	/// <summary>
	/// Index of the character head shown, kept between 1 and 5 by the swipe handlers and set
	/// directly by head clicks.
	/// </summary>
	public int curheadId=1;
	/// <summary>
	/// Target local position of the character scroll view, recomputed per head and consumed by
	/// moveRenwuView.
	/// </summary>
	Vector3 nextScrollPos=new Vector3(0,-110,0);
	void Start () {
		// Hides the selection highlight on every tab except diamonds, which becomes the starting
		// tab below.
		UISprite img_xuanzhong1_1 = bt_jinbi.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong1_1.gameObject, false);
		UISprite img_xuanzhong2_2 = bt_wuqi.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong2_2.gameObject, false);
		UISprite img_xuanzhong3_3 = bt_renwu.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong3_3.gameObject, false);
		UISprite img_xuanzhong4_4 = bt_daoju.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong4_4.gameObject, false);
		NGUITools.SetActive (shopPanel.gameObject, false);

		bt_curBT = bt_zuanshi;
		cur_widget = zuanshi_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
		// Head buttons are renamed and wired here, before any swipe can look them up by number.
		initRenWuheadCall ();
		NGUITools.SetActive(jinbi_widget.gameObject,false);
		NGUITools.SetActive(wuqi_widget.gameObject,false);
		NGUITools.SetActive (daoju_widget.gameObject, false);
		NGUITools.SetActive(renwu_widget.gameObject,false);
	}
	void ProcessMouseInput() {
		// Swipes are ignored while the shared user-data flag forbids hero scrolling.
		if (!userDateManger.Static.canScrollHero) {return;}
		

		if (Input.GetMouseButtonDown (0)) {
 		   print ("AAAAAAAAAAAAAAAAAA GetMouseButtonDown");
  		  	lastPosition.x = Input.mousePosition.x;
   			lastPosition.y = Input.mousePosition.y;
 		   } else if (Input.GetMouseButtonUp (0)) {
  		      print ("AAAAAAAAAAAAAAAAAA GetMouseButtonUp");
			// A release to the right of the press moves back one head and a release to the left
			// moves forward; equal x does nothing.
			bool  isRight = (Input.mousePosition.x - lastPosition.x) > 0;
			if(isRight){
				do_rightSelctRenwu();
			}else if((Input.mousePosition.x - lastPosition.x) < 0){
				do_lifetSelctRenwu();
			}
 			 
		}
	}

	void ProcessTouchInput() {
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
  		      print ("ProcessTouchInput Began");
  		  	// Only x is recorded because only horizontal movement decides the swipe direction.
  		  	lastPosition.x = Input.mousePosition.x;
			}else if (touch.phase == TouchPhase.Moved) {
			} else if (touch.phase == TouchPhase.Ended) {
 		     print ("ProcessTouchInput Ended");
				bool  isRight = (Input.mousePosition.x - lastPosition.x) > 0;
				if(isRight){
					do_rightSelctRenwu();
				}else if((Input.mousePosition.x - lastPosition.x) < 0){
					do_lifetSelctRenwu();
				}
 			}
		}
		
	}



	void Update () {
		// Touch swipes are read only while the character page is active, so swipes on other tabs
		// do nothing.
		if (!NGUITools.GetActive (renwu_widget)) {return;};




		
		ProcessTouchInput();
	}

   /// <summary>
   /// Leaves the shop by showing the hero panel and hiding the shop panel.
   /// </summary>
   public void bt_fanhuiClick(){
      NGUITools.SetActive (heroPanel.gameObject, true);
      NGUITools.SetActive (shopPanel.gameObject,false);
	gamePayManager.showAndroidChaPing(1);
   }
	public void do_btzuanshi(){
		if (bt_curBT != null) {
			UISprite img_xuanzhong = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
			NGUITools.SetActive (img_xuanzhong.gameObject, false);
		}
		if (cur_widget != null) {
			NGUITools.SetActive (cur_widget.gameObject, false);
		}

		bt_curBT = bt_zuanshi;

		UISprite img_xuanzhong_zuan = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong_zuan.gameObject, true);
		
		// Leaving the gold tab turns off isBuyJinBi, so the gold purchase handlers stop acting.
		isBuyJinBi = false;
		cur_widget = zuanshi_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
	}

	public void do_bt_jinbi(){
		if (bt_curBT != null) {
			UISprite img_xuanzhong = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
			NGUITools.SetActive (img_xuanzhong.gameObject, false);
		}
		if (cur_widget != null) {
			NGUITools.SetActive (cur_widget.gameObject, false);
		}

		bt_curBT = bt_jinbi;

		UISprite img_xuanzhong_jinbi = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong_jinbi.gameObject, true);
		// The table count minus 2 gives the number of gold packs shown; with a count of 5, three
		// packs fill slots 1 to 3 and slots 4 to 6 are hidden.
		int tabelLen = dateTableManger.Static.getTabelCount ("shop_gold.json")-2;
		print ("do_bt_jinbi len "+tabelLen);
		// The layout holds six fixed slots, img_item1 to img_item6, matched to table rows 1 to 6.
		for(int i=1;i<=6;++i){
			UISprite img_item = jinbi_widget.transform.Find("img_item"+i).GetComponent<UISprite> ();
			if(i<=tabelLen){
				UILabel numLabel = img_item.transform.Find("numLabel").GetComponent<UILabel> ();
				// Parsing with the invariant culture reads a dot as the decimal point whatever the
				// device locale.
				double totalNum=double.Parse(dateTableManger.Static.getValueByIDandItem ("shop_gold.json", i, "Total"), CultureInfo.InvariantCulture);
				double payNum=double.Parse(dateTableManger.Static.getValueByIDandItem ("shop_gold.json", i, "Price"), CultureInfo.InvariantCulture);
				// The bonus is the part of Total above Price; Total 120 and Price 100 shows x100
				// with a bonus of 20.
				double zengsongNum=totalNum-payNum;
				numLabel.text ="x"+payNum;
				UISprite img_zengsong = img_item.transform.Find("img_zengsong").GetComponent<UISprite> ();
				UILabel zengsongNumLabel = img_zengsong.transform.Find("zengsongNumLabel").GetComponent<UILabel> ();
				zengsongNumLabel.text =""+zengsongNum;
				UIButton bt_goumai = img_item.transform.Find("bt_goumai").GetComponent<UIButton> ();
				UILabel payNumLabel = bt_goumai.transform.Find("payNumLabel").GetComponent<UILabel> ();
				// The button label shows the pack's Diamonds column.
				payNumLabel.text=""+dateTableManger.Static.getValueByIDandItem ("shop_gold.json", i, "Diamonds");
			}else{
				NGUITools.SetActive(img_item.gameObject,false);
			}
		}

		isBuyJinBi = true;
		cur_widget = jinbi_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
	}

	public void do_btwuqi(){
		if (bt_curBT != null) {
			UISprite img_xuanzhong = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
			NGUITools.SetActive (img_xuanzhong.gameObject, false);
		}
		bt_curBT = bt_wuqi;
		if (cur_widget != null) {
			NGUITools.SetActive (cur_widget.gameObject, false);
		}

		UISprite img_xuanzhong_wuqi = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong_wuqi.gameObject, true);

		// The table count minus 1 gives the number of weapon rows; two are shown per grid line, so
		// 6 rows make 3 lines.
		int tabelLen = dateTableManger.Static.getTabelCount ("shopWuqi.json")-1;
		print ("do_btwuqi    GGGGGGGGGGGGGGGGGGGGG "+tabelLen);
		UIScrollView ScrollViewTEMP=wuqi_widget.transform.Find("ScrollView").GetComponent<UIScrollView>();
		UIGrid Grid=ScrollViewTEMP.transform.Find("Grid").GetComponent<UIGrid>();
		if (Grid != null) {
			print ("do_btwuqi "+Grid.transform.childCount);
		}
		// Destroy takes effect at the end of the frame, so childCount stays fixed and this loop
		// reaches every old line.
		for(int i = 0; i < Grid.transform.childCount; i++){  
			GameObject ItemTemp = Grid.transform.GetChild(i).gameObject;  
			Destroy(ItemTemp);  
			Grid.Reposition();
		}
		for(int i=0;i<tabelLen/2;++i){
			GameObject go=NGUITools.AddChild(Grid.gameObject, (GameObject)Resources.Load("UIprafabs/ShopWuqiItemPrefab"));
			print("ShopWuqiItemPrefab "+go);
			go.name="Item"+i;
			for(int j=0;j<2;++j){
				int tempJ=j+1;
				int shopID=i*2+tempJ;
				// The shop row gives only the weapon id; name, sprites, description and price all
				// come from wuqiTabel.json under that id.
				int wuqiID=int.Parse(dateTableManger.Static.getValueByIDandItem ("shopWuqi.json", shopID, "Arms_Id"));
				UIWidget item = go.transform.Find("item"+tempJ).GetComponent<UIWidget> ();
				UISprite img_head = item.transform.Find("img_head").GetComponent<UISprite> ();
				img_head.spriteName="headImage_"+dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "heroID");
				UISprite img_Sprite = item.transform.Find("img_Sprite").GetComponent<UISprite> ();
				img_Sprite.spriteName=dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "imgName");


				UILabel Label = item.transform.Find("Label").GetComponent<UILabel> ();
				Label.text=dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "Name");

				UISprite img_des = item.transform.Find("img_des").GetComponent<UISprite> ();
				UILabel des_Label = img_des.transform.Find("des_Label").GetComponent<UILabel> ();
				des_Label.text=dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "skillDes");

				// The star value splits into suns (9 each), moons (3 each) and stars (1 each); 14
				// gives 1 sun, (14-9)/3 = 1 moon and 14%3 = 2 stars.
				int startAllNun=int.Parse( dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "star"));
				int interValue3=startAllNun/9;
				int interValue2=(startAllNun-interValue3*9)/3;
				int interValue1=startAllNun%3;
				print("startAllNun "+startAllNun+"  "+interValue3+"  "+interValue2+"  "+interValue1);
				UIWidget starWidget = item.transform.Find("starWidget").GetComponent<UIWidget> ();
				// Four icon slots are filled suns first, then moons, then stars, and any slot left
				// over has its sprite disabled.
				for(int k=0;k<4;++k){
					string start="start"+k;
					UISprite allImgStart= starWidget.transform.Find(start).GetComponent<UISprite> ();
					if(interValue3>0){
						allImgStart.spriteName="img_taiyang";
						interValue3--;
					}else if(interValue2>0){
						allImgStart.spriteName="img_yueliang";
						interValue2--;
					}else if(interValue1>0){
						allImgStart.spriteName="img_xingxing";
						interValue1--;
					}else{
						allImgStart.enabled=false;
					}
				}


				UIButton bt_goumai = item.transform.Find("bt_goumai").GetComponent<UIButton> ();
				// The button is renamed to its shop row id so do_buyWuqi can parse the id back
				// from the clicked object's name.
				bt_goumai.name=shopID.ToString();
				EventDelegate eventDel = new EventDelegate (this, "do_buyWuqi");
				// The button's own GameObject is passed as the handler's single argument.
				eventDel.parameters [0] = new EventDelegate.Parameter () { obj = bt_goumai.gameObject, field = "toggle" + i };
				bt_goumai.onClick.Add (eventDel);
				UILabel payNumLabel = bt_goumai.transform.Find("payNumLabel").GetComponent<UILabel> ();
				payNumLabel.text=dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "price");
			}
		}

		// Reposition lays out the new lines at once, and repositionNow asks the grid to lay out
		// again on its next update.
		Grid.Reposition();
		Grid.repositionNow = true;

		cur_widget = wuqi_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
	}

	/// <summary>
	/// Looks up the weapon through the shop row to get its price, then compares it with the stored
	/// diamond total.
	/// </summary>
	public void do_buyWuqi(GameObject buttonTemp){
		// int.Parse throws unless the button name is a whole number, which holds for buttons
		// renamed by do_btwuqi.
		int shopID = int.Parse (buttonTemp.name);
		print ("do_buyWuqi  shopID "+shopID);
		int wuqiID=int.Parse( dateTableManger.Static.getValueByIDandItem ("shopWuqi.json", shopID, "Arms_Id"));
		int payNum=int.Parse( dateTableManger.Static.getValueByIDandItem ("wuqiTabel.json", wuqiID, "price"));
		float totalNum = UiSaveDateManager.Static.getTotalDiamond();
		print ("do_buyWuqi  totalNum "+totalNum+"  payNum  "+payNum);
		// The int price is widened to float for the comparison, so a total equal to the price
		// counts as enough.
		if (totalNum >= payNum) {
			updateCoinNum ();
		} else {
			show_libao();
		}
	}

	/// <summary>
	/// Uses the same flow as do_buyWuqi, but the price comes straight from the Paynum column of
	/// shop_prop.json.
	/// </summary>
	public void do_buyDaoju(GameObject buttonTemp){
		int shopID = int.Parse (buttonTemp.name);
		print ("do_buyWuqi  shopID "+shopID);
		int payNum=int.Parse( dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "Paynum"));
		float totalNum = UiSaveDateManager.Static.getTotalDiamond();
		print ("do_buyDaoju  totalNum "+totalNum+"  payNum  "+payNum);
		if (totalNum >= payNum) {
			updateCoinNum ();
		} else {
			show_libao();
		}
	}


	/// <summary>
	/// Copies the current diamond and coin totals from UiSaveDateManager into the two shop labels.
	/// </summary>
	public void updateCoinNum(){
		print ("updateCoinNum() AAAAAAAAAAAAAAAAAAAAAA ");
		shopZuanshiLabel.text = string.Empty + UiSaveDateManager.Static.getTotalDiamond();
		shopJinbiLabel.text = string.Empty + UiSaveDateManager.Static.getTotalCoin();

	}
	public void show_libao(){
	}



	public void do_bt_renwu(){
		if (bt_curBT != null) {
			UISprite img_xuanzhong = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
			NGUITools.SetActive (img_xuanzhong.gameObject, false);
		}
		if (cur_widget != null) {
			NGUITools.SetActive (cur_widget.gameObject, false);
		}

		bt_curBT = bt_renwu;

		UISprite img_xuanzhong_renwu = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong_renwu.gameObject, true);
		cur_widget = renwu_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
	}

	/// <summary>
	/// Renames each child head button to its 1-based index and registers
	/// be_renWuScrollViewHeadClick on it, passing the button itself.
	/// </summary>
	public void initRenWuheadCall(){
		UIWidget renWuheadWidget=renwu_widget.transform.Find("renWuheadWidget").GetComponent<UIWidget>();
		// The loop takes its bound from the child count and expects children named head1, head2
		// and so on up to that count.
		for(int j=1;j<=renWuheadWidget.transform.childCount;j++){
			UIButton button=renWuheadWidget.transform.Find("head"+j).GetComponent<UIButton>();
			button.name=""+j;
			EventDelegate eventDel = new EventDelegate (this, "be_renWuScrollViewHeadClick");
			eventDel.parameters [0] = new EventDelegate.Parameter () { obj = button.gameObject, field = "toggle" + j };
			button.onClick.Add (eventDel);

			UISprite selectQuan=button.transform.Find("selectQuan").GetComponent<UISprite>();
			NGUITools.SetActive(selectQuan.gameObject,false);
			// Only the first head starts highlighted, and imgRenwuquan keeps that ring so the next
			// selection can hide it.
			if(j==1){
				imgRenwuquan=selectQuan;
				NGUITools.SetActive(imgRenwuquan.gameObject,true);
			}
		}
	}
	
	/// <summary>
	/// Moves forward one head unless already on head 5, then runs the same path as a click on that
	/// head.
	/// </summary>
	public void do_lifetSelctRenwu(){
		if (curheadId == 5) {
			return;
		}
		curheadId++;
		UIWidget renWuheadWidget=renwu_widget.transform.Find("renWuheadWidget").GetComponent<UIWidget>();
		// The lookup goes by number because initRenWuheadCall renamed the buttons from headN to N.
		UIButton nextButton= renWuheadWidget.transform.Find(""+curheadId).GetComponent<UIButton>();
		be_renWuScrollViewHeadClick(nextButton.gameObject);
	}
	/// <summary>
	/// Moves back one head unless already on head 1.
	/// </summary>
	public void do_rightSelctRenwu(){
		if (curheadId == 1) {
			return;
		}
		curheadId--;
		UIWidget renWuheadWidget=renwu_widget.transform.Find("renWuheadWidget").GetComponent<UIWidget>();
		UIButton nextButton= renWuheadWidget.transform.Find(""+curheadId).GetComponent<UIButton>();
		be_renWuScrollViewHeadClick(nextButton.gameObject);
	}

	public void be_renWuScrollViewHeadClick(GameObject buttonTemp){
		// The button name was set to its index by initRenWuheadCall, so it parses directly to the
		// head id.
		int headID = int.Parse (buttonTemp.name);
		curheadId = headID;
		print ("be_renWuScrollViewHeadClick  ID "+headID);
		// Each head's page is 750 units wide with a fixed 55 offset; head 3 gives -(3-1)*750 - 55
		// = -1555.
		float posX=-(headID-1)*750 - 55;
		nextScrollPos = new Vector3 (posX, -110, 0);

		
		// Hides the previous ring before the clicked head's ring is shown, so only one head stays
		// highlighted.
		if (imgRenwuquan) {
			NGUITools.SetActive(imgRenwuquan.gameObject,false);
		}
		imgRenwuquan=buttonTemp.transform.Find("selectQuan").GetComponent<UISprite>();
		NGUITools.SetActive(imgRenwuquan.gameObject,true);

		//进行平移
		moveRenwuView();

	}
	public void moveRenwuView(){
		// Any running tween is destroyed first so the new one starts from the view's current
		// position instead of overlapping it.
		TweenPosition oldTween = renwuScrollView.gameObject.GetComponent<TweenPosition>();
		if (oldTween) {
			Destroy(oldTween);
		}
		TweenPosition tween = renwuScrollView.gameObject.AddComponent<TweenPosition>();
		tween.from = renwuScrollView.transform.localPosition;
		tween.to = nextScrollPos;
		// The slide to the new page takes 0.3 seconds.
		tween.duration = 0.3f;
		tween.PlayForward();
	}




	public void do_bt_daoju(){
		if (bt_curBT != null) {
			UISprite img_xuanzhong = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
			NGUITools.SetActive (img_xuanzhong.gameObject, false);
		}
		if (cur_widget != null) {
			NGUITools.SetActive (cur_widget.gameObject, false);
		}
		
		bt_curBT = bt_daoju;
		
		UISprite img_xuanzhong_daoju = bt_curBT.transform.Find("img_xuanzhong").GetComponent<UISprite> ();
		NGUITools.SetActive (img_xuanzhong_daoju.gameObject, true);
		
		// The table count minus 2 gives the number of prop rows, split into two equal columns.
		int tabelLen = dateTableManger.Static.getTabelCount ("shop_prop.json")-2;
		print ("do_btwuqi    GGGGGGGGGGGGGGGGGGGGG "+tabelLen);
		UIScrollView ScrollViewTEMP=daoju_widget.transform.Find("ScrollView").GetComponent<UIScrollView>();
		UIGrid Grid=ScrollViewTEMP.transform.Find("Grid").GetComponent<UIGrid>();
		if (Grid != null) {
			print ("do_btwuqi "+Grid.transform.childCount);
		}
		for(int i = 0; i < Grid.transform.childCount; i++){  
			GameObject ItemTemp = Grid.transform.GetChild(i).gameObject;  
			Destroy(ItemTemp);  
			Grid.Reposition();
		}

		for(int i=1;i<=tabelLen/2;++i){
			GameObject go=NGUITools.AddChild(Grid.gameObject, (GameObject)Resources.Load("UIprafabs/ShopDaojuItemPrefab"));
			print("ShopDaojuItemPrefab "+go);
			go.name="Item"+i;
			for(int j=0;j<2;++j){
				int tempJ=j+1;
				int shopID=i*2+tempJ;
				// The left item shows row i and the right item shows row i plus half the count, so
				// 6 rows pair as (1,4), (2,5) and (3,6).
				if(j==0){
					shopID=i;
				}else{
					shopID=i+tabelLen/2;
				}
				UIWidget item = go.transform.Find("item"+tempJ).GetComponent<UIWidget> ();
				UISprite img_head = item.transform.Find("img_head").GetComponent<UISprite> ();
				int type=int.Parse(dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "Type"));
				// Type 1 and 2 pick the head sprite; any other type keeps the prefab's default
				// sprite.
				if(type==1){
					img_head.spriteName="item_qianghuazuanshi";
				}else if(type==2){
					img_head.spriteName="item_jiandingka";
				}
				UISprite img_Sprite = item.transform.Find("img_Sprite").GetComponent<UISprite> ();
				img_Sprite.spriteName=dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "Icon");

				
				UILabel Label = item.transform.Find("Label").GetComponent<UILabel> ();
				Label.text=dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "DesName");

				UILabel getNumLabel = item.transform.Find("getNumLabel").GetComponent<UILabel> ();
				getNumLabel.text="x"+dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "Getnum");
				UIButton bt_goumai = item.transform.Find("bt_goumai").GetComponent<UIButton> ();
				// The button is renamed to its prop row id so do_buyDaoju can read the id back
				// from the name.
				bt_goumai.name=shopID.ToString();
				EventDelegate eventDel = new EventDelegate (this, "do_buyDaoju");
				eventDel.parameters [0] = new EventDelegate.Parameter () { obj = bt_goumai.gameObject, field = "toggle" + i };
				bt_goumai.onClick.Add (eventDel);
				UILabel payNumLabel = bt_goumai.transform.Find("payNumLabel").GetComponent<UILabel> ();
				payNumLabel.text=dateTableManger.Static.getValueByIDandItem ("shop_prop.json", shopID, "Paynum");
			}
		}
		
		Grid.Reposition();
		Grid.repositionNow = true;
		
		cur_widget = daoju_widget;
		NGUITools.SetActive(cur_widget.gameObject,true);
	}






	//购买钻石或金币测试
	public void bt_goumaiZSorJBClick1(){
		print ("bt_goumaiZSorJBClick1");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}
	public void bt_goumaiZSorJBClick2(){
		print ("bt_goumaiZSorJBClick2");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}
	public void bt_goumaiZSorJBClick3(){
		print ("bt_goumaiZSorJBClick3");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}
	public void bt_goumaiZSorJBClick4(){
		print ("bt_goumaiZSorJBClick4");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}
	public void bt_goumaiZSorJBClick5(){
		print ("bt_goumaiZSorJBClick5");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}
	public void bt_goumaiZSorJBClick6(){
		print ("bt_goumaiZSorJBClick6");
		if (isBuyJinBi) {
			//购买金币
			float totalNum = UiSaveDateManager.Static.getTotalDiamond();
			int payNum = int.Parse (dateTableManger.Static.getValueByIDandItem ("shop_gold.json", 1, "Total"));
			if (totalNum >= payNum) {
				updateCoinNum();
			} else {
				show_libao();
			}
		}
	}


	/// <summary>
	/// Maps ids 1 to 4 to the gold, weapon, character and prop tabs; any other id leaves the shop
	/// unchanged.
	/// </summary>
	public void showShopItem(int ID){
		if (ID == 1) {
			do_bt_jinbi ();
		} else if (ID == 2) {
			do_btwuqi ();
		} else if (ID == 3) {
			do_bt_renwu ();
		} else if (ID == 4) {
			do_bt_daoju ();
		}
	}



}
