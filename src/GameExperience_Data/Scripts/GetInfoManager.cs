/*
 * Scrolling pickup ticker. toAddInfo queues typed messages, and Update runs a state machine over
 * six GetInfo rows cloned from GetInfoMould. Each message is written into the bottom row, then all
 * rows slide up one row height and the row that left the top wraps back to the bottom. When the
 * queue empties, the ticker lingers for 0.8 s, fades out over 0.5 s and clears every row. All
 * timers freeze while GameStateManager reports that the game is not playing.
 */
using UnityEngine;
using System.Collections.Generic;


public class GetInfoManager : MonoBehaviour {

	public const int TYPE_ZHUANG_BEI = 1;
	public const int TYPE_JIN_BI = 2;
	public const int TYPE_QIANG_HUA_SHI = 3;
	public const int TYPE_JING_YAN = 4;

	public static GetInfoManager Static;

	const int STATE_NULL = 0;
	const int STATE_ROLL = 1;
	const int STATE_ROLL_END = 2;
	const int STATE_HIDE = 3;
	const int STATE_WAIT_JUDGE = 4;

	public UIWidget ownWidget;
	public GameObject GetInfoMould;
	public GameObject[] getInfoArray;
	float eachInfoHeight;
	int total;

	/// <summary>
	/// Queue of messages not yet shown. It is created in toFirstInit, so toAddInfo needs Start to
	/// have run first.
	/// </summary>
	List<infoClass> infoList;

	int currentState;
	float timeCount;
	/// <summary>
	/// Index of the row at the bottom, which receives the next message. It steps downward and wraps
	/// from 0 to 5.
	/// </summary>
	int bottomIndex;
	float bottomPositionY;

	float rollNeedTime;

	// Use this for initialization
	void Start () {
		Static = this;

		this.toFirstInit ();
	}

	void Update(){
		if (!GameStateManager.Static.getIsGamePlaying ())
			return;
		if (this.currentState == STATE_ROLL) {
			// Normalised progress. With rollNeedTime 0.12 and 0.016 s frames, each frame adds
			// about 0.133, so one roll takes about eight frames.
			timeCount += Time.deltaTime / this.rollNeedTime;
			if (timeCount >= 1f) {
				timeCount = 1f;
				this.toMovePercent (1f);
				// Every row has just risen 32. Starting from bottomIndex 0, row 5 is now at 112,
				// so the index wraps to 5 and that row is moved down to bottomPositionY (-80).
				bottomIndex--;
				if (bottomIndex < 0)
					bottomIndex = this.total - 1;
				getInfoArray [bottomIndex].transform.localPosition = new Vector3 (0, bottomPositionY, 0);
				this.toStateWaitJudge ();
			} else {
				this.toMovePercent (timeCount);
			}
		} else if (currentState == STATE_ROLL_END) {
			timeCount += Time.deltaTime;
			if (timeCount > 0.8f) {
				this.toStateHide ();
			}
		} else if (currentState == STATE_HIDE) {
			timeCount += Time.deltaTime / 0.5f;
			if (timeCount >= 1f) {
				ownWidget.alpha = 0;
				this.toStateNull ();
			} else {
				ownWidget.alpha = 1 - timeCount;
			}
		} else if (currentState == STATE_WAIT_JUDGE) {
			timeCount += Time.deltaTime;
			if (timeCount > 0.01f) {
				this.toRollJudge ();
			}
		}
	}


	void toStateWaitJudge(){
		currentState = STATE_WAIT_JUDGE;
		timeCount = 0;
	}

	void toStateNull(){
		for(int i =0;i<getInfoArray.Length;i++){
			getInfoArray [i].SendMessage ("toClear");
		}
		currentState = STATE_NULL;
	}

	void toStateHide(){
		currentState = STATE_HIDE;
		timeCount = 0;
	}

	void toMovePercent( float valueP ){
		for(int i =0;i<getInfoArray.Length;i++){
			getInfoArray [i].SendMessage ("toMovePercent",valueP);
		}
	}

	void toStateRollEnd(){
		currentState = STATE_ROLL_END;
		timeCount = 0;
	}


