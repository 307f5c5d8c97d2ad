/*
 * Start stores the instance in Static. The three hero movie methods have empty bodies and do
 * nothing when called.
 */
using UnityEngine;

public class GameMovieManager : MonoBehaviour {
		//---------------------------------------
		public static GameMovieManager Static;
		//---------------------------------------
		private void Start(){
				Static=this;
		}
		//---------------------------------------
		public void toPlayMovieHero11(){
				
		}
		public void toPlayMovieHero12(){
				
		}
		public void toPlayMovieHero15(){
				
		}
}
