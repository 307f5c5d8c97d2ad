using System;
using UnityEngine;

public class camerFollowScript : MonoBehaviour
{
    /// <summary>
    /// States of the block sub-machine, kept in blockCurrentState separately from currentState.
    /// </summary>
    private const int BLOCK_STATE_NORMAL = 1;
    private const int BLOCK_STATE_FOLLOW = 2;
    private const int BLOCK_STATE_REGAIN = 3;
    private const int BLOCK_STATE_ACTIVE_FALSE = 4;
    private const int BLOCK_STATE_CLOSE = 5;


    /// <summary>
    /// Values of currentState. STATE_NULL has no case in Update, so the camera stays still until a
    /// public entry point picks a state.
    /// </summary>
    private const int STATE_NULL = 0;
    private const int STATE_NORMAL = 1;
    private const int STATE_A_1 = 2;
    private const int STATE_A_2 = 3;
    private const int STATE_A_3 = 4;
    private const int STATE_A_4 = 5;

    //小boss
    private const int STATE_SMALL_BOSS_1 = 11;
    private const int STATE_SMALL_BOSS_2 = 12;
    private const int STATE_SMALL_BOSS_3 = 13;

    //大boss
    private const int STATE_BIG_BOSS_1 = 21;
    private const int STATE_BIG_BOSS_2 = 22;
    private const int STATE_BIG_BOSS_3 = 23;

    //D现象
    private const int STATE_D_1 = 31;
    private const int STATE_D_2 = 32;
    private const int STATE_D_3 = 33;

    //大招
    private const int STATE_BIG_SKILL_1 = 101;
    private const int STATE_BIG_SKILL_2 = 102;

    /// <summary>
    /// Has the same value, 102, as STATE_BIG_SKILL_2. The switch case for it therefore also handles
    /// the 102 set by toPlayerBigSkillActionEnd.
    /// </summary>
    private const int STATE_BIG_SKILL_3 = 102;

    //loadingEnd
    private const int STATE_LOADING_END = 200;

    /// <summary>
    /// Set in Start so other scripts can reach this camera without a reference.
    /// </summary>
    public static camerFollowScript Static;

    /// <summary>
    /// Scales the middle player's x into the camera's target x. At 0.5, a player at x = 4 pulls the
    /// camera toward x = 2.
    /// </summary>
    [Range(0, 2)]
    public float followRate = 0.5f;
    public Camera mainCamera;


    int blockCurrentState;
    float blockTimeCount;
    float followTimeCount;
    float regainTimeCount;
    /// <summary>
    /// Shared progress counter for the current shot. Most states add timePassed / moveNeedTime, so
    /// 1 means the move is complete. LOADING_END instead adds one per frame.
    /// </summary>
    float timeCount;


    Vector3 beginPosition;
    Vector3 targetPosition;
    float moveNeedTime;
    public int currentState;

    /// <summary>
    /// Time constant of the normal follow. Each frame the camera covers timePassed / followNeedTime
    /// of the remaining x gap.
    /// </summary>
    float followNeedTime = 1;
    float blockFollowNeedTime = 0.8f;
    float blockRegainNeedTime = 1.2f;

    /// <summary>
    /// Begin values are the unblocked height, depth and FOV. End values are overwritten by the hit
    /// point or by the pose current when regain starts.
    /// </summary>
    float blockBeginY = 8;
    float blockEndY = 6;
    float blockBeginZ = -4.6f;
    float blockEndZ = -2.05f;
    float blockBeginFileOfView = 32.4f;
    float blockEndFileOfView = 32.4f;

