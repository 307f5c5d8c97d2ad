/*
 * Builds up to three hero portrait cards (middle, left and right, sites 1 to 3) from a prefab
 * under this object. It routes hp values, anger values and full-anger flags to them by
 * SendMessage, and moves cards up when a hero dies. initPlayerUi creates the cards from
 * PlayerInformationManager's current count, and the reset methods destroy all children and then
 * rebuild. It also runs the big-skill tutorial marker and tells other code whether a middle card
 * exists.
 */
using UnityEngine;

public class playerUiManager : MonoBehaviour {

	public static playerUiManager Static;

	public GameObject playerUiMould;//ui模具预设

	public GameObject middlePlayerUi;

	public GameObject leftPlayerUi;

	public GameObject rightPlayerUi;

	/// <summary>
	/// These are fixed local slots stacked 78 units apart down the panel: middle at -66, left at
	/// -144 and right at -222.
	/// </summary>
	private Vector3 middlePlayerPosition = new Vector3 (33f,-66f,0f);
	private Vector3 leftPlayerPosition = new Vector3 (33f,-144f,0f);
	private Vector3 rightPlayerPosition = new Vector3 (33f,-222f,0f);

	/// <summary>
	/// Counts the cards in play. initPlayerUi sets it from PlayerInformationManager, toPlayerDead
	/// lowers it and toTimeOver sets it to 0.
	/// </summary>
	public int currentTotalPlayerNum = 3;

	/// <summary>
	/// 中间角色怒气是否满了
	/// </summary>
	private bool isMiddlePlayerAngerFull = false;
	/// <summary>
	/// 左边角色怒气是否满了
	/// </summary>
	private bool isLeftPlayerAngerFull = false;
	/// <summary>
	/// 右边角色怒气是否满了
	/// </summary>
	private bool isRightPlayerAngerFull = false;

	/// <summary>
	/// Tutorial marker placed over the middle card; it is hidden at start.
	/// </summary>
	public GameObject teachingBigSkill;


	void Start () 
	{
		Static = this;
		this.teachingBigSkill.SetActive (false);
	}


	/// <summary>
	/// 主页时点击随机掉落角色开启教学释放大招节点
	/// </summary>
	public void toOpenTeachingBigSkill()
	{


		// Flags the middle anger as full and fills its bar to 1 by sending to the card directly,
		// which skips the tutorial-finished gate in toSetPlayerUiAnger.
		this.setIsMiddlePlayerAngerFull (true);
		this.middlePlayerUi.SendMessage ("toSetAngerValue", 1f);
		// A middle card must exist here, since its world position is copied.
		this.teachingBigSkill.transform.position = this.middlePlayerUi.transform.position;
		this.teachingBigSkill.SetActive (true);
		teachSprite.Static.toOpenB ();
	}
	/// <summary>
	/// 关闭教学释放大招节点
	/// </summary>
	public void toCloseTeachingBigSkill()
	{
		this.teachingBigSkill.SetActive (false);
	}

	/// <summary>
	/// 执行开始阵型转换
	/// </summary>
	public void toFormationChange()
	{

	}

	/// <summary>
	/// 游戏中复活后，重置玩家UI
	/// </summary>
	public void toFuHuo()
	{
		int childrenNum = this.gameObject.transform.childCount;
		// Children are destroyed last to first. Destroy only takes effect at the end of the frame,
		// so the rebuilt cards sit beside the old ones under this object until then.
		for (int i=childrenNum - 1   ; i >= 0; i--) {
			Destroy (this.gameObject.transform.GetChild (i).gameObject);
		}
		// The rebuild reads the hero count and names again, so it reflects any change made before
		// this call.
		this.initPlayerUi ();
	}

	/// <summary>
	/// 游戏中死亡，点击重玩后，重置玩家UI
	/// </summary>
	public void toGameOverRestart()
	{
		int childrenNum = this.gameObject.transform.childCount;
		for (int i = childrenNum - 1 ; i >= 0; i--) {
			Destroy (this.gameObject.transform.GetChild (i).gameObject);
		}
		this.initPlayerUi ();
	}

	/// <summary>
	/// 游戏中切任务，重置玩家UI
	/// </summary>
	public void toReload()
	{
		int childrenNum = this.gameObject.transform.childCount;
		for (int i = childrenNum -1 ; i >= 0; i--) {
			Destroy (this.gameObject.transform.GetChild (i).gameObject);
		}
		this.initPlayerUi ();
	}

