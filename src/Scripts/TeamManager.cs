/*
 * Tracks the team's level and experience. A CSV table maps each level to the experience it needs,
 * and the add methods feed gained experience into the saved current value, levelling up once it
 * reaches the saved total. The level, current value and total value all live in
 * DalmebexGameSaveManager.Static; this class holds only the loaded table. The table is loaded
 * shortly after Start, so getTeamLevelUpNeedExpByLevel, and anything that calls it, must not run
 * before loadTeamExpCsv has filled the list. A level-up that does not chain further shows
 * xdsjUiManager, and smallTeamUi is then refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

/// <summary>
/// 小队的逻辑管理相关;在创建RoleHero 之前创建；
/// 1) 需要提供小队的经验表数据
/// </summary>
public class TeamManager : MonoBehaviour
{

    /**小队等级上限*/
    public const int SMALL_TEAM_MAX_LEVEL = 250;
    /**训练所需的初始总经验*/
    public const int beginTotalExp = 200;

    /// <summary>
    /// Assigned in Start. The add methods call getTeamLevelUpNeedExpByLevel through this static
    /// instance rather than through this, so it must be set before they run.
    /// </summary>
    public static TeamManager Static = null;

    /**小队经验表*/
    List<TeamLevelUp> teamLevelUpList;

    void Start()
    {
        Static = this;
        // Invoke calls loadTeamExpCsv by name after 0.01 seconds, so teamLevelUpList stays null
        // for that first moment.
        Invoke("loadTeamExpCsv",0.01f);
    }
	
    /// <summary>
    /// 加载小队经验表
    /// </summary>
    public void loadTeamExpCsv()
    {
        // Builds a new list on each call, so loading again does not append duplicate rows.
        teamLevelUpList = new List<TeamLevelUp>();

        string[] str_array = GameCsvManager.Static.getCsvStrArray("TeamExp.csv");
        // Starts at index 1, skipping the first line of the file, and also skips any line of two
        // characters or fewer.
        for (int i = 1, length = str_array.Length;i<length;i++) {
            string s = str_array[i];
            if (s.Length > 2) {
                analysis(s.Split( ',' ));
            }
        }
    }
    
    /// <summary>
    /// 解析一行
    /// </summary>
    /// <param name="strArray"></param>
    private void analysis(string[] strArray)
    {

        // Column 0 is the level and column 1 the experience needed. The experience is parsed with
        // the invariant culture, so a dot decimal separator works on any device locale. Rows are
        // appended in file order, with no sorting and no duplicate check.
        int level = int.Parse( strArray[ 0 ] );
        float needExp = float.Parse(strArray[1], CultureInfo.InvariantCulture);
        TeamLevelUp ele = new TeamLevelUp();
        ele.level = level;
        ele.needExp = needExp;

        teamLevelUpList.Add(ele);
    }

   /// <summary>
   /// 获取升级时所需的初始总经验  当前等级升级到这一级需要的总经验 如果是通过在其他地方取的话 数据会有误
   /// 如当前等级为10 级 需要的总经验为100 表示通过击杀怪物获得100 点经验升级到 11;通过金币升级则需要 200点经验升级到11级  则取11级的数据 就没有意义 调用率先升级的API
   /// </summary>
   /// <param name="level"></param>
   /// <returns></returns>
   public float getTeamLevelUpNeedExpByLevel(int level)
    {
        // Scans linearly and returns the first row whose level matches. A level with no row, such
        // as one above the last listed level, falls back to the last row's needExp, so the list
        // must hold at least one row.
        int teamCount = teamLevelUpList.Count;
        for (int i = 0; i < teamCount; i++)
        {
            if (level == teamLevelUpList[i].level)
            {
                return teamLevelUpList[i].needExp;
            }
        }
        return teamLevelUpList[teamCount-1].needExp;//默认返回最后一条数据
    }

    /// <summary>
    /// 击杀怪物获得经验
    /// </summary>
    /// <param name="enemyLevel"></param>
    public void toCreateEnemyExp(int enemyLevel)
    {
        // Drop experience for the enemy level comes from GameValueTools and goes through the same
        // level-up path as any other gain.
        float exp = GameValueTools.Static.getEnemyDropExp(enemyLevel);
        toAddSmallTeamExp(exp);//获得经验后转化为  目前的值+经验值
    }

    /// <summary>
    /// 增加小队经验
    /// </summary>
    /// <param name="valueP"></param>
    public void toAddSmallTeamExp(float valueP)
    {
        // At or above the cap the whole gain is dropped and no UI is refreshed.
        if (DalmebexGameSaveManager.Static.getSmallTeamLevel() >= SMALL_TEAM_MAX_LEVEL)//最上限玩家停止通过击杀怪物获得经验
        {
            return;
        }

        //当前的经验
        float cE = DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
        //经验上限
        float tE = DalmebexGameSaveManager.Static.getSmallTeamTotalValue();
        if ((cE + valueP)>=tE)//可以升级  需要升级时应保证传进值不大于当前数据，比如传进值大于100 但实际最大的上限量为90 那么传进值中就会有10 给忽略了
        {
            //升级前的等级
            int o_team_level = DalmebexGameSaveManager.Static.getSmallTeamLevel();
            if (o_team_level >= SMALL_TEAM_MAX_LEVEL)
            {
                // 现在默认只要这条数据
                float needTeamExp = Static.getTeamLevelUpNeedExpByLevel(SMALL_TEAM_MAX_LEVEL);
                DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(needTeamExp);
                DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);
            }
            else 
            {
                // Example: with current 80, total 100 and a gain of 50, remainTE is 30. If the
                // next level needs 120, then 30 is below that, so the level rises by one, current
                // becomes 30 and total becomes 120.
                int nice_team_new_level = o_team_level + 1;
                //升级后的等级 
                DalmebexGameSaveManager.Static.setSmallTeamLevel(nice_team_new_level);
                //剩余的经验
                float remainTE = cE + valueP - tE;
                // 现在默认只要这条数据
                float needTeamExp = Static.getTeamLevelUpNeedExpByLevel(nice_team_new_level);
                if (remainTE >= needTeamExp)//剩余的经验还可以再升级
                {
                  DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(needTeamExp);
                  DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);
                  // The recursive call sees current equal to total, levels up again and subtracts
                  // the following level's need. Example: a gain of 300 from 80/100 gives remainTE
                  // 280; with a need of 120 it recurses with 160, and the next call levels up
                  // again with remainTE 160. The return skips the refresh here because the
                  // innermost call does it, unless that call reaches the cap and returns early, in
                  // which case the leftover is dropped.
                  toAddSmallTeamExp(remainTE-needTeamExp);//这里要传值 否则死循环
                  return;
                }
                else
                {
                  DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(remainTE);
                  DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);
                    
                    xdsjUiManager.Static.toBeginShow();
                }
            }
        }
        else//数据存储
        {
            DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(cE + valueP);
        }
        smallTeamUi.Static.toRefreshLabel();
    }

    /// <summary>
    /// Follows the same steps as toAddSmallTeamExp, except that its recursion calls itself rather
    /// than toAddSmallTeamExp.
    /// </summary>
    public void toAddSmallTeamExpByGuaJi(float valueP)
    {
        if (DalmebexGameSaveManager.Static.getSmallTeamLevel() >= SMALL_TEAM_MAX_LEVEL)//最上限玩家停止通过击杀怪物获得经验
        {
            return;
        }

        //当前的经验
        float cE = DalmebexGameSaveManager.Static.getSmallTeamCurrentValue();
        //经验上限
        float tE = DalmebexGameSaveManager.Static.getSmallTeamTotalValue();
        if ((cE + valueP) >= tE)//可以升级  需要升级时应保证传进值不大于当前数据，比如传进值大于100 但实际最大的上限量为90 那么传进值中就会有10 给忽略了
        {
            //升级前的等级
            int o_team_level = DalmebexGameSaveManager.Static.getSmallTeamLevel();
            if (o_team_level >= SMALL_TEAM_MAX_LEVEL)
            {
                // 现在默认只要这条数据
                float needTeamExp = Static.getTeamLevelUpNeedExpByLevel(SMALL_TEAM_MAX_LEVEL);
                DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(needTeamExp);
                DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);
            }
            else
            {
                int nice_team_new_level = o_team_level + 1;
                //升级后的等级 
                DalmebexGameSaveManager.Static.setSmallTeamLevel(nice_team_new_level);
                //剩余的经验
                float remainTE = cE + valueP - tE;
                // 现在默认只要这条数据
                float needTeamExp = Static.getTeamLevelUpNeedExpByLevel(nice_team_new_level);
                if (remainTE >= needTeamExp)//剩余的经验还可以再升级
                {
                    DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(needTeamExp);
                    DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);
                    toAddSmallTeamExpByGuaJi(remainTE - needTeamExp);//这里要传值 否则死循环
                    return;
                }
                else
                {
                    DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(remainTE);
                    DalmebexGameSaveManager.Static.setSmallTeamTotalValue(needTeamExp);

                    xdsjUiManager.Static.toBeginShow();
                }
            }
        }
        else//数据存储
        {
            DalmebexGameSaveManager.Static.setSmallTeamCurrentValue(cE + valueP);
        }
        smallTeamUi.Static.toRefreshLabel();
    }

    /// <summary>
    /// Raises the level by addLevel, clamped to SMALL_TEAM_MAX_LEVEL. For example, 248 plus 5 gives
    /// 250, and current and total then both become that level's need. Below the cap only the level
    /// and the total change and the current value is kept: 10 plus 3 sets level 13, with the total
    /// taken from getTeamLevelUpNeedExpByLevel(13). No UI is shown or refreshed here.
    /// </summary>
    public void xiaoDuiDengJiTiShengDuoShaoJi(int addLevel)
    {
        //小队经验最大上限设定
      int smallTeamLevel = DalmebexGameSaveManager.Static.getSmallTeamLevel()+addLevel;
        if (smallTeamLevel >= SMALL_TEAM_MAX_LEVEL)
        {
            smallTeamLevel = SMALL_TEAM_MAX_LEVEL;

            DalmebexGameSaveManager.Static.setSmallTeamLevel(smallTeamLevel);
            float teamExp = Static.getTeamLevelUpNeedExpByLevel(SMALL_TEAM_MAX_LEVEL);
            DalmebexGameSaveManager.Static.setSmallTeamCurrentValue( teamExp );
            DalmebexGameSaveManager.Static.setSmallTeamTotalValue( teamExp );
        }
        else
        {
            DalmebexGameSaveManager.Static.setSmallTeamLevel(smallTeamLevel);
            float teamExp =Static.getTeamLevelUpNeedExpByLevel(smallTeamLevel);  
            DalmebexGameSaveManager.Static.setSmallTeamTotalValue(teamExp);
        }
    }
    //用于强制让小队变化 经验倍增器使用
    public void toForceLevelUpSmallTeamLevel(int level)
    {
        xiaoDuiDengJiTiShengDuoShaoJi(level);
    }


    /// <summary>
    ///小队升级表记录 保护值
    /// </summary>
    public class TeamLevelUp
    {

        /**等级*/
        public int level;
        /**相应的升级经验*/
        public float needExp;
    }
}
