/*
 * Holds public per-bullet fields: power, hit count, effect object, element, hero id and crit flag.
 */
using UnityEngine;

public class PlayerBulletInfo : MonoBehaviour {

    public float power;
    public int hitCount;
    public GameObject specialEffect;
    public int elementValue;

    public int heroId = 0;

    public bool isCrit = false;

	// Use this for initialization
	void Start () {
	
	}
}
