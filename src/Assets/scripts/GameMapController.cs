/*
 * Scrolls an endless track of four map blocks laid end to end along z. setMapInfo must name the
 * file and row first; toStartDelay or toReload then reads that row's two '#'-separated columns
 * into prefab names, loaded from Resources under map/, and a sequence of indices into them, and
 * spawns four blocks. While the game is playing, isRun is set and MapMoveManager reports moving,
 * Update pulls the shared firstBlockPosition back each frame and lays all blocks out from it. Once
 * the camera is a full block length past the first block, that block is destroyed and a new one is
 * appended at the far end, cycling through the sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class GameMapController : MonoBehaviour {
	public static GameMapController Static;
	public Transform cameraTransform;

	public List<GameObject> mapMouldList = new List<GameObject>();
	public List<int> mapIndexList = new List<int>();
	private int mapIndexCount;
	/// <summary>
	/// z of mapA; the other three blocks sit at whole block lengths ahead of it.
	/// </summary>
	private Vector3 firstBlockPosition = new Vector3();
	
	private GameObject mapA;
	private GameObject mapB;
	private GameObject mapC;
	private GameObject mapD;

	private bool isRun;

	string fileName;
	int fileLine;
	/// <summary>
	/// Rows of the last loaded file, split on commas; column 0 holds '#'-separated prefab names,
	/// and column 1 holds '#'-separated indices into them.
	/// </summary>
	List<string[]> strList = new List<string[]>();
	// Use this for initialization
	void Start () {
		Static = this;
		cameraTransform = GameObject.Find("Main Camera").transform;

		this.isRun = false;

		
	}

	public void setMapInfo(string fileNameP,int fileLineP){
		this.fileName = fileNameP;
		this.fileLine = fileLineP;
	}

	public void toStartDelay(){
		this.initMapMouldList();
		this.initMapIndexList();
		this.initMapABCD();
		this.isRun = true;
		
		// Blocks are built while the object is hidden; deactivating it also stops Update until
		// setIsShow(true) is called from the loading sequence.
		this.gameObject.SetActive(false);
	}

	public void setIsShow(bool isP){
		this.gameObject.SetActive(isP);
	}



	public void toReload(){
		this.initMapMouldList();
		this.initMapIndexList();
		this.initMapABCD();
		this.isRun = true;
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Keeps both lists, destroys the current blocks and rebuilds from sequence index 0; isRun
	/// stays false until setIsRun(true) is called.
	/// </summary>
	public void toGameOverRestart(){
		this.toHideAll();
		this.initMapABCD();
		this.isRun = false;
		this.gameObject.SetActive(true);
		
	}

	public void setIsRun(bool isP){
		this.isRun = isP;
	}

	//重新搞这两个list的初始化
	private void initMapMouldList(){
		//取出map模型列表
		this.mapMouldList.Clear();
		// loadFile replaces strList, so this must run before initMapIndexList, which reads strList
		// without loading it again.
		this.loadFile(this.fileName);
		string[] mouldNameStrArr= this.getMouldNameList(this.fileLine);
		foreach (string pointName in mouldNameStrArr){
			// A missing prefab yields null here, and that only fails later when Instantiate
			// reaches it.
			GameObject obj = Resources.Load("map/" + pointName, typeof(GameObject)) as GameObject;
			this.mapMouldList.Add(obj);
		}
	}
	
	private void initMapIndexList(){
		//set  map
		//取出map玩家经过顺序列表
		this.mapIndexList.Clear();
		string[] mouldIndexStrArr = this.getMouldIndexList(this.fileLine);
		foreach(string pointIndex in mouldIndexStrArr){
			this.mapIndexList.Add( int.Parse(pointIndex));
		}
    }

	private void initMapABCD(){
		//依次取出map列表中的地图     为防止地图卡住 每次用mapindexcount记住
		this.mapIndexCount = 0;
		
		
		//设置初始地图位置   用mapABCD记住
		firstBlockPosition =new Vector3(0,0,0);
		// Four calls consume sequence entries 0 to 3, wrapping back to entry 0 if the sequence is
		// shorter than four.
		this.mapA = this.createNextMapObject();
		this.mapB = this.createNextMapObject();
		this.mapC = this.createNextMapObject();
		this.mapD = this.createNextMapObject();

		this.mapA.transform.position = firstBlockPosition;
		this.mapB.transform.position = firstBlockPosition + new Vector3(0,0,GameInformationA.getOneMapLength());
		this.mapC.transform.position = firstBlockPosition + new Vector3(0,0,2 * GameInformationA.getOneMapLength());
		this.mapD.transform.position = firstBlockPosition + new Vector3(0,0,3 * GameInformationA.getOneMapLength());

			
	}

	// Update is called once per frame
	void Update () {
		
		if(!GameStateManager.Static.getIsGamePlaying() ){
			return;
		}
		
		if(!this.isRun){
			return;
		}
		
		if(!MapMoveManager.Static.getIsMapMoving()){
			return;
		}
			
		float mapMoveSpeed = MapMoveManager.Static.getMapMoveSpeed();

       

        float step = Time.deltaTime * mapMoveSpeed;
		
		
		//地图企管移动第一块地图
		//利用第一块的移动带动剩下方块的移动
		this.firstBlockPosition += new Vector3(0,0,-step);
		
		this.mapA.transform.position = this.firstBlockPosition;
		this.mapB.transform.position = this.firstBlockPosition + new Vector3(0,0,GameInformationA.getOneMapLength());
		this.mapC.transform.position = this.firstBlockPosition + new Vector3(0,0,2 * GameInformationA.getOneMapLength());
		this.mapD.transform.position = this.firstBlockPosition + new Vector3(0,0,3 * GameInformationA.getOneMapLength());
		
		// Example with block length 20 and the camera at z 0: the swap happens once the first
		// block reaches z -20. The other blocks then shift down one slot, and firstBlockPosition
		// moves forward by 20, so the new mapA stays where old mapB was.
		if( this.cameraTransform.position.z - this.firstBlockPosition.z >= GameInformationA.getOneMapLength() ){
			
			GameObject obj = this.mapA;
			Destroy(obj);
			this.mapA = this.mapB;
			this.mapB = this.mapC;
			this.mapC = this.mapD;
			this.mapD = this.createNextMapObject();
			// Four lengths from the old first position equals three lengths from the updated one
			// set just below.
			this.mapD.transform.position = this.firstBlockPosition + new Vector3(0,0,4 * GameInformationA.getOneMapLength());
			
			this.firstBlockPosition += new Vector3(0,0,GameInformationA.getOneMapLength());
		}

	}
	

 

	public string[] getMouldNameList(int guanKa){     //根据关卡知取出此文件里的模型名list
		string s = getString(guanKa,0);
		return s.Split('#');
	}

	public string[] getMouldIndexList(int guanKa){
		string s = getString(guanKa,1);
		return s.Split('#');
	}
	private void loadFile(string fileName){   //load单个文件
		this.strList.Clear();
		string[] file = DalmebexCsvReader.Static.getStrArray(fileName);  //文件行
		foreach (string row in file){
			// ","[0] is the char ','.
			this.strList.Add(row.Split(","[0]));
		}
	}
	
	private string getString(int line,int index){
		return this.strList[line][index];
	}

	private int getInt(int line,int index){
		return int.Parse( this.getString(line,index) );
	}

	private float getFloat(int line,int index){
		// Invariant culture makes '.' the decimal separator whatever the device locale.
		return float.Parse( this.getString(line,index) , CultureInfo.InvariantCulture);
	}
	//重组下面是为方便上面方法的处理
	
	private GameObject createNextMapObject(){   
		int index = this.mapIndexCount;
		this.mapIndexCount++;
		// Wraps the sequence: with 5 entries, the sixth call sees index 5, reads entry 0 instead
		// and sets the counter to 1, so the next call reads entry 1.
		if(index > this.mapIndexList.Count  - 1 ){
			index = 0;
			this.mapIndexCount = 1;
		}
		// Each stored index must be below the prefab count; parenting the block here lets
		// toHideAll find and destroy it.
		GameObject obj = (GameObject) Instantiate(this.mapMouldList[this.mapIndexList[index]]);
		obj.transform.parent = this.transform;
		return obj;
	}

	public void toHideAll(){
		this.isRun = false;
		int count = this.gameObject.transform.childCount;
		// Destroy is deferred to the end of the frame, so the children stay in the hierarchy while
		// this loop runs.
		for(int i= count - 1;i >= 0;i--){
			Destroy(this.gameObject.transform.GetChild(i).gameObject);
		}
	}

}
