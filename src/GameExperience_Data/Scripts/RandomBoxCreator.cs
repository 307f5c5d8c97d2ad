/*
 * Builds a reward box from a drop description. The string lists drop groups with repeat counts,
 * and BoxDropManager turns each group into one "type#value" drop. Each drop is credited
 * immediately to DalmebexGameSaveManager and recorded in goodsList or equipList. Equipment is then
 * sorted, and both lists are handed to RewardPanel, which is initialised before and told to show
 * after. The lists are cleared at the start of every box, so they hold only the latest one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class RandomBoxCreator : MonoBehaviour {

	public static RandomBoxCreator Static;

	public const int DROP_EMPTY = 0;
	public const int DROP_ZUAN_SHI = 1;
	public const int DROP_JIN_BI = 2;
	public const int DROP_JI_NENG_SHI = 3;
	public const int DROP_QIANG_HUA_SHI = 4;
	public const int DROP_EQUIP = 5;


	public List<goods> goodsList;

	public List<equip> equipList;

	List<string> dropStrList;

	void Awake(){
		Static = this;
		goodsList = new List<goods>();
		equipList = new List<equip>();
		dropStrList = new List<string>();
	}


	/// <summary>
	/// 生成随机宝箱
	/// </summary>
	public void toCreateRandomBox(){
		string str = GamePassManager.Static.getRandomBoxDropStr ();
		this.toCreateRandomBox (str);
	}

	public void toCreateRandomBox(string str){
		// The order matters: the lists are cleared before parsing, and RewardPanel is initialised
		// before items are added and shown only after both lists have been pushed.
		this.toClearGoodsAndEquipList ();

		this.toAnalysis (str);

		this.toSortEquip ();
		RewardPanel.Static.toInitReward ();
		this.handleGoodsList ();
		this.handleEquipList ();
		RewardPanel.Static.toBeginShowReward ();
	}

	void toAnalysis(string str){
		dropStrList.Clear ();

		// The format is a count followed by that many group/repeat pairs. For example, "2#5#1#7#3"
		// draws group 5 once and group 7 three times, giving four drops. A count larger than the
		// number of pairs present throws IndexOutOfRangeException, and a non-numeric field throws
		// FormatException.
		string[] strArray = str.Split ('#');
		int times = int.Parse(strArray [0]);
		for (int i = 0; i < times; i++) {
			int groupId = int.Parse (strArray[i*2+1]);
			int count =  int.Parse (strArray[i*2+2]);
			for (int j = 0; j < count; j++) {
				dropStrList.Add (BoxDropManager.Static.getDropStrByGroupId(groupId));
			}
		}

		for(int i=0;i<dropStrList.Count;i++){
			this.toAnalysisDropStr (dropStrList [i]);
		}

	}

	void handleGoodsList(){
		foreach (var g in this.goodsList) {
			var type = g.type;
			if (type == DROP_ZUAN_SHI) {
				RewardPanel.Static.toAddZuanShi (g.value);
			} else if (type == DROP_JIN_BI) {
				RewardPanel.Static.toAddJinBi (g.value);
			} else if (type == DROP_JI_NENG_SHI) {
				RewardPanel.Static.toAddJiNengShi (g.value);
			} else if (type == DROP_QIANG_HUA_SHI) {
				RewardPanel.Static.toAddQiangHuaShi (g.value);
			}
		}

	}

	void handleEquipList(){
		foreach (var e in this.equipList) {
			RewardPanel.Static.toAddZhuangBei (e.iconName, e.star, e.equipName);
		}
	}


	/// <summary>
	/// 解析掉落配置语句
	/// </summary>
	void toAnalysisDropStr(string str){
		string[] strArray = str.Split ('#');

        //掉落类型
		int dropType = int.Parse (strArray[0]);

		//掉落数量
		float dropValue = float.Parse (strArray[1], CultureInfo.InvariantCulture);


		// Empty drops and types above DROP_EQUIP are ignored. Currency drops are credited to the
		// save here, before the panel shows them.
		if (dropType == DROP_EMPTY) {
			
		} else if (dropType == DROP_ZUAN_SHI) {
			this.toAddGoods (dropType, dropValue);
			DalmebexGameSaveManager.Static.setTotalDiamond (DalmebexGameSaveManager.Static.getTotalDiamond () + dropValue);
		} else if (dropType == DROP_JIN_BI) {
			this.toAddGoods (dropType, dropValue);
			DalmebexGameSaveManager.Static.setTotalCoin (DalmebexGameSaveManager.Static.getTotalCoin () + dropValue);
		} else if (dropType == DROP_JI_NENG_SHI) {
			this.toAddGoods (dropType, dropValue);
			DalmebexGameSaveManager.Static.setTotalSkillStone (DalmebexGameSaveManager.Static.getTotalSkillStone () + dropValue);
		} else if (dropType == DROP_QIANG_HUA_SHI) {
			this.toAddGoods (dropType, dropValue);
			DalmebexGameSaveManager.Static.setTotalStrengthenStone (DalmebexGameSaveManager.Static.getTotalStrengthenStone () + dropValue);
		} else if (dropType == DROP_EQUIP) {
			// For equipment, the value is an index offset by 2, so value 7 selects entry 5. The
			// star comes from the current stage, and if the chosen item's hero is locked, a random
			// drop replaces it.
			EquipDropManager.EquipDrop equipDrop = EquipDropManager.Static.getEquipDropByIndex( (int)dropValue - 2 );
			int equipStar = BoxDropEquipStarCreateManager.Static.getEquipStarByStage (DalmebexGameSaveManager.Static.getCurrentStage ());
			if (DalmebexGameSaveManager.Static.getIsHeroLock (equipDrop.heroId)) {
				equipDrop = EquipDropManager.Static.getRandomEquipDrop ();
				this.toAddEquip(equipDrop.iconName, equipStar, equipDrop.name);
				DalmebexGameSaveManager.Static.toAddBossDropEquip (equipDrop.name, equipDrop.iconName, equipDrop.prefabName, equipDrop.heroId, equipDrop.equipType, equipStar);
			} else {
				this.toAddEquip(equipDrop.iconName, equipStar, equipDrop.name);
				DalmebexGameSaveManager.Static.toAddBossDropEquip (equipDrop.name, equipDrop.iconName, equipDrop.prefabName, equipDrop.heroId, equipDrop.equipType, equipStar);
			}



		}
	}




	public void toClearGoodsAndEquipList(){
		goodsList.Clear ();
		equipList.Clear ();
	}

	public void toAddGoods( int typeP, float valueP ){
		goods g = new goods ();
		g.type = typeP;
		g.value = valueP;
		this.goodsList.Add (g);
	}

	public void toAddEquip( string iconNameP, int starP, string equipNameP ){
		equip e = new equip ();
		e.iconName = iconNameP;
		e.star = starP;
		e.equipName = equipNameP;
		this.equipList.Add (e);
	}

	void toSortEquip(){
		this.equipList.Sort (sortEquip);
	}

	int sortEquip(equip e1, equip e2){
		float v1 = e1.star;
		float v2 = e2.star;
		// Colour level 5 adds 2.5 to the sort key, so a 3-star item of that colour (5.5) ranks
		// above a plain 5-star item (5). Keys are compared in descending order, and List.Sort
		// gives ties no fixed order.
		if (GameEquipIconShowTools.Static.getEquipColorByLevel (e1.star) == 5) {
			v1 += 2.5f;
		}
		if (GameEquipIconShowTools.Static.getEquipColorByLevel (e2.star) == 5) {
			v2 += 2.5f;
		}
		if (v1 > v2)
			return -1;
		if (v1 < v2)
			return 1;
		return 0;
	}

	public class goods{
		public int type;
		public float value;
	}

	public class equip{
		public string iconName;
		public int star;
		public string equipName;
	}


}
