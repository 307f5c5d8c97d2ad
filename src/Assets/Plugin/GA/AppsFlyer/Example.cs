/*
 * Draws two IMGUI buttons, StartLevel and FinishLevel, every frame; clicking either runs an empty
 * branch.
 */
using UnityEngine;

public class Example : MonoBehaviour
{
	void Start()
	{
	}


	private void OnGUI()
	{
		if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
		{
						
		}
		
		if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
		{
			
		} 
		     
    }
}
