/*
 * Turns pointer input into player movement and taps. Escape and Home are handled even when paused;
 * everything else runs only while playing. A press starts a touch, records the start point, checks
 * for a double tap and turns off the player's auto control. Each frame while held, the pointer's
 * move since the last frame becomes a new horizontal centre for the player through
 * playerManagerScript, and named buttons under the pointer are checked by raycast. A release ends
 * the touch and switches auto control back on. Mouse position is read on desktop, and the first
 * touch on Android and iPhone.
 */
using UnityEngine;


/// <summary>
/// 处理上下左右滑动
/// 添加技能按键的反应
/// Control The Main Aircraft MoveDiretion And Action 
/// </summary>
public class dalmebexInputController : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so other scripts can reach it only after this component has started.
    /// </summary>
    public static dalmebexInputController Static;


    private float fingerBeginX, fingerBeginY;	        //手指的初始坐标 X Y
    private float fingerCurrentX, fingerCurrentY;	    //手指的实时坐标 X Y
    private float fingerSegmentX, fingerSegmentY;	    //手指的实时移动距离X Y

    /// <summary>
    /// Holds FINGER_STATE_NULL, FINGER_STATE_TOUCH or FINGER_STATE_ADD.
    /// </summary>
    private int fingerTouchState;						//屏幕触碰的状态
    private int FINGER_STATE_TOUCH = 1;
    private int FINGER_STATE_ADD = 2;
    /// <summary>
    /// Left at the default 0, which is the state a touch starts from and returns to.
    /// </summary>
    private int FINGER_STATE_NULL;

    /// <summary>
    /// Reset to 0 in Start and whenever a direction action is recorded.
    /// </summary>
    public float fingerActionInvaildTimeCount = 0;      //手指动作无效期时间计数
    /// <summary>
    /// A value of 0, the same as FINGER_ACTION_NULL, means no action; swallowFingerAction and
    /// toCancelPlayerControl clear it to that.
    /// </summary>
    private int currentFingerAction;                    //当前手指动作，例如上下左右和点击

    //玩家的参考系坐标
    private Vector3 centerPositionBegin;

    /// <summary>
    /// While true, presses and releases are ignored and the held-touch branch returns early,
    /// leaving auto control as it was.
    /// </summary>
    private bool isCancelPlayerControl = false;         //取消玩家控制
    //------------------------------------
    public const int FINGER_ACTION_UP = 8;
    public const int FINGER_ACTION_DOWN = 2;
    public const int FINGER_ACTION_LEFT = 4;
    public const int FINGER_ACTION_RIGHT = 6;
    public const int FINGER_ACTION_NULL = 0;
    //------------------------------------

    [Range(0.5f, 10)]           //综合指标，影响玩家移动的速度
    public float fingerPowerValue = 4.6f;           //伴余检张力参数，用于调节游戏中，手指移动偏移和屏幕移动偏移间的比
    //自动跟随的速度
    [Range(0, 50)]
    public float playerFollowSpeedLeft = 12.9f;	    //自动跟随的速度
    [Range(0, 50)]
    public float playerFollowSpeedRight = 10.2f;	//自动跟随的速度

    //----------Double hit logic
    private int doubleHitState_FIRST_HIT = 1;
    private int doubleHitState_WAIT = 0;
    private int doubleHitStateNow = 0;
    /// <summary>
    /// Seconds since the first tap; counted only while in the first-hit state.
    /// </summary>
    private float doubleHitTimeCount = 0;

    //返回手指的动作
    public int getFingerAction()
    {
        return currentFingerAction;
    }

    //吞噬掉当前的手指动作
    public void swallowFingerAction()
    {
        currentFingerAction = 0;
    }

    public void toCancelPlayerControl()
    {
        // Clearing the touch state as well ends a drag in progress, and auto control is switched
        // on.
        this.isCancelPlayerControl = true;
        this.currentFingerAction = 0;
        this.fingerTouchState = FINGER_STATE_NULL;
        playerManagerScript.Static.setIsAutoControl(true);
    }
    public void setIsCancelPlayerControl(bool isP)
    {
        this.isCancelPlayerControl = isP;
    }



    //init ...
    void Start()
    {
        Static = this;

        doubleHitStateNow = doubleHitState_WAIT;

        currentFingerAction = 0;
        fingerActionInvaildTimeCount = 0;
        fingerBeginX = 0;
        fingerBeginY = 0;
        fingerCurrentX = 0;
        fingerCurrentY = 0;
        fingerSegmentX = 0;
        fingerSegmentY = 0;
        fingerTouchState = FINGER_STATE_NULL;
        isCancelPlayerControl = false;
    }


    //main logic ...
    void Update()
    {
        // Checked before the playing test, so the back key and saving still work while paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GamePanelQuit.Static.touchShouJiRenturnButton();
        }
        if (Input.GetKeyDown(KeyCode.Home))
        {
            GameStateManager.Static.toSaveGame();
        }


        if (GameStateManager.Static.getIsGamePlaying() == false)
        {
            return;
        }


        //一 捕捉到手指的“按下”，记录下开始时的位置，并标记操作区未“触摸后滑动状态”
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            //如果玩家点击了游戏Panel则优先级交给Panel
            if (UICamera.isOverUI)
            {
                // Returning here also skips doubleHitLogic for this frame.
                return;
            }

            //在取消玩家控制功能之后，不再读取玩家的输入信息
            if (this.isCancelPlayerControl == true)
            {
                return;
            }
            // A second press while a touch is already active is ignored.
            if (fingerTouchState == FINGER_STATE_NULL)
            {
                fingerTouchState = FINGER_STATE_TOUCH;

                if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
                {
                    fingerBeginX = Input.mousePosition.x;     //获取手指位置
                    fingerBeginY = Input.mousePosition.y;     //
                }
                else
                {
                    fingerBeginX = Input.GetTouch(0).position.x;     //获取手指位置//注意修正
                    fingerBeginY = Input.GetTouch(0).position.y;     //
                }

                // Runs on each new press, so two presses within 0.3 seconds count as a double tap.
                toDoubleHitStateJudge();    //判断是否为双击操作

                //注意：一次操作完成之前，    //例如玩家在操作时，长按，也是不应该能操作到自动跟随的，即 操作完成之前，撒手后滑动，不能自动跟随
                playerManagerScript.Static.setIsAutoControl(false);
                // The anchor that the first drag frame is measured from.
                centerPositionBegin = playerManagerScript.Static.getPlayerMoveCenterPosition();   //获取马儿的当前位置
            }
        }


        //玩家手指按住后，将译码出手指的动作，用于控制玩家飞机的移动和键控
        //一 手指存在
        //二 手指长按着
        if (fingerTouchState == FINGER_STATE_TOUCH)
        {
            if (this.isCancelPlayerControl == true)             //在取消玩家控制功能之后，不再读取玩家的输入信息
            {
                return;
            }

            //获取手指现在的位置坐标
            if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)//获得当前手机的平台
            {
                fingerCurrentX = Input.mousePosition.x;
                fingerCurrentY = Input.mousePosition.y;
            }
            else
            {
                fingerCurrentX = Input.GetTouch(0).position.x;
                fingerCurrentY = Input.GetTouch(0).position.y;
            }

            // Called on every held frame, so holding over a button asks for its panel again each
            // frame.
            toHoverJudge(fingerCurrentX, fingerCurrentY);

            //计算与初始位置的距离，并添加参数
            fingerSegmentX = fingerCurrentX - fingerBeginX;
            // The begin point moves to the current point at the end of this block, so these are
            // the move since the last frame, not since the press.
            fingerSegmentY = fingerCurrentY - fingerBeginY;

            //大Bug解决：Bug:一点击屏幕右边瞄准怪物，画面内马儿的位置就会突变一次玩家，该Bug是因为输入时，由于点击幅度过大造成的。
            float changeMax = 80;//限制跳动范围，X轴一次跳动不能超过该值，采取的方法是最大值限定法。
            // Example: a frame move of 120 pixels right is cut to 80, and one of -95 to -80; Y is
            // not limited.
            if (Mathf.Abs(fingerSegmentX) > changeMax)
            {
                if (fingerSegmentX > 0)
                {
                    fingerSegmentX = changeMax;
                }
                else
                {
                    fingerSegmentX = -changeMax;
                }
            }



            //首先根据屏幕比来求得马儿的真实移动距离。(形成松感，textPowerValue在0.5-10之间的一个数字)
            float playerPositionX = centerPositionBegin.x + playerManagerScript.getRoadScopeMax() * this.fingerPowerValue * fingerSegmentX / Screen.width;
            // Results outside the road range are clamped to its edge.
            if (playerPositionX > playerManagerScript.getRoadScopeMax())
            {
                playerPositionX = playerManagerScript.getRoadScopeMax();    //众所周知，一玩就玩脱了，速度爆炸所以，在这里再修正边界
                centerPositionBegin = playerManagerScript.Static.getPlayerMoveCenterPosition();
            }
            if (playerPositionX < playerManagerScript.getRoadScopeMin())
            {
                playerPositionX = playerManagerScript.getRoadScopeMin();
                centerPositionBegin = playerManagerScript.Static.getPlayerMoveCenterPosition();
            }
            playerManagerScript.Static.setPlayerMoveCenterPositionX(playerPositionX);   //将求得的马儿的移动距离，做些修饰，赋值给  发射器的对象 中所体现



            //更新计算距离（‘支援机’跟随，记得修改playerManagerScript对象逻辑）

            //更新计算距离“操作机”移动
            fingerBeginX = fingerCurrentX;
            fingerBeginY = fingerCurrentY;  //更新计算初始距离
            centerPositionBegin = playerManagerScript.Static.getPlayerMoveCenterPosition();
        }

        //二是按住过了 （如果手指离开屏幕，可以看成连瞬间移动都归于0，相当于静止了）
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            //在取消玩家控制功能之后，不再读取玩家的输入信息
            if (this.isCancelPlayerControl == true)
            {
                return;
            }

            fingerTouchState = FINGER_STATE_NULL;//手指的状态    
            playerManagerScript.Static.setIsAutoControl(true);
        }

        // Runs after the input checks so the 0.3 second window keeps counting on frames without a
        // press.
        doubleHitLogic(Time.deltaTime);
    }

    /// <summary>
    /// 判断是否碰撞到物体
    /// </summary>
    private void toHoverJudge(float xP, float yP)
    {
        // Casts from UICamera.mainCamera through the pointer and compares the hit object's name
        // with three button names. Each match shows its own pay panel, but only while
        // GameHcbManager reports that play is in progress.
        Ray ray = UICamera.mainCamera.ScreenPointToRay(new Vector3(xP, yP, 0));

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (("BianShenLiBaoButton").CompareTo(hit.transform.name) == 0)
            {
                if (GameHcbManager.Static.getIsInGamePlaying())
                {
                    GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JStqh);        //---至尊全皮肤的弹窗
                }
            }
            else if (("TeHuiLiBaoButton").CompareTo(hit.transform.name) == 0)
            {
                if (GameHcbManager.Static.getIsInGamePlaying())
                {
                    GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JSbfl_hyh);        //---设置为，非付费玩家弹窗
                }
            }
            else if (("ZuanShiLiBaoButton").CompareTo(hit.transform.name) == 0)
            {
                if (GameHcbManager.Static.getIsInGamePlaying())
                {
                    GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_zuanshi);        //---购买钻石的弹窗
                }
            }
        }
    }

    private void doubleHitLogic(float timePassed)
    {
        // Only the first-hit state counts time; after 0.3 seconds it drops back to waiting, so a
        // late second tap starts a new pair.
        if (doubleHitStateNow == doubleHitState_FIRST_HIT)
        {
            doubleHitTimeCount += timePassed;

            if (doubleHitTimeCount > 0.3f)  //最大 连续双击 时间 误差
            {
                doubleHitStateNow = doubleHitState_WAIT;    //超时清空
            }
        }
    }

    private void toDoubleHitStateJudge()
    {
        // A press in the first-hit state completes the double tap and returns to waiting, so a
        // third quick tap begins a new pair.
        if (doubleHitStateNow == doubleHitState_FIRST_HIT)
        {
            doubleHitStateNow = doubleHitState_WAIT;
            playerManagerScript.Static.toDoubleClick();     //第二次手指触碰 后 执行的 触碰函数
        }
        else
        {
            doubleHitStateNow = doubleHitState_FIRST_HIT;
            doubleHitTimeCount = 0;
        }
    }

    //添加手指动作		
    private void toAddFingerAction()
    {
        // Classifies the move by its larger axis: the smaller part is zeroed and the sign picks
        // up, down, left or right. Example: (30, -50) keeps Y and records down. A move of (0, 0)
        // zeroes X and also records down, since Y is not positive.
        fingerTouchState = FINGER_STATE_ADD;

        if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
        {
            fingerSegmentY = 0;
        }
        else
        {
            fingerSegmentX = 0;
        }

        if (fingerSegmentX == 0)
        {
            if (fingerSegmentY > 0)
            {
                toActionUp();
            }
            else
            {
                toActionDown();
            }
        }
        else if (fingerSegmentY == 0)
        {
            if (fingerSegmentX > 0)
            {
                toActionRight();
            }
            else
            {
                toActionLeft();
            }
        }
    }

    private void toActionUp()
    {
        currentFingerAction = FINGER_ACTION_UP;
        fingerActionInvaildTimeCount = 0;
    }

    private void toActionDown()
    {
        currentFingerAction = FINGER_ACTION_DOWN;
        fingerActionInvaildTimeCount = 0;
    }

    private void toActionLeft()
    {
        currentFingerAction = FINGER_ACTION_LEFT;
        fingerActionInvaildTimeCount = 0;
    }

    private void toActionRight()
    {
        currentFingerAction = FINGER_ACTION_RIGHT;
        fingerActionInvaildTimeCount = 0;
    }

}
