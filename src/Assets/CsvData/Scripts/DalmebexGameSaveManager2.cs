/*
 * Keeps a second save record, GameData2, which holds the per-video ad counters, lock times and
 * cooldowns, and stores it in its own XML file. It follows the same flow as the main save manager:
 * Awake closes the save gate, gameSaveDataJudge loads the file or uses first-game data, and Save
 * writes only after setIsCanSave(true). The main manager calls this Save right after writing its
 * own file.
 */
using UnityEngine;

public class DalmebexGameSaveManager2 : MonoBehaviour
{
	public static DalmebexGameSaveManager2 Static; //main instance
	public GameData2 gameData;
	
	//这个标识在FirstGameDataManager中被赋值
	//这个标识是为了防止Awake时就存储数据，很多时候可能代码运行顺序问题导致一些值还不存在却被赋予了某个值，加一个标识就是为了防止这种情况
	private bool isCanSave=false;




	private string dataFileName="teldanex_zzx_cjxyx2.dat";






	private XmlSaver xs=new XmlSaver();

	
	void Awake(){
		Static = this;
		this.isCanSave=false;
	}


	//暂定：SelectHeroUiController 与 MainUiController 都需要调用
	public void setIsCanSave(bool isP){
		this.isCanSave=isP;
	}


	public bool getIsCanSave(){
		return this.isCanSave;
	}


	//判断数据文件是否存在————Main与Category都会调用
	public bool getIsHaveGameSaveData(){
		string strsd = GetDataPath() + "/" + dataFileName;
		return xs.hasFile (strsd);
	}

	
	
	//SelectHeroUiController调用 ——— 保存了就更新Ui、没有保存就初始化数据文件
	//FirstGameDataManager、SelectHeroUiController调用
	public void gameSaveDataJudge(){

		//判断是否有游戏数据
		bool isHaveData = this.getIsHaveGameSaveData ();
		if (!isHaveData) {
			// Unlike the main manager, this does not load the ad CSV first; it only chooses
			// between first-game data and the file.
			this.gameData=FirstGameDataManager.Static.getFirstGameDate2();
		} else {
			this.Load();
		}
	}
	

	//有一个判断是否有数据文件，原来在加载前。现在有试玩数据，数据文件不可能为空
	//下面文件为路径
	/// <summary>
	/// 保存游戏数据
	/// </summary>
	public void Save(){
		if (!this.isCanSave) {
			return;
		}
		
		string strsd = GetDataPath() + "/" + dataFileName;

		string gameDataStr=xs.SerializeObject(this.gameData,typeof(GameData2));
		xs.CreateXML(strsd, gameDataStr);
	}
	
	/// <summary>
	/// 读取游戏数据
	/// </summary>
	public void Load(){
		string strsd = GetDataPath() + "/" + dataFileName;
		string loadData = xs.LoadXML (strsd);
		GameData2 result = xs.DeserializeObject (loadData, typeof(GameData2)) as GameData2;
		//手机和Unity打开才有效，最新广告升级可能有问题
		if (result.key == SystemInfo.deviceUniqueIdentifier || Application.platform==RuntimePlatform.WindowsEditor) {
			//数据未损坏
			this.gameData=result;
		} else {
			//被其他软件打开过
			this.gameData=FirstGameDataManager.Static.getFirstGameDate2();
		}
	}


	private static string GetDataPath(){
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			return Application.dataPath;
		} else if (Application.platform == RuntimePlatform.Android) {
			return Application.persistentDataPath;
		}else {
			return Application.persistentDataPath;
		}
	}



	/// <summary>
	/// The video methods pass the video id straight to GameData2, which holds the counters and
	/// cooldown rules.
	/// </summary>
	public int getVideoOpenNeedSecond(int videoIdStr){
		return this.gameData.getVideoOpenNeedSecond(videoIdStr);
	}
	
	public int getVideoTodayLeftCount(int videoIdStr){
		return this.gameData.getVideoTodayLeftCount(videoIdStr);
	}
	
	
	public void setVideoLock(int videoIdStr,int needSecond){
		this.gameData.setVideoLock (videoIdStr,needSecond);
	}
	
	
	
	public void toAddOneDayVideoSeeCount(int videoIdStr){
		this.gameData.toAddOneDayVideoSeeCount(videoIdStr);
	}
	
	
	//取冷却时间数值
	public int getVideoCoolTime(int videoIdStr){
		return this.gameData.getVideoCoolTime(videoIdStr);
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
