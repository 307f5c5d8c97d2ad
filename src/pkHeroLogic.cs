/*
 * Drives one battle hero as a per-frame state machine: it picks a random or target-based X move
 * inside the scope that PkCalculateTools reports, lerps the transform there, and then chooses the
 * next move when that one finishes. Every frame it also eases an animator float toward the sign of
 * the hero's X motion and advances two bullet cooldown timers. toActionEvent1 and toActionEvent2
 * spawn bullets and muzzle effects through pkPlayerBulletCreator when their cooldown allows.
 * toColliderJump either starts a short jump or consumes the collider it is given. Start,
 * setPkTeam, setPkSite, setOppPkTeamManager and setHeroId must run before toBeginStateBattle and
 * before the first move ends.
 */
using UnityEngine;

public class pkHeroLogic : MonoBehaviour, PkPlayerInterface
{

	/// <summary>
	/// State codes stored in playerCurrentState. runGameLogic does per-frame work only for the
	/// auto-move and jump codes, so in STATE_NULL, STATE_BEGIN_BATTLE and the walk-forward state
	/// this script does not move the hero.
	/// </summary>
	private const int STATE_NULL = 0;
	private const int STATE_BEGIN_BATTLE = 1;

	private const int STATE_AUTO_WALK_FORWARD_NOT_ATTACK = 111;
	private const int STATE_AUTO_JUMP = 161;
	private const int STATE_AUTO_MOVE_LEFT = 301;
	private const int STATE_AUTO_MOVE_RIGHT = 302;
	private const int STATE_AUTO_MOVE_STAND = 303;
	private const int STATE_AUTO_MOVE_TARGET = 304;
	
	/// <summary>
	/// Left and right sites make the hero steer toward the opponent's middle player; any other
	/// value makes it roam by scope section.
	/// </summary>
	private PkCalculateTools.PkSite pkSite;
	/// <summary>
	/// Sets the bullet direction (DOWN fires along +Z, any other team along -Z), mirrors the muzzle
	/// offsets, and decides which bullet tag the jump child watches.
	/// </summary>
	private PkCalculateTools.PkTeam pkTeam;

	public Transform leftGun;
	public Transform rightGun;

	private Animator playerAnimator = null;
	private int playerCurrentState = 0;
	/// <summary>
	/// In the move states timeCount is normalized progress from 0 to 1, advanced by
	/// timePassed/needTime; in the jump state it counts raw seconds.
	/// </summary>
	private float timeCount;
	private float needTime;
	/// <summary>
	/// Origin and target are built with y forced to 0, so the lerp also places the hero at y = 0
	/// while moving.
	/// </summary>
	private Vector3 originPosition;
	private Vector3 targetPosition;
	/// <summary>
	/// Horizontal speed during a jump in units per second, signed toward x = 0.
	/// </summary>
	private float jumpMoveSpeedX;

	/// <summary>
	/// X position at the end of the previous blend step; comparing against it gives this frame's
	/// direction of motion.
	/// </summary>
	private float blendPositionLastFrameX;
	private float targetValue;
	private float currentBlendValue;
	public float blendChangeSpeed = 4.0f;

	/// <summary>
	/// Seconds since each action event last spawned; both start at 0, so events in the first 0.1 s
	/// are ignored.
	/// </summary>
	private float bulletCreateTime1 = 0.0f;
	private float bulletCreateTime2 = 0.0f;

	private PkTeamManager ownPkTeamManager;
	private PkTeamManager oppPkTeamManager;

	//parameters
	private int ani_walkState = Animator.StringToHash("walk");
	private int ani_runState = Animator.StringToHash("run");
	private int ani_stand = Animator.StringToHash("stand");
	private int ani_attack = Animator.StringToHash("attack");
	private int ani_jumpDownState = Animator.StringToHash("jumpDown");
	private int ani_jumpUpState = Animator.StringToHash("jumpUp");

	/// <summary>
	/// Selects the bullet set: ids 1, 2 and 5 are handled, and any other id fires nothing.
	/// </summary>
	private int ownHeroId = 0;

	void Start ()
	{
		initSelf();
	}

