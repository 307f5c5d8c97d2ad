/*
 * Maps an equipment level or star number to display data: star count, sprite names for star,
 * bottom and frame, a tier colour code with its label tint, and whether an effect is shown. Tiers
 * cycle with level % 5 (1 white, 2 green, 3 blue, 4 purple, 0 orange), and star counts cycle with
 * level % 25. Start stores the instance in Static, which other classes use to reach these methods.
 */
using UnityEngine;

public class GameEquipIconShowTools : MonoBehaviour {
		//---------------------------------------------------------
		public static GameEquipIconShowTools Static;
		
		public const int Color_White=1;
		public const int Color_green=2;
		public const int Color_blue=3;
		public const int Color_purple=4;
		public const int Color_orange=5;
		
		/// <summary>
		/// Label tints, one for each tier constant above.
		/// </summary>
		private Color ColorWhite=new Color(1,1,1);
		private Color ColorGreen=new Color(0.6313726f,0.827451f,0.03529412f);
		private Color ColorBlue=new Color(0.11764706f,0.87058824f,0.98039216f);
		private Color ColorPurple=new Color(0.972549f,0.28235295f,0.81960785f);
		private Color ColorOrange=new Color(0.9882353f,0.72156864f,0.003921569f);
		//---------------------------------------------------------
		private void Start(){
				Static=this;
		}
		//---------------------------------------------------------
		public int getStarNumberByLevel(int level){
				// Level 27 gives 27 % 25 = 2, which is one star. Remainders 21 to 24 give five
				// stars, and so do exact multiples of 25.
				int z=level%25;
				if(z==0){
						return 5;
				}else if(z<=5){
						return 1;
				}else if(z<=10){
						return 2;
				}else if(z<=15){
						return 3;
				}else if(z<=20){
						return 4;
				}else{
						return 5;
				}
		}
		
		/// <summary>
		/// Levels up to 25 use one star sprite, and higher levels use the other.
		/// </summary>
		public string getStarNameByLevel(int level){
				if(level<=25){
						return "sStar";
				}else{
						return "oStar";
				}
		}

		public string getBottomNameByLevel(int level){
				int z=level%5;
				if(z==1){
						return "w1";
				}else if(z==2){
						return "g1";
				}else if(z==3){
						return "b1";
				}else if(z==4){
						return "p1";
				}else{
						return "o1";
				}
		}
		/// <summary>
		/// Turns the tier code from getEquipColorByLevel into the matching Color field. Any other
		/// code falls back to white.
		/// </summary>
		public Color getLabelColorByLevel(int level){
				int z=getEquipColorByLevel(level);
				if(z==3){
						return ColorBlue;
				}else if(z==2){
						return ColorGreen;
				}else if(z==4){
						return ColorPurple;
				}else if(z==5){
						return ColorOrange;
				}
				return ColorWhite;
		}
		public int getEquipColorByLevel(int level){
				int z=level%5;
				if(z==1){
						return GameEquipIconShowTools.Color_White;
				}else if(z==2){
						return GameEquipIconShowTools.Color_green;
				}else if(z==3){
						return GameEquipIconShowTools.Color_blue;
				}else if(z==4){
						return GameEquipIconShowTools.Color_purple;
				}else{
						return GameEquipIconShowTools.Color_orange;
				}
		}
		
		
		public string getFrameNameByLevel(int level){
				int z=level%5;
				if(z==1){
						return "w2";
				}else if(z==2){
						return "g2";
				}else if(z==3){
						return "b2";
				}else if(z==4){
						return "p2";
				}else{
						return "o2";
				}
		}
		/// <summary>
		/// True only on the orange tier, which is levels that are multiples of 5.
		/// </summary>
		public bool getIsHaveEffectByLevel(int level){
				int z=level%5;
				if(z==0){
						return true;
				}
				return false;
		}
}
