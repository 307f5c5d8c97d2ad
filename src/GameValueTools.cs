/*
 * Holds the game's number formulas: enemy coin and experience drops, sell prices, upgrade costs,
 * hero and equipment stats, team bonuses, skill timings, combat power and a compact coin label.
 * Many stats use the curve n(n+1)/2 over 125250, which reaches 1 at n = 500 since 500·501/2 =
 * 125250. Percent stats come as a _PercentValue form and a display form multiplied by n·1000.
 * Progress is read from DalmebexGameSaveManager.Static and equipment tiers from
 * GameEquipIconShowTools.Static, so both must be set before these methods run.
 */
using UnityEngine;

public class GameValueTools : MonoBehaviour {
		//-------------------------------------------
		public const int ID_ZHU_ZHU_XIA=1;
		public const int ID_FEI_FEI=2;
		public const int ID_XIAO_DAI_DAI=5;
		public const int ID_TIE_QUAN_HU=11;
		public const int ID_HUO_YAN_HE=12;
		public const int ID_BING_FENG_LU=15;
		
		public static GameValueTools Static;
		//-------------------------------------------
		private void Start(){
				Static=this;
		}
		//=================================================================
		public float getEnemyDropGameCoin(int enemyLevel){
				// The stage multiplier uses integer division: stages up to 30 give 1, stages 31 to
				// 60 give (stage-1)/30 = 1 and so 1.5, and stage 61 gives 3. The bracket is the
				// geometric sum 1.0403 + 1.0403² + … + 1.0403^level plus 5, so level 0 gives 5 and
				// level 1 gives 6.0403.
				int currentStoryId=DalmebexGameSaveManager.Static.getCurrentStage();
				float z=1;
				if(currentStoryId<=30){
						z=1;
				}else{
						z=(currentStoryId-1)/30*1.5f;
				}
				return (1.0403f*(1-Mathf.Pow(1.0403f,enemyLevel))/-0.04030001f+5)*z;
		}
		/// <summary>
		/// Uses the same stage multiplier and curve as getEnemyDropGameCoin, so coin and experience
		/// drops are equal for the same level and stage.
		/// </summary>
		public float getEnemyDropExp(int enemyLevel){
				int currentStoryId=DalmebexGameSaveManager.Static.getCurrentStage();
				float z=1;
				if(currentStoryId<=30){
						z=1;
				}else{
						z=(currentStoryId-1)/30*1.5f;
				}
				return (1.0403f*(1-Mathf.Pow(1.0403f,enemyLevel))/-0.04030001f+5)*z;
		}
		/// <summary>
		/// Linear in star: star 1 sells for 5 and star 3 for 15. The other three slots use the same
		/// formula.
		/// </summary>
		public float getEquipWeponSell(int star){
				return 5+((star-1)*5);
		}
		public float getEquipClothesSell(int star){
				return 5+((star-1)*5);
		}
		public float getEquipWuLingSuoSell(int star){
				return 5+((star-1)*5);
		}
		public float getEquipShoesSell(int star){
				return 5+((star-1)*5);
		}
		/// <summary>
		/// Gets the hero weapon level up need strength stone.
		/// </summary>
		/// <returns>根据武器等级得到升级的强化石个数</returns>
		/// <param name="level">当前武器等级</param>
		public int getHeroWeaponLevelUpNeedStrengthStone(int level){
				// valueA rounds (log base 1.01 of level + level³/10000) down to whole hundreds and
				// adds 50. It then scales by min(level/20, 1) and by 1 + (level-1)/30·1.5, using
				// integer division. valueB grows by one every 12 levels up to 30. rateA is floored
				// to steps of 0.002 and never falls below 1. Level 1 gives valueA = (int)(50·0.05)
				// = 2, valueB = 1, valueC = 1 and rateA = 1, so the result is (2 + 1 + 12)/8
				// truncated to 1.
				float rateA_back=level/20f;
				if(rateA_back>1){
						rateA_back=1;
				}
				float valueA=(int)((((int)((Mathf.Log(level,1.01f)+(level*level*level)/10000f)/100))*100+50)*rateA_back*(1+(level-1)/30*1.5f));
				float valueB=(int)(level/12)+1;
				if(valueB>30){
						valueB=30;
				}
				float valueC=(valueA*0.1f)*valueB*5;
				float rateA=(int)(((level*level)/50000.0f+0.9f)/0.002f)*0.002f;
				if(rateA<1){
						rateA=1;
				}
				return (int)((valueA*rateA+valueC+12)/8);
		}
		/// <summary>
		/// Gets the hero clothes level up need strength stone.
		/// </summary>
		/// <returns>The hero clothes level up need strength stone.</returns>
		/// <param name="level">Level.</param>
		public int getHeroClothesLevelUpNeedStrengthStone(int level){
				return getHeroWeaponLevelUpNeedStrengthStone(level);
		}
		/// <summary>
		/// Gets the hero wu ling suo level up need strength stone.
		/// </summary>
		/// <returns>The hero wu ling suo level up need strength stone.</returns>
		/// <param name="level">Level.</param>
		public int getHeroWuLingSuoLevelUpNeedStrengthStone(int level){
				return getHeroWeaponLevelUpNeedStrengthStone(level);
		}
		/// <summary>
		/// Gets the hero shoes level up need strength stone.
		/// </summary>
		/// <returns>The hero shoes level up need strength stone.</returns>
		/// <param name="level">Level.</param>
		public int getHeroShoesLevelUpNeedStrengthStone(int level){
				return getHeroWeaponLevelUpNeedStrengthStone(level);
		}
		
