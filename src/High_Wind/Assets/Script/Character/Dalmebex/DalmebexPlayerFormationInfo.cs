/*
 * Holds formation data for three player slots (middle, left, right) chosen by the site constants:
 * fixed auto-mode positions, manual-mode z values, and current positions that other code stores
 * through the setters. Start publishes the instance in Static and seeds only the middle current
 * position. getFollowPosition chains the slots: middle follows the player manager's move center,
 * left trails middle and right trails left. So the stored current positions must be kept up to
 * date for the chain to move. Any site value other than 1, 2 or 3 falls through to a zero result
 * in each lookup.
 */
using UnityEngine;

public class DalmebexPlayerFormationInfo : MonoBehaviour 
{
    /// <summary>
    /// Assigned only in Start, so it is null until an instance has started, and the last instance
    /// to start replaces earlier ones.
    /// </summary>
    public static DalmebexPlayerFormationInfo Static;

    /// <summary>
    /// PLAYER_SITE_NULL matches no branch in the lookups below, so it gets Vector3.zero or 0.
    /// </summary>
    public const int PLAYER_SITE_NULL = 0;
    public const int PLAYER_SITE_MIDDLE = 1;
    public const int PLAYER_SITE_LEFT = 2;
    public const int PLAYER_SITE_RIGHT = 3;

    /**自动模式 这几个玩家在场景内的位置不同*/
    private Vector3 AUTO_POSITION_MIDDLE = new Vector3(0.0f, 0.0f, 3.6f);
    private Vector3 AUTO_POSITION_LEFT = new Vector3(-0.7f, 0.0f, 2.6f);
    private Vector3 AUTO_POSITION_RIGHT = new Vector3(0.7f, 0.0f, 2.6f);
		
	
		
	/// <summary>
	/// Left and right stay at Vector3.zero until their setters are called, since Start seeds only
	/// the middle one.
	/// </summary>
	private Vector3 middlePlayerCurrentPosition;
	private Vector3 leftPlayerCurrentPosition;
	private Vector3 rightPlayerCurrentPosition;
		
	/**手动模式下 这几个玩家在场景内的位置会变
	移动前后轴的时候只会改变z轴而不会改变自己本来的x轴.*/
	private float MANUAL_MIDDLE_POSITION_Z = 3.6f;
	private float MANUAL_LEFT_POSITION_Z = 3.2f;
	private float MANUAL_RIGHTPOSITION_Z = 2.8f;

	/// <summary>
	/// The Inspector limits this to -1..1; getBlendRate returns it unchanged.
	/// </summary>
	[Range (-1.0f, 1.0f)]
	public float blendRate = 0.0f;
    public DalmebexPlayerFormationInfo()
    {

    }

    // Use this for initialization
	private void Start () 
	{
		Static = this;
        middlePlayerCurrentPosition = AUTO_POSITION_MIDDLE;
	}

    /** 获取混合树的混合值 */
	public float getBlendRate ()
	{
		return blendRate;
	}
	
	/**自动模式下的三个玩家的位置固定实现，玩家直接照搬设计师给的数据*/
	public Vector3 getAutoPositionBySite (int site)
	{
		if (site == PLAYER_SITE_MIDDLE)
		{
			return AUTO_POSITION_MIDDLE;
		}
		else if (site == PLAYER_SITE_LEFT)
        {
            return AUTO_POSITION_LEFT;
        }
        else if (site == PLAYER_SITE_RIGHT)
        {
            return AUTO_POSITION_RIGHT;
        }
        
       return Vector3.zero;
	}
	public Vector3 getMiddleAutoPosition ()
	{
		return AUTO_POSITION_MIDDLE;
	}
	public Vector3 getLeftAutoPosition ()
	{
		return AUTO_POSITION_LEFT;
	}
	public Vector3 getRightAutoPosition ()
	{
		return AUTO_POSITION_RIGHT;
	}
	public float getMiddleManualPositionZ ()
	{
		return MANUAL_MIDDLE_POSITION_Z;
	}
	public float getLeftManualPositionZ ()
	{
		return MANUAL_LEFT_POSITION_Z;
	}
	public float getRightManualPositionZ ()
	{
		return MANUAL_RIGHTPOSITION_Z;
	}
	
	public void setMiddlePlayerCurrentPosition (Vector3 position)
	{
		middlePlayerCurrentPosition = position;
	}
	public Vector3 getMiddlePlayerCurrentPosition ()
	{
		return middlePlayerCurrentPosition;
	}
	public void setLeftPlayerCurrentPosition (Vector3 position)
	{
		leftPlayerCurrentPosition = position;
	}
	public Vector3 getLeftPlayerCurrentPosition ()
	{
		return leftPlayerCurrentPosition;
	}
	public void setRightPlayerCurrentPosition (Vector3 position)
	{
		rightPlayerCurrentPosition = position;
	}
	public Vector3 getRightPlayerCurrentPosition ()
	{
		return rightPlayerCurrentPosition;
	}
	
	/**根据玩家当前点击的位置 计算出处于此位置能发射的最大z值*/
	public float getShootPositoinZ (int site, float positionX)
	{
		if (site == PLAYER_SITE_MIDDLE)
        {
            return MANUAL_MIDDLE_POSITION_Z;
        }
        else if (site == PLAYER_SITE_LEFT)
        {
	        // The z depends on the tapped x. For left at x -0.7: 2.6 + (-0.07) = 2.53. Middle
	        // ignores positionX and returns its fixed manual z.
	        return 2.6f + positionX * 0.1f;
        }
        else if (site == PLAYER_SITE_RIGHT)
        {
			//右侧的玩家主题的x轴坐标为正数时z坐标应该relative的降低，所以取反
            return 2.6f - positionX * 0.1f;
        }
        
       return 0.0f;
	}
	
	//每个player跟随节点
	public Vector3 getFollowPosition (int site)
	{
        if (site == PLAYER_SITE_MIDDLE)
        {
			return playerManagerScript.Static.getPlayerMoveCenterPosition();
        }
        else if (site == PLAYER_SITE_LEFT)
        {
            // Left sits 0.6 behind the middle player's stored position on z, and right 0.6 behind
            // the left one's. Right therefore ends up 1.2 behind middle when both stored positions
            // are current.
            return getMiddlePlayerCurrentPosition () + new Vector3 (0.0f, 0.0f, -0.6f);
        }
        else if (site == PLAYER_SITE_RIGHT)
        {
			return getLeftPlayerCurrentPosition () + new Vector3 (0.0f, 0.0f, -0.6f);
        }
        
       return Vector3.zero;
	}
}
