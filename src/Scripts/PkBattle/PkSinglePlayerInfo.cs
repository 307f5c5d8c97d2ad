/// <summary>
/// Plain data for one hero: hero level, four equipment level/star pairs and three talent-tree
/// levels.
/// </summary>
public class PkSinglePlayerInfo
{
    public int heroId;//当前英雄ID
    public int heroLevel;//当前英雄等级

    //装备等级  因为没有服务器 所以相当于是 不同的男主 需要单独保存7件套
    public int weaponLevel;//当前英雄武器等级
    public int weaponStar;//当前英雄武器星级
    public int clothesLevel;//当前英雄衣服等级
    public int clothesStar;//当前英雄衣服星级
    public int wuLingSuoLevel;//当前英雄护身符等级
    public int wuLingSuoStar;//当前英雄护身符星级
    public int shoesLevel;//当前英雄鞋子等级
    public int shoesStar;//当前英雄鞋子星级
    public int skillShanBiTimeLevel;//当前英雄闪避增加时长 对应技能天赋树
    public int skillBiShaPowerLevel;//当前英雄必杀伤害加深 对应技能天赋树
    public int skillTeShuJiPowerLevel;//当前英雄特殊技伤害加深 对应技能天赋树
}