		/// <summary>
		/// Gets the hero level up need game coin.
		/// </summary>
		/// <returns>The hero level up need game coin.</returns>
		/// <param name="level">Level.</param>
		public float getHeroLevelUpNeedGameCoin(int level){
				// Uses the same valueA as the stone cost, without the stage factor. rateB is
				// clamped to at least 1, so below level 20 it is always 1 (at level 19, 0.3 +
				// 19/50 = 0.68). It first exceeds 1 at level 72, where (int)(5184·0.01) = 51 gives
				// 1.002. rateC is the geometric sum used by the drop formulas. Level 1 gives (2 +
				// 50)·1·6.0403/3 ≈ 104.7.
				float rateA=level/20f;
				if(rateA>1f){
						rateA=1;
				}
				float valueA=(int)((((int)((Mathf.Log(level,1.01f)+(level*level*level)/10000f)/100))*100+50)*rateA);
				float rateB=1;
				if(level<20){
						rateB=0.3f+level/50f;
				}else{
						rateB=(int)(Mathf.Pow(level,2)*0.01f)*0.002f+0.9f;
				}
				if(rateB<1f){
						rateB=1;
				}
				float rateC=((1.0403f)*(1-Mathf.Pow(1.0403f,level))/-0.04030001f+5.0f);
				//浪费石英=((第几级*第几级*0.01向下取整)*0.002+0.9)
				
				return ((valueA+50)*rateB*rateC)/3.0f;
		}
		