    GameObject activeFalseObject;
    /// <summary>
    /// Resting pose that the intro, the boss return and a restart bring the camera back to.
    /// </summary>
    Vector3 normalPosition = new Vector3(0, 4.18f, -0.13f);
    Vector3 state_normal_EurleAngle = new Vector3(38, 0, 0);
    Vector3 state_A_1_Position = new Vector3(0, 1, 8);
    Vector3 state_A_1_EurleAngle = new Vector3(10, 180, 0);
    Vector3 state_A_2_Position = new Vector3(-3.06f, 1.25f, 5.89f);
    Vector3 lookAtBigBossPosition = new Vector3(0, 0, 10);
    /// <summary>
    /// Pose and a point 100 units ahead, saved when the boss shot starts so STATE_BIG_BOSS_3 can
    /// return to them.
    /// </summary>
    Vector3 lookAtBossBeforePosition_forward;
    Vector3 lookAtBossBeforePosition;
    Vector3 targetBigBossPosition = new Vector3(0, 2f, 3.6f);
    Vector3 normalLookAtPosition = new Vector3(0, 0, 5.64f);
    float lookAtLength = 12;
    float cameraAngleX = 38;
    Transform bigSkillPlayerPosition;
    Vector3 beforeBigSkillPosition;
    /// <summary>
    /// Offset from the skill player where the close-up camera is placed. It can be replaced through
    /// setBigSkillOffsetPosition.
    /// </summary>
    Vector3 skillOffsetPosition = new Vector3(0.5f, 0.8f, 1.2f);

    /// <summary>
    /// Skills are allowed only while the camera is in the normal follow state.
    /// </summary>
    public bool getIsCanUseSkill()
    {
        if (this.currentState == camerFollowScript.STATE_NORMAL) return true;
        else return false;
    }
    void Start()
    {
        camerFollowScript.Static = this;
        // The block sub-machine starts closed, and currentState starts at STATE_NULL.
        this.blockCurrentState = BLOCK_STATE_CLOSE;
        blockTimeCount = 0;
        currentState = STATE_NULL;
    }
    /// <summary>
    /// First intro shot: stops map scrolling and snaps to a fixed pose in front of the formation,
    /// rotated 180 degrees to face back.
    /// </summary>
    void toStateA1()
    {
        currentState = STATE_A_1;
        MapMoveManager.Static.setIsMapMoving(false);
        this.transform.position = state_A_1_Position;
        this.transform.rotation = Quaternion.Euler(state_A_1_EurleAngle);
        timeCount = 0;
    }
    /// <summary>
    /// Sets up a 1 second lerp to a side pose. state_A_2_Logic leaves this state at 60% of the way.
    /// </summary>
    void toStateA2()
    {
        currentState = STATE_A_2;
        timeCount = 0;
        beginPosition = transform.position;
        targetPosition = state_A_2_Position;
        moveNeedTime = 1f;
    }
    void toStateA3()
    {
        currentState = STATE_A_3;
        timeCount = 0;
    }
    /// <summary>
    /// Starts from wherever A2 stopped and lerps back to normalPosition over 1 second.
    /// </summary>
    void toStateA4()
    {
        currentState = STATE_A_4;
        timeCount = 0;
        beginPosition = transform.position;
        targetPosition = normalPosition;
        moveNeedTime = 1f;
    }
    /// <summary>
    /// Only resets the rotation. Position is left for stateNormalLogic to ease in x.
    /// </summary>
    void toStateNormal()
    {
        transform.rotation = Quaternion.Euler(this.state_normal_EurleAngle);
        currentState = STATE_NORMAL;
        timeCount = 0;
    }
    public bool getIsCanCreateHurtLabel()
    {
        if (this.currentState == STATE_NORMAL) return true;
        else return false;
    }
    void Update()
    {
        // While the game is not playing, no state advances, including the timed shots.
        if (!GameStateManager.Static.getIsGamePlaying()) return;

        float timePassed = Time.deltaTime;
        // Caps a long frame at 0.05 s so a hitch does not jump a lerp. A 0.2 s frame advances a 1
        // s move by only 5%.
        if (timePassed > 0.05f) timePassed = 0.05f;
        switch (currentState)
        {
            
            case STATE_NORMAL:
                this.stateNormalLogic(timePassed);
                break;
           
            case STATE_A_1:
                state_A_1_Logic(timePassed);
                break;
            case STATE_A_2:
                state_A_2_Logic(timePassed);
                break;
            case STATE_A_3:
                state_A_3_Logic(timePassed);
                break;
            case STATE_A_4:
                state_A_4_Logic(timePassed);
                break;
            case STATE_BIG_BOSS_1:
                state_big_boss_1_Logic(timePassed);
                break;
            case STATE_BIG_BOSS_2:
                state_big_boss_2_Logic(timePassed);
                break;
            case STATE_BIG_BOSS_3:
                state_big_boss_3_Logic(timePassed);
                break;
            case STATE_BIG_SKILL_1:
                this.state_big_skill_1_Logic(timePassed);
                break;
            case STATE_BIG_SKILL_3:
                this.state_big_skill_3_Logic(timePassed);
                break;
            case STATE_LOADING_END:
                // Counts frames, not seconds: the branch below runs on the second frame after
                // entering this state, when timeCount reaches 2.
                this.timeCount++;
                if (timeCount > 1)
                {

                    // The first run of the game goes through the movement tutorial, with teaching
                    // flags and animation. Later runs start play directly.
                    if (DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove())
                    {
                        playerManagerScript.Static.toGameStart();
                        MapMoveManager.Static.setIsMapMoving(true);
                        this.toStateNormal();
                        GameStateManager.Static.toGamePlayingNormalState();
                    }
                    else
                    {
                        playerManagerScript.Static.toGameTeachingMove();
                        MapMoveManager.Static.setIsMapMoving(true);
                        MapMoveManager.Static.setIsTeachingMove(true);
                        this.toStateNormal();
                        GameStateManager.Static.toGamePlayingNormalState();
                        spineTeachingMove.Static.toBeginPlayTeachingAnimation();
                    }
                    
                }
                break;
        }
    }




