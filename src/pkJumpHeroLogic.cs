/*
 * Passes trigger hits from matching bullets on to the linked pkHeroLogic as jump collisions.
 */
using UnityEngine;

public class pkJumpHeroLogic : MonoBehaviour
{
	private pkHeroLogic heroLogic = null;

	private string bulletTagString = "NULL";

	public void setPkJumpHeroBulletTagString(string nameP)
	{
		bulletTagString = nameP;
	}

	public void setPkHeroLogic(pkHeroLogic obj)
	{
		heroLogic = obj;
	}

	void OnTriggerEnter(Collider other)
	{
		// Substring match; heroLogic must already be set when a match happens.
		if(other.tag.Contains(bulletTagString))
		{
			heroLogic.toColliderJump(other);
		}
	}
}
