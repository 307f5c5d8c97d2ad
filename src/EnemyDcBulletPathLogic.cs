/*
 * Hides its object once more than destoryTime seconds of playing time pass, counting only while
 * the game plays, and resets the counter for reuse.
 */
using UnityEngine;

public class EnemyDcBulletPathLogic : MonoBehaviour
{

    private float timeCount;

    public float destoryTime = 1;

    void Start()
    {
        timeCount = 0;
    }

    void Update()
    {
        if (!GameStateManager.Static.getIsGamePlaying())
        {
            return;
        }

        timeCount += Time.deltaTime;

        if (timeCount > destoryTime)
        {
            timeCount = 0;
            this.gameObject.SetActive(false);
        }

    }
}
