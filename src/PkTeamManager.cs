/*
 * Runs one PK team through a fixed sequence. Start places the team and spawns three heroes from
 * Resources, then the team waits for frames to pass. The heroes walk forward for as long as the
 * map stop distance takes at team speed, and then all switch to battle. Only the PK_TEAM_DOWN team
 * drives the map scroll during the walk and the follow camera in battle, and only when those
 * singletons exist. Entering battle also sets the global playing flag and opens player bullets, so
 * every team that reaches battle does this again.
 */
using UnityEngine;

//PK队伍管理器 每队一个
//生成本队三个英雄 先向前走 再开始战斗
public class PkTeamManager : MonoBehaviour
{
	private const int STATE_NULL = 0;
	private const int STATE_WAIT_PLAYER_START = 1;
	private const int STATE_WALK_FORWARD = 2;
	private const int STATE_BATTLE = 3;

	//英雄预制体 Resources/pkPlayers/heroNN
	private const string PLAYER_MOULD_PATH = "pkPlayers/hero";

	public PkCalculateTools.PkTeam pkTeam = PkCalculateTools.PkTeam.PK_TEAM_DOWN;
	public PkTeamManager oppPkTeamManager;

	public int middleHeroId = 1;
	public int leftHeroId = 2;
	public int rightHeroId = 5;

	private PkPlayerInterface middlePlayer = null;
	private PkPlayerInterface leftPlayer = null;
	private PkPlayerInterface rightPlayer = null;

	private int currentState = STATE_NULL;
	private int waitFrameCount;
	private float timeCount;
	private float needTime;

	void Start ()
	{
		transform.position = PkCalculateTools.Static.getPositionByTeamType(pkTeam);
		transform.rotation = PkCalculateTools.Static.getRotationByTeamType(pkTeam);

		middlePlayer = toCreatePlayer(middleHeroId, PkCalculateTools.PkSite.PK_SITE_MIDDLE);
		leftPlayer = toCreatePlayer(leftHeroId, PkCalculateTools.PkSite.PK_SITE_LEFT);
		rightPlayer = toCreatePlayer(rightHeroId, PkCalculateTools.PkSite.PK_SITE_RIGHT);

		//英雄的Start之后才有Animator 等一帧再开始
		waitFrameCount = 0;
		currentState = STATE_WAIT_PLAYER_START;
	}

	PkPlayerInterface toCreatePlayer(int heroId, PkCalculateTools.PkSite site)
	{
		Vector3 positionP = PkCalculateTools.Static.getPkOriginPosition(transform, site);

		// Hero id 5 loads pkPlayers/hero05, and ids of 100 or more give three digits. A missing
		// prefab makes Instantiate throw.
		GameObject mould = Resources.Load(PLAYER_MOULD_PATH + heroId.ToString("00"), typeof(GameObject)) as GameObject;
		GameObject playerObj = GameObject.Instantiate(mould);
		playerObj.transform.position = positionP;
		playerObj.transform.rotation = PkCalculateTools.Static.getRotationByTeamType(pkTeam);
		playerObj.transform.parent = transform;

		// The prefab must carry a pkHeroLogic component, or the next call fails on null.
		PkPlayerInterface player = playerObj.GetComponent<pkHeroLogic>();
		player.setHeroId(heroId);
		player.setPkTeam(pkTeam);
		player.setPkSite(site);
		player.setOwnPkTeamManager(this);
		player.setOppPkTeamManager(oppPkTeamManager);
		return player;
	}

	void Update ()
	{
		runGameLogic(Time.deltaTime);
	}

	void runGameLogic(float timePassed)
	{
		switch(currentState)
		{
		case STATE_WAIT_PLAYER_START:
			waitFrameCount++;
			// The first Update makes the count 1 and the second makes it 2, so walking starts on
			// the second Update after Start.
			if(waitFrameCount > 1)
			{
				toStateWalkForward();
			}
			break;
		case STATE_WALK_FORWARD:
			stateWalkForwardLogic(timePassed);
			break;
		case STATE_BATTLE:
			stateBattleLogic(timePassed);
			break;
		}
	}

	//向前走 下方队伍带动地图移动 走完地图停止距离后开始战斗
	void toStateWalkForward()
	{
		currentState = STATE_WALK_FORWARD;
		timeCount = 0.0f;
		// A stop distance of 10 at speed 2 gives a needTime of 5 seconds. With a speed of 0 the
		// time is infinite and battle never starts.
		needTime = PkCalculateTools.Static.getMapStopDistace() / PkCalculateTools.Static.getTeamMoveSpeed();

		middlePlayer.toBeginStateWalkForward();
		leftPlayer.toBeginStateWalkForward();
		rightPlayer.toBeginStateWalkForward();

		if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN && PkMapManager.Static != null)
		{
			PkMapManager.Static.setMapMoveSpeed(PkCalculateTools.Static.getTeamMoveSpeed());
			PkMapManager.Static.toStateBeginMapMove();
		}
	}

	void stateWalkForwardLogic(float timePassed)
	{
		timeCount += timePassed;

		if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN && PkMapManager.Static != null)
		{
			// The map moves by minus speed times frame time, so speed 2 in a 0.05 second frame
			// moves it by -0.1.
			PkMapManager.Static.stateBeginMapMoveLogic(-PkCalculateTools.Static.getTeamMoveSpeed() * timePassed);
		}

		if(timeCount >= needTime)
		{
			toStateBattle();
		}
	}

	void toStateBattle()
	{
		currentState = STATE_BATTLE;

		GameStateManager.Static.setIsGamePlaying(true);
		pkPlayerBulletCreator.Static.setIsOpenPlayerBullet(true);

		middlePlayer.toBeginStateBattle();
		leftPlayer.toBeginStateBattle();
		rightPlayer.toBeginStateBattle();

		if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN && PkCameraFollow.Static != null)
		{
			PkCameraFollow.Static.toStateFollow();
		}
	}

	void stateBattleLogic(float timePassed)
	{
		//摄像机跟随下方队伍中间英雄
		if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN && PkCameraFollow.Static != null)
		{
			PkCameraFollow.Static.setPlayerPositionX(getMiddlePlayerPosition().x);
		}
	}

	public Vector3 getMiddlePlayerPosition()
	{
		if(middlePlayer == null)
		{
			return transform.position;
		}
		return middlePlayer.getPkPlayerPosition();
	}
}
