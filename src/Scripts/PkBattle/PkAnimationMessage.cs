/*
 * Relays toActionEvent1 and toActionEvent2 to the parent transform via SendMessage, which needs a
 * same-named method on a parent component; the other public methods accept further message names
 * and do nothing.
 */
using UnityEngine;

public class PkAnimationMessage : MonoBehaviour
{
    public void toActionEvent1()
    {
        base.transform.parent.SendMessage("toActionEvent1");
    }
    public void toActionEvent2() { base.transform.parent.SendMessage("toActionEvent2"); }

    //接收动作模块消息
    public void toAttackSpJudge() { }
    public void toSpActionEnd() { }
    public void toSpBeginStand() { }
    public void toCreateSpBulletL() { }
    public void toCreateSpBulletR() { }
    public void toCreateSpBullet() { }
    public void toBigSkillCameraMove() { }//大招目标摄像机移动
    public void toBigSkillEffectCreate() { }//创建大招
    public void toBigSkillActionEnd() { }//大招结束
    public void playExtraEffect() { }
}
