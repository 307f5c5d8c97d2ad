/*
 * Holds the scene's UI atlas references, set in the inspector, and hands them out through getters
 * on the Static instance. Awake assigns Static, so other scripts can use it from their Start. The
 * toTestSomething methods fill and trigger the reward panel and other popups with sample data.
 */
using UnityEngine;

public class DalmebexAtlasManager : MonoBehaviour
{
	public static DalmebexAtlasManager Static;

	[SerializeField]
	UIAtlas	publicAtlas 	= null;
	
	[SerializeField]
	UIAtlas	myFirstAtlas 	= null;
	
	[SerializeField]
	UIAtlas	bossDropAtlas 	= null;
	
	[SerializeField]
	UIAtlas	equipIconAtlas  = null;
	
	[SerializeField]
	UIAtlas	gamePassUiAtlas  = null;

	[SerializeField]
	UIAtlas  rewardAltas		= null;


	public GameObject fontA;


	void Awake()
	{
		Static = this;
	}

	public	void	toTestSomething()
	{
		RewardPanel.Static.toInitReward();

		// Eight sample small-team level-ups, indices 0 to 7, are queued between toInitReward and
		// toBeginShowReward.
		for(int i=0;i<8;i++)
		{
			RewardPanel.Static.toAddSmallTeamLevelUp(i);
		}

		RewardPanel.Static.toBeginShowReward();
	}

	public	void	toTestSomething2()
	{
		RewardPanel.Static.toInitReward();

		for(int i=0;i<3;i++)
		{
			RewardPanel.Static.toAddZhuangBei("equipment_1_1",10 + i, "棒棒糖");
		}
		
		RewardPanel.Static.toBeginShowReward();
	}

	public	void	toTestSomething3()
	{
		RandomBox.Static.toBeginShow();
	}

	public	void	toTestSomething4()
	{
		RewardManager.Static.toBuyFuHuoSucess();
	}

	public UIAtlas getPublicAtlas()
	{
		return publicAtlas;	
	}

	public UIAtlas getMyFirstAtlas()
	{
		return myFirstAtlas;	
	}

	public UIAtlas	getBossDropAtlas()
	{
		return bossDropAtlas;	
	}


	public UIAtlas	getEquipIconAtlas()
	{
		return equipIconAtlas;	
	}

	public UIAtlas	getGamePassUiAtlas()
	{
		return gamePassUiAtlas;	
	}

	public UIAtlas getRewardAtlas()
	{
		return rewardAltas;
	}
}
