/*
 * Keeps the three player objects in middle, left and right slots as children of this object and
 * forwards game events to them with SendMessage. Load, reload, fuHuo and formation-change paths
 * destroy the current children, fetch objects again from PlayerInformationManager, and start them
 * after a short Invoke, because Unity destroys objects only at the end of the frame. Each skill
 * request passes the same chain of gate checks for its slot, and toPlayerDead shifts the surviving
 * objects toward the middle slot and keeps currentTotalPlayerNum in step. Update copies the middle
 * player's x into a shared move center. Anger values are cleared and collected through
 * addAngerValue, then handed back to whichever slot holds the matching hero id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class playerManagerScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so reads through this field before Start has run get null.
    /// </summary>
    public static playerManagerScript Static;

    /// <summary>
    /// Shared move center. Update writes x from the middle player and pins y to 0 and z to 3.6.
    /// setPlayerMoveCenterPositionX can override x only until the next playing frame.
    /// </summary>
    private Vector3 playerMoveCenterPosition;
    private Vector3 nearestEnemyPosition;
    private float autoMoveTargetX;

    /// <summary>
    /// Created in Start, so the anger save, add and load methods need Start to have run first.
    /// </summary>
    private List<AngerValue> angerList;

    /// <summary>
    /// Read through getIsAutoControl, which resets it to true whenever the map is not moving and no
    /// big skill is waiting.
    /// </summary>
    private bool isAuto = true;
    private bool isUpdateNearestEnemy = true;

    /// <summary>
    /// Slot references. toPlayerDead moves these references so the middle slot holds a survivor,
    /// and a slot becomes null once it is emptied.
    /// </summary>
    public GameObject playerMiddle;
    public GameObject playerLeft;
    public GameObject playerRight;

    /// <summary>
    /// Matched against an incoming heroId when routing kills and anger values. toPlayerDead and
    /// toFormationChange set a slot's id to 0.
    /// </summary>
    public int playerMiddleHeroId = 0;
    public int playerLeftHeroId = 0;
    public int playerRightHeroId = 0;

    /// <summary>
    /// Number of live slots, from 1 to 3. toPlayerDead and judgeIsHaveDeadPlayer branch on it.
    /// </summary>
    public int currentTotalPlayerNum = 3;

    private static float resetPositoinNeedTime = 3.0f;//玩家复位需要的时间

    /// <summary>
    /// World positions applied by toFuHuoPlayer, because that method sets transform.position
    /// directly.
    /// </summary>
    private Vector3 middleFuHuoPosition = new Vector3(0, 0, 1);
    private Vector3 leftFuHuoPosition = new Vector3(-2.6f, 0, 0.6f);
    private Vector3 rightFuHuoPosition = new Vector3(2.6f, 0, 0.6f);

    public float getResetPositionNeedTime()
    {
        return resetPositoinNeedTime;
    }
    /// <summary>
    /// The road scope is a fixed range, -1.8 to 1.8, shared statically.
    /// </summary>
    public static float getRoadScopeMin()
    {
        return -1.8f;
    }
    public static float getRoadScopeMax()
    {
        return 1.8f;
    }

    public void toForceMiddlePlayerAngerFull()
    {
        playerMiddle.SendMessage("toForceMiddlePlayerAngerFull");
    }

    /// <summary>
    /// Order: all three slots get toGameStart, the save manager records the finish, the sprite
    /// closes, and 2 seconds later closeTeachingMoveAndBeginGame stops the teaching animation.
    /// </summary>
    public void toFinishTeachingPlayerMove()
    {
        playerMiddle.SendMessage("toGameStart");
        playerLeft.SendMessage("toGameStart");
        playerRight.SendMessage("toGameStart");
        DalmebexGameSaveManager.Static.setTeachingPlayerMoveFinish();
        teachSprite.Static.toClose();
        Invoke("closeTeachingMoveAndBeginGame", 2.0f);
    }
    /// <summary>
    /// Reached through Invoke by its string name, so renaming it would silently stop the delayed
    /// call.
    /// </summary>
    public void closeTeachingMoveAndBeginGame()
    {
        spineTeachingMove.Static.toStopTeachingAnimation();
        MapMoveManager.Static.setIsTeachingMove(false);
        teachSprite.Static.toClose();
    }


    //是否是当前自动行为
    public bool getIsAutoControl()
    {
        // While a big skill is waiting, isAuto is returned unchanged. Otherwise a map that is not
        // moving forces it back to true, so a false set through setIsAutoControl lasts only while
        // the map moves.
        if (MapMoveManager.Static.getIsBigSkillWaiting())
        {
            return isAuto;
        }
        if (!MapMoveManager.Static.getIsMapMoving())
        {
            isAuto = true;
        }
        return isAuto;
    }
    public void setIsAutoControl(bool isP)
    {
        isAuto = isP;
    }


    /// <summary>
    /// Site numbers are 1 for middle, 2 for left and 3 for right, the same mapping that
    /// toPlayerSkill and toPlayerDead use. Existing children are not destroyed here.
    /// </summary>
    public void toLoadPlayer()
    {
        playerMiddle = PlayerInformationManager.Static.getMiddlePlayerMouldObj();
        playerMiddle.transform.parent = this.gameObject.transform;
        playerMiddle.SendMessage("setPlayerSite",1);

        playerLeft = PlayerInformationManager.Static.getLeftPlayerMouldObj();
        playerLeft.transform.parent = this.gameObject.transform;
        playerLeft.SendMessage("setPlayerSite", 2);

        playerRight = PlayerInformationManager.Static.getRightPlayerMouldObj();
        playerRight.transform.parent = this.gameObject.transform;
        playerRight.SendMessage("setPlayerSite", 3);
        currentTotalPlayerNum = PlayerInformationManager.Static.getCurrentTotalNum();
    }

    //判断是否含有已死亡的玩家
    public bool judgeIsHaveDeadPlayer() {
        // True for any count other than 3. For example, 2 returns true.
        if (currentTotalPlayerNum == 3)
        {
            return false;
        }
        else {
            return true;
        }
    }

    /// <summary>
    /// Loads without destroying the current children first, unlike toReload.
    /// </summary>
    public void toGameOverRestart()
    {
        toLoadPlayer();
    }

    public void toReload()
    {
        int childCount = this.gameObject.transform.childCount;
        // Walks from the last child index down to 0 and destroys each child.
        for (int i = childCount - 1; i >= 0; i--)
        {
            Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
        toLoadPlayer();
        // The 0.01 s delay lets the deferred destroys finish before toGameStart messages the new
        // slot objects.
        Invoke("toGameStart", 0.01f);
    }
    public void toReloadSameMap() {
        int childCount = this.gameObject.transform.childCount;
        // When the child count equals the roster count, the existing objects are kept and only
        // told to start the next stage. For example, 2 children with a roster of 3 takes the full
        // toReload path.
        if (childCount == PlayerInformationManager.Static.getCurrentTotalNum())
        {
            Invoke("toGameStartNextStageSameMap", 0.01f);
        }
        else {
            toReload();
        }
    }

    /// <summary>
    /// Like toLoadPlayer, but places each object at its fuHuo position and sends no setPlayerSite.
    /// </summary>
    public void toFuHuoPlayer() {
        playerMiddle = PlayerInformationManager.Static.getMiddlePlayerMouldObj();
        playerMiddle.transform.parent = this.gameObject.transform;
        playerMiddle.transform.position = middleFuHuoPosition;

        playerLeft = PlayerInformationManager.Static.getLeftPlayerMouldObj();
        playerLeft.transform.parent = this.gameObject.transform;
        playerLeft.transform.position = leftFuHuoPosition;

        playerRight = PlayerInformationManager.Static.getRightPlayerMouldObj();
        playerRight.transform.parent = this.gameObject.transform;
        playerRight.transform.position = rightFuHuoPosition;
        currentTotalPlayerNum = PlayerInformationManager.Static.getCurrentTotalNum();
    }

    public void toFuHuo()
    {
        int childCount = this.gameObject.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--)
        {
            Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
        toFuHuoPlayer();
        // The delay lets the destroyed children go before toFuHuo2 messages the newly fetched
        // objects.
        Invoke("toFuHuo2", 0.01f);
    }
    /// <summary>
    /// toGameStart runs before the toFuHuo messages, and the game state returns to normal playing
    /// last.
    /// </summary>
    private void toFuHuo2()
    {
        toGameStart();
        playerMiddle.SendMessage("toFuHuo");
        playerLeft.SendMessage("toFuHuo");
        playerRight.SendMessage("toFuHuo");
        GameStateManager.Static.toGamePlayingNormalState();

    }


    /// <summary>
    /// The null checks skip slots already emptied by toPlayerDead. After the UI is told,
    /// toShowFuhuoUi runs 0.5 s later.
    /// </summary>
    public void toTimeOver()
    {
        if (playerMiddle != null)
        {
            playerMiddle.SendMessage("toTimeOver");
        }
        if (playerLeft != null)
        {
            playerLeft.SendMessage("toTimeOver");
        }
        if (playerRight != null)
        {
            playerRight.SendMessage("toTimeOver");
        }
        playerUiManager.Static.toTimeOver();
        Invoke("toShowFuhuoUi", 0.5f);
    }
    private void toTimeEndGameOver()
    {
        if (playerMiddle != null)
        {
            Destroy(playerMiddle);
            playerMiddle = null;
        }
        if (playerLeft != null)
        {
            Destroy(playerLeft);
            playerLeft = null;
        }
        if (playerRight != null)
        {
            Destroy(playerRight);
            playerRight = null;
        }
    }

    void Start()
    {
        Static = this;

        angerList = new List<AngerValue>();
        // The enemy-update coroutine starts 1 second after Start.
        Invoke("beginUpdateEnemy", 1.0f);
    }
    private void beginUpdateEnemy()
    {
        StartCoroutine("updateNearestEnemyPosition");
    }


    IEnumerator updateNearestEnemyPosition()
    {
        // Calls changeMapSpeed every 0.5 seconds for as long as isUpdateNearestEnemy stays true.
        while (isUpdateNearestEnemy)
        {
            GameEnemyCreate.Static.changeMapSpeed();
            yield return new WaitForSeconds(0.5f);
        }
    }

    void Update()
    {
        // When the game is not playing, the move center keeps its last value.
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }
        if (playerMiddle != null)
        {
            playerMoveCenterPosition.x = playerMiddle.transform.position.x;
        }
        // Rebuilt each playing frame so y and z stay pinned. If the middle slot is null, x keeps
        // its previous value.
        playerMoveCenterPosition = new Vector3(playerMoveCenterPosition.x, 0, 3.6f);
    }


    public float getPlayerMoveCenterPositionX()
    {
        return playerMoveCenterPosition.x;
    }
    public Vector3 getPlayerMoveCenterPosition()
    {
        return playerMoveCenterPosition;
    }

    public void setPlayerMoveCenterPositionX(float valueP) {
        playerMoveCenterPosition.x = valueP;
    }

    public void toGameStart(){
        playerMiddle.SendMessage("toGameStart");
        playerLeft.SendMessage("toGameStart");
        playerRight.SendMessage("toGameStart");
    }
    public void toGameTeachingMove() {
        playerMiddle.SendMessage("toGameTeachingMove");
        playerLeft.SendMessage("toGameTeachingMove");
        playerRight.SendMessage("toGameTeachingMove");
    }
    public void toGameStartNextStageSameMap()
    {
        playerMiddle.SendMessage("toGameStartNextStageSameMap");
        playerLeft.SendMessage("toGameStartNextStageSameMap");
        playerRight.SendMessage("toGameStartNextStageSameMap");
    }

    /// <summary>
    /// Checks run in this order: the BossDropUi state is null, enemy creation allows a big skill,
    /// the camera allows a skill, and the boss-warning logic allows a big skill while slot 1's
    /// anger is full. On success, the UI anger is zeroed, the full flag is cleared, and the camera
    /// targets the middle object's first child.
    /// </summary>
    private void toMiddlePlayerSkill()
    {
        if (!BossDropUi.Static.judgeIsStateNull())
        {
            return;
        }
        if (!GameEnemyCreate.Static.isCanUseBigSkill())
        {
            return;
        }
        if (!camerFollowScript.Static.getIsCanUseSkill())
        {
            return;
        }
        if (bossWarnningAnimationLogic.Static.getIsCanBigSkill() && playerUiManager.Static.getIsMiddlePlayerAngerFull())
        {
            playerUiManager.Static.toSetPlayerUiAnger(1, 0.0f);
            playerUiManager.Static.setIsMiddlePlayerAngerFull(false);
            camerFollowScript.Static.setBigSkillOffsetPosition(PlayerInformationManager.Static.getMiddlePlayerCameraOffsetPosition(playerUiManager.Static.getMiddlePlayerId()));
            camerFollowScript.Static.toStateBigSkill(playerMiddle.transform.GetChild(0));
            playerMiddle.SendMessage("toStateBigSkill");
            // Bullets are cleared before the map starts the big skill. The hero id comes from the
            // save manager, not from playerMiddleHeroId.
            EnemyBulletCreator.Static.toClearAllBullet();
            MapMoveManager.Static.toBigSkill(DalmebexGameSaveManager.Static.getMiddleHeroId());
        }
    }

    /// <summary>
    /// Same gate chain and effects as the middle skill, for slot 2 and the left object.
    /// </summary>
    private void toLeftPlayerSkill()
    {
        if (!BossDropUi.Static.judgeIsStateNull())
        {
            return;
        }
        if (!GameEnemyCreate.Static.isCanUseBigSkill())
        {
            return;
        }
        if (!camerFollowScript.Static.getIsCanUseSkill())
        {
            return;
        }
        if (bossWarnningAnimationLogic.Static.getIsCanBigSkill() && playerUiManager.Static.getIsLeftPlayerAngerFull())
        {
            playerUiManager.Static.toSetPlayerUiAnger(2, 0.0f);
            playerUiManager.Static.setIsLeftPlayerAngerFull(false);
            camerFollowScript.Static.setBigSkillOffsetPosition(PlayerInformationManager.Static.getLeftPlayerCameraOffsetPosition(playerUiManager.Static.getLeftPlayerId()));
            camerFollowScript.Static.toStateBigSkill(playerLeft.transform.GetChild(0));
            playerLeft.SendMessage("toStateBigSkill");
            EnemyBulletCreator.Static.toClearAllBullet();
            MapMoveManager.Static.toBigSkill(DalmebexGameSaveManager.Static.getLeftHeroId());
        }
    }

    /// <summary>
    /// Same gate chain and effects as the middle skill, for slot 3 and the right object.
    /// </summary>
    private void toRightPlayerSkill()
    {
        if (!BossDropUi.Static.judgeIsStateNull())
        {
            return;
        }
        if (!GameEnemyCreate.Static.isCanUseBigSkill())
        {
            return;
        }
        if (!camerFollowScript.Static.getIsCanUseSkill())
        {
            return;
        }
        if (bossWarnningAnimationLogic.Static.getIsCanBigSkill() && playerUiManager.Static.getIsRightPlayerAngerFull())
        {
            playerUiManager.Static.toSetPlayerUiAnger(3, 0.0f);
            playerUiManager.Static.setIsRightPlayerAngerFull(false);
            camerFollowScript.Static.setBigSkillOffsetPosition(PlayerInformationManager.Static.getRightPlayerCameraOffsetPosition(playerUiManager.Static.getRightPlayerId()));
            camerFollowScript.Static.toStateBigSkill(playerRight.transform.GetChild(0));
            playerRight.SendMessage("toStateBigSkill");
            EnemyBulletCreator.Static.toClearAllBullet();
            MapMoveManager.Static.toBigSkill(DalmebexGameSaveManager.Static.getRightHeroId());
        }
    }

    /// <summary>
    /// Any site other than 1, 2 or 3 does nothing.
    /// </summary>
    public void toPlayerSkill(int site) {
        if(site == 1)
        {
            toMiddlePlayerSkill();
        }
        else if(site == 2)
        {
            toLeftPlayerSkill();
        }
        else if (site == 3)
        {
            toRightPlayerSkill();
        }
    }

    public void toDoubleClick() {
        // Requires the map to be moving, which toPlayerSkill does not. Only the first slot with
        // full anger fires, checked in the order middle, left, right, so at most one skill starts
        // per double click.
        if (MapMoveManager.Static.getIsMapMoving() && bossWarnningAnimationLogic.Static.getIsCanBigSkill())
        {
            if (playerUiManager.Static.getIsMiddlePlayerAngerFull())
            {
                toMiddlePlayerSkill();
                return;
            }
            if (playerUiManager.Static.getIsLeftPlayerAngerFull())
            {
                toLeftPlayerSkill();
                return;
            }

            if (playerUiManager.Static.getIsRightPlayerAngerFull())
            {
                toRightPlayerSkill();
                return;
            }
        }
    }

    /// <summary>
    /// toChangePlayerLayer sets the layer on every non-null slot object each time it is called.
    /// </summary>
    public void toChangeAllPlayerLayer(int valueP)
    {
        toChangePlayerLayer(playerMiddle,valueP);
        toChangePlayerLayer(playerLeft, valueP);
        toChangePlayerLayer(playerRight, valueP);
    }

    //玩家满血复活
    public void toFullPlayerHp() {
        if (playerMiddle != null)
        {
            playerMiddle.SendMessage("toFullPlayerHp");
        }
        if (playerLeft != null)
        {
            playerLeft.SendMessage("toFullPlayerHp");
        }
        if (playerRight != null)
        {
            playerRight.SendMessage("toFullPlayerHp");
        }
    }

    private void toShowFuhuoUi()
    {

        // If the main-button teaching is finished, the fuHuo flow begins. Otherwise the main menu
        // button shows its teaching state instead.
        if (DalmebexGameSaveManager.Static.getIsFinishTeachingMainButton())
        {
            fuHuo.Static.toBeginFuHuo();
        }
        else
        {
            mainMenuButton.Static.toForTeachingShow();
        }
    }
    /// <summary>
    /// Only each root object's layer is set. Unity's GameObject.layer does not change the layers of
    /// children.
    /// </summary>
    private void toChangePlayerLayer(GameObject obj,int layerValue)
    {

        if (playerMiddle != null)
        {
            playerMiddle.layer = layerValue;
        }
        if (playerLeft != null)
        {
            playerLeft.layer = layerValue;
        }
        if (playerRight != null)
        {
            playerRight.layer = layerValue;
        }

    }

    /// <summary>
    /// Example: with 3 alive and site 1 dying, the left object is told site 1 and becomes middle,
    /// the right object is told site 2 and becomes left, the right slot is cleared, and the count
    /// drops to 2. The hero id fields are not shifted with the objects; only the vacated slot's id
    /// is zeroed.
    /// </summary>
    public void toPlayerDead(int site)
    {
        if (site == 1)
        {
            if (currentTotalPlayerNum == 3)
            {
                playerLeft.SendMessage("setPlayerSite", 1);
                playerRight.SendMessage("setPlayerSite", 2);
                playerMiddle = playerLeft;
                playerLeft = playerRight;
                playerRight = null;
                playerRightHeroId = 0;
                currentTotalPlayerNum = 2;
            }
            else if (currentTotalPlayerNum == 2)
            {
                playerLeft.SendMessage("setPlayerSite", 1);
                playerMiddle = playerLeft;
                playerLeft = null;
                playerLeftHeroId = 0;
                currentTotalPlayerNum = 1;
            }
            else if (currentTotalPlayerNum == 1)
            {
                // The count stays at 1 here. The timer is paused, and the fuHuo UI follows 1
                // second later.
                playerMiddle = null;
                playerMiddleHeroId = 0;
                uiTimeLogic.Static.toTimePasue();
                Invoke("toShowFuhuoUi", 1.0f);
            }
        }
        else if (site == 2)
        {
            // Site 2 dying with 3 alive moves the right object into the left slot.
            if (currentTotalPlayerNum == 3)
            {
                playerRight.SendMessage("setPlayerSite", 2);
                playerLeft = playerRight;
                playerRight = null;
                playerRightHeroId = 0;
                currentTotalPlayerNum = 2;
            }
            else if (currentTotalPlayerNum == 2)
            {
                playerLeft = null;
                playerLeftHeroId = 0;
                currentTotalPlayerNum = 1;
            }
        }
        else if (site == 3)
        {
            // Site 3 is handled only when all 3 are alive.
            if (currentTotalPlayerNum == 3)
            {
                playerRight = null;
                playerRightHeroId = 0;
                currentTotalPlayerNum = 2;
            }
        }
    }



    /// <summary>
    /// Example: with a bag total of 20 and 17 equips, 17+4 &gt;= 20 shows warning A and the drop
    /// continues. With 20 equips, warning B shows and the method returns.
    /// </summary>
    private void toCreateEquipDrop(Vector3 position)
    {
        bool isCanDrop = GamePassManager.Static.getEnemyDeadIsCanDropEquip();
        if (isCanDrop)
        {
            int totalBagNum = DalmebexGameSaveManager.Static.getBagTotal();
            int currentBagNum = SmeltManager.Static.getGameSmeltEquipList().Count;
            if (currentBagNum+4 >= totalBagNum)
            {
                if (currentBagNum >= totalBagNum)
                {
                    SpriteWarning.Static.toShowWordsB();
                    return;
                }
                else {
                    SpriteWarning.Static.toShowWordsA();
                }
            }
            // The save manager's bag-full flag still gates the drop after the count checks.
            if (!DalmebexGameSaveManager.Static.getIsBagFull())
            {
                EquipDropCreate.Static.toCreateEquipDrop(position);
                EquipDropManager.Static.toCreateOneDropEquip();
            }
        }
    }

    /// <summary>
    /// Destroys the children and clears every reference and hero id. Nothing is loaded again here.
    /// </summary>
    public void toFormationChange()
    {
        int childCount = this.gameObject.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--)
        {
            Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
        }
        playerMiddleHeroId = 0;
        playerLeftHeroId = 0;
        playerRightHeroId = 0;
        playerMiddle = null;
        playerLeft = null;
        playerRight = null;
    }

    public void receiveMessagePlayerKilledNormalEnemy(int heroId,Vector3 position)
    {
        // An equipment drop is attempted for every kill, before and regardless of hero matching.
        toCreateEquipDrop(position);
        // Only the first slot whose hero id equals heroId is checked. A match on an empty slot
        // ends the chain without sending anything.
        if (heroId == playerMiddleHeroId)
        {
            if (playerMiddle != null)
            {
                playerMiddle.SendMessage("receiveMessageToKillOneEnemy");
            }
        }
        else if (heroId == playerLeftHeroId)
        {
            if (playerLeft != null)
            {
                playerLeft.SendMessage("receiveMessageToKillOneEnemy");
            }
        }
        else if (heroId == playerRightHeroId)
        {
            if (playerRight != null)
            {
                playerRight.SendMessage("receiveMessageToKillOneEnemy");
            }
        }
    }

    //接收小Boss被英雄杀死的信息
    public void receiveMessagePlayerKillSmallBoss(int heroId)
    {

    }
    //接收Boss被英雄杀死的信息
    public void receiveMessagePlayerKillBigBoss(int heroId)
    {

    }


    public void setPlayerMiddleHeroId(int id)
    {
        playerMiddleHeroId = id;
    }
    public void setPlayerLeftHeroId(int id)
    {
        playerLeftHeroId = id;
    }
    public void setPlayerRightHeroId(int id)
    {
        playerRightHeroId = id;
    }


    public void toRefreshHeroValue() {
        if (playerMiddle != null)
        {
            playerMiddle.SendMessage("toRefreshValue");
        }
        if (playerLeft != null)
        {
            playerLeft.SendMessage("toRefreshValue");
        }
        if (playerRight != null)
        {
            playerRight.SendMessage("toRefreshValue");
        }
    }



    public void toSaveAngerValue()
    {
        // The list is cleared before the slot objects are messaged, so each save starts from
        // empty.
        angerList.Clear();
        if (playerMiddle != null)
        {
            playerMiddle.SendMessage("toSaveAngerValue");
        }
        if (playerLeft != null)
        {
            playerLeft.SendMessage("toSaveAngerValue");
        }
        if (playerRight != null)
        {
            playerRight.SendMessage("toSaveAngerValue");
        }
    }

    /// <summary>
    /// Appends a new entry on each call. Entries with the same hero id are not merged.
    /// </summary>
    public void addAngerValue(int heroId,float value)
    {
        AngerValue a = new AngerValue();
        a.heroId = heroId;
        a.value = value;
        angerList.Add(a);
    }

    public void toLoadAngerValue()
    {
        // For each entry, the first slot whose hero id matches receives the value. Entries that
        // match no slot are passed over.
        int count = angerList.Count;
        for (int i = 0; i < count; i++)
        {
            int heroId = angerList[i].heroId;
            if (heroId == playerMiddleHeroId)
            {
                playerMiddle.SendMessage("setCurrentAngerValue",angerList[i].value);
            }
            else if (heroId == playerLeftHeroId)
            {
                playerLeft.SendMessage("setCurrentAngerValue", angerList[i].value);
            }
            else if (heroId == playerRightHeroId)
            {
                playerRight.SendMessage("setCurrentAngerValue", angerList[i].value);
            }
        }
    }


    /// <summary>
    /// One saved anger reading: a hero id paired with its anger value.
    /// </summary>
    public class AngerValue {
        public int heroId;
        public float value;
    }
}
