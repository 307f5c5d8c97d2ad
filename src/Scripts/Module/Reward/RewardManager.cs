/*
 * Turns unlocks and purchases into a reward popup through RewardPanel.Static. Each entry point
 * uses the same order: toInitReward to start a fresh list, one or more toAdd calls, then
 * toBeginShowReward to display it. The team-wide rewards read the three lineup hero ids from
 * DalmebexGameSaveManager. An ad flag from DalmebexADManager decides whether each hero gets 5
 * levels or 1.
 */
using UnityEngine;

public class RewardManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake to the last instance that woke. Calling through it before any instance has
    /// woken hits a null reference.
    /// </summary>
    public static RewardManager Static;

    void Awake () {
        Static = this;
    }


    //解锁
    //点击冰封鹿后调用
    public void toJieSuoBingFengLu () {
        // Hero ids 15, 12 and 11 used by these three unlocks are among the ids
        // RewardItem.toInitJieSuo recognises.
        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddJieSuo(15);

        RewardPanel.Static.toBeginShowReward();
    }

    //点击火焰鹤后调用
    public void toJieSuoHuoYanHe () {
        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddJieSuo(12);

        RewardPanel.Static.toBeginShowReward();
    }

    //点击铁拳虎后调用
    public void toJieSuoTieQuanHu () {
        RewardPanel.Static.toInitReward();
        RewardPanel.Static.toAddJieSuo(11);

        RewardPanel.Static.toBeginShowReward();
    }

    //--------整倍礼包
    //某个角色整级礼包调用
    public void toGetChengZhangDaLiBao (int heroId) {
        // Adds three rewards for one hero, in this order: 5 player levels, 5 equipment levels,
        // then 3 team levels.
        RewardPanel.Static.toInitReward();
        //1.添加角色提升
        RewardPanel.Static.toAddPlayerLevelUp(heroId, 5);
        //2.添加角色装备提升
        RewardPanel.Static.toAddEquipLevelUp(heroId, 5);
        //3.小队提升
        RewardPanel.Static.toAddSmallTeamLevelUp(3);

        RewardPanel.Static.toBeginShowReward();
    }

    public void toBuyFuHuoSucess () {
        if (DalmebexADManager.Static.getIsFuHuoVideoOpen()) {
        }
    }



    public void toBuyXiaoDuiShengJiSuccess () {
        // When getIsLoseTeamPlayerLevelUpOpen is false, each of the three lineup heroes gets 5
        // levels; when it is true, each gets only 1. Both branches add the heroes as middle, left,
        // right.
        if (!DalmebexADManager.Static.getIsLoseTeamPlayerLevelUpOpen()) {
            int heroId1 = DalmebexGameSaveManager.Static.getMiddleHeroId();
            int heroId2 = DalmebexGameSaveManager.Static.getLeftHeroId();
            int heroId3 = DalmebexGameSaveManager.Static.getRightHeroId();

            int levelUpTemp = 5;
            //1.添加角色提升
            RewardPanel.Static.toInitReward();
            RewardPanel.Static.toAddPlayerLevelUp(heroId1, levelUpTemp);
            RewardPanel.Static.toAddPlayerLevelUp(heroId2, levelUpTemp);
            RewardPanel.Static.toAddPlayerLevelUp(heroId3, levelUpTemp);

            RewardPanel.Static.toBeginShowReward();
        }
        else {
            int heroId1 = DalmebexGameSaveManager.Static.getMiddleHeroId();
            int heroId2 = DalmebexGameSaveManager.Static.getLeftHeroId();
            int heroId3 = DalmebexGameSaveManager.Static.getRightHeroId();
            int levelUpTemp = 1;
            //1.添加角色提升
            RewardPanel.Static.toInitReward();
            RewardPanel.Static.toAddPlayerLevelUp(heroId1, levelUpTemp);
            RewardPanel.Static.toAddPlayerLevelUp(heroId2, levelUpTemp);
            RewardPanel.Static.toAddPlayerLevelUp(heroId3, levelUpTemp);

            RewardPanel.Static.toBeginShowReward();
        }
    }

    public void toBuyZhuangBeiQiangHuaSucess () {
        // Same flag-driven choice as toBuyXiaoDuiShengJiSuccess, applied to equipment levels. The
        // flag false gives 5 equipment levels per hero, true gives 1, for the middle, left and
        // right heroes in that order.
        if (!DalmebexADManager.Static.getIsLoseTeamEquipLevelUpOpen()) {
            int heroId1 = DalmebexGameSaveManager.Static.getMiddleHeroId();
            int heroId2 = DalmebexGameSaveManager.Static.getLeftHeroId();
            int heroId3 = DalmebexGameSaveManager.Static.getRightHeroId();

            int levelUpTemp = 5;
            //1.添加装备提升
            RewardPanel.Static.toInitReward();
            RewardPanel.Static.toAddEquipLevelUp(heroId1, levelUpTemp);
            RewardPanel.Static.toAddEquipLevelUp(heroId2, levelUpTemp);
            RewardPanel.Static.toAddEquipLevelUp(heroId3, levelUpTemp);

            RewardPanel.Static.toBeginShowReward();
        }
        else {
            int heroId1 = DalmebexGameSaveManager.Static.getMiddleHeroId();
            int heroId2 = DalmebexGameSaveManager.Static.getLeftHeroId();
            int heroId3 = DalmebexGameSaveManager.Static.getRightHeroId();
            int levelUpTemp = 1;
            //1.添加装备提升
            RewardPanel.Static.toInitReward();
            RewardPanel.Static.toAddEquipLevelUp(heroId1, levelUpTemp);
            RewardPanel.Static.toAddEquipLevelUp(heroId2, levelUpTemp);
            RewardPanel.Static.toAddEquipLevelUp(heroId3, levelUpTemp);

            RewardPanel.Static.toBeginShowReward();
        }
    }
}
