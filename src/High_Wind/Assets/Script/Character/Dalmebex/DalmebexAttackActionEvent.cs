/*
 * Receives animation events on a child object and forwards each one by name to the parent object
 * through SendMessage. Most of the bullet-spawning events (toActionEvent1/2, toAttackSpJudge and
 * the three special-bullet ones) are dropped while GameEnemyCreate reports that a boss is being
 * created. The action-end, stand-up, camera, effect and extra-effect events are forwarded without
 * that check.
 */
using UnityEngine;

public class DalmebexAttackActionEvent : MonoBehaviour 
{
    public DalmebexAttackActionEvent()
    {

    }
	// Use this for initialization
	void Start () 
	{
		
	}
	
	//左右手发射的动作事件
	public void toActionEvent1 ()
	{
		// Leaves the event unhandled so no bullet is spawned during boss creation;
		// GameEnemyCreate.Static must exist when the animation event fires.
		if (GameEnemyCreate.Static.getIsBossCreating())
		{
			return;
		}
		
		this.transform.parent.SendMessage ("toCreateBullet1");
	}
	
	public void toActionEvent2 ()
	{
		if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
		
		this.transform.parent.SendMessage ("toCreateBullet2");
	}

	public void toAttackSpJudge ()
	{
		if (GameEnemyCreate.Static.getIsBossCreating ())
		{
			return;
		}

		this.transform.parent.SendMessage ("toAttackSpJudge");
	}

	/**
     * 发送必杀之后的事件
     */
	public void toSpActionEnd ()
	{
		// Not gated by the boss check, so the end of a special action still reaches the parent
		// while a boss is being created.
		this.transform.parent.SendMessage ("toSpActionEnd");
	}

	//从戳腿动作开始站立状态起立
	public void toSpBeginStand ()
	{
		this.transform.parent.SendMessage ("toSpBeginStand");
	}

	public void toCreateSpBulletL ()
	{
		if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
		
		this.transform.parent.SendMessage ("toCreateSpBulletL");
	}
	public void toCreateSpBulletR ()
	{
		if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
		
		this.transform.parent.SendMessage ("toCreateSpBulletR");
	}

	public void toCreateSpBullet ()
	{
		if (GameEnemyCreate.Static.getIsBossCreating ())
        {
            return;
        }
		
		// The message name differs from this method's name, so the parent needs a
		// toHeroCreateSpBullet receiver rather than toCreateSpBullet.
		this.transform.parent.SendMessage ("toHeroCreateSpBullet");
	}

	public void toBigSkillCameraMove ()
	{
		this.transform.parent.SendMessage ("toBigSkillCameraMove");
	}

	public void toBigSkillEffectCreate ()
	{
		this.transform.parent.SendMessage ("toBigSkillEffectCreate");
	}
	
	public void toBigSkillActionEnd ()
	{
		this.transform.parent.SendMessage ("toBigSkillActionEnd");
	}
	
	public void playExtraEffect ()
	{
		this.transform.parent.SendMessage ("playExtraEffect");
	}
}