		/// <summary>
		/// Gets the int string.
		/// </summary>
		/// <returns>The int string.</returns>
		/// <param name="valueP">Value p.</param>
		private string getIntString(float valueP){
				// Drops everything from the last '.' of the default float text, so 12.7 becomes
				// "12". Text without a '.' is returned unchanged.
				string result = ""+valueP;
				int s=result.LastIndexOf('.');
				if(s==-1){
						return result;
				}
				return result.Substring(0,s);
		}
		/// <summary>
		/// Gets the coin label string.
		/// </summary>
		/// <returns>The coin label string.</returns>
		/// <param name="valueP">Value p.</param>
		public string getCoinLabelString(float valueP){
				// Values below 10000 are truncated to an integer. Higher bands divide by 10^4,
				// 10^8, 10^12 or 10^16 and keep the text up to one digit after the '.', without
				// rounding. 123456 gives 12.3456, cut to "12.3万". 150000 gives "15" with no '.',
				// and x = Length-2 then keeps the whole text, giving "15万". Values from 10^20 up
				// fall through to the plain float text.
				if(valueP<10000){
						int z=(int)(valueP);
						return ""+z;
				}else if(valueP>=10000&&valueP<100000000){
						float f=valueP/10000f;
						
						string z=""+f;
						int x=z.LastIndexOf('.');
						if(x==-1){
								x=z.Length-2;
						}else{
								if(x+2>z.Length){
										x=z.Length-2;
								}
						}
						string d= z.Substring(0,(x+2));
						return d+"万";
				}else if(valueP>=100000000&&valueP<1000000000000){
						float f=valueP/100000000f;
						
						string z=""+f;
						int x=z.LastIndexOf('.');
						if(x==-1){
								x=z.Length-2;
						}else{
								if(x+2>z.Length){
										x=z.Length-2;
								}
						}
						string d= z.Substring(0,(x+2));
						return d+"亿";
				}else if(valueP>=1000000000000&&valueP<10000000000000000){
						float f=valueP/1000000000000f;
						
						string z=""+f;
						int x=z.LastIndexOf('.');
						if(x==-1){
								x=z.Length-2;
						}else{
								if(x+2>z.Length){
										x=z.Length-2;
								}
						}
						string d= z.Substring(0,(x+2));
						return d+"万亿";
				}else if(valueP>=10000000000000000&&valueP<100000000000000000000f){
						float f=valueP/10000000000000000f;
						
						string z=""+f;
						int x=z.LastIndexOf('.');
						if(x==-1){
								x=z.Length-2;
						}else{
								if(x+2>z.Length){
										x=z.Length-2;
								}
						}
						string d= z.Substring(0,(x+2));
						return d+"亿亿";
				}
				return ""+valueP;
		}
		//=================================================================================
		public bool getIsCanCreateEnemyDeadAni(){
				// Always false.
				return false;
		}
		