	void initSelf()
	{
		// GetComponentInChildren also searches this object itself. Every later animator call needs
		// this reference, so Start must run before any state change.
		playerAnimator = transform.gameObject.transform.GetComponentInChildren<Animator>();
		playerCurrentState = STATE_NULL;
	}
	
	void Update ()
	{
		// runGameLogic is public, so it can also be stepped with an externally supplied delta.
		runGameLogic(Time.deltaTime);
	}

	public void runGameLogic(float timePassed)
	{
		switch(playerCurrentState)
		{
		case STATE_AUTO_MOVE_LEFT:
			stateAutoMoveLeftLogic(timePassed);
			break;
		case STATE_AUTO_MOVE_RIGHT:
			stateAutoMoveRightLogic(timePassed);
			break;
		case STATE_AUTO_MOVE_STAND:
			stateAutoMoveStandLogic(timePassed);
			break;
		case STATE_AUTO_MOVE_TARGET:
			stateAutoMoveTargetLogic(timePassed);
			break;
		case STATE_AUTO_JUMP:
			stateAutoJumpLogic(timePassed);
			break;
		}

		// The blend and the cooldown timers run in every state, including STATE_NULL and the jump.
		blendAnimatorLogic(timePassed);
		bulletCreateLogic(timePassed);
	}

	void blendAnimatorLogic(float timePassed)
	{
		// The target blend is -1, 0 or 1, according to the sign of the X movement since the last
		// frame.
		if(transform.position.x < blendPositionLastFrameX)
		{
			targetValue = -1.0f;
		}
		else if(transform.position.x > blendPositionLastFrameX)
		{
			targetValue = 1.0f;
		}
		else
		{
			targetValue = 0.0f;
		}

		// Largest blend change allowed this frame. For example, with speed 4 and a delta of 0.02
		// the step is 0.08, so going from 0 to 1 takes 0.25 s.
		float currentTimeNeed = blendChangeSpeed * timePassed;

		float compareValue = Mathf.Abs(targetValue - currentBlendValue);
		// Snapping when the gap is within one step keeps the value from overshooting and
		// oscillating around the target.
		if(compareValue <= currentTimeNeed)
		{
			currentBlendValue = targetValue;
			// The animator receives the eased value scaled by getBlendRate.
			playerAnimator.SetFloat("speedT", currentBlendValue * PkCalculateTools.Static.getBlendRate());
		}
		else
		{
			if(currentBlendValue < targetValue)
			{
				currentBlendValue += currentTimeNeed;
			}
			else
			{
				currentBlendValue -= currentTimeNeed;
			}

			playerAnimator.SetFloat("speedT", currentBlendValue * PkCalculateTools.Static.getBlendRate());
		}

		// Recorded after the comparison so that the next frame measures against this frame's final
		// X.
		blendPositionLastFrameX = transform.position.x;
	}

