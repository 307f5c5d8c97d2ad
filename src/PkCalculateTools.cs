/*
 * Acts as a shared lookup for a two-team PK battle. The instance publishes itself through Static
 * in Awake, and then hands out fixed tuning numbers and per-team picks of rotation, spawn
 * position, player tag and bullet tag. getPkOriginPosition works out a slot position by briefly
 * moving the given team transform and then putting it back.
 */
using UnityEngine;

public class PkCalculateTools : MonoBehaviour 
{
	public enum PkSite
	{
		PK_SITE_MIDDLE,
		PK_SITE_LEFT,
		PK_SITE_RIGHT
	}
	
	public enum PkTeam
	{
		PK_TEAM_DOWN,
		PK_TEAM_UP
	}

	public const string TAG_TEAM_DOWN = "teamDown";
	public const string TAG_TEAM_UP = "teamUp";

	public const string TAG_TEAM_DOWN_BULLET = "pkBulletTeamDown";
	public const string TAG_TEAM_UP_BULLET = "pkBulletTeamUp";

	/// <summary>
	/// Assigned in Awake; if more than one instance exists, the last one to wake wins.
	/// </summary>
	public static PkCalculateTools Static;

	/// <summary>
	/// Slot offsets relative to a team, applied in the team transform's own axes by
	/// getPkOriginPosition.
	/// </summary>
	private Vector3 MiddlePosition = new Vector3(0.0f,0.0f,0.4f);
	private Vector3 LeftPosition = new Vector3(-0.73f,0.0f,-0.4f);
	private Vector3 RightPosition = new Vector3(0.73f,0.0f,-0.4f);

	private Quaternion teamUpQuaternion = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
	private Quaternion teamDownQuaternion = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

	private Vector3 teamUpPosition = new Vector3(0.0f, 0.0f, 30.0f);
	private Vector3 teamDownPosition = new Vector3(0.0f, 0.0f, 3.0f);

	void Awake()
	{
		Static = this;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Attack and HP both equal the hero's level, so a level 5 hero gets 5 for each.
	/// </summary>
	public float getAttackValue(PkSinglePlayerInfo obj)
	{
		return obj.heroLevel;
	}

	public  float getHpValue(PkSinglePlayerInfo obj)
	{
		return obj.heroLevel;
	}
	
	/// <summary>
	/// Translate uses Space.Self by default, so the offset follows the team's rotation: a team
	/// turned 180° about Y maps LeftPosition (-0.73,0,-0.4) to a world shift of (+0.73,0,+0.4).
	/// Only the position is saved and restored, so the transform's rotation stays as it was. An
	/// unmatched site returns the unmoved position.
	/// </summary>
	public Vector3 getPkOriginPosition(Transform teamTransform,PkSite site)
	{
		Vector3 originPosition = teamTransform.position;
		if(site == PkSite.PK_SITE_MIDDLE)
		{
			teamTransform.Translate(MiddlePosition);
		}
		else if(site == PkSite.PK_SITE_LEFT)
		{
			teamTransform.Translate(LeftPosition);
		}
		else if(site == PkSite.PK_SITE_RIGHT)
		{
			teamTransform.Translate(RightPosition);
		}

		Vector3 resultP = teamTransform.position;
		// Puts the team back where it was, so the call leaves the team's position as it found it.
		teamTransform.position = originPosition;

		return resultP;
	}

	public Quaternion getRotationByTeamType(PkTeam team)
	{
		if(team == PkTeam.PK_TEAM_UP)
		{
			return teamUpQuaternion;
		}
		return teamDownQuaternion;
	}

	public Vector3 getPositionByTeamType(PkTeam team)
	{
		if(team == PkTeam.PK_TEAM_UP)
		{
			return teamUpPosition;
		}
		return teamDownPosition;
	}


	public string getPlayerTag(PkCalculateTools.PkTeam team)
	{
		if(team == PkCalculateTools.PkTeam.PK_TEAM_UP)
		{
			return TAG_TEAM_UP;
		}
		return TAG_TEAM_DOWN;
	}

	public string getBulletTag(PkCalculateTools.PkTeam team)
	{
		if(team == PkCalculateTools.PkTeam.PK_TEAM_UP)
		{
			return TAG_TEAM_UP_BULLET;
		}
		return TAG_TEAM_DOWN_BULLET;
	}

	public float getTeamMoveSpeed()
	{
		return 2.0f;
	}

	public float getMapStopDistace()
	{
		return 9.6f;
	}

	public float getPkScopeMinX()
	{
		return -1.8f;
	}

	public float getPkScopeMaxX()
	{
		return 1.8f;
	}

	public float getBlendRate()
	{
		return 0.0f;
	}

	public float getOffsetLength()
	{
		// Scales the base offset by a random factor from 0.8 to 1.2, which gives roughly 0.584 to
		// 0.876.
		return 0.73f * Random.Range(0.8f,1.2f);
	}

	public float getPkPlayerMoveSpeed()
	{
		return 2.0f;
	}
}