		/// <summary>
		/// Base times level(level+1)/2 over 125250, times a per-hero factor and 0.5. For example,
		/// ID_ZHU_ZHU_XIA at level 500 gives 505.3723·10000·1·0.25 ≈ 1,263,431. Ids without a case
		/// return 0.
		/// </summary>
		public float getHeroBasicAttack(int heroId,int level){
				float z=0;
				
				switch (heroId) {
				case ID_ZHU_ZHU_XIA:
						z= 505.3723f*10000*(level*(level+1)*0.5f/125250)*0.5f*0.5f;
						break;
				case ID_FEI_FEI:
						z= 442.2008f*10000*(level*(level+1)*0.5f/125250)*0.8f*0.5f;
						break;
				case ID_XIAO_DAI_DAI:
						z= 379.0292f*10000*(level*(level+1)*0.5f/125250)*0.5f*0.5f;
						break;
				case ID_TIE_QUAN_HU:
						z= 1554.4029f*10000*(level*(level+1)*0.5f/125250)*0.5f*0.5f;
						break;
				case ID_HUO_YAN_HE:
						z= 884.4016f*10000*(level*(level+1)*0.5f/125250)*0.8f*0.5f;
						break;
				case ID_BING_FENG_LU:
						z= 758.0585f*10000*(level*(level+1)*0.5f/125250)*0.6f*0.5f;
						break;
				}
				return z;
		}
		/// <summary>
		/// Same curve as getHeroBasicAttack, with per-hero HP factors and 6.6665 in place of the
		/// final 0.5. Unlisted ids return 0.
		/// </summary>
		public float getHeroBasicHp(int heroId,int level){
				float z=0;
				switch (heroId) {
				case ID_ZHU_ZHU_XIA:
						z= 505.3723f*10000*(level*(level+1)*0.5f/125250)*0.5f*6.6665f;
						break;
				case ID_FEI_FEI:
						z= 442.2008f*10000*(level*(level+1)*0.5f/125250)*0.2f*6.6665f;
						break;
				case ID_XIAO_DAI_DAI:
						z= 379.0292f*10000*(level*(level+1)*0.5f/125250)*0.5f*6.6665f;
						break;
				case ID_TIE_QUAN_HU:
						z= 1554.4029f*10000*(level*(level+1)*0.5f/125250)*0.5f*6.6665f;
						break;
				case ID_HUO_YAN_HE:
						z= 884.4016f*10000*(level*(level+1)*0.5f/125250)*0.2f*6.6665f;
						break;
				case ID_BING_FENG_LU:
						z= 758.0585f*10000*(level*(level+1)*0.5f/125250)*0.4f*6.6665f;
						break;
				}
				return z;
		}
		/// <summary>
		/// The result depends on level only. It equals getHeroBasicGongJiSuDu_PercentValue
		/// multiplied by level·1000.
		/// </summary>
		public float getHeroBasicGongJiSuDu(int heroId,int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.2f*0.3f+0.14f*level/500)*level*1000f;
		}
		/// <summary>
		/// Same shape as attack speed, with factors 0.12 and 0.084, and it likewise depends on
		/// level only.
		/// </summary>
		public float getHeroBasicBaoJiLv(int heroId,int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.12f*0.3f+0.084f*level/500)*level*1000f;
		}
		//武器
		public float getEquipWeaponValueByStar(int star){
				// Star maps to curve point n = 1 + (star-1)·10, and orange-tier stars (multiples
				// of 5) add 25. Star 1 gives n = 1 and 3646265/125250·0.25 + 4 ≈ 11.3. Star 5
				// gives n = 66, and 66·67/2 = 2211 leads to ≈ 16096.
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return (3.646265E+06f*(
								(1+(star-1)*10+25)*(2+(star-1)*10+25)*0.5f/125250.0f)*0.25f)+4;
				}
				return (3.646265E+06f*(
						(1+(star-1)*10)*(2+(star-1)*10)*0.5f/125250.0f)*0.25f)+4;
		}
		/// <summary>
		/// Level is used directly on the curve: level 500 gives 2734699·0.25 ≈ 683,675.
		/// </summary>
		public float getEquipWeaponValueByLevel(int level){
				return (2.734699E+06f*(
						level*(1+level)*0.5f/125250.0f)*0.25f);
		}
		
		
		
		//衣服
		public float getEquipClothesValueByStar(int star){
				// Same star-to-n mapping as the weapon, scaled by 0.5·6.66665 and without the +4.
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return (3.646265E+06f*(
								(1+(star-1)*10+25)*(2+(star-1)*10+25)*0.5f/125250.0f)*0.5f*6.66665f);
				}
				return (3.646265E+06f*(
						(1+(star-1)*10)*(2+(star-1)*10)*0.5f/125250.0f)*0.5f*6.66665f);
		}
		public float getEquipClothesValueByLevel(int level){
				return (2.734699E+06f*(
						level*(1+level)*0.5f/125250.0f)*0.5f*6.66665f);
		}
		
		
		
		//护身符
		public float getEquipWuLingSuoValueByStar(int star){
				// The percent part is (log base 1.01 of n + 600)/1224·0.3 + 0.7n/500, using the
				// weapon's star-to-n mapping. This form multiplies it by n·1000.
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return ((Mathf.Log(1+(star-1)*10+25,1.01f)+600)/1224*0.3f+0.7f*(1+(star-1)*10+25)/500)*((1+(star-1)*10+25)*1000);
				}
				return ((Mathf.Log(1+(star-1)*10,1.01f)+600)/1224*0.3f+0.7f*(1+(star-1)*10)/500)*((1+(star-1)*10)*1000);
		}
		/// <summary>
		/// The same expression without the n·1000 factor. These percent forms feed the multiplier
		/// in getHeroTotalZhanDouLi.
		/// </summary>
		public float getEquipWuLingSuoValueByStar_PercentValue(int star){
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return ((Mathf.Log(1+(star-1)*10+25,1.01f)+600)/1224*0.3f+0.7f*(1+(star-1)*10+25)/500);
				}
				return ((Mathf.Log(1+(star-1)*10,1.01f)+600)/1224*0.3f+0.7f*(1+(star-1)*10)/500);
		}
		/// <summary>
		/// Level is used as n directly, with factors 0.75·0.3 and 0.525.
		/// </summary>
		public float getEquipWuLingSuoValueByLevel(int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.75f*0.3f+0.525f*level/500)*(level*1000);
		}
		public float getEquipWuLingSuoValueByLevel_PercentValue(int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.75f*0.3f+0.525f*level/500);
		}
		
		
		
		//鞋子
		public float getEquipShoesValueByStar(int star){
				// Same structure as the WuLingSuo star value, with factors 0.43·0.3 and 0.301.
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return ((Mathf.Log(1+(star-1)*10+25,1.01f)+600)/1224*0.43f*0.3f+0.301f*(1+(star-1)*10+25)/500)*((1+(star-1)*10+25)*1000);
				}
				return ((Mathf.Log(1+(star-1)*10,1.01f)+600)/1224*0.43f*0.3f+0.301f*(1+(star-1)*10)/500)*((1+(star-1)*10)*1000);
		}
		public float getEquipShoesValueByStar_PercentValue(int star){
				int color=GameEquipIconShowTools.Static.getEquipColorByLevel(star);
				if(color==GameEquipIconShowTools.Color_orange){
						return ((Mathf.Log(1+(star-1)*10+25,1.01f)+600)/1224*0.43f*0.3f+0.301f*(1+(star-1)*10+25)/500);
				}
				return ((Mathf.Log(1+(star-1)*10,1.01f)+600)/1224*0.43f*0.3f+0.301f*(1+(star-1)*10)/500);
		}
		public float getEquipShoesValueByLevel(int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.32f*0.3f+0.22399999f*level/500)*(level*1000);
		}
		public float getEquipShoesValueByLevel_PercentValue(int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.32f*0.3f+0.22399999f*level/500);
		}
		
		//英雄使用
		public float getHeroBasicGongJiSuDu_PercentValue(int heroId,int level){
				return ((Mathf.Log(level,1.01f)+600)/1224*0.2f*0.3f+0.14f*level/500);
		}
		public float getHeroBasicBaoJiLv_PercentValue(int heroId,int level){
				return ((Mathf.Log(level,1.01f)+600) /1224*0.12f*0.3f+0.084f*level/500);
		}
		
		/// <summary>
		/// Combat power has two parts. The HP part (hero HP, clothes by star and level, team HP) is
		/// divided by 6.66667 and multiplied by 10. The attack part (hero attack, weapon by star
		/// and level, team attack) is multiplied by 20 and then by a multiplier. The multiplier is
		/// 1 plus each crit and attack-speed percent from hero, shoes, WuLingSuo and team, plus the
		/// three skill levels weighted 0.04, 0.167 and 0.03.
		/// </summary>
		public float getHeroTotalZhanDouLi(int heroId){
				int heroLevel=DalmebexGameSaveManager.Static.getHeroLevel(heroId);
				int weaponLevel=DalmebexGameSaveManager.Static.getHeroWeaponLevel(heroId);
				int weaponStar=DalmebexGameSaveManager.Static.getHeroWeaponStar(heroId);
				int clothLevel=DalmebexGameSaveManager.Static.getHeroClothesLevel(heroId);
				int clothStar=DalmebexGameSaveManager.Static.getHeroClothesStar(heroId);
				
				
				int heroWuLingSuoLevel=DalmebexGameSaveManager.Static.getHeroWuLingSuoLevel(heroId);
				int heroWuLingSuoStar=DalmebexGameSaveManager.Static.getHeroWuLingSuoStar(heroId);
				int heroShoesLevel=DalmebexGameSaveManager.Static.getHeroShoesLevel(heroId);
				int heroShoesStar=DalmebexGameSaveManager.Static.getHeroShoesStar(heroId);
				//小队
				int teamLevel=DalmebexGameSaveManager.Static.getSmallTeamLevel();
				
				int weaponSkill1=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,1);//主
				int weaponSkill2=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,3);//小
				int weaponSkill3=DalmebexGameSaveManager.Static.getHeroSkillLevel(heroId,2);//暴
				
				float zhanDouLiXueLiang=(getHeroBasicHp(heroId,heroLevel)
						+getEquipClothesValueByStar(clothStar)
						+getEquipClothesValueByLevel(clothLevel)
						+getSmallTeamXueLiang_gamePlaying(teamLevel))
						/6.66667f*10;
				
				float zhanDouLiGongJi=getHeroBasicAttack(heroId,heroLevel)
						+getEquipWeaponValueByStar(weaponStar)
						+getEquipWeaponValueByLevel(weaponLevel)
						+getSmallTeamGongJiLi_gamePlaying(teamLevel);
				
				float zhanDouLiExtraPower=1
						+getHeroBasicBaoJiLv_PercentValue(heroId,heroLevel)
						+getEquipShoesValueByStar_PercentValue(heroShoesStar)
						+getEquipShoesValueByLevel_PercentValue(heroShoesLevel)
						+getSmallTeamBaoJi_gamePlaying(teamLevel)
						
						+getHeroBasicGongJiSuDu_PercentValue(heroId,heroLevel)
						+getEquipWuLingSuoValueByStar_PercentValue(heroWuLingSuoStar)
						+getEquipWuLingSuoValueByLevel_PercentValue(heroWuLingSuoLevel)
						+getSmallTeamGongSu_gamePlaying(teamLevel)
						
						+(weaponSkill1)*0.04f
						+(weaponSkill2)*0.167f
						+(weaponSkill3)*0.03f;
				// Dividing by 0.5 and then multiplying by 10 applies a factor of 20 to attack.
				float zhanDouLi1=zhanDouLiGongJi/0.5f*10;
				zhanDouLi1=zhanDouLi1*zhanDouLiExtraPower;
				
				float z=zhanDouLiXueLiang+zhanDouLi1;
				return z;
		}
		
		
		/// <summary>
		/// A separate combat-power sum built from many terms. Weapon and clothes star and level
		/// curves use bases 383587.1 and 2734699 times 5, and hero attack and HP come from the
		/// private helpers. Speed and crit terms scale the weapon curves plus base attack by summed
		/// percents. The team terms follow, and team speed and crit scale total attack, times 10.
		/// </summary>
		public float getHeroTotalZhanDouLiOld(int heroId){
				int heroLevel=DalmebexGameSaveManager.Static.getHeroLevel(heroId);
				int weaponLevel=DalmebexGameSaveManager.Static.getHeroWeaponLevel(heroId);
				int weaponStar=DalmebexGameSaveManager.Static.getHeroWeaponStar(heroId);
				int clothLevel=DalmebexGameSaveManager.Static.getHeroClothesLevel(heroId);
				int clothStar=DalmebexGameSaveManager.Static.getHeroClothesStar(heroId);
				
				
				int heroWuLingSuoLevel=DalmebexGameSaveManager.Static.getHeroWuLingSuoLevel(heroId);
				int heroWuLingSuoStar=DalmebexGameSaveManager.Static.getHeroWuLingSuoStar(heroId);
				int heroShoesLevel=DalmebexGameSaveManager.Static.getHeroShoesLevel(heroId);
				int heroShoesStar=DalmebexGameSaveManager.Static.getHeroShoesStar(heroId);
				
				
				float heroStarZhanDouLi=383587.1f*((1+(weaponStar-1)*10)*(2+(weaponStar-1)*10)*0.5f/125250.0f)*0.5f*10;
				float heroLevelZhanDouLi=2.734699E+06f*(weaponLevel*(1+weaponLevel)*0.5f/125250.0f)*0.5f*10;
				
				float clothStarZhanDouLi=383587.1f*((1+(clothStar-1)*10)*(2+(clothStar-1)*10)*0.5f/125250.0f)*0.5f*10;
				float clothLevelZhanDouLi=2.734699E+06f*(clothLevel*(1+clothLevel)*0.5f/125250.0f)*0.5f*10;
				float heroWuLingSuoStarPer=getEquipWuLingSuoValueByStar_PercentValue(heroWuLingSuoStar);
				float heroWuLingSuoLevelPer=getEquipWuLingSuoValueByLevel_PercentValue(heroWuLingSuoLevel);
				float heroShoesStarPer=getEquipShoesValueByStar_PercentValue(heroShoesStar);
				float heroShoesLevelPer=getEquipShoesValueByLevel_PercentValue(heroShoesLevel);
				
				float heroGongJiSuDuPer=getHeroBasicGongJiSuDu_PercentValue(heroId,heroLevel);
				float heroBaoJiLvPer=getHeroBasicBaoJiLv_PercentValue(heroId,heroLevel);
				
				float heroBasicGongJi=getHeroGongJiZhanDouLi(heroId,heroLevel);
				float heroBasicXueLiang=getHeroXueLiangZhanDouLi(heroId,heroLevel);
				
				float gongJiSuDuZhanDouLi=(heroStarZhanDouLi+heroLevelZhanDouLi+heroBasicGongJi)*
						(heroGongJiSuDuPer+heroWuLingSuoStarPer+heroWuLingSuoLevelPer);
				
				float baoJiZhanDouLi=(heroStarZhanDouLi+heroLevelZhanDouLi+heroBasicGongJi)*
						(heroBaoJiLvPer+heroShoesStarPer+heroShoesLevelPer);
				
				int teamLevel=DalmebexGameSaveManager.Static.getSmallTeamLevel();
				// The team curve divides by 31375 = 250·251/2, so its fraction reaches 1 at team
				// level 250. The attack and HP terms share the same value.
				float teamGongJiLi=210000*teamLevel*(1+teamLevel)*0.5f/31375*0.5f*10;;
				float teamXueLiang=210000*teamLevel*(1+teamLevel)*0.5f/31375*0.5f*10;
				//英雄总力量
				float heroGongJiLi=getEquipWeaponValueByStar(weaponStar)+getEquipWeaponValueByLevel(weaponLevel)
						+teamGongJiLi+getHeroBasicAttack(heroId,heroLevel);
				
				float teamGongSuZhanDouLi=heroGongJiLi*getSmallTeamGongSu_gamePlaying(teamLevel)*10;
				float teamBaoJiZhanDouLi=heroGongJiLi*getSmallTeamBaoJi_gamePlaying(teamLevel)*10;
				
				return heroBasicGongJi+heroBasicXueLiang+heroStarZhanDouLi+heroLevelZhanDouLi+
						clothStarZhanDouLi+clothLevelZhanDouLi+
						gongJiSuDuZhanDouLi+baoJiZhanDouLi+
						teamGongJiLi+teamXueLiang+
						teamGongSuZhanDouLi + teamBaoJiZhanDouLi;
		}
		/// <summary>
		/// Per-hero HP weights times 10. Any id outside the six constants logs an error and returns
		/// 0.
		/// </summary>
		private float getHeroXueLiangZhanDouLi(int heroId,int level){
				if(heroId==ID_ZHU_ZHU_XIA){
						return (505.3723f*10000*(level*(level+1)*0.5f/125250)*0.5f)*10;
				}else if(heroId==ID_FEI_FEI){
						return (442.2008f*10000*(level*(level+1)*0.5f/125250)*0.2f)*10;
				}else if(heroId==ID_XIAO_DAI_DAI){
						return (379.0292f*10000*(level*(level+1)*0.5f/125250)*0.5f)*10;
				}else if(heroId==ID_TIE_QUAN_HU){
						return (1554.4029f*10000*(level*(level+1)*0.5f/125250)*0.5f)*10;
				}else if(heroId==ID_HUO_YAN_HE){
						return (884.4016f*10000*(level*(level+1)*0.5f/125250)*0.8f)*10;
				}else if(heroId==ID_BING_FENG_LU){
						return (758.0585f*10000*(level*(level+1)*0.5f/125250)*0.4f)*10;
				}
				Debug.LogError("getHeroXueLiangZhanDouLi() wrong ! heroId:"+heroId);
				return 0;
		}
		
		/// <summary>
		/// 5.053723E+06 equals 505.3723·10000, the base used for ID_ZHU_ZHU_XIA elsewhere. The
		/// ID_HUO_YAN_HE branch is truncated to an int.
		/// </summary>
		private float getHeroGongJiZhanDouLi(int heroId,int level){
				if(heroId==ID_ZHU_ZHU_XIA){
						return 5.053723E+06f*(level*(level+1)*0.5f/125250)*0.5f*10;
				}else if(heroId==ID_FEI_FEI){
						return 442.2008f*10000*(level*(level+1)*0.5f/125250)*0.8f*10;
				}else if(heroId==ID_XIAO_DAI_DAI){
						return 379.0292f*10000*(level*(level+1)*0.5f/125250)*0.5f*10;
				}else if(heroId==ID_TIE_QUAN_HU){
						return 1554.4029f*10000*(level*(level+1)*0.5f/125250)*0.5f*10;
				}else if(heroId==ID_HUO_YAN_HE){
						return (int)(884.4016f*10000*(level*(level+1)*0.5f/125250)*0.2f*10);
				}else if(heroId==ID_BING_FENG_LU){
						return 758.0585f*10000*(level*(level+1)*0.5f/125250)*0.6f*10;
				}
				Debug.LogError("getHeroGongJiZhanDouLi() wrong ! heroId:"+heroId);
				return 0;
		}
		
		
		/// <summary>
		/// The _gamePlaying and _uiShow forms of team attack and HP are the same expression.
		/// </summary>
		public float getSmallTeamGongJiLi_gamePlaying(int level){
				return 210000f*level*(1+level)*0.5f/31375*0.25f;
		}
		public float getSmallTeamGongJiLi_uiShow(int level){
				return 210000f*level*(1+level)*0.5f/31375*0.25f;
		}
		public float getSmallTeamXueLiang_gamePlaying(int level){
				return 210000f*level*(1+level)*0.5f/31375*3.33337f;
		}
		public float getSmallTeamXueLiang_uiShow(int level){
				return 210000f*level*(1+level)*0.5f/31375*3.33337f;
		}
		/// <summary>
		/// Team percent: level 10 gives 0.1·10/500 = 0.002. The _uiShow form multiplies this by
		/// level·1000, giving 20.
		/// </summary>
		public float getSmallTeamGongSu_gamePlaying(int level){
				return 0.1f*level/500f;
		}
		public float getSmallTeamGongSu_uiShow(int level){
				return 0.1f*level/500f*level*1000f;	
		}
		public float getSmallTeamBaoJi_gamePlaying(int level){
				return 0.1f*level/500f;
		}
		public float getSmallTeamBaoJi_uiShow(int level){
				return 0.1f*level/500f*level*1000f;
		}
		//---------------------------------------------------------------------
		//技能CD时间数值
		public float getSpAttackNeedTime(int heroId,int skillLevel){
				// Fixed at 6 for every hero and skill level. getAngerFullNeedTime likewise returns
				// 40.
				return 6;
		}
		public float getAngerFullNeedTime(int heroId,int skillLevel){
				return 40;
		}
		//---------------------------------------------------------------------
		//技能数值
		public float getTeShuJiPowerRate(int heroId,int skillLevel){
				// Linear in skill level: level 1 gives 7 and level 11 gives 8.2.
				// getBigSkillPowerRate uses 25 plus 0.25 per level above 1.
				return 7+(skillLevel-1)*0.12f;
		}
		public float getBigSkillPowerRate(int heroId,int skillLevel){
				return 25+(skillLevel-1)*0.25f;
		}
		/// <summary>
		/// Gets the jump full need time.
		/// </summary>
		/// <returns>The jump full need time.</returns>
		/// <param name="heroId">Hero identifier.</param>
		/// <param name="skillLevel">Skill level.</param>
		public float getJumpFullNeedTime(int heroId,int skillLevel){
				// Level 1 gives 5, and level 101 gives 5 - 100·0.03 = 2.
				return 5-(skillLevel-1)*0.03f;
		}

		
		
		
		//=======================
		//排序战力	
		public float getEquipWeaponSortValue(int star){
				// Sort values come from the star formulas only, so items with equal star sort
				// equal regardless of level.
				return getEquipWeaponValueByStar(star);
		}
		public float getEquipClothesSortValue(int star){
				return getEquipClothesValueByStar(star);
		}
		public float getEquipWuLingSuoSortValue(int star){
				return getEquipWuLingSuoValueByStar(star);
		}
		public float getEquipShoesSortValue(int star){
				return getEquipShoesValueByStar(star);
		}
		
}
