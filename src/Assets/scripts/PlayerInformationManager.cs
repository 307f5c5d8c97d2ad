/*
 * Holds per-seat player starting stats, reads game tables from JSON resources, and builds the
 * three player objects. Seats are numbered 1 middle, 2 left, 3 right. Coin reads and writes pass
 * through to DalmebexGameSaveManager, and player names come from GameSaveDateManager. Each parsed
 * JSON table is cached in TableMap by file name, so a file is parsed only once per instance.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class PlayerInformationManager : MonoBehaviour {
	/// <summary>
	/// Assigned only in Start, so other scripts can use it only after this component has started.
	/// </summary>
	public static PlayerInformationManager Static;
	//玩家跳跃UI物体构造体
	public GameObject playerJumpUiMould;
	private WWW fileWWW;
	/// <summary>
	/// Parsed tables keyed by the file name passed to getValueByIDandItem, without the "json/"
	/// prefix.
	/// </summary>
	private Dictionary<string,JsonData> TableMap = new Dictionary<string,JsonData>();
	//玩家中间位置血量
	public float middlePlayerHp = 10;
	//玩家左边位置血量
	public float leftPlayerHp = 10;
	//玩家右边位置血量
	public float rightPlayerHp = 10;
	//玩家中间伤害
	public float middlePlayerAttack = 1.0f;
	//玩家左边伤害
	public float leftPlayerAttack = 1.0f;
	//玩家右边伤害
	public float rightPlayerAttack = 1.0f;

	// Use this for initialization
	void Start () {
		Static = this;
	}


	public void setGameCoin(float valueP)
	{
		DalmebexGameSaveManager.Static.setTotalCoin (valueP);
	}

	public float getGameCoin(){
		return DalmebexGameSaveManager.Static.getTotalCoin();
	}

	public void toChangeGameCoin(int valueP)
	{
		// Sets valueP as the new total rather than adding it, the same as setGameCoin.
		DalmebexGameSaveManager.Static.setTotalCoin (valueP);
	}

	/// <summary>
	/// Seat 2 gives left, 1 middle and 3 right; any other seat gives 1.
	/// </summary>
	public float getPlayerBeginHp(int site)
	{
		if (site == 2) {
			return leftPlayerHp;
		} else if (site == 1) {
			return middlePlayerHp;
		} else if (site == 3) {
			return rightPlayerHp;
		}
		return 1;
	}

	public float getPlayerBeginAttack(int site)
	{
		if (site == 2) {
			return leftPlayerAttack;
		} else if (site == 1) {
			return middlePlayerAttack;
		} else if (site == 3) {
			return rightPlayerAttack;
		}
		return 1;
	}

	/**
	 * 获取玩家等级
	 * */
	public int getHeroLevelByID(int ID)
	{
		// The key is built from the id, so ID 5 reads "hero5level"; it defaults to 1 when unset.
		return PlayerPrefs.GetInt ("hero"+ID+"level",1);
	}

	public JsonData getJsonData(string fileName)
	{
		// The TextAsset must sit under a Resources/json folder.
		fileName="json/"+fileName;
		TextAsset text=Resources.Load(fileName,typeof(TextAsset))as TextAsset;
		return JsonMapper.ToObject(text.text);
	}

	public string getValueByIDandItem(string fileName,int id,string item)
	{
		JsonData jsonData;
		if(TableMap.ContainsKey(fileName))
		{
			jsonData=TableMap[fileName];
		}
		else
		{
			jsonData=getJsonData(fileName);
			TableMap.Add(fileName,jsonData);
		}
		
		// Row 0 is a header row of column names; this holds the column of item once the header has
		// been scanned.
		int  IdxNum=-1;
		
		for(int i=0;i<jsonData.Count;i++)
		{
			JsonData temp=jsonData[i];
			if(i==0)
			{
				for(int j=0;j<temp.Count;j++)
				{
					JsonData temp2=temp[j];
					if((string)temp2==item)
					{
						print("item1 "+item+":"+(string)temp2);
						IdxNum=j;
						break;
					}
				}
			}
			else
			{
				// Column 0 is compared as a string with id's text. For a header ["id","name"] and
				// a row ["3","Bob"], id 3 and item "name" give column 1 and return "Bob".
				if((string)temp[0]==id.ToString())
				{
					print("ID "+id+":"+temp[0]+":"+temp[IdxNum]);
					if(temp[IdxNum].IsInt)
					{
						return ((int)temp[IdxNum]).ToString();
					}
					else if(temp[IdxNum].IsString)
					{
						return (string)temp[IdxNum];
					}
				}
			}
		}
		// Reached when no row matches id, or when the matching cell is neither an int nor a
		// string.
		return string.Empty;
	}

	public Vector3 getMiddlePlayerCameraOffsetPosition(int heroId)
	{
		// All three seat variants delegate here, so the offset depends only on heroId.
		return getPlayerCameraOffsetPosition (heroId);
	}
	
	public Vector3 getLeftPlayerCameraOffsetPosition(int heroId)
	{
		return getPlayerCameraOffsetPosition (heroId);
	}
	
	public Vector3 getRightPlayerCameraOffsetPosition(int heroId)
	{
		return getPlayerCameraOffsetPosition (heroId);
	}

	public Vector3 getPlayerCameraOffsetPosition(int heroId){
		if (heroId == 1) {
			return new Vector3(0.5f, 0.8f, 1.2f);
		} else if (heroId == 2) {
			return new Vector3(0.3f, 0.5f, 1.2f);
		} else if (heroId == 5) {
			return new Vector3(0.5f, 0.8f, 1.6f);
		} else if (heroId == 11) {
			return new Vector3(0.3f, 0.8f, 1.2f);
		} else if (heroId == 12) {
			return new Vector3(0.3f, 0.8f, 1.5f);
		} else if (heroId == 15) {
			return new Vector3(0.5f, 0.8f, 1.2f);
		}
		// Ids that are not listed get the same offset as ids 1 and 15.
		return new Vector3 (0.5f, 0.8f, 1.2f);
	}

	public int getCurrentTotalNum(){
		// Fixed at 3, one for each seat.
		return 3;
	}

	public string getMiddlePlayerName()
	{
		return GameSaveDateManager.Static.getMiddlePlayerName ();
	}
	
	public string getLeftPlayerName()
	{
		return GameSaveDateManager.Static.getLeftPlayerName ();
	}
	
	public string getRightPlayerName()
	{
		return GameSaveDateManager.Static.getRightPlayerName ();
	}

	public GameObject getMiddlePlayerMouldObj()
	{
		GameObject gameObj=Resources.Load("players/"+getMiddlePlayerName(),typeof(GameObject))as GameObject;
		GameObject tempObj=Instantiate (gameObj);
		// The seat is set on the new player before the jump UI is attached.
		tempObj.SendMessage("setPlayerSiteMiddle");
		GameObject tempJumpObj=Instantiate (playerJumpUiMould);
		tempJumpObj.transform.parent=tempObj.transform;
		// The jump UI is parented to the player and placed 0.7 units above its origin at unit
		// scale.
		tempJumpObj.transform.localPosition=new Vector3(0,0.7f,0);
		tempJumpObj.transform.localScale=new Vector3(1,1,1);
		tempObj.SendMessage ("setJumpUi", tempJumpObj);
		return tempObj;
	}
	
	public GameObject getLeftPlayerMouldObj()
	{
		GameObject gameObj=Resources.Load("players/"+getLeftPlayerName(),typeof(GameObject))as GameObject;
		GameObject tempObj=Instantiate (gameObj);
		tempObj.SendMessage("setPlayerSiteLeft");
		GameObject tempJumpObj=Instantiate (playerJumpUiMould);
		tempJumpObj.transform.parent=tempObj.transform;
		tempJumpObj.transform.localPosition=new Vector3(0,0.7f,0);
		tempJumpObj.transform.localScale=new Vector3(1,1,1);
		tempObj.SendMessage ("setJumpUi", tempJumpObj);
		return tempObj;
	}
	
	public GameObject getRightPlayerMouldObj()
	{
		GameObject gameObj=Resources.Load("players/"+getRightPlayerName(),typeof(GameObject))as GameObject;
		GameObject tempObj=Instantiate (gameObj);
		tempObj.SendMessage("setPlayerSiteRight");
		GameObject tempJumpObj=Instantiate (playerJumpUiMould);
		tempJumpObj.transform.parent=tempObj.transform;
		tempJumpObj.transform.localPosition=new Vector3(0,0.7f,0);
		tempJumpObj.transform.localScale=new Vector3(1,1,1);
		tempObj.SendMessage ("setJumpUi", tempJumpObj);
		return tempObj;
	}
}
