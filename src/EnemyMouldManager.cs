/*
 * Loads boss and enemy prefabs from Resources by fixed names and hands them out by name. The two
 * init methods each fill their list once; repeated calls return early. Each lookup walks its list
 * for an exact name match and logs an error with null when none is found. A lookup before the
 * matching init throws, because its list is still null.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyMouldManager : MonoBehaviour
{
    public static EnemyMouldManager Static;

    private List<EnemyMould> bossMouldList;
    private List<EnemyMould> enemyMouldList;

    void Start()
    {
        Static = this;
    }

    public void toInitBossMould()
    {
        // A non-null list means the bosses are already loaded, so the prefabs are only fetched
        // once.
        if (bossMouldList != null) return;

        bossMouldList = new List<EnemyMould>();
        addEnemyBoss("b010");
        addEnemyBoss("b020");
        addEnemyBoss("b021");
        addEnemyBoss("b022");

        addEnemyBoss("b030");
        addEnemyBoss("b040");
        addEnemyBoss("b050");
        addEnemyBoss("b060");

        addEnemyBoss("b070");
        addEnemyBoss("b080");
        addEnemyBoss("b090");
        addEnemyBoss("b100");

        addEnemyBoss("b110");
        addEnemyBoss("b120");
        addEnemyBoss("b130");
        addEnemyBoss("b140");

        addEnemyBoss("b150");
        addEnemyBoss("b160");
        addEnemyBoss("b170");
        addEnemyBoss("b180");

        addEnemyBoss("b190");
        addEnemyBoss("b200");
        addEnemyBoss("b210");
        addEnemyBoss("b220");

        addEnemyBoss("b230");
    }

    public void toInitEnemyMould()
    {
        if (enemyMouldList != null) return;

        enemyMouldList = new List<EnemyMould>();

        addEnemy("e010");
        addEnemy("e020");
        addEnemy("e021");
        addEnemy("e022");

        addEnemy("e030");
        addEnemy("e040");
        addEnemy("e050");
        addEnemy("e060");

        addEnemy("e070");
        addEnemy("e080");
        addEnemy("e090");
        addEnemy("e100");

        addEnemy("e110");
        addEnemy("e120");
        addEnemy("e130");
        addEnemy("e140");

        addEnemy("e150");
        addEnemy("e160");
        addEnemy("e170");
        addEnemy("e180");

        addEnemy("e190");
        addEnemy("e200");
        addEnemy("e210");
        addEnemy("e220");

        addEnemy("e230");
    }

    public void addEnemyBoss(string nameP)
    {
        var enemyMould = new EnemyMould();
        enemyMould.name = nameP;
        // A name with no matching resource still adds an entry, with a null mould.
        enemyMould.mould = Resources.Load("boss/" + nameP, typeof(GameObject)) as GameObject;
        bossMouldList.Add(enemyMould);
    }

    public GameObject getEnemyBossMould(string nameP)
    {
        foreach (var enemy in bossMouldList)
        {
            // A found entry with a null mould returns null without the error log.
            if (enemy.name.CompareTo(nameP) == 0)
            {
                return enemy.mould;
            }
        }
        Debug.LogError("getEnemyBossMould wrong! " + nameP);
        return null;
    }

    public void addEnemy(string nameP)
    {
        var enemyMould = new EnemyMould();
        enemyMould.name = nameP;
        // Regular enemies load from the enemy folder, so a name shared with a boss resolves to a
        // different prefab.
        enemyMould.mould = Resources.Load("enemy/" + nameP, typeof(GameObject)) as GameObject;
        enemyMouldList.Add(enemyMould);
    }

    public GameObject getEnemyMould(string nameP)
    {
        // The list is null until toInitEnemyMould runs, so calling this first throws.
        foreach (var enemy in enemyMouldList)
        {
            if (enemy.name.CompareTo(nameP) == 0)
            {
                return enemy.mould;
            }
        }
        Debug.LogError("getEnemyMould wrong! " + nameP);
        return null;
    }

    public class EnemyMould
    {
        public string name;
        public GameObject mould;
    }
}
