using UnityEngine;

//敌人子弹信息
public class EnemyBulletInfo : MonoBehaviour
{
    /// <summary>
    /// Filled in by the creator scripts every time a pooled bullet is handed out.
    /// </summary>
    public float power;
    public int hitCount;
    public GameObject specialEffect;
    public int elementValue;

    // Use this for initialization
    private void Start()
    {
    }
}
