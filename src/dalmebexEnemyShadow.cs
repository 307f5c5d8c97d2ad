/*
 * Caches the second child in Awake, then each frame sets its world y to 0, keeping x and z.
 */
using UnityEngine;

//用来控制（敌人或玩家）的阴影的位置，保证阴影总是处在贴地的位置，不贴到其他模型上
public class dalmebexEnemyShadow : MonoBehaviour {

    private Transform gameB;

	void Start () {
	}

    void Awake()
    {
        gameB = transform.GetChild(1);
    }
	
	void Update () {
        gameB.transform.position = new Vector3(gameB.transform.position.x, 0.0f, gameB.transform.position.z);
	}
}
