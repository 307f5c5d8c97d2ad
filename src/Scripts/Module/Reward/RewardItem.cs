/*
 * Drives one reward tile in an NGUI reward list. Awake binds the tile's sprites and labels by
 * fixed child order. Each public toInit method then fills the tile for one kind of reward.
 * Equipment rewards take their bottom, frame, name colour, star row and effect from
 * GameEquipIconShowTools. The other kinds use fixed sprite names, hide all five stars and close
 * the effect, so a reused tile shows nothing from its previous reward. While the effect is open,
 * Update steps a numbered sprite animation, and toShow, toHide and setLocalPosition let the owner
 * toggle and place the tile.
 */
using UnityEngine;

public class RewardItem : MonoBehaviour {

    enum RewardType {
        TYPE_ZHUANG_BEI,//装备
        TYPE_ZUAN_SHI,//钻石
        TYPE_QIANG_HUA_SHI,//强化石
        TYPE_JIN_BI,//金币
        TYPE_JI_NENG_SHI,//技能石
        TYPE_JIE_SUO_JUE_SE,//解锁角色
        TYPE_XIAO_DUI_SHENG_JI,//小队升级
        TYPE_JUE_SE_LEVEL_SHENG_JI,//角色升级
        TYPE_JUE_SE_EQUIP_SHENG_JI,//角色装备提升
    }

    /// <summary>
    /// Inspector slots for the tile's parts. Awake overwrites every one of them from the hierarchy,
    /// so references assigned in the Inspector do not survive.
    /// </summary>
    [SerializeField]
    UISprite bottom;
    [SerializeField]
    UISprite icon;
    [SerializeField]
    UISprite frame;
    [SerializeField]
    UILabel label;
    [SerializeField]
    UILabel equipNameLabel;


    /// <summary>
    /// The five stars are shown as a count from the left by toInitStar. Every non-equipment init
    /// hides all of them.
    /// </summary>
    [SerializeField]
    UISprite star1;
    [SerializeField]
    UISprite star2;
    [SerializeField]
    UISprite star3;
    [SerializeField]
    UISprite star4;
    [SerializeField]
    UISprite star5;

    /// <summary>
    /// Animated by setting spriteName to the frame number as text ("1", "2", …), so the atlas needs
    /// sprites with those names.
    /// </summary>
    [SerializeField]
    UISprite effectObj;
    /// <summary>
    /// Gates Update: the animation only advances while this is true.
    /// </summary>
    bool isEffectOpen = false;
    /// <summary>
    /// Progress toward the next frame, counted in frames rather than seconds: 1 means
    /// effectChangeTime has passed.
    /// </summary>
    float effectTimeCount;
    int effectIndex;
    /// <summary>
    /// Frames run from 1 to effectIndexMax and then wrap, so with 7 frames of 0.1 s one loop takes
    /// 0.7 s.
    /// </summary>
    int effectIndexMax = 7;
    float effectChangeTime = 0.1f;

    /// <summary>
    /// Depends on the prefab's child order: 0 icon, 1 frame, 2 count label, 3 equipment name label,
    /// 4 to 8 the stars, 9 the effect. The root carries the bottom sprite. An index past the last
    /// child throws, and a child lacking the component leaves the field null for every later init.
    /// </summary>
    void Awake () {
        bottom = this.gameObject.transform.GetComponent<UISprite>();
        icon = this.gameObject.transform.GetChild(0).GetComponent<UISprite>();
        frame = this.gameObject.transform.GetChild(1).GetComponent<UISprite>();
        label = this.gameObject.transform.GetChild(2).GetComponent<UILabel>();
        equipNameLabel = this.gameObject.transform.GetChild(3).GetComponent<UILabel>();

        star1 = this.gameObject.transform.GetChild(4).GetComponent<UISprite>();
        star2 = this.gameObject.transform.GetChild(5).GetComponent<UISprite>();
        star3 = this.gameObject.transform.GetChild(6).GetComponent<UISprite>();
        star4 = this.gameObject.transform.GetChild(7).GetComponent<UISprite>();
        star5 = this.gameObject.transform.GetChild(8).GetComponent<UISprite>();

        effectObj = this.gameObject.transform.GetChild(9).GetComponent<UISprite>();
    }


    public void toTest () {
    }

    /// <summary>
    /// Restarts from frame 1 with zero progress and sets the sprite at once, so the first frame is
    /// visible before Update advances it.
    /// </summary>
    private void toOpenEffect () {
        isEffectOpen = true;
        effectObj.enabled = true;
        effectIndex = 1;
        effectTimeCount = 0;
        effectObj.spriteName = "" + effectIndex;
    }

