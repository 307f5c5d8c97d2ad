/*
 * Spawns a row of thorn bullets one at a time, each placed createLength further along bulletDir
 * than the last, under the gameEnemyBullet object, and destroys itself after createTotal spawns.
 * Timing only advances while the game is playing.
 */
using UnityEngine;

public class EnemyBulletThornCreaterLogic : MonoBehaviour
{
    public GameObject thornBullet;

    public Vector3 bulletDir;
    public float createLength;
    public float createTime;

    public float createTotal;
    private int currentCount;
    private float timeCount;
    private GameObject enemyBulletCreater;

    // Use this for initialization
    private void Start()
    {
        currentCount = 0;
        // Starting far above any createTime makes the first bullet appear on the first playing
        // frame.
        timeCount = 999F;
        enemyBulletCreater = GameObject.Find("gameEnemyBullet");
    }

    // Update is called once per frame
    private void Update()
    {
        if (!GameStateManager.Static.getIsGamePlaying())
            return;

        // Pausing returns before this line, so the timer freezes rather than catching up.
        timeCount += Time.deltaTime;

        if (timeCount >= createTime)
        {
            timeCount = 0;
            toCreateBullet();
        }
    }

    //子弹创建
    private void toCreateBullet()
    {
        // The nth bullet (from 0) sits n*createLength along bulletDir from this object, e.g.
        // length 2 gives offsets 0, 2, 4.
        var posTemp = transform.position + bulletDir * createLength * currentCount;
        GameObject objTemp = Instantiate(thornBullet);
        objTemp.transform.position = posTemp;
        objTemp.transform.parent = enemyBulletCreater.transform;

        ++currentCount;
        // createTotal is a float compared with an int count, so a value of 3.5 yields four
        // bullets.
        if (currentCount >= createTotal)
            Destroy(this.gameObject);
    }
}
