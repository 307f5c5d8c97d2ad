/*
 * Spawns what an enemy drops where it dies: a gold coin, a strength stone and an experience
 * particle burst, each taken from a ten-object pool that Start builds, plus silver coins that are
 * created new for the older drop routine. The public drop methods work out values from the enemy
 * level and the current stage. They then hand each object to its GameGoldLogic component through
 * toCreate, setOwnType and setValue. Start must run before any drop call, because it sets Static
 * and creates the pool lists.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameGoldCreate : MonoBehaviour {
    /// <summary>
    /// Set in Start, so it is null until then, and a second instance's Start replaces it.
    /// </summary>
    public static GameGoldCreate Static;
    public GameObject gold_Mould;
    int gold_index;
    public List<GameObject> gold_List;

    public GameObject silver_Mould;

    public GameObject strengthStone_Mould;
    int strengthStone_index;
    public List<GameObject> strengthStone_List;


    public GameObject expEffect_Mould;
    int expEffect_index;
    public List<GameObject> expEffect_List;

    // Use this for initialization
    void Start () {
        Static = this;

        gold_List = new List<GameObject>();
        // Each pool holds ten objects. The eleventh request reuses the oldest one and
        // re-initialises it, even if it is still on screen.
        int num = 10;
        gold_index = 0;
        for (int i = 0; i < num; ++i)
        {
            GameObject temp = Instantiate(gold_Mould) as GameObject;
            // Pooled objects sit under this spawner and stay hidden until a drop claims them.
            temp.transform.parent = gameObject.transform;
            gold_List.Add(temp);
            temp.SetActive(false);
        }

        strengthStone_List = new List<GameObject>();
        num = 10;
        strengthStone_index = 0;
        for (int i = 0; i < num; ++i)
        {
            GameObject temp = Instantiate(strengthStone_Mould) as GameObject;
            temp.transform.parent = gameObject.transform;
            strengthStone_List.Add(temp);
            temp.SetActive(false);
        }

        expEffect_List = new List<GameObject>();
        num = 10;
        expEffect_index = 0;
        for (int i = 0; i < num; ++i)
        {
            GameObject temp = Instantiate(expEffect_Mould) as GameObject;
            temp.transform.parent = gameObject.transform;
            expEffect_List.Add(temp);
            temp.SetActive(false);
        }
    }	
	
    public void toCreateEnemyGold(Vector3 position, int enemyLevel)
    {
        gameNewSoundEffect.Static.toPlayGoldDown();
        // The whole coin value for this enemy level goes to a single gold piece (factor 1), where
        // the older routine splits it across several coins.
        float totalValue = GameValueTools.Static.getEnemyDropGameCoin(enemyLevel);

        float randomSpeedX = Random.Range(-0.8f, 0.8f);
        float randomSpeedY = Random.Range(7.5f, 8.5f);
        float randomSpeedZ = Random.Range(-0.2f, 0.2f);
        // Both bounds are ints, so the yaw is a whole number of degrees from 0 to 359.
        toCreateGold(position, new Vector3(0, Random.Range(0, 360), 0), randomSpeedX, randomSpeedY, randomSpeedZ, 0, totalValue * 1f);

        randomSpeedX = Random.Range(-0.8f, 0.8f);
        randomSpeedY = Random.Range(7.5f, 8.5f);
        randomSpeedZ = Random.Range(-0.2f, 0.2f);

        int currentPassIndex = DalmebexGameSaveManager.Static.getCurrentStage();
        float jewelMulripe = 1f;
        // Sets the multiplier passed as the stone's value. Stages up to 30 give 1. Beyond that,
        // integer division makes it step every 30 stages: stage 31 gives 30/30 = 1, so 1.5; stage
        // 60 gives 59/30 = 1, so 1.5; stage 61 gives 60/30 = 2, so 3.
        if (currentPassIndex <= 30)
        {
            jewelMulripe = 1f;
        }
        else
        {
            jewelMulripe = (currentPassIndex - 1) / 30 * 1.5f;
        }

        // The int overload returns 0 to 99, so each branch has a 50% chance. The stone lands 0.9
        // to 1.2 toward positive z or 0.6 to 0.9 toward negative z, with up to 0.9 of sideways
        // offset either way.
        int randomGenerateIndex = (int)Random.Range(0, 100);
        if (randomGenerateIndex < 50)
        {
            toCreateStrengthStone(position + new Vector3(Random.Range(-0.9f, 0.9f), 0, Random.Range(0.9f, 1.2f)), new Vector3(0, Random.Range(0, 360), 0), 0, 0, 0, 0, jewelMulripe);
        }
        else
        {
            toCreateStrengthStone(position + new Vector3(Random.Range(-0.9f, 0.9f), 0, Random.Range(-0.9f, -0.6f)), new Vector3(0, Random.Range(0, 360), 0), 0, 0, 0, 0, jewelMulripe);
        }

        // The experience burst always appears at a fixed height of 0.5 above the enemy's x and z.
        toCreateExpEffect(new Vector3(position.x, 0.5f, position.z));
    }

	/// <summary>
	/// Older drop split: three silver coins at 10% each with delays of 0, 0.05 and 0.1 s, plus one
	/// gold coin at 70%, so 100% of the total in all.
	/// </summary>
	public void toCreateEnemyGoldOld(Vector3 position, int enemyLevel)
    {
        float totalValue = GameValueTools.Static.getEnemyDropGameCoin(enemyLevel);

        for (int i = 0; i < 3; ++i)
        {
            float randomSpeedX = Random.Range(-0.8f, 0.8f);
            float randomSpeedY = Random.Range(7.5f, 8.5f);
            float randomSpeedZ = Random.Range(-0.2f, 0.2f);
            toCreateSilver(position, new Vector3(0, Random.Range(0, 360), 0),  randomSpeedX, randomSpeedY, randomSpeedZ, i * 0.05f, totalValue * 0.1f);
        }

        for (int i = 0; i < 1; ++i)
        {
            float randomSpeedX = Random.Range(-0.8f, 0.8f);
            float randomSpeedY = Random.Range(7.5f, 8.5f);
            float randomSpeedZ = Random.Range(-0.2f, 0.2f);
            toCreateGold(position, new Vector3(0, Random.Range(0, 360), 0), randomSpeedX, randomSpeedY, randomSpeedZ, i * 0.05f, totalValue * 0.7f);

            randomSpeedX = Random.Range(-0.8f, 0.8f);
            randomSpeedY = Random.Range(7.5f, 8.5f);
            randomSpeedZ = Random.Range(-0.2f, 0.2f);

            int currentPassIndex = DalmebexGameSaveManager.Static.getCurrentStage();
            float jewelMulripe = 1f;
            if (currentPassIndex <= 30)
            {
                jewelMulripe = 1f;
            }
            else
            {
                jewelMulripe = (currentPassIndex - 1) / 30 * 1.5f;
            }
            // The cast truncates the multiplier, so 1.5 becomes 1 and 3 stays 3.
            toCreateStrengthStone(position, new Vector3(0, Random.Range(0, 360), 0), randomSpeedX, randomSpeedY, randomSpeedZ, i * 0.05f, (int)(1 * jewelMulripe));
        }
        toCreateExpEffect(new Vector3(position.x, 0.5f, position.z));
    }

    void toCreateGold(Vector3 position, Vector3 eularAngle,  float speedX, float speedY, float speedZ, float delayTime, float coinValueP)
    {
        // The incoming speeds are overwritten with zero, so gold always starts motionless at the
        // given position, whatever speeds the caller passes.
        speedX = 0;
        speedY = 0;
        speedZ = 0;

        // The cursor advances before use. The first drop takes element 1, and element 0 is reached
        // only after the cursor wraps from 9 back to 0.
        gold_index++;
        if (gold_index >= gold_List.Count)
        {
            gold_index = 0;
        }
        GameObject temp = gold_List[gold_index];
        temp.SetActive(true);
        // Every gold prefab must carry GameGoldLogic. Its type and value are set after toCreate.
        GameGoldLogic tempScript = temp.GetComponent<GameGoldLogic>();
        tempScript.toCreate(position, eularAngle, speedX, speedY, speedZ, delayTime);
        tempScript.setOwnType(GameGoldLogic.TYPE_COIN);
        tempScript.setValue(coinValueP);
    }
    void toCreateSilver(Vector3 position, Vector3 eularAngle, float speedX, float speedY, float speedZ, float delayTime, float coinValueP)
    {
        // Creates a new instance on each call and parents it to this spawner. Nothing here returns
        // it to a pool.
        GameObject temp = Instantiate(silver_Mould) as GameObject;
        temp.transform.parent = transform;
        GameGoldLogic tempScript = temp.GetComponent<GameGoldLogic>();
        tempScript.toCreate(position, eularAngle, speedX, speedY, speedZ, delayTime);
        tempScript.setOwnType(GameGoldLogic.TYPE_COIN);
        tempScript.setValue(coinValueP);
    }

    /// <summary>
    /// Uses the same wrap-around cursor as gold, over the stone pool. Here coinValueP carries the
    /// stage multiplier, not coins.
    /// </summary>
    void toCreateStrengthStone(Vector3 position, Vector3 eularAngle, float speedX, float speedY, float speedZ, float delayTime, float coinValueP)
    {
        strengthStone_index++;
        if (strengthStone_index >= strengthStone_List.Count)
        {
            strengthStone_index = 0;
        }
        GameObject temp = strengthStone_List[strengthStone_index];
        temp.SetActive(true);
        GameGoldLogic tempScript = temp.GetComponent<GameGoldLogic>();
        tempScript.toCreate(position, eularAngle, speedX, speedY, speedZ, delayTime);
        tempScript.setOwnType(GameGoldLogic.TYPE_STRENGTH_STONE);
        tempScript.setValue(coinValueP);
    }

    void toCreateExpEffect(Vector3 position)
    {
        expEffect_index++;
        if (expEffect_index >= expEffect_List.Count)
        {
            expEffect_index = 0;
        }

        GameObject temp = expEffect_List[expEffect_index];
        temp.SetActive(true);
        ParticleSystem tempPar = temp.GetComponentInChildren<ParticleSystem>();
        // Stop then Play restarts the burst from the beginning even when a reused effect is still
        // playing. The position is set after Play in the same frame.
        tempPar.Stop();
        tempPar.Play();
        temp.transform.position = position;
    }
}