    /// <summary>
    /// Only hides the sprite and stops Update's stepping. effectIndex is left as it was because
    /// toOpenEffect resets it anyway.
    /// </summary>
    private void toCloseEffect () {
        isEffectOpen = false;
        effectObj.enabled = false;
    }

    void Update () {
        if (isEffectOpen) {
            runEffectAnimation();
        }
    }

    /// <summary>
    /// Subtracts 1 instead of zeroing, so leftover time carries into the next frame. Example: 0.1 s
    /// frames and a 0.03 s deltaTime add 0.3 per call; on the fourth call progress reaches 1.2, the
    /// frame steps and 0.2 is kept. Only one frame steps per call, so after a long hitch progress
    /// stays above 1 and catches up over later calls.
    /// </summary>
    public void runEffectAnimation () {
        effectTimeCount += Time.deltaTime / effectChangeTime;
        if (effectTimeCount >= 1) {
            effectTimeCount--;
            effectIndex++;
            if (effectIndex > effectIndexMax) {
                effectIndex = 1;
            }
            effectObj.spriteName = "" + effectIndex;
        }
    }

    /// <summary>
    /// Shows a team level-up. The formatted valueP is wrapped in the "升…级" level text, and the name
    /// label is cleared. Stars and effect are turned off so nothing remains from an earlier
    /// equipment reward on this tile.
    /// </summary>
    public void toInitSmallTeamLevelUp (int valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getRewardAtlas();
        icon.spriteName = "levelUpTeam";
        frame.spriteName = "b2";
        label.text = "升" + GameValueTools.Static.getCoinLabelString(valueP) + "级";
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    /// <summary>
    /// Same layout as the team level-up, but with the exp icon from the reward atlas and the bare
    /// formatted amount.
    /// </summary>
    public void toInitExp (float valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getRewardAtlas();
        icon.spriteName = "exp";
        frame.spriteName = "b2";
        label.text = GameValueTools.Static.getCoinLabelString(valueP);
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    /// <summary>
    /// This and the next three amount tiles differ only in icon name. They draw from the equipment
    /// icon atlas, not the reward atlas.
    /// </summary>
    public void toInitJinBi (float valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getEquipIconAtlas();
        icon.spriteName = "jinBi";
        frame.spriteName = "b2";
        label.text = GameValueTools.Static.getCoinLabelString(valueP);
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    public void toInitZuanShi (float valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getEquipIconAtlas();
        icon.spriteName = "zuanShi";
        frame.spriteName = "b2";
        label.text = GameValueTools.Static.getCoinLabelString(valueP);
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    public void toInitQiangHuaShi (float valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getEquipIconAtlas();
        icon.spriteName = "qiangHuaShi";
        frame.spriteName = "b2";
        label.text = GameValueTools.Static.getCoinLabelString(valueP);
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    public void toInitJiNengShi (float valueP) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getEquipIconAtlas();
        icon.spriteName = "jiNengShi";
        frame.spriteName = "b2";
        label.text = GameValueTools.Static.getCoinLabelString(valueP);
        equipNameLabel.text = "";

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    /// <summary>
    /// Chooses a portrait and unlock text by hero id. Only ids 1, 2, 5, 11, 12 and 15 are handled.
    /// Any other id matches no case: the atlas has already switched to getMyFirstAtlas, but the
    /// icon name, label and name label keep whatever the previous reward set.
    /// </summary>
    public void toInitJieSuo (int heroId) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getMyFirstAtlas();
        frame.spriteName = "b2";
        switch (heroId) {
            case 1:
                icon.spriteName = "ProfileImage_10005";
                label.text = ("解锁猪猪侠");
                equipNameLabel.text = "";
                break;
            case 2:
                icon.spriteName = "ProfileImage_10003";
                label.text = ("解锁菲菲");
                equipNameLabel.text = "";
                break;
            case 5:
                icon.spriteName = "ProfileImage_10004";
                label.text = ("解锁小呆呆");
                equipNameLabel.text = "";
                break;
            case 11:
                icon.spriteName = "ProfileImage_10006";
                label.text = ("解锁铁拳虎");
                equipNameLabel.text = "";
                break;
            case 15:
                icon.spriteName = "ProfileImage_10007";
                label.text = ("解锁冰封鹿");
                equipNameLabel.text = "";
                break;
            case 12:
                icon.spriteName = "ProfileImage_10008";
                label.text = ("解锁火焰鹤");
                equipNameLabel.text = "";
                break;
        }

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }


    /// <summary>
    /// Icon name is "levelUp" plus the id as three digits (id 11 gives "levelUp011"), and the label
    /// shows levelUp in the level text. It covers the same six ids as toInitJieSuo, and an unknown
    /// id leaves the old icon and text in place.
    /// </summary>
    public void toInitPlayerLevelUp (int heroId, int levelUp) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getRewardAtlas();
        frame.spriteName = "b2";
        switch (heroId) {
            case 1:
                icon.spriteName = "levelUp001";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 2:
                icon.spriteName = "levelUp002";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 5:
                icon.spriteName = "levelUp005";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 11:
                icon.spriteName = "levelUp011";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 15:
                icon.spriteName = "levelUp015";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 12:
                icon.spriteName = "levelUp012";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
        }

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    /// <summary>
    /// Mirrors toInitPlayerLevelUp with "equipUp" icon names (id 5 gives "equipUp005"). The same
    /// six ids apply, and the same stale-content case occurs for any other id.
    /// </summary>
    public void toInitEquipLevelUp (int heroId, int levelUp) {
        bottom.spriteName = "b1";

        icon.atlas = DalmebexAtlasManager.Static.getRewardAtlas();
        frame.spriteName = "b2";
        switch (heroId) {
            case 1:
                icon.spriteName = "equipUp001";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 2:
                icon.spriteName = "equipUp002";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 5:
                icon.spriteName = "equipUp005";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 11:
                icon.spriteName = "equipUp011";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 15:
                icon.spriteName = "equipUp015";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
            case 12:
                icon.spriteName = "equipUp012";
                label.text = ("升" + levelUp + "级");
                equipNameLabel.text = "";
                break;
        }

        NGUITools.SetActive(star1.gameObject, false);
        NGUITools.SetActive(star2.gameObject, false);
        NGUITools.SetActive(star3.gameObject, false);
        NGUITools.SetActive(star4.gameObject, false);
        NGUITools.SetActive(star5.gameObject, false);

        toCloseEffect();
    }

    /// <summary>
    /// Every part of the look derives from the star level through GameEquipIconShowTools: star
    /// count, star sprite, whether the effect runs, bottom, frame and name colour. The count label
    /// is cleared so only equipName shows. Unlike the other inits, this one can turn stars on.
    /// </summary>
    public void toInitZhuangBei (string iconName, int star, string equipName) {
        icon.atlas = DalmebexAtlasManager.Static.getEquipIconAtlas();
        icon.spriteName = iconName;

        int starTemp = star;


        int starNumber = GameEquipIconShowTools.Static.getStarNumberByLevel(starTemp);
        string starName = GameEquipIconShowTools.Static.getStarNameByLevel(starTemp);
        bool isHaveEffect = GameEquipIconShowTools.Static.getIsHaveEffectByLevel(starTemp);

        // If the effect is already open, toOpenEffect restarts it from frame 1 rather than
        // continuing.
        if (isHaveEffect) {
            toOpenEffect();
        }
        else {
            toCloseEffect();
        }

        bottom.spriteName = GameEquipIconShowTools.Static.getBottomNameByLevel(starTemp);
        frame.spriteName = GameEquipIconShowTools.Static.getFrameNameByLevel(starTemp);
        label.text = "";
        equipNameLabel.text = equipName;

        // Both gradient ends get the same colour, which gives the name a flat tint instead of a
        // gradient.
        equipNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(starTemp);
        equipNameLabel.gradientBottom = GameEquipIconShowTools.Static.getLabelColorByLevel(starTemp);

        toInitStar(starNumber, starName);
    }

    /// <summary>
    /// Gives all five stars the same sprite, then activates the first star positions. A count of 0
    /// is treated as 5, so a level reporting zero stars shows a full row. Counts outside 0 to 5,
    /// such as 6 or -1, match no case and leave each star's active state from the tile's previous
    /// use.
    /// </summary>
    void toInitStar (int star, string nameP) {
        if (star == 0) star = 5;
        star1.spriteName = nameP;
        star2.spriteName = nameP;
        star3.spriteName = nameP;
        star4.spriteName = nameP;
        star5.spriteName = nameP;

        switch (star) {
            case 1:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, false);
                NGUITools.SetActive(star3.gameObject, false);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 2:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, false);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 3:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 4:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, true);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 5:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, true);
                NGUITools.SetActive(star5.gameObject, true);
                break;
        }
    }

    /// <summary>
    /// Deactivating the GameObject also stops Update, so the effect animation pauses while the tile
    /// is hidden and resumes where it was.
    /// </summary>
    public void toShow () {
        this.gameObject.SetActive(true);
    }

    public void toHide () {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// The position is relative to the tile's parent transform.
    /// </summary>
    public void setLocalPosition (Vector3 p) {
        this.gameObject.transform.localPosition = p;
    }
}