	void toTest(){
		this.toAddInfo (TYPE_ZHUANG_BEI, "+1");
		this.toAddInfo (TYPE_QIANG_HUA_SHI, "+2");
		this.toAddInfo (TYPE_ZHUANG_BEI, "+3");
		this.toAddInfo (TYPE_JIN_BI, "+500");
		this.toAddInfo (TYPE_JING_YAN, "+300");

		this.toRollJudge ();

		this.Invoke ("toTest2", 8f);
	}

	void toTest2(){
		this.toAddInfo (TYPE_JIN_BI, "+500");
		this.toAddInfo (TYPE_ZHUANG_BEI, "+3");
		this.toAddInfo (TYPE_JIN_BI, "+500");
		this.toAddInfo (TYPE_JING_YAN, "+300");
	}

	void toRollJudge(){
		// This local count shadows the row-count field total. It still includes the entry about to
		// be shown.
		int total = this.infoList.Count;

		GetInfo info = this.getInfoArray [bottomIndex].GetComponent<GetInfo> ();


		// An entry whose type matches none of the four constants is still removed and rolled, and
		// the row's contents are left unchanged.
		if (total > 0) {
			infoClass i = this.infoList [0];
			if (i.type == TYPE_JING_YAN) {
				info.toShowJingYan (i.words);
			} else if (i.type == TYPE_JIN_BI) {
				info.toShowJinBi (i.words);
			} else if (i.type == TYPE_QIANG_HUA_SHI) {
				info.toShowQiangHuaShi (i.words);
			} else if (i.type == TYPE_ZHUANG_BEI) {
				info.toShowZhuangBei (i.words);
			}
			this.infoList.RemoveAt (0);

			// A backlog scrolls faster. With three queued entries, the roll time is 0.36 / 3 =
			// 0.12 s.
			rollNeedTime = 0.36f / total;

			this.toStateRoll ();
		} else {
			this.toStateRollEnd ();
		}
	}

	public void toAddInfo( int type , string str ){
		infoClass i = new infoClass ();
		i.type = type;
		i.words = str;
		this.infoList.Add (i);



		// The machine restarts only when idle, fading or lingering, and alpha is restored to undo
		// any fade. During ROLL or WAIT_JUDGE, the entry just waits in the queue.
		if(currentState == STATE_HIDE || currentState == STATE_NULL || currentState == STATE_ROLL_END){
			this.ownWidget.alpha = 1;
			this.toStateWaitJudge ();
		}
	}


	void toStateRoll(){
		this.currentState = STATE_ROLL;
		this.timeCount = 0;
		for(int i =0;i<getInfoArray.Length;i++){
			getInfoArray [i].SendMessage ("toBeginRoll",this.eachInfoHeight);
		}
	}




	void toFirstInit(){
		this.infoList = new List<infoClass>();

		this.eachInfoHeight = 32;
		this.total = 6;
		this.rollNeedTime = 0.2f;
		getInfoArray = new GameObject[this.total];
		for(int i=0;i<this.total;i++){
			getInfoArray [i] = this.getInfoMouldObject (i);
		}
		this.bottomIndex = 0;
		// With 6 rows of height 32, this is 3 * -32 + 16 = -80, the same as getPositionY(0).
		this.bottomPositionY = ( this.total / 2f ) * -this.eachInfoHeight + this.eachInfoHeight / 2f;

		this.currentState = STATE_NULL;
	}

	public float getPositionY( int index ){
		// Row centres are spaced 32 apart around 0, from -80 at index 0 up to 80 at index 5.
		float f = ( this.total / 2f ) * -this.eachInfoHeight + this.eachInfoHeight / 2f;
		return f + index * this.eachInfoHeight;
	}

	GameObject getInfoMouldObject( int indexP ){
		GameObject ge = Instantiate (GetInfoMould);
		ge.transform.parent = this.gameObject.transform;
		ge.transform.localScale = new Vector3 (1, 1, 1);
		ge.transform.localPosition = new Vector3 (0, this.getPositionY (indexP), 0);
		return ge;
	}


	public class infoClass{
		public int type;
		public string words;
	}


}