	/// <summary>
	/// 游戏中显示飘血前清空如是最后一个血条则销毁
	/// </summary>
	public void destoryChild()
	{
			// Detaches the first child before destroying it, so it leaves childCount at once
			// rather than at the end of the frame; at least one child must exist for GetChild(0).
			Transform child = this.gameObject.transform.GetChild (0);
			child.parent = null;
			Destroy (child.gameObject);
	}

	/// <summary>
	/// 计时器耗尽时游戏结束，重置玩家UI
	/// </summary>
	public void toTimeOver()
	{
		// Unlike the other resets, nothing is rebuilt and the count becomes 0. The card fields are
		// not cleared, but Unity's null checks treat destroyed objects as null.
		int childrenNum = this.gameObject.transform.childCount;
		for (int i = childrenNum -1 ; i >= 0; i--) {
			Destroy (this.gameObject.transform.GetChild (i).gameObject);
		}
		this.currentTotalPlayerNum = 0;
	}



	public void toReloadSameMap ()
	{
		int childrenNum = this.gameObject.transform.childCount;
		// Cards are kept and only the anger flags reset when the child count matches the hero
		// count. For example, 3 cards and 3 heroes keep every card, while 3 cards and 2 heroes
		// rebuild. Cards hidden by toPlayerDead still count here, since they are deactivated
		// rather than destroyed.
		if (childrenNum == PlayerInformationManager.Static.getCurrentTotalNum ()) {
			this.isMiddlePlayerAngerFull = false;
			this.isLeftPlayerAngerFull = false;
			this.isRightPlayerAngerFull = false;
		}
		else {
			this.toReload ();
		}
	}

