/*
 * Holds process-wide game state in static fields, persists settings, flags and leaderboard entries
 * through PlayerPrefs, and offers helpers for finding UI children, wiring event listeners and
 * computing upgrade costs. Every member is static, so any caller shares the same role, scene,
 * channel and navigation flags for the life of the process, and none of the plain fields is saved.
 * Lookups like GetImage, GetText, GetButton, GetSlider and the name-based SetText all go through
 * GetGameObject, so a missing child is logged once there and comes back as null. Values stored in
 * PlayerPrefs survive restarts, keyed by fixed strings or by strings built from ids.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson; 
using UnityEngine.EventSystems;
public static class GameDateShare
{
    /// <summary>
    /// Starts at 1 rather than 0, so a reader before any setCurRoleID call gets role 1.
    /// </summary>
    public static int CurRoleID = 1;  //选择的角色id
    public static int CheckOutRedImgHeroID = 1;//到角色页面-红点-显示点击的英雄
    public static int SceneID;//当前选择场景
    //手机卡常量
    public static int phoneType_YIDONG = 1;
    public static int phoneType_LIANTONG = 2;
    public static int phoneType_DIANXIN = 3;
    /// <summary>
    /// Left at 0 until assigned, which matches none of the three phone type constants above.
    /// </summary>
    public static int cur_phoneType;
    public static bool isShowLibao;
    public static bool isToUI;//操作场景回酒吧ui
    public static bool isToUIBuyShenZhuang;//操作场景回酒吧ui并购买皮肤
    public static bool isToUIronglian;//操作场景回酒吧ui并装备强化
    public static bool isUIGuide;//是否是新手引导
    /// <summary>
    /// Returns true on the iPhone player and the macOS editor whatever the stored flag says; on any
    /// other platform it returns the value from setIsShowLibao, false by default.
    /// </summary>
    public static bool getIsShowLibao()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            return true;
        }

        return isShowLibao;
    }

    public static void setIsShowLibao(bool isShow)
    {
        isShowLibao = isShow;
    }

    //平台渠道常量
    //中国移动咪咕MM
    public static string CHANEL_UC = "UC";
    public static string CHANEL_MM = "mm";
    public static string CHANEL_UNICOM = "liantong";
    public static string CHANEL_MIGU = "jidi";
    //中国电信MM
    public static string CHANEL_EGAME = "EGAME";
    public static string CHANEL_IOS_PFU = "IOS_PFU";
    //能玩
    public static string CHANEL_OPPO = "OPPO";
    //金立
    public static string CHANEL_JINLI = "JINLI";
    //乐语
    public static string CHANEL_LE = "LE";
    //魅族
    public static string CHANEL_MEIZU = "MEIZU";
    //阿里云
    public static string CHANEL_ALIYUN = "Aliyun";
    //2345游戏
    public static string CHANEL_2345 = "2345";
    //应用宝
    public static string CHANEL_yingyongbao = "yingyongbao";
    //QQ管家
    public static string CHANEL_QQguanjia = "QQguanjia";
    //QQ浏览器
    public static string CHANEL_QQliulanqi = "QQliulanqi";
    //vivo
    public static string CHANEL_VIVO = "VIVO";
    //华为
    public static string CHANEL_HUAWEI = "HUAWEI";
    //360
    public static string CHANEL_360 = "360";
    //安智
    public static string CHANEL_AnZhi = "anzhi";
    //柠檬
    public static string CHANEL_ningmeng = "lemon";
    //百度
    public static string CHANEL_baidu = "baidu";
    //三星
    public static string CHANEL_sanxing = "samsung";

    //渠道
    public static string curChannel = "Android";
    
    public static string getCurChanel()
    {
        return curChannel;
    }
    /// <summary>
    /// True only when the current channel equals CHANEL_EGAME.
    /// </summary>
    public static bool hasMoreGame()
    {
        if (checkIsCurChanel(CHANEL_EGAME))
        {
            return true;
        }
        return false;
    }
    public static void setCurChanel(string chanel)
    {
        curChannel = chanel;
    }
    /// <summary>
    /// Uses string equality, which is ordinal and case-sensitive, so "MM" does not match CHANEL_MM
    /// ("mm").
    /// </summary>
    public static bool checkIsCurChanel(string chanel)
    {
        return curChannel == chanel;
    }
    //场景
    public static int getSceneID()
    {
        return SceneID;
    }
    public static void setSceneID(int num)
    {
        SceneID = num;
    }
    //////////////////////////////英雄/////////////////
    public static int getCurRoleID()
    {
        return CurRoleID;
    }
    public static void setCurRoleID(int num)
    {
        CurRoleID = num;
    }
    public static void setCheckOutRedImgHeroID(int id)
    {
        CheckOutRedImgHeroID = id;
    }
    public static int getCheckOutRedImgHeroID()
    {
        return CheckOutRedImgHeroID;
    }
    public static bool getIsToUIscene()
    {
        return isToUI;
    }
    public static void setIsToUIscene(bool isTo)
    {
        isToUI = isTo;
    }
    public static bool getIsToUIBuyShenZhuang()
    {
        return isToUIBuyShenZhuang;
    }
    public static void setIsToUIBuyShenZhuang(bool buy)
    {
        isToUIBuyShenZhuang = buy;
    }
    public static bool getIsToUIronglian()
    {
        return isToUIronglian;
    }
    public static void setIsToUIronglian(bool isTo)
    {
        isToUIronglian = isTo;
    }

    public static bool getIsUIGuide()
    {
        return isUIGuide;
    }

    public static void setIsUIGuide(bool isGuide)
    {
        isUIGuide = isGuide;
    }

    //===========通用功能添加 
    public static RectTransform GetTransform(string name, GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        Transform child = parent.transform.Find(name);

        if (child == null)
        {
            Debug.LogError(string.Format("{0} GetTransform {1} error!", parent.name, name));
            return null;
        }

        // A child without a RectTransform is given one, so a non-null return always carries a
        // RectTransform.
        RectTransform rT = child.GetComponent<RectTransform>();
        if (rT == null)
        {
            rT = child.gameObject.AddComponent<RectTransform>();
        }
        return rT;
    }

    /// <summary>
    /// Shared by the typed getters and SetText below: a null parent returns null silently, and a
    /// missing child is logged and returns null.
    /// </summary>
    public static GameObject GetGameObject(string name, GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        Transform child = parent.transform.Find(name);

        if (child == null)
        {
            Debug.LogError(string.Format("{0} GetGameObject {1} error!", parent.name, name));
            return null;
        }

        return child.gameObject;
    }

    //方便修改取音乐音效大小
    public static void setMusicVolum(float num)
    {
        PlayerPrefs.SetFloat("MusicVolum", num);
    }
    public static float getMusicVolum()
    {
        // Defaults to 1.0 (full volume) when the key has never been written.
        return PlayerPrefs.GetFloat("MusicVolum",1.0f);
    }
    public static void setEffectVolum(float num)
    {
        PlayerPrefs.SetFloat("EffectVolum", num);   
    }
    public static float getEffectVolum()
    {
        return PlayerPrefs.GetFloat("EffectVolum", 1.0f);
    }
    public static Image GetImage(string name, GameObject parent)
    {
        GameObject img = GetGameObject(name, parent);
        if (img != null)
        {
            // Null here means the child exists but has no Image component; no error is logged for
            // that case.
            return img.GetComponent<Image>();
        }
        return null;
    }

    ///
    /// -------- end----/
    public static Text GetText(string name, GameObject parent)
    {
        GameObject text = GetGameObject(name, parent);
        if (text != null)
        {
            return text.GetComponent<Text>();
        }

        return null;
    }

    /// <summary>
    /// 通用GetButton
    /// </summary>
    public static Button GetButton(string name , GameObject parent)
    {
        GameObject go = GetGameObject(name, parent);
        if (go != null)
        {
            return go.GetComponent<Button>();
        }

        return null;
    }

    /// <summary>
    /// Slider
    /// </summary>
    public static Slider GetSlider(string name , GameObject parent)
    {
        GameObject go = GetGameObject(name, parent);
        if (go != null)
        {
            return go.GetComponent<Slider>();
        }

        return null;
    }

    //=========== end

    public static Color GetTextColor(Text text)
    {
         return text.color;
    }

    public static void SetTextColor(Text text, Color color)
    {
        text.color = color;
    }

    /// <summary>
    /// Clearing first makes repeated calls replace the click handler instead of stacking;
    /// RemoveAllListeners only removes listeners added from script, not persistent ones set in the
    /// inspector.
    /// </summary>
    public static void AddButtonLisenter(GameObject go, UnityAction call)
    {
        Button btn = go.GetComponent<Button>();
        if (btn != null)
        {
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(call);
        }
    }

    //按下按钮 ，，，
    public static void AddButtonDownLisenter(GameObject go, UnityAction<BaseEventData> action)
    {
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<EventTrigger>();
        }

        EventTrigger.Entry e = new EventTrigger.Entry();
        e.eventID = EventTriggerType.PointerDown;
        e.callback = new EventTrigger.TriggerEvent();
        e.callback.AddListener(action);
        trigger.triggers.Add(e);
    }

    //松开按钮
    public static void AddButtonUpLisenter(GameObject go, UnityAction<BaseEventData> action)
    {

        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<EventTrigger>();
        }

        EventTrigger.Entry e = new EventTrigger.Entry();
        e.eventID = EventTriggerType.PointerUp;
        e.callback = new EventTrigger.TriggerEvent();
        e.callback.AddListener(action);
        trigger.triggers.Add(e);
    }

    /// <summary>
    /// Unlike AddButtonLisenter this does not clear old listeners, so each call adds one more
    /// handler; the InputField and Toggle helpers below behave the same way.
    /// </summary>
    public static void AddSliderLisenter(GameObject go, UnityAction<float> action)
    {
        Slider btn = go.GetComponent<Slider>();
        if (btn != null)
        {
            btn.onValueChanged.AddListener(action);
        }
    }
    public static void AddInputFiledLisenter(GameObject go, UnityAction<string> action)
    {
        InputField btn = go.GetComponent<InputField>();
        if (btn != null)
        {
            btn.onValueChanged.AddListener(action);
        }
    }
    /// <summary>
    /// 播放英雄初始语言
    /// </summary>
    /// <param name="heroID"></param>
    public static bool getHasPlayHeroFirtVoice(int heroID)
    {
        int HeroFirtVoice = PlayerPrefs.GetInt("HeroFirtVoice" + heroID,0);
        if (HeroFirtVoice == 1)
        {
            return true;
        }
        return false;
    }
    public static void setHasPlayHeroFirtVoice(int heroID)
    {
        PlayerPrefs.SetInt("HeroFirtVoice" + heroID, 1);
    }

    /// <summary>
    /// 初始化必须跳过 在new 玩家时 判断有没跳过
    /// </summary>
    /// <returns></returns>
    public static bool getFirstIntoGame()
    {
        if (checkIsCurChanel(CHANEL_UNICOM))
        {
            Debug.LogError("getFirstIntoGame AAAAAAAAAAA");
            return false;
        }
        int fisrtGame = PlayerPrefs.GetInt("FirstIntoGame",0);
        if (fisrtGame == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only true writes the key, so passing false leaves an earlier true in place.
    /// </summary>
    public static void setFirstIntoGame(bool isInto)
    {
        if (isInto)
        {
            PlayerPrefs.SetInt("FirstIntoGame", 1);
        }
    }


    
    public static void AddToggleLisenter(GameObject go, UnityAction<bool> action)
    {
        Toggle btn = go.GetComponent<Toggle>();
        if (btn != null)
        {
            btn.onValueChanged.AddListener(action);
        }
    }

    /// <summary>
    /// A null object returns null silently; an object without an Image logs its name and returns
    /// null, leaving the sprite unchanged.
    /// </summary>
    public static Image SetImageSprite(GameObject go, Sprite sprite)
    {
        if (go == null)
        {
            return null;
        }
        Image mg = go.GetComponent<Image>();
        if (mg == null)
        {
            Debug.LogError(string.Format("{0} not has img!",go.name));
            return null;
        }
        mg.sprite = sprite;
        return mg;
    }
    public static Text SetText(GameObject go, string text)
    {
        if (go == null)
        {
            return null;
        }
        Text mg = go.GetComponent<Text>();
        if (mg == null)
        {
            Debug.LogError(string.Format("{0} not has text!", go.name));
            return null;
        }
        mg.text = text;
        return mg;
    }
    /// <summary>
    /// Chains GetGameObject into SetText, so a missing child logs once in GetGameObject and then
    /// returns null through SetText's null check.
    /// </summary>
    public static Text SetText(string name, string text , GameObject parent)
    {
        GameObject go = GetGameObject(name, parent);
        return SetText(go, text);
    }
    public static void AddChild(GameObject parent , GameObject child)
    {
        if (parent != null && child != null)
        {
            // Assigning transform.parent keeps the world position, which is why local position,
            // rotation and scale are reset on the next lines to snap the child onto the parent.
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
            child.transform.localScale = Vector3.one;
            // Copies the layer onto the child object itself only; its own descendants keep their
            // layers.
            child.layer = parent.layer;
        }
    }

    //////////math
    public static float Distance2D(Vector3 a, Vector3 b)
    {
        return Mathf.Sqrt(DistanceSquared2D(a, b));
    }

    public static float DistanceSquared2D(Vector3 a, Vector3 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y);
    }

    /// <summary>
    /// Set transform Pos
    /// </summary>
    public static void SetPosX(Transform t, float x)
    {
        if (t == null)
        {
            return;
        }
        // Works on localPosition, so x is relative to the parent; y and z keep their current
        // values.
        Vector3 pos = t.localPosition;
        pos.x = x;
        t.localPosition = pos;
    }

    public static void SetPosY(Transform t, float y)
    {
        if (t == null)
        {
            return;
        }

        Vector3 pos = t.localPosition;
        pos.y = y;
        t.localPosition = pos;
    }

    public static string SwitchToWord(float num)
    {
        return GameValueTools.Static.getCoinLabelString(num);
    }

    ///__________英雄升级数值
    public static string getStarImgName(int star)
    {
        return GameEquipIconShowTools.Static.getStarNameByLevel(star);
        
    }
    /// <summary>
    /// Worked for level 1: A = (int)(0 + 0.0001 + 50) * 1 = 50; num1 = (int)(50 * 1 / 20) = 2; num3
    /// = 0.9, so num2 = 1; B = (int)1.0403 + 5 = 6; result (2 + 50) * 6 * 1 / 3 = 104.
    /// </summary>
    public static float Math_getHeroUpLevelCoinNum(int level)
    {
        // (level - 1) / 30 is integer division, so the multiplier steps only every 30 levels: 1
        // for levels 1 to 30, 2.5 for 31 to 60, 4 for 61 to 90.
        float A = (int)((System.Math.Log(level, 1.01f) + System.Math.Pow(level, 3) / 10000) / 100 * 100 + 50) * (1 + (level - 1) / 30 * 1.5f);

        int num1;
        // Below level 20 the base is scaled linearly by level / 20, so level 10 takes half of A.
        if (level < 20)
        {
            num1 = (int)(A * level / 20f);
        }
        else
        {
            num1 = (int)A;
        }
        float num2;
        // Rounds down to a multiple of 0.002; it stays at or under 1 until level squared over
        // 50000 passes 0.1, and at level 72 it is 1.002.
        float num3 = (int)((System.Math.Pow(level, 2) / 50000 + 0.9f) / 0.002f) * 0.002f;
        if (num3 > 1)
        {
            num2 = num3;
        }
        else
        {
            num2 = 1;
        }

        // The fraction is the geometric sum of 1.0403^k for k from 1 to level, truncated, plus 5;
        // level 1 gives 6, level 2 gives 7.
        int B = (int)(1.0403f * (1 - System.Math.Pow(1.0403f, level)) / (1 - 1.0403f)) + 5;

        //最终加成系数
        return (int)((num1 + 50f) * B * num2 /3f);
    }

    /// <summary>
    /// 装备重数  类型 0:技能伤害,1:暴击率,2:暴击伤害,3:伤害吸收,4:回复效果
    /// </summary>
    /// <param name="level"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static float Math_getZhuangbeiKuangNum(int level , int id)
    {
        
        int lastNum = 1000;
        if (id == 0)
        {
            // Worked for level 1: level * (1 + level) * 0.5 = 1, 1 / 125250 * 2734699 is about
            // 21.83, times 0.25 gives 5.
            lastNum = (int)(2734699 * ((level * (1 + level) * 0.5) / 125250) * 0.25);
        }
        else if (id == 1)
        {
            lastNum = (int)(2734699 * ((level * (1 + level) * 0.5) / 125250) * 0.5 * 6.66665);
        }
        else if (id == 2)
        {
            lastNum = (int)(2734699 * ((level * (1 + level) * 0.5) / 125250) * 0.5 * 6.66665);
        }
        else if (id == 3)
        {
            // The logarithm needs a positive level; Log(level, 1.01) grows slowly, so the level *
            // 1000 factor dominates as level rises.
            lastNum = (int)(((System.Math.Log(level, 1.01) + 600) / 1224 * 0.75 * 0.3 + 0.5249999999999999 * level / 500)*(level*1000));
        }
        else if (id == 4)
        {
            lastNum = (int)(((System.Math.Log(level, 1.01) + 600) / 1224 * 0.32 * 0.3 + 0.22399999999999998 * level / 500) * (level * 1000));
        }
        
        return lastNum;
    }
    /// <summary>
    /// 技能书数量
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int Math_getJinengShiNum(int type , int level)
    {
        int value = 1;
        if(type == 1)
        {
            value = (int)(26600f * ((1 + (level - 1) * 5 + level * 5) * 5 / 2f) / 125250 / 3f * 3) + 1;
        }else if(type == 2)
        {
            value = (int)(26600f * ((1 + (level - 1) * 5 + level * 5) * 5 / 2f) / 125250 / 3f * 2) + 1;
        }
        else if (type == 3)
        {
            value = (int)(26600f * ((1 + (level - 1) * 5 + level * 5) * 5 / 2f) / 125250 / 3f * 5) + 1;
        }
        return value; 
    }

    /// <summary>
    /// 70级时对应解锁技能可以用技能书升几级
    /// </summary>
    /// <param name="type"></param>
    /// <param name="heroLevel"></param>
    /// <returns></returns>
    public static int Math_getJinengUpLevel(int type, int heroLevel)
    {
        int value = 1;
        if (type == 1)
        {
            value = (heroLevel + 2)/5 + 1;
        }
        else if (type == 2)
        {
            value = (heroLevel + 4) / 5 + 1;
        }
        else if (type == 3)
        {
            value = (heroLevel  - 3 ) / 5 + 1;
            // C# integer division truncates toward zero, so heroLevel 0 to 2 would give (negative)
            // / 5 = 0 and a value of 1; this branch forces those levels to 0 instead.
            if(heroLevel <3)
            {
                value = 0;
            }
        }
        return value;
    }

    /// <summary>
    /// 此技能需要提升到几级需要的英雄等级
    /// </summary>
    public static int Math_getJinengUpNeedLevel(int type, int jinengLevel)
    {
        int value = 1;
        if (type == 1)
        {
            value = (jinengLevel - 1) * 5 - 2;
        }
        else if (type == 2)
        {
            value = (jinengLevel - 1) * 5 - 4;
        }
        else if (type == 3)
        {
            value = (jinengLevel - 1) * 5 + 3;
        }
        return value;
    }

    //================================================================================
    public static string[] GetArrayByString(string str, char type)
    {
        // A null str throws; an empty string yields one empty element.
        return str.Split(type);
    }
    //===============================================================================================
    //                                                 其他
    /** 是否第一次购买资源道具*/
    //是否存在这个游戏过程中  改道具是否购买过

    //投资中心作用预留  
    public static int GetIsFirstBuyItem(int type, int id)
    {
        return 1;
    }

    //赋值是否为第一次购买
    public static void SetIsFirstBuyItem(int type, int id , int num)
    {
        PlayerPrefs.SetInt("type" + type + "id" + id, num);
    }

    //是否买过 英雄每个装备
    public static int GetIsBuyHeroZhuangbei(int heroId)
    {
        // Returns the id last stored under "heroId" + heroId + "-buy", e.g. "heroId5-buy", or 0 if
        // none was stored.
        return PlayerPrefs.GetInt("heroId" + heroId + "-buy" , 0 );
    }

    //是否买过 英雄每个装备
    public static void SetIsBuyHeroZhuangbei(int heroId , int id)
    {
        PlayerPrefs.SetInt("heroId" + heroId + "-buy", id);
    }

    //========================================================================= 排行保存
    public static void SavePaiHangMessage(string[] nameL , float[] LevelL)
    {
        for (int i = 0; i < nameL.Length; i++)
        {
            SetPaiHangName(i + 1 ,nameL[i]);
            SetPaiHangLevel(i + 1,LevelL[i]);
        }
    }

    //保存 并获取名字
    public static string GetPaiHangNameById(int id)
    {
        return PlayerPrefs.GetString("paihangname" + id, string.Empty);
    }
    public static void SetPaiHangName(int id, string name)
    {
        PlayerPrefs.SetString("paihangname" + id, name);
    }

    //保存并且获取ID
    public static float GetPaiHangLevelById(int id)
    {
        return PlayerPrefs.GetFloat("paihanglevel" + id, 0);
    }
    public static void SetPaiHangLevel(int id, float level)
    {
        PlayerPrefs.SetFloat("paihanglevel" + id, level);
    }


    //设置保存时间 获取保存时间
    public static int GetPaiHangSaveDay()
    {
        // A missing key reads as 0 and is replaced by today's day of year; the year and hour
        // getters below follow the same rule.
        int value = PlayerPrefs.GetInt("paihangnowDay", 0);
        if (value == 0)
        {
            value = System.DateTime.Now.DayOfYear;
        }
        return value;
    }
    public static int GetPaiHangSaveYear()
    {
        int value = PlayerPrefs.GetInt("paihangnowYear", 0);
        if (value == 0)
        {
            value = System.DateTime.Now.Year;
        }
        return value;
    }

    public static int GetPaiHangSaveHour()
    {
        int value = PlayerPrefs.GetInt("paihangnowHour", 0);
        // A stored hour of 0 cannot be told apart from no stored value, so saving at hour 0 reads
        // back as the current hour.
        if (value == 0)
        {
            value = System.DateTime.Now.Hour;
        }
        return value;
    }
    /// <summary>
    /// Writes all three keys together, so the three getters read back one saved moment.
    /// </summary>
    public static void SetPaiHangSaveTime(int year, int day, int hour)
    {
        PlayerPrefs.SetInt("paihangnowYear", year);
        PlayerPrefs.SetInt("paihangnowHour", hour);
        PlayerPrefs.SetInt("paihangnowDay", day);
    }
}
