/*
 * Supplies a fixed map length of 20 through a static method.
 */
using UnityEngine;

public class GameInformationA : MonoBehaviour
{
	public static float getOneMapLength()
	{
		return 20f;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
