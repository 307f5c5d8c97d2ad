/*
 * Decides how fast the map scrolls each frame. Callers set the speed to forward, stop or backward,
 * and getMapMoveSpeed reports 0 while moving is off, a big-skill pause runs or the boss camera
 * shot is on. Update ends a big-skill pause once at least 0.5 seconds have passed and the camera
 * allows skills again, or after 8 seconds at the latest. Awake reuses the restart reset, so the
 * map starts at forward speed but does not move until setIsMapMoving(true).
 */
using UnityEngine;

//地图移动管理：地图是否在走、速度（前进、停止、后退）、大招时和boss出场镜头时地图等待
public class MapMoveManager : MonoBehaviour {
	public static MapMoveManager Static;

	//绕y轴转了270度的物体，本地坐标里沿地图后退(-z)的方向（mapMove270用）
	public static Vector3 moveVector270 = new Vector3(-1, 0, 0);

	//地图速度：前进、停止、后退（角色以大于0.2为前进，小于-0.19为后退）
	private const float SPEED_UP = 3.5f;
	private const float SPEED_STOP = 0f;
	private const float SPEED_LOW = -0.5f;

	//大招等待：镜头回到普通状态就结束，最长不超过BIG_SKILL_WAITING_TIME_MAX
	private const float BIG_SKILL_WAITING_TIME_MIN = 0.5f;
	private const float BIG_SKILL_WAITING_TIME_MAX = 8f;

	private float currentSpeed;
	private bool isMapMoving;
	private bool isBigSkillWaiting;
	private float bigSkillTimeCount;
	private bool isTeachingMove;
	private bool isCameraBoss;

	void Awake () {
		Static = this;
		this.toGameOverRestart();
	}

	void Update () {
		if(!GameStateManager.Static.getIsGamePlaying()){
			return;
		}
		if(this.isBigSkillWaiting){
			this.bigSkillTimeCount += Time.deltaTime;
			if(this.bigSkillTimeCount >= BIG_SKILL_WAITING_TIME_MAX){
				this.isBigSkillWaiting = false;
			}else if(this.bigSkillTimeCount >= BIG_SKILL_WAITING_TIME_MIN
				&& (camerFollowScript.Static == null || camerFollowScript.Static.getIsCanUseSkill())){
				this.isBigSkillWaiting = false;
			}
		}
	}

	//当前地图速度，地图不走时为0（角色每帧都按这个速度移动）
	public float getMapMoveSpeed(){
		if(!this.getIsMapMoving()){
			return 0f;
		}
		return this.currentSpeed;
	}

	//地图是否在走（大招等待中、boss出场镜头中地图不走）
	public bool getIsMapMoving(){
		if(this.isBigSkillWaiting){
			return false;
		}
		if(this.isCameraBoss){
			return false;
		}
		return this.isMapMoving;
	}

	public void setIsMapMoving(bool isP){
		this.isMapMoving = isP;
	}

	//以下由GameEnemyCreate.changeMapSpeed根据敌人远近调用；行走引导中地图一直前进
	public void toChangeSpeedUp(){
		this.currentSpeed = SPEED_UP;
	}

	public void toChangeSpeedLow(){
		if(this.isTeachingMove){
			return;
		}
		this.currentSpeed = SPEED_LOW;
	}

	public void toChangeSpeedStop(){
		if(this.isTeachingMove){
			return;
		}
		this.currentSpeed = SPEED_STOP;
	}

	//角色放大招，地图等待（heroId：放大招的角色，各角色等待方式相同）
	public void toBigSkill(int heroId){
		this.isBigSkillWaiting = true;
		// Resetting the count means a second big skill during a pause makes the wait start over
		// from that moment.
		this.bigSkillTimeCount = 0;
	}

	public bool getIsBigSkillWaiting(){
		return this.isBigSkillWaiting;
	}

	public void setIsTeachingMove(bool isP){
		this.isTeachingMove = isP;
		// Turning teaching off keeps the current speed until the next speed call changes it.
		if(isP){
			this.currentSpeed = SPEED_UP;
		}
	}

	//boss出场镜头中
	public void setIsCameraBoss(bool isP){
		this.isCameraBoss = isP;
	}

	//gameover后重新开始：镜头加载结束后再让地图走
	public void toGameOverRestart(){
		this.currentSpeed = SPEED_UP;
		this.isMapMoving = false;
		this.isBigSkillWaiting = false;
		this.bigSkillTimeCount = 0;
		this.isTeachingMove = false;
		this.isCameraBoss = false;
	}
}
