using UnityEngine;

public class GameSmeltEquip {
    
    public int heroId;//原主人id
    /// <summary>
    /// 1 weapon, 2 clothes, 3 wuLingSuo, 4 shoes, as set in SmeltManager.
    /// </summary>
    public int type;//类型id
    public int star;//星级
    public string iconName;//显示图片名
    public int ownId;//本身id
    public string chineseName;//名字
    public float value;//衡量大小用的
}
