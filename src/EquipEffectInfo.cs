/*
 * Holds the integer ids used for equipment effects: condition ids, action ids and combined effect
 * ids, plus a Static handle. Besides the assignment of that handle in Start it has no instance
 * data or behaviour.
 */
using UnityEngine;

/// <summary>
/// All members but Static are const, so callers can read them without an instance.
/// </summary>
public class EquipEffectInfo : MonoBehaviour {
    //武器  护腕  鞋子 腰带
    public const int EFFECT_CONDITION_A = 1;  //怪物血量低于50%时
    public const int EFFECT_CONDITION_B = 2;   //怪物血量低于30%时
    public const int EFFECT_CONDITION_C = 3;
    public const int EFFECT_CONDITION_D = 4;
    public const int EFFECT_CONDITION_E = 5;
    public const int EFFECT_CONDITION_F = 6;
    public const int EFFECT_CONDITION_G = 7;
    //生命吸取效果触发概率基于暴击吸血等级  装备词条触发
    public const int EFFECT_CONDITION_H = 8; //每次受到伤害时 人物 的 法力值
    public const int EFFECT_CONDITION_I = 9;
    public const int EFFECT_CONDITION_J = 10;



    /// <summary>
    /// Action ids run from 1 to 19 with no gaps. They share numbers with the condition ids, so a
    /// bare int does not show which set it belongs to.
    /// </summary>
    public const int EFFECT_ACTION_A = 1;
    public const int EFFECT_ACTION_B = 2;
    public const int EFFECT_ACTION_C = 3;
    public const int EFFECT_ACTION_D = 4;
    public const int EFFECT_ACTION_E = 5;
    public const int EFFECT_ACTION_F = 6;
    public const int EFFECT_ACTION_G = 7;  // 增加1%全队的攻击效果
    public const int EFFECT_ACTION_H = 8;
    public const int EFFECT_ACTION_I = 9;
    public const int EFFECT_ACTION_J = 10;
    public const int EFFECT_ACTION_K = 11;
    public const int EFFECT_ACTION_L = 12;
    public const int EFFECT_ACTION_M = 13;
    public const int EFFECT_ACTION_N = 14;
    public const int EFFECT_ACTION_O = 15;
    public const int EFFECT_ACTION_P = 16;
    public const int EFFECT_ACTION_Q = 17;
    public const int EFFECT_ACTION_R = 18;
    public const int EFFECT_ACTION_S = 19;

    /// <summary>
    /// Effect ids run from 1 to 56 with no gaps. This matches the 56 effect columns of
    /// starSingleEffect.csv and the 1 to 56 range that getRandomSingleEffect returns. Only the
    /// number matters; the letters in each name carry no value of their own.
    /// </summary>
    public const int EFFECT_1_A_A =1;   // 攻击时有4%概率造成1.05倍伤害
    public const int EFFECT_2_A_B =2;   // 攻击时有4%概率造成1.10倍伤害
    public const int EFFECT_3_A_C =3;   // 攻击时有5%概率造成1.15倍伤害
    public const int EFFECT_4_A_D =4;   // 攻击时有5%概率造成1.20倍伤害
    public const int EFFECT_5_A_E =5;   // 攻击时有6%概率造成1.25倍伤害
    public const int EFFECT_6_A_F =6;   // 攻击时有6%概率造成1.30倍伤害
    public const int EFFECT_7_A_G =7;   // 攻击时有7%概率造成1.35倍伤害
    public const int EFFECT_8_A_H =8;   // 攻击时有7%概率造成1.40倍伤害
    public const int EFFECT_9_A_I =9;   // 攻击时有8%概率造成1.45倍伤害
    public const int EFFECT_10_B_J =10;
    public const int EFFECT_11_B_K =11;
    public const int EFFECT_12_B_L =12;
    public const int EFFECT_13_B_M =13;
    public const int EFFECT_14_B_N =14;
    public const int EFFECT_15_C_J =15;
    public const int EFFECT_16_C_K =16;
    public const int EFFECT_17_C_L =17;
    public const int EFFECT_18_C_M =18;
    public const int EFFECT_19_C_N =19;  
    public const int EFFECT_20_C_O =20;
    public const int EFFECT_21_D_E =21;
    public const int EFFECT_22_D_G =22;
    public const int EFFECT_23_D_C =23;
    public const int EFFECT_24_D_B =24;
    public const int EFFECT_25_D_A =25;
    public const int EFFECT_26_D_P =26;  //每次受到伤害有16%的概率免疫伤害
    public const int EFFECT_27_D_Q =27;  //每次受到伤害有15%的概率免疫伤害
    public const int EFFECT_28_E_E =28;  
    public const int EFFECT_29_E_G =29;  
    public const int EFFECT_30_E_B =30; 
    public const int EFFECT_31_E_A =31;  
    public const int EFFECT_32_E_P =32;
    public const int EFFECT_33_F_E =33;
    public const int EFFECT_34_F_G =34;
    public const int EFFECT_35_F_C =35;
    public const int EFFECT_36_F_B =36;
    public const int EFFECT_37_F_A =37;
    public const int EFFECT_38_G_E =38;
    public const int EFFECT_39_G_G =39;
    public const int EFFECT_40_G_C =40;  
    public const int EFFECT_41_G_B =41;  
    public const int EFFECT_42_G_A =42;
    public const int EFFECT_43_G_Q =43; //每次受到伤害有15%的概率免疫伤害
    public const int EFFECT_44_G_I =44;     
    public const int EFFECT_45_G_D =45; 
    public const int EFFECT_46_H_E =46;
    public const int EFFECT_47_H_G =47;
    public const int EFFECT_48_H_C =48;
    public const int EFFECT_49_H_B =49;
    public const int EFFECT_50_H_A =50;
    public const int EFFECT_51_H_Q =51; //每次受到伤害有15%的概率免疫伤害
    public const int EFFECT_52_H_I =52;     
    public const int EFFECT_53_H_D =53; 
    public const int EFFECT_54_H_P =54;
    public const int EFFECT_55_I_R =55; //使怪物陷入晕眩持续1
    
    /// <summary>
    /// This is the last id. EFFECT_MAX in EquipSingleEffectCreateManager is also 56, so a new id
    /// past this one needs another CSV column and a larger EFFECT_MAX there.
    /// </summary>
    public const int EFFECT_56_J_S =56; //怪物陷入冰冻 效果基于冰冻 减速益处
    //  冰冻时间即  减速时间  冻住的时候看起来 无法移动

    public static EquipEffectInfo Static;


    /// <summary>
    /// Static is set in Start, not Awake, so a read of EquipEffectInfo.Static from another Awake
    /// can still see null.
    /// </summary>
    void Start(){
        EquipEffectInfo.Static = this;
    }




}