	void toStateAutoWalkForwardNotAttack()
	{
		playerAnimator.Play(ani_walkState);
		playerAnimator.Play(ani_runState);

		// runGameLogic has no case for this state, so the hero stays put until another transition
		// runs.
		playerCurrentState = STATE_AUTO_WALK_FORWARD_NOT_ATTACK;
		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", true);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", false);
		playerAnimator.SetBool("isToRun", true);
	}

	void toStateBeginBattle()
	{
		// STATE_BEGIN_BATTLE lasts only until toFirstRandomAction replaces it later in the same
		// call.
		playerCurrentState = STATE_BEGIN_BATTLE;
		playerAnimator.SetBool("isToStand", true);
		playerAnimator.SetBool("isToWalk", false);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", true);
		playerAnimator.SetBool("isToRun", false);

		toFirstRandomAction();
	}

	void toFirstRandomAction()
	{
		// On a left or right site the hero first stands for 0.5–1.5 s, after which
		// toJudgeNextAction steers it. Any other site picks left or right with equal odds.
		if(pkSite == PkCalculateTools.PkSite.PK_SITE_LEFT)
		{
			timeCount = 0.0f;
			needTime = Random.Range(0.5f,1.5f);
			playerCurrentState = STATE_AUTO_MOVE_STAND;
		}
		else if(pkSite == PkCalculateTools.PkSite.PK_SITE_RIGHT)
		{
			timeCount = 0.0f;
			needTime = Random.Range(0.5f,1.5f);
			playerCurrentState = STATE_AUTO_MOVE_STAND;
		}
		else
		{
			float valueP = Random.Range(0.0f,100.0f);
			if(valueP < 50.0f)
			{
				toStateAutoMoveLeft();
			}
			else
			{
				toStateAutoMoveRight();
			}
		}

	}

	void toRandomAction()
	{
		// The integer Random.Range excludes its upper bound, so the value runs from 0 to 99. Left
		// and right each get 33% and stand gets 34%.
		int valueI = Random.Range(0,100);
		if(valueI<33)
		{
			toStateAutoMoveLeft();
		}
		else if(valueI<66)
		{
			toStateAutoMoveRight();
		}
		else
		{
			toStateAutoMoveStand();
		}
	}

	void toStateAutoMoveLeft()
	{
		// The step is 30–70% of the scope width. For example, with a scope of -5..5 and a factor
		// of 0.5 the step is 5, so from x = -2 the target -7 is clamped to -5.
		float lengthValue = (PkCalculateTools.Static.getPkScopeMaxX() - PkCalculateTools.Static.getPkScopeMinX()) * Random.Range(0.3f,0.7f);

		float targetPositionX = transform.position.x - lengthValue;
		if(targetPositionX < PkCalculateTools.Static.getPkScopeMinX())
		{
			targetPositionX = PkCalculateTools.Static.getPkScopeMinX();
		}

		originPosition = new Vector3(transform.position.x,0.0f,transform.position.z);
		targetPosition = new Vector3(targetPositionX,0.0f,transform.position.z);

		timeCount = 0.0f;
		// The duration is distance over move speed, jittered by ±20%. For example, 3 units at
		// speed 2 gives 1.5 s, which becomes 1.2–1.8 s. At the scope edge the distance is 0, so
		// the move finishes on its first frame.
		needTime = Vector3.Distance(originPosition,targetPosition) / PkCalculateTools.Static.getPkPlayerMoveSpeed();
		needTime *= Random.Range(0.8f,1.2f);

		playerCurrentState = STATE_AUTO_MOVE_LEFT;
		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", true);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", true);
		playerAnimator.SetBool("isToRun", false);
	}

	void toStateAutoMoveRight()
	{
		float lengthValue = (PkCalculateTools.Static.getPkScopeMaxX() - PkCalculateTools.Static.getPkScopeMinX()) * Random.Range(0.3f,0.7f);

		// Mirror of toStateAutoMoveLeft, clamped to the scope's maximum X instead.
		float targetPositionX = transform.position.x + lengthValue;
		if(targetPositionX > PkCalculateTools.Static.getPkScopeMaxX())
		{
			targetPositionX = PkCalculateTools.Static.getPkScopeMaxX();
		}
		
		originPosition = new Vector3(transform.position.x,0.0f,transform.position.z);
		targetPosition = new Vector3(targetPositionX,0.0f,transform.position.z);
		
		timeCount = 0.0f;
		needTime = Vector3.Distance(originPosition,targetPosition) / PkCalculateTools.Static.getPkPlayerMoveSpeed();
		needTime *= Random.Range(0.8f,1.2f);
		
		playerCurrentState = STATE_AUTO_MOVE_RIGHT;
		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", true);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", true);
		playerAnimator.SetBool("isToRun", false);
	}

	void toStateAutoMoveStand()
	{
		originPosition = new Vector3(transform.position.x,0.0f,transform.position.z);
		// Origin equals target, so the stand state is only a 0.5–1.0 s wait at the current spot.
		targetPosition = new Vector3(transform.position.x,0.0f,transform.position.z);

		timeCount = 0.0f;
		needTime = Random.Range(0.5f,1.0f);

		playerCurrentState = STATE_AUTO_MOVE_STAND;
		playerAnimator.SetBool("isToStand", true);
		playerAnimator.SetBool("isToWalk", false);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", true);
		playerAnimator.SetBool("isToRun", false);
	}

	void stateAutoMoveLeftLogic(float timePassed)
	{
		// Vector3.Lerp clamps t to 1, so overshooting on the last frame still lands exactly on the
		// target before the next action is chosen.
		timeCount += (timePassed/needTime);
		transform.position = Vector3.Lerp(originPosition, targetPosition, timeCount);

		if(timeCount >= 1.0f)
		{
			toJudgeNextAction();
		}
	}

	void stateAutoMoveRightLogic(float timePassed)
	{
		timeCount += (timePassed/needTime);
		transform.position = Vector3.Lerp(originPosition, targetPosition, timeCount);
		
		if(timeCount >= 1.0f)
		{
			toJudgeNextAction();
		}
	}

	void stateAutoMoveStandLogic(float timePassed)
	{
		// Only the timer advances here; the position is left untouched.
		timeCount += (timePassed/needTime);
		
		if(timeCount >= 1.0f)
		{
			toJudgeNextAction();
		}
	}

	void stateAutoMoveTargetLogic(float timePassed)
	{
		timeCount += (timePassed/needTime);
		transform.position = Vector3.Lerp(originPosition, targetPosition, timeCount);
		
		if(timeCount >= 1.0f)
		{
			toJudgeNextAction();
		}
	}

	void stateAutoJumpLogic(float timePassed)
	{
		// Raw seconds here, unlike the normalized progress used by the move states.
		timeCount += timePassed;
		// X advances at jumpMoveSpeedX and is clamped to the scope, while the current y and z are
		// kept as they are.
		float targetPostion = transform.position.x + jumpMoveSpeedX * timePassed;
		if(targetPostion < PkCalculateTools.Static.getPkScopeMinX())
		{
			targetPostion = PkCalculateTools.Static.getPkScopeMinX();
		}
		else if(targetPostion > PkCalculateTools.Static.getPkScopeMaxX())
		{
			targetPostion = PkCalculateTools.Static.getPkScopeMaxX();
		}
		transform.position = new Vector3(targetPostion,transform.position.y,transform.position.z);

		// After 0.3 s the jump ends as soon as animator layer 0 is no longer in jumpDown; until
		// then the hero keeps sliding.
		if(timeCount > 0.3f)
		{
			if(playerAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != ani_jumpDownState)
			{
				toJudgeNextAction();
			}
		}
	}

	void toJudgeNextAction()
	{
		// oppPkTeamManager must already be set, because every completed move or jump passes
		// through here.
		Vector3 targetPositionP = oppPkTeamManager.getMiddlePlayerPosition();

		// On the left site a DOWN hero aims one offset below the opponent's middle X, and any
		// other team aims one offset above. The right site reverses this by team. For example,
		// with the opponent at x = 1 and an offset of 0.5, a left-site DOWN hero targets 0.5.
		if(pkSite == PkCalculateTools.PkSite.PK_SITE_LEFT)
		{
			float targetPositionX = targetPositionP.x;
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				targetPositionX -= PkCalculateTools.Static.getOffsetLength();

				if(targetPositionX < PkCalculateTools.Static.getPkScopeMinX())
				{
					targetPositionX = PkCalculateTools.Static.getPkScopeMinX();
				}

				toStateTargetMove(targetPositionX);
			}
			else
			{
				targetPositionX += PkCalculateTools.Static.getOffsetLength();

				if(targetPositionX > PkCalculateTools.Static.getPkScopeMaxX())
				{
					targetPositionX = PkCalculateTools.Static.getPkScopeMaxX();
				}

				toStateTargetMove(targetPositionX);
			}
		}
		else if(pkSite == PkCalculateTools.PkSite.PK_SITE_RIGHT)
		{
			float targetPositionX = targetPositionP.x;
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_UP)
			{
				targetPositionX -= PkCalculateTools.Static.getOffsetLength();
				
				if(targetPositionX < PkCalculateTools.Static.getPkScopeMinX())
				{
					targetPositionX = PkCalculateTools.Static.getPkScopeMinX();
				}
				
				toStateTargetMove(targetPositionX);
			}
			else
			{
				targetPositionX += PkCalculateTools.Static.getOffsetLength();
				
				if(targetPositionX > PkCalculateTools.Static.getPkScopeMaxX())
				{
					targetPositionX = PkCalculateTools.Static.getPkScopeMaxX();
				}
				
				toStateTargetMove(targetPositionX);
			}
		}
		else
		{
			// The scope is split into five equal sections located by the current X. For example,
			// with a scope of -5..5 each section is 2 wide, so x = 3 gives a distance of 8 and
			// index 4, which moves the hero left.
			float totalPositionLength = PkCalculateTools.Static.getPkScopeMaxX() - PkCalculateTools.Static.getPkScopeMinX();
			float sectionLength = totalPositionLength/5.0f;
			float disValue = transform.position.x - PkCalculateTools.Static.getPkScopeMinX();
			int sectionIndex = (int)(disValue/sectionLength);

			// Values run from 0 to 99, so the `< 30` checks below stand 30% of the time.
			int randomValue = Random.Range(0,100);
			// The outer sections always push toward the centre, the next sections stand or push
			// inward, and the middle section picks randomly. Standing exactly at the maximum gives
			// index 5, which falls into the final else branch.
			if(sectionIndex == 0)
			{
				toStateAutoMoveRight();
			}
			else if(sectionIndex == 1)
			{
				if(randomValue < 30)
				{
					toStateAutoMoveStand();
				}
				else
				{
					toStateAutoMoveRight();
				}
			}
			else if(sectionIndex == 2)
			{
				toRandomAction();
			}
			else if(sectionIndex == 3)
			{
				if(randomValue < 30)
				{
					toStateAutoMoveStand();
				}
				else
				{
					toStateAutoMoveLeft();
				}
			}
			else
			{
				toStateAutoMoveLeft();
			}
			
		}
	}

	void toStateTargetMove(float positionX)
	{
		originPosition = new Vector3(transform.position.x,0.0f,transform.position.z);
		targetPosition = new Vector3(positionX,0.0f,transform.position.z);

		playerCurrentState = STATE_AUTO_MOVE_TARGET;
		timeCount = 0.0f;
		needTime = Vector3.Distance(originPosition,targetPosition) / PkCalculateTools.Static.getPkPlayerMoveSpeed();
		needTime *= Random.Range(0.8f,1.2f);

		playerAnimator.SetBool("isToStand", false);
		playerAnimator.SetBool("isToWalk", true);
		playerAnimator.SetBool("isToBackward", false);
		playerAnimator.SetBool("isToAttack", true);
		playerAnimator.SetBool("isToRun", false);

		// Trips shorter than 0.1 s become a 0.05–0.15 s stand that overrides the flags set above.
		// This also keeps a zero-distance target from becoming a zero-length move.
		if(needTime < 0.1f)
		{
			timeCount = 0.0f;
			needTime = Random.Range(0.05f,0.15f);

			playerCurrentState = STATE_AUTO_MOVE_STAND;
			playerAnimator.SetBool("isToStand", true);
			playerAnimator.SetBool("isToWalk", false);
			playerAnimator.SetBool("isToBackward", false);
			playerAnimator.SetBool("isToAttack", true);
			playerAnimator.SetBool("isToRun", false);
		}
	}

	/// <summary>
	/// Stays in STATE_AUTO_JUMP until stateAutoJumpLogic hands over to toJudgeNextAction, and
	/// toColliderJump ignores new hits meanwhile.
	/// </summary>
	void toStateAutoJump()
	{
		playerCurrentState = STATE_AUTO_JUMP;
		playerAnimator.Play(ani_jumpDownState);
		playerAnimator.Play(ani_jumpUpState);
		timeCount = 0.0f;

		// The jump always heads toward x = 0: a hero at negative X gets +1.2..1.8 and any other
		// hero gets -1.8..-1.2.
		if(transform.position.x < 0.0f)
		{
			jumpMoveSpeedX = Random.Range(1.2f,1.8f);
		}
		else
		{
			jumpMoveSpeedX = Random.Range(-1.8f,-1.2f);
		}
	}

	void bulletCreateLogic(float timePassed)
	{
		// The timers only grow here and are reset to 0 only by their action events.
		bulletCreateTime1 += timePassed;
		bulletCreateTime2 += timePassed;
	}

	//action event
	public void toActionEvent1()
	{
		// Event calls within 0.1 s of the last spawn are dropped. Hero 1 fires its left bullet and
		// hero 2 its right bullet. Hero 5 fires from its right-gun position and shows fire at the
		// left gun.
		if(bulletCreateTime1 < 0.1f)
		{
			return;
		}
		bulletCreateTime1 = 0.0f;

		if(ownHeroId == 1)
		{
			Vector3 positionBegin = getHeroBulletLeftPosition(ownHeroId);
			// The second point lies one unit from the start along getBulletDir.
			pkPlayerBulletCreator.Static.toCreateBulletHero01Left(positionBegin,
				                                                  positionBegin + getBulletDir(),
			                                                      1.0f,
			                                                      1,
				                                                  false,
				                                                  pkTeam);
		}
		else if(ownHeroId == 2)
		{
			Vector3 positionBegin = getHeroBulletRightPosition(ownHeroId);
			pkPlayerBulletCreator.Static.toCreateBulletHero02Right(positionBegin,
		                                                     positionBegin + getBulletDir(),
		                                                     1.0f,
		                                                     1,
			                                                 false,
			                                                 pkTeam);
		}
		else if(ownHeroId == 5)
		{
			Vector3 positionBegin = getHeroBulletRightPosition(ownHeroId);
			pkPlayerBulletCreator.Static.toCreateBulletHero05Right(positionBegin,
			                                                     positionBegin + getBulletDir(),
			                                                     1.0f,
			                                                     1,
			                                                     false,
			                                                     pkTeam);

			//gun fire
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				// For the non-DOWN team the offset's X and Z are negated and the rotation is
				// turned 180° about Y, mirroring the DOWN case.
				pkPlayerBulletCreator.Static.toCreateEffectHero05FireLeft(leftGun,
				                                                            new Vector3(-0.04f, 0.1f, 0.35f),
				                                                            Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
			}
			else
			{
				pkPlayerBulletCreator.Static.toCreateEffectHero05FireLeft(leftGun,
				                                                            new Vector3(0.04f, 0.1f, -0.35f),
				                                                            Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f)));
			}
		}
	}

	public Vector3 getBulletDir()
	{
		// Only PK_TEAM_DOWN fires along +Z; every other team fires along -Z.
		if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
		{
			return Vector3.forward;
		}
		return Vector3.back;
	}

	public Vector3 getHeroBulletLeftPosition(int heroId)
	{
		// Hero 1 uses an offset from the body that is mirrored by team, and hero 5 uses an offset
		// from leftGun. Any other id, hero 2 included, falls back to the hero's own position.
		if(heroId == 1)
		{
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				return new Vector3(transform.position.x + -0.1f, transform.position.y + 0.2f, transform.position.z + 0.1f);
			}
			
			return new Vector3(transform.position.x + 0.1f, transform.position.y + 0.2f, transform.position.z + -0.1f);
		}
		else if(heroId == 5)
		{
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				return leftGun.position + new Vector3(-0.08f, 0.05f, 0.3f);
			}
			else
			{
				return leftGun.position + new Vector3(0.08f, 0.05f, -0.3f);
			}
		}
		
		return transform.position;
	}

	public Vector3 getHeroBulletRightPosition(int heroId)
	{
		// Same pattern as the left position, plus a higher, wider body offset for hero 2. Ids
		// without a case get the hero's own position.
		if(heroId == 1)
		{
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				return new Vector3(transform.position.x + 0.1f, transform.position.y + 0.2f, transform.position.z + 0.1f);
			}
			
			return new Vector3(transform.position.x + -0.1f, transform.position.y + 0.2f, transform.position.z + -0.1f);
		}
		else if(heroId == 2)
		{
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				return new Vector3(transform.position.x + 0.13f, transform.position.y + 0.38f, transform.position.z + 0.1f);
			}
			else
			{
				return new Vector3(transform.position.x + -0.13f, transform.position.y + 0.38f, transform.position.z + -0.1f);
			}
		}
		else if(heroId == 5)
		{
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				return rightGun.position + new Vector3(0.08f, 0.05f, 0.3f);
			}
			else
			{
				return rightGun.position + new Vector3(-0.08f, 0.05f, -0.3f);
			}
		}
		
		return transform.position;
	}
	
	public void toActionEvent2()
	{
		// Uses its own cooldown, separate from event 1. Hero 1 fires its right bullet, and hero 5
		// fires from its left-gun position with fire shown at the right gun. Hero 2 has no case
		// here, so this event spawns nothing for it.
		if(bulletCreateTime2 < 0.1f)
		{
			return;
		}
		bulletCreateTime2 = 0.0f;
		
		if(ownHeroId == 1)
		{
			Vector3 positionBegin = getHeroBulletRightPosition(ownHeroId);
			pkPlayerBulletCreator.Static.toCreateBulletHero01Right(positionBegin,
			                                                       positionBegin + getBulletDir(),
			                                                       1.0f,
			                                                       1,
					                                               false,
					                                               pkTeam);
		}
		else if(ownHeroId == 5)
		{
			Vector3 positionBegin = getHeroBulletLeftPosition(ownHeroId);
			pkPlayerBulletCreator.Static.toCreateBulletHero05Left(positionBegin,
			                                                       positionBegin + getBulletDir(),
			                                                       1.0f,
			                                                       1,
					                                               false,
					                                               pkTeam);

			//gun fire
			if(pkTeam == PkCalculateTools.PkTeam.PK_TEAM_DOWN)
			{
				pkPlayerBulletCreator.Static.toCreateEffectHero05FireRight(rightGun,
				                                                          new Vector3(0.04f, 0.1f, 0.35f),
				                                                          Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)));
			}
			else
			{
				pkPlayerBulletCreator.Static.toCreateEffectHero05FireRight(rightGun,
				                                                          new Vector3(-0.04f, 0.1f, -0.35f),
				                                                          Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f)));
			}
		}
	}

	/// <summary>
	/// Hits are ignored while jumping. A draw from 0 to 999 gives a 10% jump; otherwise a hit
	/// effect is spawned at the collider's bounds point nearest the hero and the collider's object
	/// is deactivated.
	/// </summary>
	public void toColliderJump(Collider colliderP)
	{
		if(playerCurrentState == STATE_AUTO_JUMP)
		{
			return;
		}

		int randomValue = Random.Range(0,1000);
		if(randomValue < 100)
		{
			toStateAutoJump();
		}
		else
		{
			pkEffectCreator.Static.toCreateEffectHit(colliderP.ClosestPointOnBounds(transform.position));
			colliderP.gameObject.SetActive(false);
		}
	}

	//Interface
	public Vector3 getPkPlayerPosition()
	{
		return gameObject.transform.position;
	}

	public void toBeginStateWalkForward()
	{
		toStateAutoWalkForwardNotAttack();
	}

	public void toBeginStateBattle()
	{
		toStateBeginBattle();
	}

	public void setPkTeam(PkCalculateTools.PkTeam team)
	{
		// Requires a pkJumpHeroLogic on this object or a child, which receives this instance. It
		// is given the other team's bullet tag: an UP hero watches DOWN bullets, and any other
		// team watches UP bullets.
		pkTeam = team;

		pkJumpHeroLogic obj = transform.gameObject.transform.GetComponentInChildren<pkJumpHeroLogic>();
		obj.setPkHeroLogic(this);
		if(team == PkCalculateTools.PkTeam.PK_TEAM_UP)
		{
			obj.setPkJumpHeroBulletTagString(PkCalculateTools.Static.getBulletTag(PkCalculateTools.PkTeam.PK_TEAM_DOWN));
		}
		else
		{
			obj.setPkJumpHeroBulletTagString(PkCalculateTools.Static.getBulletTag(PkCalculateTools.PkTeam.PK_TEAM_UP));
		}
	}

	public void setPkSite(PkCalculateTools.PkSite site)
	{
		pkSite = site;
	}

	public void setOwnPkTeamManager(PkTeamManager obj)
	{
		ownPkTeamManager = obj;
	}

	public void setOppPkTeamManager(PkTeamManager obj)
	{
		// Must be set before the first move ends, because toJudgeNextAction reads the opponent's
		// middle player from it.
		oppPkTeamManager = obj;
	}

	//Hero Id
	public int getHeroId()
	{
		return ownHeroId;
	}

	public void setHeroId(int idValue)
	{
		// Picks which bullet and effect branches the action events and position helpers take.
		ownHeroId = idValue;
	}

}