    void state_big_boss_1_Logic(float timePassed)
    {
        // Moves toward targetBigBossPosition over 0.8 s while the look target slides from the
        // normal view point to lookAtBigBossPosition. Vector3.Lerp clamps t, so any overshoot past
        // 1 lands exactly on target.
        this.timeCount += timePassed / moveNeedTime;
        this.transform.position = Vector3.Lerp(beginPosition, targetPosition, timeCount);
        this.transform.LookAt(Vector3.Lerp(this.normalLookAtPosition, this.lookAtBigBossPosition, timeCount));
        if (timeCount >= 1)
        {
            this.toStateBigBoss2();
        }
        
        
    }
    /// <summary>
    /// The close-up return. If the player transform is gone, the camera freezes in this state.
    /// </summary>
    void state_big_skill_3_Logic(float timePassed)
    {
        if (this.bigSkillPlayerPosition == null) return;

        // Position arrives after 0.6 s, when timeCount reaches 1. The state ends at timeCount 4,
        // so the camera holds the final pose for another 1.8 s.
        this.timeCount += timePassed / 0.6f;
        this.transform.position = Vector3.Lerp(beginPosition, targetPosition, timeCount);
        // Matches the follow view: r is the camera x relative to the road scope. With a scope max
        // of 4 and followRate 0.5, x = 1 gives r = 0.5 and a yaw of 0.4 degrees.
        float countX = playerManagerScript.getRoadScopeMax() * followRate;
        float r = transform.position.x / countX;
        // Aim point lookAtLength units from targetPosition, along the direction DalmebexMathTools
        // gives for pitch 38 and yaw 0.8 × r.
        Vector3 ex = DalmebexMathTools.Static.getVector3(Quaternion.Euler(new Vector3(38, 0.8f * r, 0)))*lookAtLength+targetPosition;
        // The look target blends from the player to that aim point with the same t as the
        // position.
        this.transform.LookAt(Vector3.Lerp(this.bigSkillPlayerPosition.transform.position, ex, timeCount));
        if (this.timeCount >= 4)
        {
            GameStateManager.Static.toGamePlayingNormalState();
            this.toStateNormal();
        }
       
        
    }
    void state_big_boss_2_Logic(float timePassed)
    {
        // Pure hold on the boss for moveNeedTime (1.5 s). Enemy spawning stays blocked until it
        // ends.
        this.timeCount += timePassed / moveNeedTime;
        if(timeCount>=1)
        {
            GameEnemyCreate.Static.setIsBossCreating(false);
            this.toStateBigBoss3();
        }
    }
    void state_big_boss_3_Logic(float timePassed)
    {
        // Flies back to the saved pre-boss pose over 0.8 s while the look target moves from the
        // boss point to the saved forward point.
        this.timeCount += timePassed/moveNeedTime;
        this.transform.position = Vector3.Lerp(beginPosition, targetPosition, timeCount);
        this.transform.LookAt(Vector3.Lerp(this.lookAtBigBossPosition, lookAtBossBeforePosition_forward,timeCount ));
        if (timeCount >= 1)
        {
            uiTimeLogic.Static.toBeginCountDown();
            MapMoveManager.Static.setIsCameraBoss(false);
            MapMoveManager.Static.setIsMapMoving(true);
            toStateNormal();
            // The first boss ever shown marks the big-skill tutorial done, pauses play and opens
            // the teaching panel.
            if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerBigSkill())
            {
                DalmebexGameSaveManager.Static.setTeachingPlayerBigSkillFinish();
                GameStateManager.Static.setIsGamePlaying(false);
                playerUiManager.Static.toOpenTeachingBigSkill();
                
            }
        }
    }
    void state_big_skill_1_Logic(float timePassed)
    {

        // Keeps facing the player each frame while it animates. The position stays where
        // toStateBigSkill1 placed it.
        if (this.bigSkillPlayerPosition == null) return;
        this.transform.LookAt(bigSkillPlayerPosition.transform.position);
    }
    void toStateBigBoss2()
    {
        this.currentState = STATE_BIG_BOSS_2;
        this.timeCount = 0;
        moveNeedTime = 1.5f;
        // Before the tutorial, the middle player's anger is forced to full so the big skill can be
        // taught right after the boss shot.
        if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerBigSkill())
        {
            playerManagerScript.Static.toForceMiddlePlayerAngerFull();
        }

    }
    void toStateBigBoss3()
    {
        this.currentState = STATE_BIG_BOSS_3;
        this.timeCount = 0;
        this.beginPosition = this.transform.position;
        this.targetPosition = lookAtBossBeforePosition;
        this.moveNeedTime = 0.8f;
    }

    /// <summary>
    /// Holds the A1 pose for 0.5 s, turning to keep the middle player in view.
    /// </summary>
    void state_A_1_Logic(float timePassed)
    {
        this.timeCount += timePassed;
        transform.LookAt(DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition());
        if (timeCount >= 0.5f)
        {
            toStateA2();
        }

    }
    void state_A_2_Logic(float timePassed)
    {
        timeCount += timePassed / moveNeedTime;
        transform.position = Vector3.Lerp(beginPosition, targetPosition, timeCount);
        transform.LookAt(DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition());
        if (timeCount >= 0.6f)
        {
            toStateA3();
        }
    }
    void state_A_3_Logic(float timePassed)
    {
        // A 0.1 s pause between the side pose and the return move.
        timeCount += timePassed;
        if (timeCount > 0.1f)
        {
            toStateA4();
        }
    }
    void state_A_4_Logic(float timePassed)
    {
        timeCount += timePassed / moveNeedTime;
        transform.position = Vector3.Lerp(beginPosition, targetPosition, timeCount);
        if (timeCount >= 1)
        {
            playerManagerScript.Static.toGameStart();
            MapMoveManager.Static.setIsMapMoving(true);
            this.toStateNormal();

            // Game start and the level-info animation run only after the camera is back at
            // normalPosition.
            guanKaAnimationLogic.Static.toBeginShowGuanKaInfo();

        }
        
    }


    /// <summary>
    /// The level-info animation starts now, while the LOADING_END handover waits two frames.
    /// </summary>
    public void toLoadingEnd()
    {
        guanKaAnimationLogic.Static.toBeginShowGuanKaInfo();
        
        this.currentState = STATE_LOADING_END;
        this.timeCount = 0;
       
    }
    void stateNormalLogic(float timePassed)
    {
        // Only x is chased. The target keeps the current y and z, so offset.y and offset.z are
        // zero. Example: camera x 0, player x 4, followRate 0.5 gives target 2, and a 0.05 s frame
        // moves the camera 0.1.
        float countX = DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition().x;
        countX *= followRate;
        Vector3 position = new Vector3(countX, transform.position.y, transform.position.z);

        Vector3 offset = position - transform.position;
        float temp = timePassed / followNeedTime;
        transform.position += new Vector3(

            offset.x * temp,
            offset.y * temp,
            offset.z * temp
            );

        float scopeX = playerManagerScript.getRoadScopeMax() * followRate;
        float r = transform.position.x / scopeX;
        
        blockLogic(timePassed);
    }

    void blockLogic(float timePassed)
    {
    }

    /// <summary>
    /// Waits until the hidden blocker's reference compares equal to null in Unity, which
    /// deactivation alone does not cause, then resumes checking.
    /// </summary>
    void blockStateActiveFalseLogic(float timePassed)
    {
        blockTimeCount += timePassed;
        if (activeFalseObject == null)
        {
            this.toBlockStateNormal();
        }
    }
    void toBlcokStateActiveFalse(GameObject obj)
    {
        blockCurrentState = BLOCK_STATE_ACTIVE_FALSE;
        activeFalseObject = obj;
        activeFalseObject.SetActive(false);
        blockTimeCount = 0;
    }
    /// <summary>
    /// Throttled to one linecast per 0.05 s from the middle player to the camera. Only the first
    /// collider hit is tested for the cameraBlock tag.
    /// </summary>
    void blockStateNormalLogic(float timePassed)
    {
        blockTimeCount += timePassed;
        if (blockTimeCount > 0.05f)
        {
            blockTimeCount = 0;
            RaycastHit hit;

            if (Physics.Linecast(DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition(), this.transform.position, out hit))
            {
                string tag = hit.collider.gameObject.tag;
                if (tag.CompareTo("cameraBlock") == 0)
                {
                    Vector3 p = hit.point;
                    // The hit point becomes the height and depth the follow interpolation heads
                    // toward.
                    blockEndY = p.y;
                    blockEndZ = p.z;
                    toBlcokStateActiveFalse(hit.collider.gameObject);
                }
            }
        }


    }

    void toBlockStateFollow()
    {
        blockCurrentState = BLOCK_STATE_FOLLOW;
        blockTimeCount = 0;
        followTimeCount = 0;
    }
    /// <summary>
    /// Interpolates height, depth and FOV from begin to end over 0.8 s, then clamps. At 0.4 s, r =
    /// 0.5 gives y = 7 and z = -3.325 with the default values.
    /// </summary>
    void blockStateFollowLogic(float timePassed)
    {
        blockTimeCount += timePassed;
        followTimeCount += timePassed;

        if (followTimeCount > blockFollowNeedTime)
        {
            followTimeCount = blockFollowNeedTime;
        }
        float r = followTimeCount / blockFollowNeedTime;

        float y = blockBeginY + (blockEndY - blockBeginY) * r;
        float z = blockBeginZ + (blockEndZ - blockBeginZ) * r;
        float fileOfView = blockBeginFileOfView + (blockEndFileOfView - blockBeginFileOfView) * r;
        transform.position = new Vector3(transform.position.x, y, z);
        mainCamera.fieldOfView = fileOfView;

        // After the move, the camera stays put while the line to the unblocked pose still hits a
        // cameraBlock, and tests again each frame. Otherwise it regains.
        if (blockTimeCount > blockFollowNeedTime)
        {

            RaycastHit hit;
            Vector3 targetP = new Vector3(transform.position.x, blockBeginY, blockBeginZ);
            if (Physics.Linecast(DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition(), targetP, out hit))
            {
                string tag = hit.collider.gameObject.tag;
                if (tag.CompareTo("cameraBlock") == 0)
                {
                    return;

                }
            }
            toBlockStateRegain();
        }
        else
        {
            RaycastHit hit;
            // From the halfway point, a hit on anything not tagged cameraBlock ends the move
            // early. A clear line does not.
            if (blockTimeCount > blockFollowNeedTime / 2)
            {
                if (Physics.Linecast(DalmebexPlayerFormationInfo.Static.getMiddlePlayerCurrentPosition(), this.transform.position, out hit))
                {
                    string tag = hit.collider.gameObject.tag;
                    if (tag.CompareTo("cameraBlock") != 0)
                    {
                        this.toBlockStateRegain();
                    }

                }
            }

        }

    }
    /// <summary>
    /// Like toLoadingEnd, but first snaps the camera back to its resting pose.
    /// </summary>
    public void toGameOverRestart()
    {
        this.transform.position = this.normalPosition;
        guanKaAnimationLogic.Static.toBeginShowGuanKaInfo();
        this.currentState = STATE_LOADING_END;
        this.timeCount = 0;
    }
    void toBlockStateRegain()
    {
        blockCurrentState = BLOCK_STATE_REGAIN;
        blockTimeCount = 0;
        regainTimeCount = 0;
        // Snapshots the current pose as the start of the regain, so it eases back from wherever
        // follow stopped.
        blockEndY = transform.position.y;
        blockEndZ = transform.position.z;
        blockEndFileOfView = mainCamera.fieldOfView;
    }
    void blockStateRegainLogic(float timePassed)
    {
        blockTimeCount += timePassed;
        regainTimeCount += timePassed;
        if (regainTimeCount > blockRegainNeedTime)
        {
            regainTimeCount = blockRegainNeedTime;
        }
        float r = regainTimeCount / blockRegainNeedTime;
        // Reverse interpolation over 1.2 s. For example, y = 6 at r = 0.5 gives 6 + (8 − 6) × 0.5
        // = 7.
        float y = blockEndY + (-blockEndY + blockBeginY) * r;
        float z = blockEndZ + (-blockEndZ + blockBeginZ) * r;
        float fileOfView = blockEndFileOfView + (-blockEndFileOfView + blockBeginFileOfView) * r;
        transform.position = new Vector3(transform.position.x, y, z);
        mainCamera.fieldOfView = fileOfView;
        if (blockTimeCount > blockRegainNeedTime)
        {
            toBlockStateNormal();
        }
    }
    void toBlockStateNormal()
    {
        blockCurrentState = BLOCK_STATE_NORMAL;
        blockTimeCount = 0;
        regainTimeCount = 0;

    }

    /// <summary>
    /// Saves the pose to return to. If the camera is not at the resting depth, normalPosition and
    /// normalLookAtPosition are used instead, so a mid-transition camera still comes back to the
    /// standard view.
    /// </summary>
    void toStateBigBoss1()
    {
        MapMoveManager.Static.setIsCameraBoss(true);
        currentState = STATE_BIG_BOSS_1;
        timeCount = 0;
        beginPosition = transform.position;
        this.lookAtBossBeforePosition = transform.position;
        this.lookAtBossBeforePosition_forward = transform.position + transform.forward*100;
        if (lookAtBossBeforePosition.z != this.normalPosition.z)
        {
            this.lookAtBossBeforePosition = this.normalPosition;
            lookAtBossBeforePosition_forward = this.normalLookAtPosition;
        }
        targetPosition = targetBigBossPosition;

        moveNeedTime = 0.8f;
    }
    public void toStateBigBoss()
    {
        GameEnemyCreate.Static.setIsBossCreating(true);
        this.toStateBigBoss1();
    }
    /// <summary>
    /// Stores the player to film and the pose to return to, before snapping in close.
    /// </summary>
    public void toStateBigSkill(Transform position)
    {
        this.bigSkillPlayerPosition = position;
        beforeBigSkillPosition = transform.position;

        toStateBigSkill1();
    }
    public void setBigSkillOffsetPosition(Vector3 p)
    {
        skillOffsetPosition = p;
    }
    void toStateBigSkill1()
    {
        // With no player transform, the call does nothing and currentState is left as it was.
        if (this.bigSkillPlayerPosition == null) return;
        currentState = camerFollowScript.STATE_BIG_SKILL_1;

        Vector3 tarP = bigSkillPlayerPosition.transform.position + skillOffsetPosition;
        this.gameObject.transform.position = tarP;
        this.gameObject.transform.LookAt(this.bigSkillPlayerPosition.transform.position);
        
    }
    /// <summary>
    /// Starts the close-up return. 102 is handled by state_big_skill_3_Logic, which lerps back to
    /// the pose saved in toStateBigSkill.
    /// </summary>
    public void toPlayerBigSkillActionEnd()
    {

        this.currentState = 102;
        this.timeCount = 0;
        this.beginPosition = transform.position;
        targetPosition = beforeBigSkillPosition;
    }
    /// <summary>
    /// Bullets are blocked during the whole close-up and its return. Both STATE_BIG_SKILL_2 and
    /// STATE_BIG_SKILL_3 equal 102.
    /// </summary>
    public bool isCanCreateBullet()
    {
        if (this.currentState == camerFollowScript.STATE_BIG_SKILL_1) return false;
        if (this.currentState == camerFollowScript.STATE_BIG_SKILL_2) return false;
        if (this.currentState == camerFollowScript.STATE_BIG_SKILL_3) return false;
        return true;
    }
}
