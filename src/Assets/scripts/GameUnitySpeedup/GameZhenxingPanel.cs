/*
 * Runs the formation screen: a list of hero icons plus three positions, LocalPos1 to LocalPos3,
 * that hold the middle, left and right heroes. InitData runs 0.3 s after Start and again after an
 * unlock. It loads the player list, places the saved heroes through GetUpZhen, and refreshes each
 * icon's level, lock and in-formation marker. _PlayerId holds the heroes in formation, kept
 * current by UpDataState and UpZhenMaxLi. Closing saves a full formation, reverts changes the save
 * manager forbids, or fills empty positions with the strongest free heroes.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameZhenxingPanel : MonoBehaviour {
	public GameObject _zhenxingPanel;
	public GameObject _HeroWidget;
	public GameObject _ItemWidget;
	public List<GameObject> _iconItem=new List<GameObject>(); 
	public static GameZhenxingPanel Static;
	public UIPanel gameMain_Panel;

	private List<int> _players=new List<int>();//玩家获取上阵的英雄
	private List<int> _PlayerId=new List<int>();//有上阵的英雄
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		Static = this ;
		Invoke("InitData",0.3f);
	}
	
	// Update is called once per frame
	void  Update () {
	
	}
	//根据上阵信息上阵英雄
	private void GetUpZhen(){
		// Index j of _PlayerId maps to position LocalPos(j+1): 0 is the middle, 1 the left, 2 the
		// right, and an id of 0 marks an empty position.
		_PlayerId.Clear ();
		_PlayerId.Add (UiSaveDateManager.Static.getMiddleHeroId ());
		_PlayerId.Add (UiSaveDateManager.Static.getLeftHeroId ());
		_PlayerId.Add (UiSaveDateManager.Static.getRightHeroId ());
		// Every existing hero widget is first moved to local (500,0,0), so heroes not in the
		// formation leave the positions before the saved ones are placed.
		for (int i=0,count=_players.Count;i<count;++i) {
			GameData.GamePlayer player = UiSaveDateManager.Static.getGamePlayer(_players[i]);

			if (player != null) {
				GameObject obj = _HeroWidget.transform.Find ("hero" + _players [i]).gameObject;
				obj.transform.localPosition=new Vector3(500,0,0);
			}	
		}
		for(int j=0;j<_PlayerId.Count;j++){
			if(_PlayerId[j]==0){
				continue;
			}
			GameObject obj = _HeroWidget.transform.Find ("hero" + _PlayerId[j]).gameObject;
			GameObject objLocal = _HeroWidget.transform.Find ("LocalPos"+(j+1)).gameObject;
			// Hero and position are linked both ways: the hero holds its position number and the
			// position holds the hero id, which CheckIsFull, SetLocal and Do_Close_click read.
			obj.GetComponent<GameZhenLocalMove>()._localId=j+1;
			objLocal.GetComponent<GameZhenLocalPos>()._heroId=_PlayerId[j];
			obj.transform.localPosition=objLocal.transform.localPosition;
		}
	}

	//从build里获取数据
	public void InitData(){
		_players = UiSaveDateManager.Static.getPlayerList();
		GetUpZhen ();
		// _iconItem needs at least as many entries as _players; entry i shows hero _players[i].
		for (int i =0,count=_players.Count; i<count; ++i) {
			GameData.GamePlayer player = UiSaveDateManager.Static.getGamePlayer(_players[i]);
			UIButton icon = _iconItem[i].GetComponent<UIButton>();
			UIButton bg = _iconItem[i].transform.Find("bgkuang").GetComponent<UIButton>();
			UIButton iconpic = _iconItem[i].transform.Find("Icon").GetComponent<UIButton>();
			GameObject lv = _iconItem[i].transform.Find ("lv").gameObject;
			GameObject state =_iconItem[i].transform.Find ("state").gameObject;
			GameObject Unopen = _iconItem[i].transform.Find ("Unopen").gameObject;
			GameObject Lock = _iconItem[i].transform.Find ("lock").gameObject;
			if(player==null) 
			{
				icon.isEnabled=false;
				lv.SetActive(false);
				state.SetActive(false);
				Unopen.SetActive(false);
				Lock.SetActive(false);
			}else{
				icon.isEnabled=true;
				// ishaslock is the negation of the flag. When it is true, the level label and
				// ItemN (N = i+1) are hidden and Unopen and lock are shown. Do_openItemCall sets
				// the flag to true, which reverses this.
				bool ishaslock = !userDateManger.Static.getHeroHaslockByID(_players[i]);
				state.SetActive(_PlayerId.Contains(_players[i]));

				lv.SetActive(!ishaslock);
				lv.GetComponent<UILabel>().text = string.Empty+player.heroLevel;
				Unopen.SetActive(ishaslock);
				Lock.SetActive(ishaslock);
				_ItemWidget.transform.Find ("Item"+(i+1)).gameObject.SetActive(!ishaslock);
			}
		}
	}
	//更新英雄英雄的战斗状态
	public void UpDataState(int addId,int removeId){
		// An id of 0 means no change on that side, and adding skips heroes already listed; every
		// icon's state marker is then redrawn from _PlayerId.
		if(removeId!=0){
			_PlayerId.Remove (removeId);
		}
		if(addId!=0&&!_PlayerId.Contains (addId)){
			_PlayerId.Add(addId);
		}
		for (int i =0,count=_players.Count; i<count; ++i) {
			GameObject state =_iconItem[i].transform.Find ("state").gameObject;
			state.SetActive(_PlayerId.Contains(_players[i]));
		}
	}
	public void Do_Close_click(){
		// A full formation is saved and the panel closed when judgeIsCanChangeFormation allows it.
		// Otherwise the panel closes only if all three positions still match the saved ids; any
		// change is undone by clearing the heroes' position numbers and rerunning InitData. A
		// formation with an empty position is auto-filled instead.
		if (CheckIsFull ()) {
			if(UiSaveDateManager.Static.judgeIsCanChangeFormation()){
				SetLocal ();
				NGUITools.SetActive(_zhenxingPanel,false);
				GamePanelMain.Static.setRenwuSlectWidgetVisible(true);
			}else{
				int layer1HeroId = _HeroWidget.transform.Find ("LocalPos"+(1)).gameObject.GetComponent<GameZhenLocalPos>()._heroId;
				int curId1=UiSaveDateManager.Static.getMiddleHeroId ();
				int layer2HeroId = _HeroWidget.transform.Find ("LocalPos"+(2)).gameObject.GetComponent<GameZhenLocalPos>()._heroId;
				int curId2=UiSaveDateManager.Static.getLeftHeroId ();
				int layer3HeroId = _HeroWidget.transform.Find ("LocalPos"+(3)).gameObject.GetComponent<GameZhenLocalPos>()._heroId;
				int curId3=UiSaveDateManager.Static.getRightHeroId ();
				if(layer1HeroId==curId1&&layer2HeroId==curId2&&layer3HeroId==curId3){
					NGUITools.SetActive(_zhenxingPanel,false);
					GamePanelMain.Static.setRenwuSlectWidgetVisible(true);
				}else{
					GamePanelMain gameMain = gameMain_Panel.gameObject.GetComponent<GamePanelMain>();
					string str = "挑战头目中，不可换阵！";
					gameMain.showLessResTishi(str);
					GameObject obj1 = _HeroWidget.transform.Find ("hero" + layer1HeroId).gameObject;
					GameObject obj2 = _HeroWidget.transform.Find ("hero" + layer2HeroId).gameObject;
					GameObject obj3 = _HeroWidget.transform.Find ("hero" + layer3HeroId).gameObject;
					obj1.GetComponent<GameZhenLocalMove>()._localId = 0;
					obj2.GetComponent<GameZhenLocalMove>()._localId = 0;
					obj3.GetComponent<GameZhenLocalMove>()._localId = 0;
					InitData();
				}
			}
			//20140804
			gamePayManager.showAndroidChaPing(1);
		}else{
			AddHero();
		}
	}
	public void Do_Open_Item4()
	{
		Do_Open_Item (4);
	}
	public void Do_Open_Item5()
	{
		Do_Open_Item (3);
	}
	public void Do_Open_Item6()
	{
		Do_Open_Item (11);
	}
	public void Do_Open_Item7()
	{
		Do_Open_Item (12);
	}
	public void Do_Open_Item8()
	{
		Do_Open_Item (15);
	}
	public void Do_Open_Item9()
	{
		Do_Open_Item (14);
	}
	public void Do_Open_Item10()
	{
		Do_Open_Item (13);
	}
	public void Do_Open_Item( int id){
		// GamePanelMain is found as a child named GamePanelMain under this object's parent.
		GamePanelMain GameMain = gameObject.transform.parent.gameObject.transform.Find("GamePanelMain").GetComponent<GamePanelMain>();
		if (GameMain.isShowShangcheng (id))
			return;
	}
	public void Do_openItemCall(int id){
		// Sets the hero's flag to true, which the following InitData shows without the lock
		// overlay.
		userDateManger.Static.setHeroHaslockByID(id,true);
		InitData ();
	}
	private bool CheckIsFull(){
		// A position counts as empty when its _heroId is 0.
		bool isFull = true;
//		对各阵位进行判断
		for(int i=0;i<3;i++){
			GameObject layerHero = _HeroWidget.transform.Find ("LocalPos"+(i+1)).gameObject;
			if(layerHero.GetComponent<GameZhenLocalPos>()._heroId==0){
				isFull=false;
			}
		}
		return isFull;
	}
	/**
	 * 阵位未填满 自动补全20140804
	 */
	public void AddHero(){
		GamePanelMain gameMain = gameMain_Panel.gameObject.GetComponent<GamePanelMain>();
		string str = "阵位不能为空！";
		gameMain.showLessResTishi(str);
		Debug.LogError("退出阵型 "+UiSaveDateManager.Static.getMiddleHeroId()+":"+UiSaveDateManager.Static.getLeftHeroId()+":"+UiSaveDateManager.Static.getRightHeroId());
		//目前固定为战力最高自动带入空阵位
		GameObject layerHero = _HeroWidget.transform.Find ("LocalPos"+1).gameObject;
		// Positions are filled in order 1 to 3. Each UpZhenMaxLi call adds its hero to _PlayerId,
		// so the next call picks a different hero, and a position stays empty once no free hero
		// remains.
		if(layerHero.GetComponent<GameZhenLocalPos>()._heroId==0){
			UpZhenMaxLi(1);
		}
		layerHero = _HeroWidget.transform.Find ("LocalPos"+2).gameObject;
		if(layerHero.GetComponent<GameZhenLocalPos>()._heroId==0){
			UpZhenMaxLi(2);
		}
		layerHero = _HeroWidget.transform.Find ("LocalPos"+3).gameObject;
		if(layerHero.GetComponent<GameZhenLocalPos>()._heroId==0){
			UpZhenMaxLi(3);
		}
	}
	/// <summary>
	/// Returns the index into _players, not the hero id, of the strongest free hero: not in
	/// _PlayerId, with data, and with getHeroHaslockByID true. Power must be above 0 to count, and
	/// -1 means none; for example, powers 0, 120 and 90 give index 1.
	/// </summary>
	private int GetFreeHeroMaxId(){
		int count = _players.Count;
		float max = 0;
		int maxId = -1;
		for(int i=0;i<count;++i){
			GameData.GamePlayer player = UiSaveDateManager.Static.getGamePlayer(_players[i]);
			if(!_PlayerId.Contains(_players[i])&&player!=null&&userDateManger.Static.getHeroHaslockByID (_players[i])){
				float curmax =UiSaveDateManager.Static.getHeroZhanDouLi(_players[i]);
				if(max<curmax){
						max = curmax;
						maxId = i;
					}
			}
		}
		return maxId;
	}
	private void UpZhenMaxLi(int LocalId){
		int freeId = GetFreeHeroMaxId ();
		if (freeId < 0)
			return;
		_PlayerId.Add (_players [freeId]);
		GameObject objLocal = _HeroWidget.transform.Find ("LocalPos"+LocalId).gameObject;
		GameObject obj = _HeroWidget.transform.Find ("hero" + _players[freeId]).gameObject;
		// freeId indexes both _players and _iconItem, so the chosen hero's icon gets its state
		// marker.
		GameObject state =_iconItem[freeId].transform.Find ("state").gameObject;
		state.SetActive(true);
		obj.GetComponent<GameZhenLocalMove>()._localId=LocalId;
		objLocal.GetComponent<GameZhenLocalPos>()._heroId=_players[freeId];
		obj.transform.localPosition=objLocal.transform.localPosition;
	}
	/**
	 * 点击分享保存上阵序列
	 */
	public void SetLocal(){
		// Slot ids are passed in LocalPos1, 2, 3 order, the same order GetUpZhen loads as middle,
		// left and right.
		GameObject layer1Hero = _HeroWidget.transform.Find ("LocalPos"+(1)).gameObject;
		int layer1HeroId=layer1Hero.GetComponent<GameZhenLocalPos>()._heroId;
		GameObject layer2Hero = _HeroWidget.transform.Find ("LocalPos"+(2)).gameObject;
		int layer2HeroId=layer2Hero.GetComponent<GameZhenLocalPos>()._heroId;
		GameObject layer3Hero = _HeroWidget.transform.Find ("LocalPos"+(3)).gameObject;
		int layer3HeroId=layer3Hero.GetComponent<GameZhenLocalPos>()._heroId;
		UiSaveDateManager.Static.SetZhenXing (layer1HeroId, layer2HeroId, layer3HeroId);
	}
}
