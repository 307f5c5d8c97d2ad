/*
 * PkTeamManager calls the five setters once, right after creating a hero, then
 * toBeginStateWalkForward, then toBeginStateBattle, and reads the middle hero's position during
 * battle.
 */
using UnityEngine;

//PK英雄接口 PkTeamManager 通过它设置和控制本队英雄 (pkHeroLogic 实现)
public interface PkPlayerInterface
{
	Vector3 getPkPlayerPosition();
	void toBeginStateWalkForward();
	void toBeginStateBattle();
	void setPkTeam(PkCalculateTools.PkTeam team);
	void setPkSite(PkCalculateTools.PkSite site);
	void setOwnPkTeamManager(PkTeamManager obj);
	void setOppPkTeamManager(PkTeamManager obj);
	void setHeroId(int idValue);
}