	/// <summary>
	/// 初始化玩家UI根据玩家个数进行初始化
	/// </summary>
	public void initPlayerUi()
	{
		// References and flags are cleared first, so sites beyond the new count stay null and the
		// guarded setters skip them.
		this.middlePlayerUi = null;
		this.leftPlayerUi = null;
		this.rightPlayerUi = null;
		this.isMiddlePlayerAngerFull = false;
		this.isLeftPlayerAngerFull = false;
		this.isRightPlayerAngerFull = false;
			
		this.currentTotalPlayerNum = PlayerInformationManager.Static.getCurrentTotalNum ();
		// The thresholds build sites in order. A count of 2 builds the middle and left cards and
		// leaves rightPlayerUi null; a count of 0 builds none.
		if (this.currentTotalPlayerNum >= 1) {
			this.middlePlayerUi = Instantiate (this.playerUiMould) as GameObject;
			playerUiLogic uiLogic = this.middlePlayerUi.GetComponent<playerUiLogic> ();
			uiLogic.setPlayerName (PlayerInformationManager.Static.getMiddlePlayerName ());
			uiLogic.setPlayerSite (1);

			// The parent is set before local position and scale, so both are relative to this
			// panel; scale is reset to 1 after reparenting.
			this.middlePlayerUi.transform.parent = this.gameObject.transform;
			this.middlePlayerUi.transform.localPosition = this.middlePlayerPosition;
			this.middlePlayerUi.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (this.currentTotalPlayerNum >= 2) {
			this.leftPlayerUi = Instantiate (this.playerUiMould) as GameObject;
			playerUiLogic uiLogic = this.leftPlayerUi.GetComponent<playerUiLogic> ();
			uiLogic.setPlayerName (PlayerInformationManager.Static.getLeftPlayerName ());
			uiLogic.setPlayerSite (2);

			this.leftPlayerUi.transform.parent = this.gameObject.transform;
			this.leftPlayerUi.transform.localPosition = this.leftPlayerPosition;
			this.leftPlayerUi.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		if (this.currentTotalPlayerNum >= 3) {
			this.rightPlayerUi = Instantiate (this.playerUiMould) as GameObject;
			playerUiLogic uiLogic = this.rightPlayerUi.GetComponent<playerUiLogic> ();
			uiLogic.setPlayerName (PlayerInformationManager.Static.getRightPlayerName ());
			uiLogic.setPlayerSite (3);

			this.rightPlayerUi.transform.parent = this.gameObject.transform;
			this.rightPlayerUi.transform.localPosition = this.rightPlayerPosition;
			this.rightPlayerUi.transform.localScale = new Vector3 (1f, 1f, 1f);
		}
	}


	/// <summary>
	/// 设置是否显示
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsShow(bool isP)
	{
		this.gameObject.SetActive (isP);
	}

	/// <summary>
	/// 设置每个玩家ui角色血条的值,1中间2左3右
	/// </summary>
	/// <param name="site">Site.</param>
	/// <param name="percentP">Percent p.</param>
	public void toSetPlayerUiHp(int site ,float percentP)
	{
		// Sites outside 1 to 3 are ignored.
		if (site == 1) {
			this.toSetMiddlePlayerUiHp (percentP);
		} else if (site == 2)
		{
			this.toSetLeftPlayerUiHp (percentP);
		}else if(site == 3)
		{
			this.toSetRightPlayerUiHp (percentP);
		}
	}
	/// <summary>
	/// 设置每个玩家所有怒气条的值,1中间2左3右
	/// </summary>
	/// <param name="site">Site.</param>
	/// <param name="percentP">Percent p.</param>
	public void toSetPlayerUiAnger(int site ,float percentP)
	{
		// Anger bars stay untouched until the player-move tutorial is finished, so earlier calls
		// are dropped, including the zero resets in toStateReadyPass.
		if (!DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove ()) {
			return;
		}
		if (site == 1) {
			this.toSetMiddlePlayerUiAnger (percentP);
		} else if (site == 2)
		{
			this.toSetLeftPlayerUiAnger (percentP);
		}else if(site == 3)
		{
			this.toSetRightPlayerUiAnger (percentP);
		}
	}
	/// <summary>
	/// 设置中间玩家头像怒气条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetMiddlePlayerUiAnger(float percentP)
	{
		if (this.middlePlayerUi != null) {
			// SendMessage reaches playerUiLogic.toSetAngerValue by name, so renaming that method
			// would only show up as a run-time error.
			this.middlePlayerUi.SendMessage ("toSetAngerValue" ,percentP);
		}
	}
	/// <summary>
	/// 设置左边玩家头像怒气条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetLeftPlayerUiAnger(float percentP)
	{
		if (this.leftPlayerUi != null) {
			this.leftPlayerUi.SendMessage ("toSetAngerValue" ,percentP);
		}
	}
	/// <summary>
	/// 设置右边玩家头像怒气条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetRightPlayerUiAnger(float percentP)
	{
		if (this.rightPlayerUi != null) {
			this.rightPlayerUi.SendMessage ("toSetAngerValue" ,percentP);
		}
	}

	/// <summary>
	/// 设置中间玩家头像血条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetMiddlePlayerUiHp(float percentP)
	{
		// Any nonzero value below 0.05 is raised to 0.05. For example, 0.02 shows as 0.05, a
		// negative value also becomes 0.05, and only exactly 0 shows empty.
		if (percentP != 0f && percentP < 0.05f) {
			percentP = 0.05f;
		}
		if (this.middlePlayerUi != null) {
			this.middlePlayerUi.SendMessage ("toSetHpValue" , percentP);
		}
	}

	/// <summary>
	/// 设置左边玩家头像血条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetLeftPlayerUiHp(float percentP)
	{
		// Same 0.05 floor as the middle card.
		if (percentP != 0f && percentP < 0.05f) {
			percentP = 0.05f;
		}
		if (this.leftPlayerUi != null) {
			this.leftPlayerUi.SendMessage ("toSetHpValue" ,percentP);
		}
	}
	/// <summary>
	/// 设置右边玩家头像血条的值
	/// </summary>
	/// <param name="percentP">Percent p.</param>
	private void toSetRightPlayerUiHp(float percentP)
	{
		// Same 0.05 floor as the middle card.
		if (percentP != 0f && percentP < 0.05f) {
			percentP = 0.05f;
		}
		if (this.rightPlayerUi != null) {
			this.rightPlayerUi.SendMessage ("toSetHpValue" ,percentP);
		}
	}

	/// <summary>
	/// 当前中间角色怒气是否满了
	/// </summary>
	/// <returns><c>true</c>, if middle player anger full was gotten, <c>false</c> otherwise.</returns>
	public bool getIsMiddlePlayerAngerFull()
	{
		return isMiddlePlayerAngerFull;
	}
	/// <summary>
	/// 当前左边角色怒气是否满了
	/// </summary>
	/// <returns><c>true</c>, if left player anger full was gotten, <c>false</c> otherwise.</returns>
	public bool getIsLeftPlayerAngerFull()
	{
		return isLeftPlayerAngerFull;
	}
	/// <summary>
	/// 当前右边角色怒气是否满了
	/// </summary>
	/// <returns><c>true</c>, if right player anger full was gotten, <c>false</c> otherwise.</returns>
	public bool getIsRightPlayerAngerFull()
	{
		return isRightPlayerAngerFull;
	}

	/// <summary>
	/// 设置玩家角色怒气是否满了
	/// </summary>
	/// <param name="site">Site.</param>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setPlayerAngerIsFull(int site , bool isP)
	{
		// Routes by site number like toSetPlayerUiHp, but without the tutorial gate that anger
		// values go through.
		if (site == 1) {
			this.setIsMiddlePlayerAngerFull (isP);
		} else if(site == 2) {
			this.setIsLeftPlayerAngerFull (isP);
		} else if(site == 3) {
			this.setIsRightPlayerAngerFull (isP);
		}
	}

	/// <summary>
	/// 设置当前中间角色怒气是否满了,
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsMiddlePlayerAngerFull(bool isP)
	{
		// The flag is stored even when no card exists, so the getters report it either way.
		this.isMiddlePlayerAngerFull = isP;
		//如果是满了，设置中间玩家怒气预警特效显示，否则关闭特效显示
		if (this.middlePlayerUi != null) {
			this.middlePlayerUi.SendMessage ("toSetAngerEffectActive" ,isP);
		}
	}
	/// <summary>
	/// 设置当前左边角色怒气是否满了
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsLeftPlayerAngerFull(bool isP)
	{
		this.isLeftPlayerAngerFull = isP;
		if (this.leftPlayerUi != null) {
			this.leftPlayerUi.SendMessage ("toSetAngerEffectActive" ,isP);
		}
	}
	/// <summary>
	/// 设置当前右边角色怒气是否满了
	/// </summary>
	/// <param name="isP">If set to <c>true</c> is p.</param>
	public void setIsRightPlayerAngerFull(bool isP)
	{
		this.isRightPlayerAngerFull = isP;
		if (this.rightPlayerUi != null) {
			this.rightPlayerUi.SendMessage ("toSetAngerEffectActive" ,isP);
		}
	}

	/// <summary>
	/// Handles a death at a site by hiding that card and moving the cards below it up, reusing the
	/// captured middle and left world positions and rewriting each moved card's site. For example,
	/// with 3 cards and site 1 dying, the old left card moves to the middle slot as site 1 and the
	/// old right card moves to the left slot as site 2. rightPlayerUi then becomes null and the
	/// count becomes 2.
	/// </summary>
	public void toPlayerDead (int site)
	{

		// Positions are read before any reassignment, because the moved cards overwrite the fields
		// they are taken from.
		Vector3 middlePosition = Vector3.zero;
		Vector3 leftVector = Vector3.zero;
		if (this.middlePlayerUi != null) {
			middlePosition = this.middlePlayerUi.transform.position;
		}
		if (leftPlayerUi != null) {
			leftVector = this.leftPlayerUi.transform.position;
		}


		if (site == 1) {
			this.isMiddlePlayerAngerFull = false;
			
			if (this.currentTotalPlayerNum == 3) {
				// The card is hidden, not destroyed, so it still counts as a child of this panel.
				this.middlePlayerUi.SetActive(false);
				this.middlePlayerUi = this.leftPlayerUi;
				this.middlePlayerUi.transform.position = middlePosition;
				playerUiLogic logic1 = this.middlePlayerUi.GetComponent<playerUiLogic>();
				logic1.setPlayerSite(1);
				
				this.leftPlayerUi = this.rightPlayerUi;
				this.leftPlayerUi.transform.position = leftVector;
				playerUiLogic logic2 = this.leftPlayerUi.GetComponent<playerUiLogic>();
				logic2.setPlayerSite(2);
				
				this.rightPlayerUi = null;
				this.currentTotalPlayerNum = 2;
				
			} else if (this.currentTotalPlayerNum == 2) {
				// With 2 cards, only the left card moves up and the count becomes 1.
				this.middlePlayerUi.SetActive(false);
				this.middlePlayerUi = this.leftPlayerUi;
				this.middlePlayerUi.transform.position = middlePosition;
				playerUiLogic logic1 = this.middlePlayerUi.GetComponent<playerUiLogic>();
				logic1.setPlayerSite(1);
				
				this.leftPlayerUi = null;
				
				this.currentTotalPlayerNum = 1;
				
			} else if (this.currentTotalPlayerNum == 1) {
				this.middlePlayerUi.SetActive(false);
				this.middlePlayerUi = null;
				
			}
		} else if (site == 2) {
			this.isLeftPlayerAngerFull = false;
			
			if (this.currentTotalPlayerNum == 3) {
				this.leftPlayerUi.SetActive(false);
				this.leftPlayerUi = this.rightPlayerUi;
				this.leftPlayerUi.transform.position = leftVector;
				playerUiLogic logic2 = this.leftPlayerUi.GetComponent<playerUiLogic>();
				logic2.setPlayerSite(2);
				
				this.rightPlayerUi = null;
				
				this.currentTotalPlayerNum = 2;
				
			} else if(this.currentTotalPlayerNum == 2) {
				this.leftPlayerUi.SetActive(false);
				this.leftPlayerUi = null;
				
				this.currentTotalPlayerNum = 1;
				
			}
			
		} else if (site == 3) {
			this.isRightPlayerAngerFull = false;
			
			if (this.currentTotalPlayerNum == 3) {
				this.rightPlayerUi.SetActive(false);
				this.rightPlayerUi = null;
				
				this.currentTotalPlayerNum = 2;
				
			}
			
		}
	}

	/// <summary>
	/// 在进度条进入StateReadyPass之前重置一下怒气
	/// </summary>
	public void toStateReadyPass()
	{
		// Each bar is zeroed and its full flag and effect are cleared. The zeroing goes through
		// the tutorial gate, but the flags do not.
		this.toSetPlayerUiAnger (1, 0f);
		this.setIsMiddlePlayerAngerFull (false);
		this.toSetPlayerUiAnger (2, 0f);
		this.setIsLeftPlayerAngerFull (false);
		this.toSetPlayerUiAnger (3, 0f);
		this.setIsRightPlayerAngerFull (false);
	}

	/// <summary>
	/// 获取当前中间角色怒气条,
	/// </summary>
	public float getMiddlePlayerAngerPercent()
	{
		// A middle card must exist.
		playerUiLogic logic = middlePlayerUi.GetComponent<playerUiLogic>();
		return logic.getAngerValue();
	}
	/// <summary>
	/// 获取当前左边角色怒气条
	/// </summary>
	public float getLeftPlayerAngerPercent()
	{
		playerUiLogic logic = leftPlayerUi.GetComponent<playerUiLogic>();
		return logic.getAngerValue();
	}
	/// <summary>
	/// 获取当前右边角色怒气条
	/// </summary>
	public float getRightPlayerAngerPercent()
	{
		playerUiLogic logic = rightPlayerUi.GetComponent<playerUiLogic>();
		return logic.getAngerValue();
	}

	/// <summary>
	/// 获取当前英雄UI中中间玩家的Id
	/// </summary>
	/// <returns>The middle player identifier.</returns>
	public int getMiddlePlayerId()
	{
		// 0 is returned for an empty site, but playerUiLogic also gives 0 for some heroes, so 0
		// does not prove the site is empty.
		if (this.middlePlayerUi == null) {
			return 0;
		}
		playerUiLogic logic = middlePlayerUi.GetComponent<playerUiLogic>();
		return logic.getHeroId();
	}
	/// <summary>
	/// 获取当前英雄UI中左边玩家的Id
	/// </summary>
	/// <returns>The left player identifier.</returns>
	public int getLeftPlayerId()
	{
		if (this.leftPlayerUi == null) {
			return 0;
		}
		playerUiLogic logic = leftPlayerUi.GetComponent<playerUiLogic>();
		return logic.getHeroId();
	}
	/// <summary>
	/// 获取当前英雄UI中右边玩家的Id
	/// </summary>
	/// <returns>The right player identifier.</returns>
	public int getRightPlayerId()
	{
		if (this.rightPlayerUi == null) {
			return 0;
		}
		playerUiLogic logic = rightPlayerUi.GetComponent<playerUiLogic>();
		return logic.getHeroId();
	}


	/// <summary>
	/// 在主页点击教学释放大招按钮后，触发主角的释放大招技能
	/// </summary>
	public void toTouchTeachingBigSkill()
	{
		//关闭释放技能文字说明
		teachSprite.Static.toClose ();
		// The hint and marker close, the game is flagged as playing, and then the site 1 skill
		// fires without the panel check that toTouchIcon applies.
		this.toCloseTeachingBigSkill ();
		GameStateManager.Static.setIsGamePlaying (true);
		playerManagerScript.Static.toPlayerSkill (1);
	}


	/// <summary>
	/// 当前是否可以触发战斗中Boss按钮
	/// </summary>
	/// <returns><c>true</c>, if can touch boss button was gotten, <c>false</c> otherwise.</returns>
	public bool getIsCanTouchBossButton()
	{
		// A Boss tap is allowed only while a middle card is referenced. That reference becomes
		// null after initPlayerUi with zero heroes or when the last card dies.
		if (middlePlayerUi == null) {
			return false;
		}
		return true;
	}
}
