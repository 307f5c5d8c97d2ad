/*
 * Main menu button handlers. Most only print their name. The battle button loads the
 * "zhuzhuXiaDemo" scene asynchronously.
 */
using UnityEngine;

public class mainMenuSetting : MonoBehaviour
{

		/// <summary>
		/// Latches to true on the first battle click and is never reset in this class, so later
		/// clicks start no second scene load.
		/// </summary>
		public bool isClckedZhandou = false;

		public void huodongButtonClick ()
		{
				print ("mainMenuSetting huodongButtonClick() ");
		}

		public void beibaoButtonClick ()
		{
				print ("mainMenuSetting beibaoButtonClick() ");
		}

		public void renwuButtonClick ()
		{
				print ("mainMenuSetting renwuButtonClick() ");
		}

		public void shangdianButtonClick ()
		{
				print ("mainMenuSetting shangdianButtonClick() ");
		}

		public void guajiButtonClick ()
		{
				print ("mainMenuSetting guajiButtonClick() ");
				
		}


		public void bianshenButtonClick ()
		{
				print ("mainMenuSetting bianshenButtonClick() ");
				
				
		}

		public void zhenxingButtonClick ()
		{
				print ("mainMenuSetting zhenxingButtonClick() ");
				
				
		}
		public void wulingButtonClick ()
		{
				print ("mainMenuSetting wulingButtonClick() ");
				
				
		}

		public void zhandouButtonClick ()
		{
				// Without this guard, repeated clicks during the async load would queue extra
				// loads of the same scene.
				if (isClckedZhandou)
						return;
		
				isClckedZhandou = true;
		
				print ("mainMenuSetting zhandouButtonClick() ");
		
				Application.LoadLevelAsync ("zhuzhuXiaDemo");
		}
	
		public void zuoyiButtonClick ()
		{
				print ("mainMenuSetting zuoyiButtonClick() ");
				
				
		}
	
		public void yuoyiButtonClick ()
		{
				print ("mainMenuSetting yuoyiButtonClick() ");
				
				
		}


}
