/*
 * Pools 40 hit effects built from three prefabs chosen at random, all started inactive under this
 * object with particle playback at 1.2 speed; toCreateEffectHit hands them out round-robin,
 * activating the next one at a given point with a random rotation. Static is assigned in Start,
 * not Awake, so callers must wait until this Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

//打击特效生成
public class pkEffectCreator : MonoBehaviour
{
    public static pkEffectCreator Static;
    //特效打击
    public GameObject effectHit_Mould;
    public GameObject effectHit2_Mould;
    public GameObject effectHit3_Mould;
    int effectHit_index = 0;
    public List<GameObject> effectHit_List;

    //武器  衣服 帽子分别有不同的彩带
    public enum EquipType
    {
        WuQi = 1,
        YiFu = 2,
        MaoZi = 3
    }
    public EquipType et;
    public int etValue;//装备类型
    // Use this for initialization
    void Start()
    {
        Static = this;
        initEffect();

        et = EquipType.YiFu;//衣服 彩带
        // etValue holds the enum as an int, 2 for YiFu.
        etValue = (int)et;
    }
    void initEffect()
    {
        //effectHit
        effectHit_List = new List<GameObject>();
        int numPlayerP = 40;
        effectHit_index = 0;
        for (int i = 0; i < numPlayerP; i++)
        {
            GameObject go = null;
            // Integer Random.Range(0, 100) returns 0..99, so the first prefab gets 33 values, the
            // second 33 (33..65) and the third 34 (66..99).
            float f1 = UnityEngine.Random.Range(0, 100);
            if (f1 < 33)
            {
                go = (GameObject)GameObject.Instantiate(effectHit_Mould);
            }
            else if (f1 < 66)
            {
                go = (GameObject)GameObject.Instantiate(effectHit2_Mould);
            }
            else
            {
                go = (GameObject)GameObject.Instantiate(effectHit3_Mould);
            }
            ParticleSystem[] pss = go.GetComponentsInChildren<ParticleSystem>();
            for (int j = 0; j < pss.Length; j++)
            {
                pss[j].playbackSpeed = 1.2f;
            }
            go.transform.parent = this.gameObject.transform;
            effectHit_List.Add(go);
            go.SetActive(false);
        }

    }
    public void toCreateEffectHit(Vector3 position)
    {

        // The index moves before use, so the first call takes entry 1 and entry 0 comes last;
        // after entry 39 it wraps to 0, and once all 40 are out the oldest one is moved to the new
        // point in whatever state it is in.
        effectHit_index++;
        if (effectHit_index >= effectHit_List.Count)
        {
            effectHit_index = 0;
        }
        GameObject hit = effectHit_List[effectHit_index];
        hit.SetActive(true);
        hit.transform.position = position;
        hit.transform.parent = this.transform;
        // Each axis gets a whole-degree angle from -180 to 179.
        hit.transform.rotation = Quaternion.Euler(UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
