/*
 * Sells fixed bundles for diamonds. Each public buy method maps a tier index to a price, a price
 * type, a reward type and an amount, then runs the same three steps: judgeIsEnough,
 * subPriceWithType and giveGood. Balances live in DalmebexGameSaveManager.Static and are read and
 * written through its getters and setters, so this class keeps no state beyond its static
 * instance. The deduction happens only after the affordability check passes, and the reward is
 * added only after the deduction. An unknown tier index logs an error and changes nothing.
 */
using UnityEngine;

public class GameShopBuyManager : MonoBehaviour
{
    /// <summary>
    /// Integer codes that tag a price or reward type. judgeIsEnough and subPriceWithType handle
    /// only ZUAN_SHI, while giveGood handles JIN_BI, QIANG_HUA_SHI and JIAN_DING_KA.
    /// </summary>
    private const int REN_MIN_BI = 1;
    private const int ZUAN_SHI = 2;
    private const int JIN_BI = 3;
    private const int QIANG_HUA_SHI = 4;
    private const int JIAN_DING_KA = 5;
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run; callers that reach it
    /// earlier get a null reference.
    /// </summary>
    public static GameShopBuyManager Static = null;
    
    void Start()
    {
        Static = this;
    }

    /// <summary>
    /// 买金币
    /// </summary>
    /// <param name="indexP"></param>
    public void toBuyJinBi(int indexP)
    {
        // Five tiers, each charging diamonds for coins, priced at 60, 120, 180, 240 and 300. For
        // example, tier 1 takes 60 diamonds and adds 612000 to the coin total through
        // setTotalCoin.
        if (indexP == 1)
        {
            //价格60
            int price = 60;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIN_BI;
            //goods
            int goodNum = 612000;
            // The check comes first so that a short balance skips both the deduction and the
            // reward, leaving the save data untouched.
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 2)
        {
            //价格120
            int price = 120;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIN_BI;
            //goods
            int goodNum = 22880000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 3)
        {
            //价格180
            int price = 180;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIN_BI;
            //goods
            int goodNum = 328600000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 4)
        {
            //价格240
            int price = 240;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIN_BI;
            //goods
            float goodNum = 3456000000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 5)
        {
            //价格300
            int price = 300;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIN_BI;
            //goods
            float goodNum = 33000000000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else
        {
            Debug.LogError("toBuyJinBi wrong indexP: "+indexP);
        }
    }


    /// <summary>
    /// 买 道具
    /// </summary>
    /// <param name="indexP"></param>
    public void toBuyDaoJu(int indexP)
    {
        // Tiers 1 to 4 pay out QIANG_HUA_SHI and tiers 5 and 6 pay out JIAN_DING_KA. For example,
        // tier 5 takes 20 diamonds and adds 6 through setTotalAppraisalCard, and tier 6 takes 80
        // diamonds and adds 300.
        if (indexP == 1)
        {
            //价格60
            int price = 60;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = QIANG_HUA_SHI;
            //goods
            int goodNum = 20000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 2)
        {
            //价格180
            int price = 180;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = QIANG_HUA_SHI;
            //goods
            int goodNum = 600000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 3)
        {
            //价格300
            int price = 300;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = QIANG_HUA_SHI;
            //goods
            int goodNum = 3000000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 4)
        {
            //价格500
            int price = 500;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = QIANG_HUA_SHI;
            //goods
            int goodNum = 20000000;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 5)
        {
            //价格20
            int price = 20;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIAN_DING_KA;
            //goods
            int goodNum = 6;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else if (indexP == 6)
        {
            //价格80
            int price = 80;
            //钻石
            int priceType = ZUAN_SHI;
            //返还给  戳手
            int goodType = JIAN_DING_KA;
            //goods
            int goodNum = 300;
            if (judgeIsEnough(priceType, price))
            {
                subPriceWithType(priceType, price);
                giveGood(goodType, goodNum);
            }
        }
        else
        {
            Debug.LogError("toBuyDaoJu wrong indexP: " + indexP);
        }
    }


    /// <summary>
    /// 计算是否足够、、所有的，、、
    /// </summary>
    /// <param name="typeP"></param>
    /// <param name="priceP"></param>
    /// <returns></returns>
    private bool judgeIsEnough(int typeP,float priceP)
    {
        // Only diamond prices can pass. The check compares the saved diamond total with the price,
        // so 100 diamonds against a price of 120 returns false. Any other typeP logs an error and
        // returns false, which means a bundle priced in another type can never be bought through
        // these methods.
        if (typeP == ZUAN_SHI)
        {
            float various = DalmebexGameSaveManager.Static.getTotalDiamond();
            if (various >= priceP)
            {
                return true;
            }
            return false;
        }
        Debug.LogError("judgeIsEnough wrong ! typeP :" + typeP);
        return false;
    }

    /// <summary>
    /// 扣除 对应付出的元素
    /// </summary>
    /// <param name="typeP"></param>
    /// <param name="priceP"></param>
    private void subPriceWithType(int typeP, float priceP)
    {
        if (typeP == ZUAN_SHI)
        {
            // Reads the current diamond total and writes back the total minus the price; with 500
            // diamonds and a price of 60, the stored total becomes 440.
            DalmebexGameSaveManager.Static.setTotalDiamond(DalmebexGameSaveManager.Static.getTotalDiamond() - priceP);
        }
        else
        {
            Debug.LogError("subPriceWithType wrong ! typeP " + typeP);
        }
    }

    /// <summary>
    /// 给出 对应的物品 **
    /// </summary>
    /// <param name="typeP"></param>
    /// <param name="valueP"></param>
    private void giveGood(int typeP, float valueP)
    {
        // Adds valueP to the matching saved total by the same read-then-write pattern. Callers
        // must pass one of these three reward types, because the price has already been deducted
        // by the time this runs and an unmatched type only logs an error.
        if (typeP == QIANG_HUA_SHI)
        {
            DalmebexGameSaveManager.Static.setTotalStrengthenStone(DalmebexGameSaveManager.Static.getTotalStrengthenStone() + valueP);
        }
        else if (typeP == JIAN_DING_KA)
        {
            DalmebexGameSaveManager.Static.setTotalAppraisalCard(DalmebexGameSaveManager.Static.getTotalAppraisalCard() + valueP);
        }
        else if (typeP == JIN_BI)
        {
            DalmebexGameSaveManager.Static.setTotalCoin(DalmebexGameSaveManager.Static.getTotalCoin() + valueP);
        }
        else
        {
            Debug.LogError("giveGood wrong ! typeP " + typeP);
        }
    }
}
