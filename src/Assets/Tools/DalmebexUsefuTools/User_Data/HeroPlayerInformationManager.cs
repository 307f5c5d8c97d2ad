/*
 * Turns a hero's saved progress into combat stats. Each getter reads levels or stars from
 * DalmebexGameSaveManager and converts them to numbers through GameValueTools. Basic values depend
 * on the hero level alone. Each extra value adds three parts: one from an equipment star, one from
 * that equipment's level and one from the shared small-team level. The remaining getters return
 * fixed constants. Static is assigned in Start, so callers that run before that Start find no
 * instance.
 */
using UnityEngine;

public class HeroPlayerInformationManager : MonoBehaviour {

	public	static	HeroPlayerInformationManager	Static;


	void Start () {
	
		Static = this;
	}
	
	void Update () {
	
	}

	public float getHeroBasicTotalHp(int heroId)
	{
		int level = DalmebexGameSaveManager.Static.getHeroLevel(heroId);

		float result = GameValueTools.Static.getHeroBasicHp(heroId,level);

		return result;
	}


	public float getHeroBasicAttack(int heroId)
	{		
		int level = DalmebexGameSaveManager.Static.getHeroLevel(heroId);

		float result = GameValueTools.Static.getHeroBasicAttack(heroId,level);

		return result;
	}




	/// <summary>
	/// Weapon star, weapon level and small-team level each map to a separate bonus, and the three
	/// are added; bonuses of 5, 3 and 2 give 10.
	/// </summary>
	public float getHeroExtraAttack(int heroId)
	{
		int weaponStar  = DalmebexGameSaveManager.Static.getHeroWeaponStar(heroId);
		int weaponLevel = DalmebexGameSaveManager.Static.getHeroWeaponLevel(heroId);

		int smallTeamLevel = DalmebexGameSaveManager.Static.getSmallTeamLevel();

		float result1 	= GameValueTools.Static.getEquipWeaponValueByStar(weaponStar);
		float result2 	= GameValueTools.Static.getEquipWeaponValueByLevel(weaponLevel);

		float result3	= GameValueTools.Static.getSmallTeamGongJiLi_gamePlaying(smallTeamLevel);

		float result = result1 + result2 + result3;

		// A negative total means one of the three lookups returned a negative bonus. The inputs
		// and each part are logged so the source can be traced, and the sum is still returned
		// unchanged.
		if(result < 0)
		{
			Debug.LogError("star :" + weaponStar + " level:" + weaponLevel + " smallTemp:" + smallTeamLevel);
			Debug.LogError("A " + result1 + "");
			Debug.LogError("B " + result2 + "");
			Debug.LogError("C " + result3 + "");
		}

		return result;
	}

	/// <summary>
	/// Same three-part sum as attack, using clothes star and level plus the small team's HP bonus;
	/// unlike attack, a negative sum is returned without logging.
	/// </summary>
	public float getHeroExtraHp(int heroId)
	{
		int star  = DalmebexGameSaveManager.Static.getHeroClothesStar(heroId);
		int level = DalmebexGameSaveManager.Static.getHeroClothesLevel(heroId);
		
		int smallTeamLevel = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		
		float result1 	= GameValueTools.Static.getEquipClothesValueByStar(star);
		float result2 	= GameValueTools.Static.getEquipClothesValueByLevel(level);
		
		float result3	= GameValueTools.Static.getSmallTeamXueLiang_gamePlaying(smallTeamLevel);
		
		float result = result1 + result2 + result3;

		return result;
	}


	/// <summary>
	/// Attack animation speed bonus: WuLingSuo star and level give percent values, which are added
	/// to the small-team attack speed bonus.
	/// </summary>
	public float getAttackAnimatorSpeedExtraValue(int heroId)
	{
 		int star  = DalmebexGameSaveManager.Static.getHeroWuLingSuoStar(heroId);
		int level = DalmebexGameSaveManager.Static.getHeroWuLingSuoLevel(heroId);
		
		int smallTeamLevel = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		
		float result1 	= GameValueTools.Static.getEquipWuLingSuoValueByStar_PercentValue(star);
		float result2 	= GameValueTools.Static.getEquipWuLingSuoValueByLevel_PercentValue(level);
		
		float result3	= GameValueTools.Static.getSmallTeamGongSu_gamePlaying(smallTeamLevel);
		
		float result = result1 + result2 + result3;

		return result;
	}

	/// <summary>
	/// Crit bonus: shoes star and level percent values plus the small-team crit bonus.
	/// </summary>
	public float getCritExtraPercent(int heroId)
	{
		int star  = DalmebexGameSaveManager.Static.getHeroShoesStar(heroId);
		int level = DalmebexGameSaveManager.Static.getHeroShoesLevel(heroId);
		
		int smallTeamLevel = DalmebexGameSaveManager.Static.getSmallTeamLevel();
		
		float result1 	= GameValueTools.Static.getEquipShoesValueByStar_PercentValue(star);
		float result2 	= GameValueTools.Static.getEquipShoesValueByLevel_PercentValue(level);
		
		float result3	= GameValueTools.Static.getSmallTeamBaoJi_gamePlaying(smallTeamLevel);
		
		float result = result1 + result2 + result3;
		
		return result;
	}




	public	float	getAttackAnimatorSpeedBasicValue(int heroId)
	{
		int level = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		
		return GameValueTools.Static.getHeroBasicGongJiSuDu_PercentValue(heroId,level);	
	}



	public	float	getCritBasicPercent(int heroId)
	{
		int level = DalmebexGameSaveManager.Static.getHeroLevel(heroId);
		
		return GameValueTools.Static.getHeroBasicBaoJiLv_PercentValue(heroId,level);
	}



	/// <summary>
	/// From here down every getter returns a constant, so each hero id yields the same number and
	/// the heroId parameter is not read.
	/// </summary>
	public	float	getHeroSpAttackPowerRate()
	{
		return 7f;
	}

	public	float	getHeroBigSkillPowerRate()
	{
		return 30f;
	}


	public float getHeroAngerFullBasicNeedTime(int heroId)
	{
		return 40f;	
	}

	public float getSpAttackBasicNeedTime(int heroId)
	{
		return 6f;
	}

	public float getJumpBasicNeedTime(int heroId)
	{
		return 5f;
	}

	public float getCoinBasicValue(int heroId)
	{
		return 1;	
	}

	public float getWoundBasicPercent(int heroId)
	{
		return 1;	
	}

	public float getJumpCompleteBasicPercent(int heroId)
	{
		
		return 0;
	}

	public float getSpAttackDeleteBulletBasicPercent(int heroId)
	{
		return 0;
	}

}
