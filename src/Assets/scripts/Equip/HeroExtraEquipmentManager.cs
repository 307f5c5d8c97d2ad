/*
 * A Unity component that publishes itself through Static in Start, which stays null until then.
 * Each call to getHeroExtraEquipment builds and resets a new HeroExtraEquipment.
 */
using UnityEngine;

public class HeroExtraEquipmentManager : MonoBehaviour
{
	public static HeroExtraEquipmentManager Static;

	private void Start()
	{
		HeroExtraEquipmentManager.Static = this;
	}

	private void Update()
	{
	}

	public HeroExtraEquipment getHeroExtraEquipment(int heroId)
	{
		HeroExtraEquipment heroExtraEquipment = new HeroExtraEquipment();
		heroExtraEquipment.resetEquipEffect();
		return heroExtraEquipment;
	}
}
