/*
 * Builds the battle map shortly after Start: it loads the map table, picks a random row between
 * mapIndexRandomMin and mapIndexRandomMax, and instantiates each block prefab that row lists from
 * Resources, parented to this object and spaced along z. stateBeginMapMoveLogic then shifts the
 * whole object, and with it every block, forward by a given offset.
 */
using UnityEngine;
using System.Globalization;

//战斗场景地图管理器
public class PkMapManager : MonoBehaviour
{
    public static PkMapManager Static;
    public const int STATE_NULL = 0;
    public const int STATE_BEGIN_MAP_MOVE = 1;
    private int currentState;
    private float mapMoveSpeed;
    //地图索引 多个地图
    [Range(1, 12)]
    public int mapIndexRandomMin = 1;
    [Range(1, 12)]
    public int mapIndexRandomMax = 12;
    [SerializeField]
    int mapIndex = 1;

    float oneMapLength = 20.0f;
    Vector3 firstBlockPosition = new Vector3(0, 0, 0);
    public void setMapMoveSpeed(float valueP)
    {
        mapMoveSpeed = valueP;
    }
    //初始化
    void Awake()
    {
        Static = this;
    }
    void Start()
    {
        currentState = STATE_NULL;
        base.Invoke("toTest", 0.01f);//因为需要PkMapCsvReader.toFirstReadPkMapCsv执行完
    }
    public void stateBeginMapMoveLogic(float offsetP)
    {
        // Adds offsetP world units along +z per call; any per-frame or speed scaling is left to
        // the caller.
        base.gameObject.transform.position += Vector3.forward * offsetP;
    }

    private void toTest()
    {
        //随机生成地块

        PkMapCsvReader.Static.toFirstReadPkMapCsv();
        // Integer Random.Range excludes its upper bound, so the +1 lets mapIndexRandomMax itself
        // be chosen; the defaults 1 and 12 yield any of 1..12.
        mapIndex = UnityEngine.Random.Range(mapIndexRandomMin, mapIndexRandomMax + 1);
        string strMap = PkMapCsvReader.Static.getMapStringByIndex(mapIndex);
        // A row holds a float z offset in its first field and, in its second, '#'-separated prefab
        // names looked up under Resources/map.
        string[] allStr = strMap.Split(',');
        float length = float.Parse(allStr[0], CultureInfo.InvariantCulture);
        string[] blockStr = allStr[1].Split('#');
        for (int i = 0, len = blockStr.Length; i < len; i++)
        {
            GameObject block = Resources.Load("map/" + blockStr[i], typeof(GameObject)) as GameObject;
            GameObject blockClone = (GameObject)GameObject.Instantiate(block);
            blockClone.transform.parent = this.transform;
            // Block i lands at z = i * 20 + length, e.g. a length of 5 gives blocks at 5, 25 and
            // 45.
            blockClone.transform.position = firstBlockPosition + new Vector3(0, 0, i * oneMapLength + length);
        }
    }

    public void toStateBeginMapMove()
    {
        currentState = STATE_BEGIN_MAP_MOVE;
    }
}
