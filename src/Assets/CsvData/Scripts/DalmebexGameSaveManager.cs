/*
 * Keeps the game's single save record in memory, reads and writes it as an XML file, and gives the
 * rest of the game one place to query and change it. At startup gameSaveDataJudge fills gameData
 * either with first-game data or with the file's contents, and every getter and setter after that
 * reads or edits that object. Save is blocked until another component calls setIsCanSave(true);
 * once allowed, it writes this file and then asks DalmebexGameSaveManager2 to write its own. The
 * equipment-drop methods build a new item, derive its star and main stat, and hand it to gameData.
 */
using System.Collections.Generic;
using UnityEngine;

public class DalmebexGameSaveManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so callers that run before this component's Awake see null; if several
	/// instances exist, the last one to wake is kept.
	/// </summary>
	public static DalmebexGameSaveManager Static; //main instance
	/// <summary>
	/// Holds null until gameSaveDataJudge or Load runs, so every delegating method below depends on
	/// one of them having run first.
	/// </summary>
	public GameData gameData;

	//这个标识在FirstGameDataManager中被赋值
	//这个标识是为了防止Awake时就存储数据，很多时候可能代码运行顺序问题导致一些值还不存在却被赋予了某个值，加一个标识就是为了防止这种情况
	private bool isCanSave=false;




	/// <summary>
	/// Joined to GetDataPath() with "/" by the existence check, Save and Load, so all three use the
	/// same file.
	/// </summary>
	private string dataFileName="teldanex_zzx_cjxyx.dat";


	private XmlSaver xs=new XmlSaver();

	
	void Awake(){
		Static = this;
		// Resets the save gate on every Awake, so a reloaded scene cannot write data until it is
		// opened again.
		this.isCanSave=false;
	}


	//暂定：SelectHeroUiController 与 MainUiController 都需要调用
	public void setIsCanSave(bool isP){
		// Only Save reads this flag; loading and in-memory edits go on whether it is true or
		// false.
		this.isCanSave=isP;
	}


	public bool getIsCanSave(){
		return this.isCanSave;
	}


	//判断数据文件是否存在————Main与Category都会调用
	public bool getIsHaveGameSaveData(){
		string strsd = GetDataPath() + "/" + dataFileName;
		// Only checks whether the file exists; the file's contents and its key are examined later,
		// in Load.
		return xs.hasFile (strsd);
	}


	public bool getIsBagFull(){
		return this.gameData.getIsBagFull();
	}



	//SelectHeroUiController调用 ——— 保存了就更新Ui、没有保存就初始化数据文件
	//FirstGameDataManager、SelectHeroUiController调用
	public void gameSaveDataJudge(){

		//先加载一次广告数据
		DalmebexADManager.Static.toLoadAdInfoCsv();

		//判断是否有游戏数据
		bool isHaveData = this.getIsHaveGameSaveData ();
		if (!isHaveData) {
			// With no file, the in-memory data comes from FirstGameDataManager and nothing is
			// written here; the file appears on the first allowed Save.
			this.gameData=FirstGameDataManager.Static.getFirstGameDate();
		} else {
			// Load can still replace the file's contents with first-game data if the stored key
			// does not match this device.
			this.Load();
		}
	}


	
	/// <summary>
	/// Sends the offline idle time to uiGuaJiManager in seconds; it does nothing when no save file
	/// exists, and it relies on gameData already being loaded.
	/// </summary>
	public void toJudgeGuaJiUi(){
		//判断是否有游戏数据
		bool isHaveData = this.getIsHaveGameSaveData ();
		if (!isHaveData) {
			return;
		}
		
		//进入离线挂机的时间计算
		int nian=this.gameData.gameGuaJiTime.year;
		int yue=this.gameData.gameGuaJiTime.month;
		int ri=this.gameData.gameGuaJiTime.day;
		int shi=this.gameData.gameGuaJiTime.hour;
		int fen=this.gameData.gameGuaJiTime.minute;
		int miao=this.gameData.gameGuaJiTime.second;
		
		System.DateTime nowTime=System.DateTime.Now;
		// Rebuilds the stored idle timestamp field by field, in local time to match DateTime.Now.
		// For example, a stored 10:00:00 and a current time of 12:30:00 on the same day give a
		// TotalSeconds of 9000.
		System.DateTime guajiTime=new System.DateTime(nian,yue,ri,shi,fen,miao);
		System.TimeSpan ts=nowTime.Subtract(guajiTime);
		
		uiGuaJiManager.Static.toGuaJiTimeJudge(ts.TotalSeconds);
	}
	
	

	//有一个判断是否有数据文件，原来在加载前。现在有试玩数据，数据文件不可能为空
	//下面文件为路径
	/// <summary>
	/// 保存游戏数据
	/// </summary>
	public void Save(){
		// While the gate is closed, nothing is written, and the second save manager is not called
		// either.
		if (!this.isCanSave) {
			return;
		}

		// Statistics are pushed first and the idle time is stamped second, so both are already in
		// gameData when it is serialized on the next line.
		GameStatisticsManager.Static.toSave ();
		this.gameData.toSaveGuaJiTime();
		
		string strsd = GetDataPath() + "/" + dataFileName;



		string gameDataStr=xs.SerializeObject(this.gameData,typeof(GameData));
		xs.CreateXML(strsd, gameDataStr);

		// The second manager checks its own isCanSave flag, so its file may be skipped even after
		// this one is written.
		DalmebexGameSaveManager2.Static.Save();
	}
	
	/// <summary>
	/// 读取游戏数据
	/// </summary>
	public void Load(){
		string strsd = GetDataPath() + "/" + dataFileName;
		string loadData = xs.LoadXML (strsd);
		GameData result = xs.DeserializeObject (loadData, typeof(GameData)) as GameData;
		//手机和Unity打开才有效，最新广告升级可能有问题
		if (result.key == SystemInfo.deviceUniqueIdentifier || Application.platform==RuntimePlatform.WindowsEditor) {
			//数据未损坏
			this.gameData=result;
			// toSeeSelf runs only on data that passed the key check, never on first-game data.
			this.gameData.toSeeSelf();
		} else {
			//被其他软件打开过
			this.gameData=FirstGameDataManager.Static.getFirstGameDate();
		}
	}


	public GameData.GamePlayer getGamePlayer(int heroId){
		return this.gameData.getGamePlayer(heroId);
	}

	public List<GameData.GamePlayer> getGamePlayerList(){
		// Returns the list object that gameData holds, so changes made by callers end up in the
		// next Save.
		return this.gameData.playerList;
	}

	private static string GetDataPath(){
		// The editor keeps the file in the project's data folder, while every other platform uses
		// persistentDataPath; the Android branch returns the same value as the fallback.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			return Application.dataPath;
		} else if (Application.platform == RuntimePlatform.Android) {
			return Application.persistentDataPath;
		}else {
			return Application.persistentDataPath;
		}
	}

	void toSeeAndLogGameData(){
		Debug.Log (" ----- toSeeAndLogGameData begin -----");

		Debug.Log (" ----- toSeeAndLogGameData end -----");
	}
	



	
	//================= Main的GameData操作方法 =================//
	public int getHeroWeaponId(int heroId){
		return this.gameData.getHeroWeaponId(heroId);
	}
	
	public int getHeroWuLingSuoId(int heroId){
		return this.gameData.getHeroWuLingSuoId(heroId);
	}
	
	public int getHeroShoesId(int heroId){
		return this.gameData.getHeroShoesId(heroId);
	}
	
	
	
	public EquipWeapon getEquipWeapon(int heroId){
		return this.gameData.getHeroEquipWeapon(heroId);
	}
	
	
	//Category里的getHero(int heroId),里面有调用
	//getEquipWeapon(int heroId)
	public EquipWeapon getEquipWeapon(int heroId,int weaponId){
		return this.gameData.getEquipWeapon(heroId,weaponId);
	}
	
	
	public EquipClothes getEquipClothes(int heroId,int clothesId){
		return this.gameData.getEquipClothes(heroId,clothesId);
	}
	
	
	public EquipWuLingSuo getEquipWuLingSuo(int heroId,int wuLingSuoId){
		return this.gameData.getEquipWuLingSuo(heroId,wuLingSuoId);
	}
	
	
	public EquipShoes getEquipShoes(int heroId,int shoesId){
		return this.gameData.getEquipShoes(heroId,shoesId);
	}
	
	//Main保存后，通知Ui刷新，这个方法里调用了GameData.取到这个值再怎么显示数据，是Ui的事
	public HeroUiValueInfo getHeroUiValueInfo(int heroId){
		return this.gameData.getHeroUiValueInfo(heroId);
	}
	
	//SelectHeroUiController调用
	public int getHeroClothesId(int heroId){
		return this.gameData.getHeroClothesId(heroId);
	}

	//SelectHeroUiController调用
	public EquipClothes getEquipClothes(int heroId){
		return this.gameData.getHeroEquipClothes(heroId);
	}



	
	
	
	
	//================= 选择界面 =================--//

	public  void setHeroWeaponId(int heroId,int weaponId){
		this.gameData.setHeroWeaponId(heroId,weaponId);
	}
	
	public  void setHeroClothesId(int heroId,int clothesId){
		this.gameData.setHeroClothesId(heroId,clothesId);
	}		
	
	public  void setHeroWuLingSuoId(int heroId,int wuLingSuoId){
		this.gameData.setHeroWuLingSuoId(heroId,wuLingSuoId);
	}
	
	public  void setHeroShoesId(int heroId,int shoesId){
		this.gameData.setHeroShoesId(heroId,shoesId);
	}
	
	
	
	//SelectHeroUiController调用
	//main的方法参考SelectHeroUiController.封装教科书    回来的也传给教科书
	//main的方法不要传controller，main可以被很多个包揽引用
	public float getTotalAppraisalCard(){
		return this.gameData.getTotalAppraisalCard();
	}
	
	//SelectHeroUiController调用
	public void setTotalAppraisalCard(float valueP){
		this.gameData.setTotalAppraisalCard(valueP);
	}
	
	//SelectHeroUiController调用
	public float getTotalStrengthenStone(){
		return this.gameData.getTotalStrengthenStone();
	}
	
	//SelectHeroUiController调用
	public  void setTotalStrengthenStone(float valueP){
		this.gameData.setTotalStrengthenStone(valueP);
	}
	
	//SelectHeroUiController调用
	public float getTotalSkillStone(){
		return this.gameData.getTotalSkillStone();
	}
	
	//SelectHeroUiController调用
	public  void setTotalSkillStone(float valueP){
		this.gameData.setTotalSkillStone(valueP);
	}



	//支援的是：（任何时刻）
	//怪把角色弄死了，主角玩家损失10%金币（6.炼丹界面提示可以改变这个值：损失20%金币），炸弹对应的金币会留下来
	//玩家操作自己弄死自己，没有金币损失提示，炸弹会消失
	//怪推进的炸弹造成的金币，会在屏幕右上角显示 + XXX 金币
	//怪把光灵愚弄了，屏幕老右上角显示“光灵捡到了XXX金币”
	public  void setTotalCoin(float valueP){
		this.gameData.setTotalCoin(valueP);
	}

	public float getTotalCoin(){
		return this.gameData.getTotalCoin();
	}



	public  void setTotalDiamond(float valueP){
		this.gameData.setTotalDiamond(valueP);
	}
	
	
	public float getTotalDiamond(){
		return this.gameData.getTotalDiamond();
	}



	//SelectHeroUiController调用
	public List<EquipWeapon> getWeaponList(int heroId){
		return this.gameData.getWeaponList(heroId);
	}
	
	//SelectHeroUiController调用
	public List<EquipClothes> getClothesList(int heroId){
		return this.gameData.getClothesList(heroId);
	}
	
	public List<EquipWuLingSuo> getWuLingSuoList(int heroId){
		return this.gameData.getWuLingSuoList(heroId);
	}
	
	
	public List<EquipShoes> getShoesList(int heroId){
		return this.gameData.getShoesList(heroId);
	}
	

	//Main调用 
	//SelectHeroUiController调用
	public int getHeroLevel(int heroId){
		return this.gameData.getHeroLevel(heroId);
	}
	
	
	//和Main没关系，主操作（打怪）还没有Main
	public void setHeroLevel(int heroId,int level){
		this.gameData.setHeroLevel(heroId,level);
	}
	
	
	//了解英雄等级升级规则：等级作为一个整体参考升级
	//SelectHeroUiController调用
	public int getHeroWeaponStar(int heroId){
		return this.gameData.getHeroWeaponStar(heroId);
	}
	
	//SelectHeroUiController调用
	public int getHeroClothesStar(int heroId){
		return this.gameData.getHeroClothesStar(heroId);
	}	
	
	
	public int getHeroWuLingSuoStar(int heroId){
		return this.gameData.getHeroWuLingSuoStar(heroId);
	}
	
	
	public int getHeroShoesStar(int heroId){
		return this.gameData.getHeroShoesStar(heroId);
	}	
	
	
	//SelectHeroUiController调用
	public int getHeroWeaponLevel(int heroId){
		return this.gameData.getHeroWeaponLevel(heroId);
	}	
	
	//SelectHeroUiController调用
	public int getHeroClothesLevel(int heroId){
		return this.gameData.getHeroClothesLevel(heroId);
	}	
	
	

	public int getHeroWuLingSuoLevel(int heroId){
		return this.gameData.getHeroWuLingSuoLevel(heroId);
	}
	
	
	public int getHeroShoesLevel(int heroId){
		return this.gameData.getHeroShoesLevel(heroId);
	}
	
	
	
	
	//打怪掉落装备不用升到对应级别
	public void toLevelUpHeroWeapon(int heroId){
		// Each level-up call names only the hero; which item is raised, and by how much, is
		// decided inside GameData.
		this.gameData.toLevelUpHeroWeapon(heroId);
	}
	
	public void toLevelUpHeroWuLingSuo(int heroId){
		this.gameData.toLevelUpHeroWuLingSuo(heroId);
	}
	
	
	
	public void toLevelUpHeroShoes(int heroId){
		this.gameData.toLevelUpHeroShoes(heroId);
	}
	
	//SelectHeroUiController调用 ---- 通过炼丹升级 ---- 有装备
	public void toLevelUpHeroLevel(int heroId){
		this.gameData.toLevelUpHeroLevel(heroId);
	}
	
	
	//Main调用 打怪的时候检测升级数据（打怪掉落装备不用升到对应级别 >> 等级达到一定级数时开始升级，中途不出售武器，只有在达到10级时才出售外皮）
	//SelectHeroUiController也有调用
	public void toLevelUpHeroClothes(int heroId){
		this.gameData.toLevelUpHeroClothes(heroId);
	}
	
	//SelectHeroUiController调用
	public void toSellEquipWeapon(int heroId,int weaponId){
		// Selling goes by hero id and item own-id, the same id that getEquipNextId assigned when
		// the item was created.
		this.gameData.toSellEquipWeapon(heroId,weaponId);
	}
	
	//SelectHeroUiController调用
	public void toSellEquipClothes(int heroId,int clothesId){
		this.gameData.toSellEquipClothes(heroId,clothesId);
	}	
	
	
	
	public void toSellEquipWuLingSuo(int heroId,int wuLingSuoId){
		this.gameData.toSellEquipWuLingSuo(heroId,wuLingSuoId);
	}
	
	
	public void toSellEquipShoes(int heroId,int shoesId){
		this.gameData.toSellEquipShoes(heroId,shoesId);
	}	
	//================= 选择界面 =================--//
	
	
	
	//================= 特殊位置起作用的方法,没有要求使用者被定义个合适的位置 =================//
	//1.星球boss之前需要显示这个按钮
	//2.打败星球boss之后，需要隐藏这个按钮
	//3.选角界面需要显示这个按钮，对应数据
	//以后升级版本所有星球boss，都获得周天球武器，泡水武器
	public void toAddBossDropEquip(string name,string iconName,string perfabName,int heroId,int type,int star){
		
		#region ----- 武器掉落 -----
		if(type==1){
			EquipWeapon newEquipWeapon=new EquipWeapon();
			// The own-id is taken first, once for each item created, before the item's other
			// fields are filled in.
			newEquipWeapon.setOwnId(this.getEquipNextId());
			newEquipWeapon.setWhoCanEquip(heroId);
			
			newEquipWeapon.setName(name);
			newEquipWeapon.setIconInfo(iconName);
			newEquipWeapon.setPrefabName(perfabName);

			newEquipWeapon.setStarValue(star);
			// The stat is read back through getStarValue rather than from the star argument, so
			// whatever value setStarValue stored is what sets the stat.
			newEquipWeapon.setAttack(GameValueTools.Static.getEquipWeaponValueByStar(newEquipWeapon.getStarValue()));
			
			this.gameData.toAddEquipWeapon(heroId,newEquipWeapon);
		}
		#endregion
		
		
		#region ----- 衣服掉落 -----
		else if(type==2){
			EquipClothes newEquipClothes=new EquipClothes();
			newEquipClothes.setOwnId(this.getEquipNextId());
			newEquipClothes.setWhoCanEquip(heroId);
			
			newEquipClothes.setName(name);
			newEquipClothes.setIconInfo(iconName);
			newEquipClothes.setPrefabName(perfabName);
			
			newEquipClothes.setStarValue(star);
			newEquipClothes.setHp(GameValueTools.Static.getEquipClothesValueByStar(newEquipClothes.getStarValue()));
			
			this.gameData.toAddEquipClothes(heroId,newEquipClothes);						
		}
		#endregion
		
		
		
		#region ----- 项链掉落 -----
		else if(type==3){
			EquipWuLingSuo newEquipWuLingSuo=new EquipWuLingSuo();
			newEquipWuLingSuo.setOwnId(this.getEquipNextId());
			newEquipWuLingSuo.setWhoCanEquip(heroId);
			
			newEquipWuLingSuo.setName(name);
			newEquipWuLingSuo.setIconInfo(iconName);
			newEquipWuLingSuo.setPrefabName(perfabName);
			
			newEquipWuLingSuo.setStarValue(star);
			newEquipWuLingSuo.setAttackSpeed(GameValueTools.Static.getEquipWuLingSuoValueByStar(newEquipWuLingSuo.getStarValue()));
			
			this.gameData.toAddEquipWuLingSuo(heroId,newEquipWuLingSuo);
		}	
		#endregion
		
		
		#region ----- 鞋子掉落 -----
		else if(type==4){
			EquipShoes newEquipShoes=new EquipShoes();
			newEquipShoes.setOwnId(this.getEquipNextId());
			newEquipShoes.setWhoCanEquip(heroId);
			
			newEquipShoes.setName(name);
			newEquipShoes.setIconInfo(iconName);
			newEquipShoes.setPrefabName(perfabName);
			
			newEquipShoes.setStarValue(star);
			newEquipShoes.setAttackCrit(GameValueTools.Static.getEquipShoesValueByStar(newEquipShoes.getStarValue()));
			
			this.gameData.toAddEquipShoes(heroId,newEquipShoes);	
		}
		#endregion
		
		
	}			
	//================= 特殊位置起作用的方法,没有要求使用者被定义个合适的位置 =================//
	
	
	
	
	#region ---- 掉落领域 ----
	//玩家点小怪打死，AddDropManager的设置按钮方法中调用
	//boss打爆监听中调用
	public EquipWeapon toAddEquipWeaponGkf(int heroId,string name,string iconName,string perfabName,int star){
		EquipWeapon newEquipWeapon=new EquipWeapon();
		newEquipWeapon.setOwnId(this.getEquipNextId());
		newEquipWeapon.setWhoCanEquip(heroId);
		
		newEquipWeapon.setName(name);
		newEquipWeapon.setIconInfo(iconName);
		newEquipWeapon.setPrefabName(perfabName);
		
		newEquipWeapon.setStarValue(star);
		newEquipWeapon.setAttack(GameValueTools.Static.getEquipWeaponValueByStar(newEquipWeapon.getStarValue()));
		
		this.gameData.toAddEquipWeaponGkf(heroId,newEquipWeapon);
		
		return newEquipWeapon;
	}
	

	//======== 1.小怪物掉落
	public EquipWeapon toAddOneDropEquipWeapon(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWeapon newEquipWeapon=new EquipWeapon();
		newEquipWeapon.setOwnId(this.getEquipNextId());
		newEquipWeapon.setWhoCanEquip(heroId);
		
		newEquipWeapon.setName(name);
		newEquipWeapon.setIconInfo(iconName);
		newEquipWeapon.setPrefabName(perfabName);
		
		// The star is derived from the current stage through EquipStarCreateManager, so the same
		// call gives different stars depending on the saved stage.
		newEquipWeapon.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipWeapon.setAttack(GameValueTools.Static.getEquipWeaponValueByStar(newEquipWeapon.getStarValue()));
		
		this.gameData.toAddEquipWeapon(heroId,newEquipWeapon);
		
		return newEquipWeapon;
	}

	
	//AddEquipManager调用
	//启动时调用过以次
	public void toAddEquipWeapon(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWeapon newEquipWeapon=new EquipWeapon();
		newEquipWeapon.setOwnId(this.getEquipNextId());
		newEquipWeapon.setWhoCanEquip(heroId);
		
		newEquipWeapon.setName(name);
		newEquipWeapon.setIconInfo(iconName);
		newEquipWeapon.setPrefabName(perfabName);
		
		newEquipWeapon.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipWeapon.setAttack(GameValueTools.Static.getEquipWeaponValueByStar(newEquipWeapon.getStarValue()));
		
		this.gameData.toAddEquipWeapon(heroId,newEquipWeapon);
	}
	
	
	//======== 2.挂机掉落
	//挂机模式专用
	//5个星级都有一个数值5000+1000+1000+1000+500 >>> 7000+1000+1000+1000+500 不清楚计算器是否有问题，默认认为有问题：清除挂机数量，按照掉落时计算
	//5星12个属性，还是8个属性，用10个
	//取剩余数量，清屏的时候一块显示出来，如果两个屏统计的数量还一直在屏上显示的话，这个数量就没有问题
	//打开强化页面，这个数据取得的结果没有问题，因为已经和game数据切割开了，SelectHero
	public void toAddGuaJiEquipWeapon(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWeapon newEquipWeapon=new EquipWeapon();

		newEquipWeapon.setOwnId(this.getEquipNextId());
		newEquipWeapon.setWhoCanEquip(heroId);
		
		newEquipWeapon.setName(name);
		newEquipWeapon.setIconInfo(iconName);
		newEquipWeapon.setPrefabName(perfabName);
		
		int starValue=EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage);
		newEquipWeapon.setStarValue(starValue);
		newEquipWeapon.setAttack(GameValueTools.Static.getEquipWeaponValueByStar(newEquipWeapon.getStarValue()));
		
		this.gameData.toAddEquipWeapon(heroId,newEquipWeapon);
		
		
		// The comparison runs after toAddEquipWeapon, so it reads the hero's weapon star as it
		// stands once the new item has been added.
		if(this.getHeroWeaponStar(heroId)<starValue){
			EquipDropManager.Static.setGuaJiTiHuanEquipCount(EquipDropManager.Static.getGuaJiTiHuanEquipCount()+1);
		}
	}	
	#endregion

	
	#region ---- 角色衣服掉落 ----
	//======== 1.掉落Gkf
	public EquipClothes toAddEquipClothesGkf(int heroId,string name,string iconName,string perfabName,int star){
		EquipClothes newEquipClothes=new EquipClothes();

		newEquipClothes.setOwnId(this.getEquipNextId());
		newEquipClothes.setWhoCanEquip(heroId);
		
		newEquipClothes.setName(name);
		newEquipClothes.setIconInfo(iconName);
		newEquipClothes.setPrefabName(perfabName);
		
		newEquipClothes.setStarValue(star);
		newEquipClothes.setHp(GameValueTools.Static.getEquipClothesValueByStar(newEquipClothes.getStarValue()));
		
		this.gameData.toAddEquipClothesGkf(heroId,newEquipClothes);		
		
		return newEquipClothes;
	}



	//======== 1.小怪掉落
	public EquipClothes toAddOneDropEquipClothes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipClothes newEquipClothes=new EquipClothes();
		newEquipClothes.setOwnId(this.getEquipNextId());
		newEquipClothes.setWhoCanEquip(heroId);
		
		newEquipClothes.setName(name);
		newEquipClothes.setIconInfo(iconName);
		newEquipClothes.setPrefabName(perfabName);
		
		newEquipClothes.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipClothes.setHp(GameValueTools.Static.getEquipClothesValueByStar(newEquipClothes.getStarValue()));
		
		this.gameData.toAddEquipClothes(heroId,newEquipClothes);
		
		return newEquipClothes;
	}
	
	//AddEquipManager调用
	//启动时调用过以次
	public void toAddEquipClothes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipClothes newEquipClothes=new EquipClothes();
		newEquipClothes.setOwnId(this.getEquipNextId());
		newEquipClothes.setWhoCanEquip(heroId);
		
		newEquipClothes.setName(name);
		newEquipClothes.setIconInfo(iconName);
		newEquipClothes.setPrefabName(perfabName);
		
		newEquipClothes.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipClothes.setHp(GameValueTools.Static.getEquipClothesValueByStar(newEquipClothes.getStarValue()));
		
		this.gameData.toAddEquipClothes(heroId,newEquipClothes);
	}	
	
	
	//======== 2.挂机掉落
	//5个星级都有一个数值5000+1000+1000+1000+500 >>> 7000+1000+1000+1000+500 不清楚计算器是否有问题，默认认为有问题：清除挂机数量，按照掉落时计算
	//5星12个属性，还是8个属性，用10个
	//取剩余数量，清屏的时候一块显示出来，如果两个屏统计的数量还一直在屏上显示的话，这个数量就没有问题
	//打开强化页面，这个数据取得的结果没有问题，因为已经和game数据切割开了，SelectHero
	public void toAddGuaJiEquipClothes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipClothes newEquipClothes=new EquipClothes();
		newEquipClothes.setOwnId(this.getEquipNextId());
		newEquipClothes.setWhoCanEquip(heroId);
		
		newEquipClothes.setName(name);
		newEquipClothes.setIconInfo(iconName);
		newEquipClothes.setPrefabName(perfabName);
		
		int starValue=EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage);
		newEquipClothes.setStarValue(starValue);
		newEquipClothes.setHp(GameValueTools.Static.getEquipClothesValueByStar(newEquipClothes.getStarValue()));
		
		this.gameData.toAddEquipClothes(heroId,newEquipClothes);
		
		if(this.getHeroClothesStar(heroId)<starValue){
			EquipDropManager.Static.setGuaJiTiHuanEquipCount(EquipDropManager.Static.getGuaJiTiHuanEquipCount()+1);
		}
	}
	#endregion
	
	
	#region ---- 吾陵索掉落 ----
	//======== 1.掉落Gkf
	public EquipWuLingSuo toAddEquipWuLingSuoGkf(int heroId,string name,string iconName,string perfabName,int star){
		EquipWuLingSuo newEquipWuLingSuo=new EquipWuLingSuo();

		newEquipWuLingSuo.setOwnId(this.getEquipNextId());
		newEquipWuLingSuo.setWhoCanEquip(heroId);
		
		newEquipWuLingSuo.setName(name);
		newEquipWuLingSuo.setIconInfo(iconName);
		newEquipWuLingSuo.setPrefabName(perfabName);
		
		newEquipWuLingSuo.setStarValue(star);
		newEquipWuLingSuo.setAttackSpeed(GameValueTools.Static.getEquipWuLingSuoValueByStar(newEquipWuLingSuo.getStarValue()));
		
		this.gameData.toAddEquipWuLingSuoGkf(heroId,newEquipWuLingSuo);	
		
		return newEquipWuLingSuo;
	}
	
	//======== 1.小怪掉落
	public EquipWuLingSuo toAddOneDropEquipWuLingSuo(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWuLingSuo newEquipWuLingSuo=new EquipWuLingSuo();
		newEquipWuLingSuo.setOwnId(this.getEquipNextId());
		newEquipWuLingSuo.setWhoCanEquip(heroId);
		
		newEquipWuLingSuo.setName(name);
		newEquipWuLingSuo.setIconInfo(iconName);
		newEquipWuLingSuo.setPrefabName(perfabName);
		
		newEquipWuLingSuo.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipWuLingSuo.setAttackSpeed(GameValueTools.Static.getEquipWuLingSuoValueByStar(newEquipWuLingSuo.getStarValue()));
		
		this.gameData.toAddEquipWuLingSuo(heroId,newEquipWuLingSuo);
		
		return newEquipWuLingSuo;
	}
	
	
	//AddEquipManager调用
	//启动时调用过以次
	public void toAddEquipWuLingSuo(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWuLingSuo newEquipWuLingSuo=new EquipWuLingSuo();
		newEquipWuLingSuo.setOwnId(this.getEquipNextId());
		newEquipWuLingSuo.setWhoCanEquip(heroId);
		
		newEquipWuLingSuo.setName(name);
		newEquipWuLingSuo.setIconInfo(iconName);
		newEquipWuLingSuo.setPrefabName(perfabName);
		
		newEquipWuLingSuo.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipWuLingSuo.setAttackSpeed(GameValueTools.Static.getEquipWuLingSuoValueByStar(newEquipWuLingSuo.getStarValue()));
		
		this.gameData.toAddEquipWuLingSuo(heroId,newEquipWuLingSuo);
	}	
	
	
	//======== 2.挂机掉落
	//5个星级都有一个数值5000+1000+1000+1000+500 >>> 7000+1000+1000+1000+500 不清楚计算器是否有问题，默认认为有问题：清除挂机数量，按照掉落时计算
	//5星12个属性，还是8个属性，用10个
	//取剩余数量，清屏的时候一块显示出来，如果两个屏统计的数量还一直在屏上显示的话，这个数量就没有问题
	//打开强化页面，这个数据取得的结果没有问题，因为已经和game数据切割开了，SelectHero
	public void toAddGuaJiEquipWuLingSuo(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipWuLingSuo newEquipWuLingSuo=new EquipWuLingSuo();
		newEquipWuLingSuo.setOwnId(this.getEquipNextId());
		newEquipWuLingSuo.setWhoCanEquip(heroId);
		
		newEquipWuLingSuo.setName(name);
		newEquipWuLingSuo.setIconInfo(iconName);
		newEquipWuLingSuo.setPrefabName(perfabName);
		
		int starValue=EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage);
		newEquipWuLingSuo.setStarValue(starValue);
		newEquipWuLingSuo.setAttackSpeed(GameValueTools.Static.getEquipWuLingSuoValueByStar(newEquipWuLingSuo.getStarValue()));
		
		this.gameData.toAddEquipWuLingSuo(heroId,newEquipWuLingSuo);
		
		if(this.getHeroWuLingSuoStar(heroId)<starValue){
			EquipDropManager.Static.setGuaJiTiHuanEquipCount(EquipDropManager.Static.getGuaJiTiHuanEquipCount()+1);
		}
	}	
	#endregion
	
	
	#region ---- 炫子掉落 ----
	//======== 1.掉落Gkf
	public EquipShoes toAddEquipShoesGkf(int heroId,string name,string iconName,string perfabName,int star){
		EquipShoes newEquipShoes=new EquipShoes();
		
		newEquipShoes.setOwnId(this.getEquipNextId());
		newEquipShoes.setWhoCanEquip(heroId);
		
		newEquipShoes.setName(name);
		newEquipShoes.setIconInfo(iconName);
		newEquipShoes.setPrefabName(perfabName);
		
		newEquipShoes.setStarValue(star);
		newEquipShoes.setAttackCrit(GameValueTools.Static.getEquipShoesValueByStar(newEquipShoes.getStarValue()));
		
		this.gameData.toAddEquipShoesGkf(heroId,newEquipShoes);		
		
		return newEquipShoes;
	}
	
	
	//======== 1.小怪掉落
	public EquipShoes toAddOneDropEquipShoes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipShoes newEquipShoes=new EquipShoes();
		newEquipShoes.setOwnId(this.getEquipNextId());
		newEquipShoes.setWhoCanEquip(heroId);
		
		newEquipShoes.setName(name);
		newEquipShoes.setIconInfo(iconName);
		newEquipShoes.setPrefabName(perfabName);
		
		newEquipShoes.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipShoes.setAttackCrit(GameValueTools.Static.getEquipShoesValueByStar(newEquipShoes.getStarValue()));
		
		this.gameData.toAddEquipShoes(heroId,newEquipShoes);
		
		return newEquipShoes;
	}

	
	//AddEquipManager调用
	//启动时调用过以次
	public void toAddEquipShoes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipShoes newEquipShoes=new EquipShoes();
		newEquipShoes.setOwnId(this.getEquipNextId());
		newEquipShoes.setWhoCanEquip(heroId);
		
		newEquipShoes.setName(name);
		newEquipShoes.setIconInfo(iconName);
		newEquipShoes.setPrefabName(perfabName);
		
		newEquipShoes.setStarValue(EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage));
		newEquipShoes.setAttackCrit(GameValueTools.Static.getEquipShoesValueByStar(newEquipShoes.getStarValue()));
		
		this.gameData.toAddEquipShoes(heroId,newEquipShoes);
	}	
	
	
	//======== 2.挂机掉落
	//5个星级都有一个数值5000+1000+1000+1000+500 >>> 7000+1000+1000+1000+500 不清楚计算器是否有问题，默认认为有问题：清除挂机数量，按照掉落时计算
	//5星12个属性，还是8个属性，用10个
	//取剩余数量，清屏的时候一块显示出来，如果两个屏统计的数量还一直在屏上显示的话，这个数量就没有问题
	//打开强化页面，这个数据取得的结果没有问题，因为已经和game数据切割开了，SelectHero
	public void toAddGuaJiEquipShoes(int heroId,string name,string iconName,string perfabName){
		//1.新建具体数据对象
		EquipShoes newEquipShoes=new EquipShoes();
		newEquipShoes.setOwnId(this.getEquipNextId());
		newEquipShoes.setWhoCanEquip(heroId);
		
		newEquipShoes.setName(name);
		newEquipShoes.setIconInfo(iconName);
		newEquipShoes.setPrefabName(perfabName);
		
		int starValue=EquipStarCreateManager.Static.getEquipStarByStage(this.gameData.gameInfo.currentStage);
		newEquipShoes.setStarValue(starValue);
		newEquipShoes.setAttackCrit(GameValueTools.Static.getEquipShoesValueByStar(newEquipShoes.getStarValue()));
		
		this.gameData.toAddEquipShoes(heroId,newEquipShoes);
		
		if(this.getHeroShoesStar(heroId)<starValue){
			EquipDropManager.Static.setGuaJiTiHuanEquipCount(EquipDropManager.Static.getGuaJiTiHuanEquipCount()+1);
		}
	}	
	#endregion
	
	
	
	//小怪掉落prefab名字展示图名字生成Owner使用 ---- 掉落领域使用
	//还有一个作用就是为了防止板砖出现相同的id(但此游戏没有板砖功能，每次删除数据)
	public int getEquipNextId(){
		return this.gameData.getEquipNextId();
	}
	
	//ResourcesManager使用
	public int getCurrentStage(){
		return this.gameData.gameInfo.currentStage;
	}
	
	
	//BossCreateManager试用
	//BossDeathManger试用
	public void setCurrentPlayerStage(int valueP){
		// Writes the stage directly, and every later stage-based drop derives its star from this
		// value.
		this.gameData.gameInfo.currentStage=valueP;
	}



	//BossCreateManager使用
	public void setIsBossButtonShow(bool isP){
		this.gameData.gameInfo.isShowBossButton=isP;
	}
	
	//CategoryManage使用 -- 打怪界面初始化boss按钮
	public bool getIsBossButtonShow(){
		return this.gameData.gameInfo.isShowBossButton;
	}
	
	
	
	
	
	//并不知道SmallTeam在Player上面
	public int getSmallTeamLevel(){
		// The team values are read and written straight on the gamesmallTeam fields, with no
		// GameData method in between, so no check runs on what is stored.
		return this.gameData.gamesmallTeam.currentLevel;
	}
	
	
	public float getSmallTeamCurrentValue(){
		return this.gameData.gamesmallTeam.currentExp;
	}
	
	
	public float getSmallTeamTotalValue(){
		return this.gameData.gamesmallTeam.levelUpNeedExp;
	}
	
	
	//================================================================================
	public void setSmallTeamLevel(int valueP){
		this.gameData.gamesmallTeam.currentLevel=valueP;
	}
	
	
	public void setSmallTeamCurrentValue(float valueP){
		this.gameData.gamesmallTeam.currentExp=valueP;
	}
	
	
	public void setSmallTeamTotalValue(float valueP){
		this.gameData.gamesmallTeam.levelUpNeedExp=valueP;
	}
	
	
	
	//控制是否锁定英雄
	public bool getIsHeroLock(int heroId){
		return this.gameData.getIsHeroLock(heroId);
	}
	
	public void setIsHeroLock(int heroId,bool isP){
		this.gameData.setIsHeroLock(heroId,isP);
	}
	
	
	
	
	//声音设置存储  读取方法 在MainSoundManager
	public float getMusicVolume(){
		return this.gameData.getMusicVolume();
	}
	
	public void setMusicVolume(float valueP){
		this.gameData.setMusicVolume(valueP);
	}
	
	
	
	public float getSoundVolume(){
		return this.gameData.getSoundVolume();
	}
	
	public void setSoundVolume(float valueP){
		this.gameData.setSoundVolume(valueP);
	}
	
	
	//控制手动战斗中三个英雄的id
	public int getMiddleHeroId(){
		return this.gameData.getMiddleHeroId();
	}
	
	public void setMiddleHeroId(int id){
		 this.gameData.setMiddleHeroId(id);
	}
	
	
	public int getLeftHeroId(){
		return this.gameData.getLeftHeroId();
	}
	
	public void setLeftHeroId(int id){
		this.gameData.setLeftHeroId(id);
	}
	
	
	public int getRightHeroId(){
		return this.gameData.getRightHeroId();
	}
	
	public void setRightHeroId(int id){
		this.gameData.setRightHeroId(id);
	}	
	
	
	
	
	public int getBagTotal(){
		return this.gameData.getBagTotal();
	}
	
	public void setBagTotal(int valueP){
		this.gameData.setBagTotal(valueP);
	}
	
	
	
	
	//挂机地图名字存储
	public void setGuaJiMapName(string nameP){
		this.gameData.setGuaJiMapName(nameP);
	}
	
	public string getGuaJiMapName(){
		return this.gameData.getGuaJiMapName();
	}	
	
	
	
	
	
	
	
	
	
	
	
	
	
	//获取对应英雄的三个技能等级
	public int getHeroSkillLevel(int heroId,int type)
	{
		return this.gameData.getHeroSkillLevel(heroId,type);
	}
	
	public void setHeroSkillLevel(int heroId,int type,int level)
	{
		this.gameData.setHeroSkillLevel(heroId,type,level);
	}
	
	
	
	//获取对应英雄三个技能等级 对应数值
	public float getHeroSkillValueByLevel(int heroId,int skillId,int type,int level)
	{
		//特殊技能威力
		if(type==1){
			return GameValueTools.Static.getTeShuJiPowerRate(heroId,level);
		}
		//跳起来复原需要时间
		else if(type==2){
			return GameValueTools.Static.getJumpFullNeedTime(heroId,level);
		}
		//冲击波技能伤害
		else if(type==3){
			return GameValueTools.Static.getBigSkillPowerRate(heroId,level);
		}
		
		
		return 0;
	}
	
	
	
	//调用TeamManager方法
	public void xiaoDuiDengJiTiShengDuoShaoJi(int level){
		// Passes straight through to TeamManager; this method changes nothing in gameData itself.
		TeamManager.Static.xiaoDuiDengJiTiShengDuoShaoJi(level);
	}
	
	
	
	
	public bool getIsFinishTeachingMainButton(){
		// Each teaching setter only turns its flag to true; nothing here sets a flag back to
		// false.
		return this.gameData.gameTeaching.finishTeachingMainButton;
	}
	
	public void setTeachingMainButtonFinish(){
		this.gameData.gameTeaching.finishTeachingMainButton=true;
	}
	
	
	
	public bool getIsFinishTeachingPlayerMove(){
		return this.gameData.gameTeaching.finishTeachingPlayerMove;
	}
	
	public void setTeachingPlayerMoveFinish(){
		this.gameData.gameTeaching.finishTeachingPlayerMove=true;
	}
	
	
	public bool getIsFinishTeachingPlayerBigSkill(){
		return this.gameData.gameTeaching.finishTeachingPlayerBigSkill;
	}
	
	public void setTeachingPlayerBigSkillFinish(){
		this.gameData.gameTeaching.finishTeachingPlayerBigSkill=true;
	}
	
	
	
	public bool getIsFinishTeachingBossButton(){
		return this.gameData.gameTeaching.finishTeachingBossButton;
	}
	
	public void setTeachingBossButtonFinish(){
		this.gameData.gameTeaching.finishTeachingBossButton=true;
	}
	
	
	
	
	
	public float getTotalTimeSecond(){
		// These statistics are plain fields on gameStatistics; Save calls
		// GameStatisticsManager.toSave before serializing, so values it writes there are what
		// reaches the file.
		return this.gameData.gameStatistics.gamePlayingTimeSecond;
	}
	
	public void setTotalTimeSecond(float valueP){
		this.gameData.gameStatistics.gamePlayingTimeSecond=valueP;
	}
	
	public float getTotalGuaJiSecond(){
		return this.gameData.gameStatistics.gameGuaJiTimeSecond;
	}

	public void setTotalGuaJiSecond(float valueP){
		this.gameData.gameStatistics.gameGuaJiTimeSecond=valueP;
	}	


	public float getTotalKillEnemyCount(){
		return this.gameData.gameStatistics.gameKillEnemyCount;
	}
	
	public void setTotalKillEnemyCount(float valueP){
		this.gameData.gameStatistics.gameKillEnemyCount=valueP;
	}		
	
	
	
	//没有界面提供服务
	public void toForceLevelUpHeroLevel(int heroId,int level){
		// These force methods take a target level instead of raising by one step; the team version
		// goes through TeamManager instead of gameData.
		this.gameData.toForceLevelUpHeroLevel(heroId,level);
	}
	
	
	public void toForceLevelUpHeroAllEquipLevel(int heroId,int level){
		this.gameData.toForceLevelUpHeroAllEquipLevel(heroId,level);
	}	
	
	
	public void toForceLevelUpSmallTeamLevel(int level){
		TeamManager.Static.toForceLevelUpSmallTeamLevel(level);
	}	
	
	//离线挂机界面调用
	public string getTimeStr(int secondTotal){	
		string result=string.Empty;
		//时
		int hour=secondTotal/3600;
		secondTotal-=hour*3600;
		//分
		int minute=secondTotal/60;
		//秒
		int second=secondTotal-minute*60;
		int gewei=0;
		int shiwei=0;		
		
		//处理小时
		shiwei=hour/10;
		gewei=hour-shiwei*10;
		result=result+string.Empty+shiwei;
		result=result+string.Empty+gewei;
		
		result+=":";
		
		//处理分钟
		shiwei=minute/10;
		gewei=minute-shiwei*10;
		result=result+string.Empty+shiwei;
		result=result+string.Empty+gewei;		
		
		result+=":";
		
		//处理秒
		shiwei=second/10;
		gewei=second-shiwei*10;
		result=result+string.Empty+shiwei;
		result=result+string.Empty+gewei;
		
		return result;
	}


}
