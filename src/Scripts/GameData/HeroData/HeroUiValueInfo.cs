/*
 * Holds one hero's displayed base values (xueLiang, gongJi) and nine bonus values as public
 * floats, each with a plain getter and setter. The base values change only by direct assignment.
 * The nine bonus fields can also be built up through addSingleEffect, which adds to one field
 * chosen by an integer effect id. Nothing in the class resets the bonuses, so a caller that
 * rebuilds them from scratch must set each field back itself, for example through the setters.
 */
using UnityEngine;

public class HeroUiValueInfo {
    /// <summary>
    /// 基础显示血量
    /// </summary>
    public float xueLiang;
    /// <summary>
    /// 基础显示攻击率
    /// </summary>
    public float gongJi;
    /// <summary>
    /// 增幅： 攻击力提升
    /// </summary>
    public float gongJiTiSheng;
    /// <summary>
    /// 增幅： 血量提升
    /// </summary>
    public float xueLiangTiSheng;
    /// <summary>
    /// 增幅： 暴击率
    /// </summary>
    public float baoJiLv;
    /// <summary>
    /// 增幅： 减免伤害
    /// </summary>
    public float jianMianShangHai;
    /// <summary>
    /// 增幅： 攻速提升
    /// </summary>
    public float gongSuTiSheng;
    /// <summary>
    /// 增幅： 怒气回复提升
    /// </summary>
    public float nuQiHuiFuTiSheng;
    /// <summary>
    /// 增幅： 闪避回复
    /// </summary>
    public float duoBiHuiFuTiSheng;
    /// <summary>
    /// 增幅：技能回复
    /// </summary>
    public float jiNengHuiFuTiSheng;

    /// <summary>
    /// 增幅：获得金币翻倍
    /// </summary>
    public float huoDeJinBiJiaCheng;

    /// <summary>
    /// Every setter and getter in this class only assigns or returns its field, with no clamping or
    /// checks. Any float, including a negative value, is stored exactly as given.
    /// </summary>
    public void setXueLiang(float valueP)
    {
        this.xueLiang = valueP;
    }
    public float getXueLiang() 
    {
        return xueLiang;
    }

    public void setGongJi(float valueP)
    {
        this.gongJi = valueP;
    }
    public float getGongJi() 
    {
        return gongJi;
    }

    public void setGongJiTiSheng(float valueP)
    {
        this.gongJiTiSheng = valueP;
    }
    public float getGongJiTiSheng() 
    {
	    return gongJiTiSheng;
    }

    public void setXueLiangTiSheng(float valueP)
    {
        this.xueLiangTiSheng = valueP;
    }
    public float getXueLiangTiSheng() 
    {
	    return xueLiangTiSheng;
    }

    public void setBaoJiLv(float valueP)
    {
        this.baoJiLv = valueP;
    }
    public float getBaoJiLv() 
    {
	    return baoJiLv;
    }

    public void setJianMianShangHai(float valueP)
    {
        this.jianMianShangHai = valueP;
    }
    public float getJianMianShangHai() 
    {
	    return jianMianShangHai;
    }

    public void setGongSuTiSheng(float valueP)
    {
        this.gongSuTiSheng = valueP;
    }
    public float getGongSuTiSheng() 
    {
	    return gongSuTiSheng;
    }

    public void setNuQiHuiFuTiSheng(float valueP)
    {
        this.nuQiHuiFuTiSheng = valueP;
    }
    public float getNuQiHuiFuTiSheng() 
    {
	    return nuQiHuiFuTiSheng;
    }

    public void setDuoBiHuiFuTiSheng(float valueP)
    {
        this.duoBiHuiFuTiSheng = valueP;
    }
    public float getDuoBiHuiFuTiSheng() 
    {
	    return duoBiHuiFuTiSheng;
    }

    public void setJiNengHuiFuTiSheng(float valueP)
    {
        this.jiNengHuiFuTiSheng = valueP;
    }
    public float getJiNengHuiFuTiSheng() 
    {
	    return jiNengHuiFuTiSheng;
    }

    public void setHuoDeJinBiJiaCheng(float valueP)
    {
        this.huoDeJinBiJiaCheng = valueP;
    }
    public float getHuoDeJinBiJiaCheng() 
    {
	    return huoDeJinBiJiaCheng;
    }
    
    /// <summary>
    /// 单个增加  数据增加
    /// </summary>
    /// <param name="effectId"></param>
    /// <param name="valueP"></param>
    public void addSingleEffect(int effectId,float valueP) 
    {
	    // Adds valueP to the chosen bonus field rather than replacing it, so repeated calls stack:
	    // two calls with id 5 and 0.1 raise gongJiTiSheng by 0.2. Ids 1 to 9 map in order to
	    // duoBiHuiFuTiSheng, jiNengHuiFuTiSheng, nuQiHuiFuTiSheng, huoDeJinBiJiaCheng,
	    // gongJiTiSheng, xueLiangTiSheng, gongSuTiSheng, baoJiLv and jianMianShangHai. Any other
	    // id, including 0, matches no case and leaves every field unchanged without logging
	    // anything.
	    switch (effectId) 
        {
            case 5:
                this.gongJiTiSheng += valueP;
                break;
            case 6:
                this.xueLiangTiSheng += valueP;
                break;
            case 8:
                this.baoJiLv += valueP;
                break;
            case 9:
                this.jianMianShangHai += valueP;
                break;
            case 7:
                this.gongSuTiSheng += valueP;
                break;
            case 3:
                this.nuQiHuiFuTiSheng += valueP;
                break;
            case 1:
                this.duoBiHuiFuTiSheng += valueP;
                break;
            case 2:
                this.jiNengHuiFuTiSheng += valueP;
                break;
            case 4:
                this.huoDeJinBiJiaCheng += valueP;
                break;
        }
    }
}
