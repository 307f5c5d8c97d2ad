using UnityEngine;

/// <summary>
/// Sits on the animated child. Animation events call these methods by name and each relays to the
/// parent via SendMessage, so renaming either end breaks the link.
/// </summary>
public class hero05AnimationMessage : MonoBehaviour
{
    private int count;

    void Start()
    {
    }

    public void Update()
    {
        count++;
    }

    public void toActionEvent1()
    {
        // Attack events are dropped while a boss is being created, but end, camera and effect
        // events always pass so the parent still finishes its actions.
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        transform.parent.SendMessage("toCreateBullet1");
    }

    public void toActionEvent2()
    {
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        transform.parent.SendMessage("toCreateBullet2");
    }

    public void toAttackSpJudge()
    {
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        transform.parent.SendMessage("toAttackSpJudge");
    }

    //大招act结束message接受
    public void toSpActionEnd()
    {
        transform.parent.SendMessage("toSpActionEnd");
    }

    //起跳sp待机
    public void toSpBeginStand()
    {
        transform.parent.SendMessage("toSpBeginStand");
    }

    //双枪sp子弹
    public void toCreateSpBulletL()
    {
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        transform.parent.SendMessage("toCreateSpBulletL");
    }

    public void toCreateSpBulletR()
    {
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        transform.parent.SendMessage("toCreateSpBulletR");
    }

    public void toCreateSpBullet()
    {
        if (GameEnemyCreate.Static.getIsBossCreating())
        {
            return;
        }
        // The parent's receiver has a different name than this event.
        transform.parent.SendMessage("toHeroCreateSpBullet");
    }

    //大招镜头
    public void toBigSkillCameraMove()
    {
        transform.parent.SendMessage("toBigSkillCameraMove");
    }

    public void toBigSkillEffectCreate()
    {
        transform.parent.SendMessage("toBigSkillEffectCreate");
    }

    //大招结束message接受
    public void toBigSkillActionEnd()
    {
        transform.parent.SendMessage("toBigSkillActionEnd");
    }

    public void playExtraEffect()
    {
        transform.parent.SendMessage("playExtraEffect");
    }

}
