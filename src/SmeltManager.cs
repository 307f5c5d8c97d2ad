/*
 * Builds two views of the spare equipment held by every hero in the save data, as flat
 * GameSmeltEquip records. The full list takes every item a hero has not equipped and sorts it by
 * star from high to low. The select list also drops items whose star ranks above the hero's
 * equipped item of the same kind, and sorts by star from low to high. The getters rebuild a list
 * before returning it, but the star filters read the select list as it was last built, so
 * getGameSmeltEquipSelectList must run first. Start must also have run, since it creates both
 * lists and sets Static.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmeltManager : MonoBehaviour{

    /// <summary>
    /// Null until this component's Start has run, and a second instance's Start overwrites it.
    /// </summary>
    public static SmeltManager Static;

    //用来保存公式匹配时的武灵
    private List<GameSmeltEquip> gameSmeltEquipList;
    //用来保存要显示的武灵列表
    private List<GameSmeltEquip> gameSmeltEquipSelectList;
	// Use this for initialization
	void Start () {
        Static = this;
        gameSmeltEquipList = new List<GameSmeltEquip>();
        gameSmeltEquipSelectList = new List<GameSmeltEquip>();
	}

    /// <summary>
    /// Rebuilds the full list in place: it clears the list, adds each player's non-equipped
    /// weapons, clothes, wuLingSuo and shoes, then sorts.
    /// </summary>
    public void resetGameSmeltEquipList() {
        gameSmeltEquipList.Clear();
        List<GameData.GamePlayer> gamePlayerList = DalmebexGameSaveManager.Static.getGamePlayerList();
        foreach (GameData.GamePlayer e in gamePlayerList)
        {
            addGamePlayerEquip(e);
        }
        // Sorting runs once after every player is added, so records that differ in star, hero or
        // type end up in comparator order, not in save order.
        gameSmeltEquipList.Sort(sortGameSmeltEquip);
    }
    //所有的武灵列表，匹配公式时用
    public void resetGameSmeltEquipSelectList() {
        gameSmeltEquipSelectList.Clear();
        List<GameData.GamePlayer> gamePlayerList = DalmebexGameSaveManager.Static.getGamePlayerList();
        foreach (GameData.GamePlayer e in gamePlayerList)
        {
            addGamePlayerSelectEquip(e);
        }
        gameSmeltEquipSelectList.Sort(sortGameSmeltSelectEquip);
    }
    /// <summary>
    /// Returns the internal list itself, not a copy, so a later rebuild clears and refills the same
    /// object under any caller still holding it.
    /// </summary>
    public List<GameSmeltEquip> getGameSmeltEquipList() {
        resetGameSmeltEquipList();
        return gameSmeltEquipList;
    }

    //所有的武灵列表，匹配公式时用(排除公式的英雄选择次数带来的影响)
    public List<GameSmeltEquip> getGameSmeltEquipSelectList() {
        // Refreshes from the save data on every call, so the star filters below then see the
        // current items.
        resetGameSmeltEquipSelectList();
        return gameSmeltEquipSelectList;
    }

    //从以选择的武灵中选取指定星级的武灵列表
    public List<GameSmeltEquip> getGameSmeltEquipStarSelect(int minStar, int maxStar)
    {
        // Filters the select list without rebuilding it. Both bounds are inclusive, so (6, 10)
        // keeps stars 6 through 10, and a minStar above maxStar yields an empty list.
        List<GameSmeltEquip> selectList = new List<GameSmeltEquip>();
        foreach (GameSmeltEquip e in gameSmeltEquipSelectList)
        {
            if (e.star >= minStar && e.star <= maxStar)
            {
                selectList.Add(e);
            }
        }
        return selectList;
    }

    //根据公式要求进行选择
    public List<GameSmeltEquip> getGameSmeltEquipChoose(bool star1_5,bool star6_10,bool star11_15,bool star16_20,bool star21_25,bool star26_30)
    {
        // Each flag admits one five-star band, so an item with star 7 is kept only when star6_10
        // is true. Stars outside 1 to 30 match no band and are never returned. This reads the
        // select list as last built.
        List<GameSmeltEquip> returnList = new List<GameSmeltEquip>();
        foreach (GameSmeltEquip e in gameSmeltEquipSelectList)
        {
            int star = e.star;
            if (star >= 1 && star <= 5)
            {
                if (star1_5)
                {
                    returnList.Add(e);
                }
            }
            else if (star >= 6 && star <= 10)
            {
                if (star6_10)
                {
                    returnList.Add(e);
                }

            }
            else if (star >= 11 && star <= 15)
            {
                if (star11_15)
                {
                    returnList.Add(e);
                }
            }
            else if (star >= 16 && star <= 20)
            {
                if (star16_20)
                {
                    returnList.Add(e);
                }
            }
            else if (star >= 21 && star <= 25)
            {
                if (star21_25)
                {
                    returnList.Add(e);
                }
            }
            else if (star >= 26 && star <= 30)
            {
                if (star26_30)
                {
                    returnList.Add(e);
                }
            }
        }
        return returnList;
    }


    /// <summary>
    /// Orders by star ascending, then heroId ascending, then type ascending: stars 3 and 5 give -1,
    /// which puts 3 first. Records with equal star, hero and type give 0. List.Sort is not stable,
    /// so such records keep no fixed order between rebuilds.
    /// </summary>
    private int sortGameSmeltSelectEquip(GameSmeltEquip e1, GameSmeltEquip e2)
    {
        int star1 = e1.star;
        int star2 = e2.star;
        if (star1 > star2)
        {
            return 1;
        }
        if (star1 < star2)
        {
            return -1;
        }
        int heroId1 = e1.heroId;
        int heroId2 = e2.heroId;
        if (heroId1 < heroId2)
        {
            return -1;
        }
        if (heroId1 > heroId2)
        {
            return 1;
        }
        int type1 = e1.type;
        int type2 = e2.type;
        if (type1 < type2)
        {
            return -1;
        }
        if (type1 > type2)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Uses the same keys as sortGameSmeltSelectEquip but with star reversed: stars 5 and 3 give
    /// -1, which puts 5 first. heroId and then type still break ties in ascending order.
    /// </summary>
    private int sortGameSmeltEquip(GameSmeltEquip e1, GameSmeltEquip e2)
    {
        int star1 = e1.star;
        int star2 = e2.star;
        if (star1 > star2)
        {
            return -1;
        }
        if (star1 < star2)
        {
            return 1;
        }
        int heroId1 = e1.heroId;
        int heroId2 = e2.heroId;
        if (heroId1 < heroId2)
        {
            return -1;
        }
        if (heroId1 > heroId2)
        {
            return 1;
        }
        int type1 = e1.type;
        int type2 = e2.type;
        if (type1 < type2)
        {
            return -1;
        }
        if (type1 > type2)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 用于可选装备（可被选择）
    /// </summary>
    private void addGamePlayerSelectEquip(GameData.GamePlayer player)
    {
        List<EquipWeapon> arrayWeaponList = player.weaponList;
        foreach (EquipWeapon w in arrayWeaponList)
        {
            // Skips the item the hero currently has equipped in this slot, matched by ownId.
            if (w.ownId != player.weaponId)
            {
                // Stars are compared through GameValueTools sort values, not raw. An item is kept
                // only when its rank is no higher than that of the equipped weapon's star, and an
                // equal rank is kept. Each later kind repeats this check with its own sort
                // function.
                if (GameValueTools.Static.getEquipWeaponSortValue(w.starValue) <= GameValueTools.Static.getEquipWeaponSortValue(player.weaponStar))
                {
                    addSmeltEquipSelect(w, player.heroId);
                }
            }
        }
        List<EquipClothes> arrayClothesList = player.clothesList;
        foreach (EquipClothes w in arrayClothesList)
        {
            if (w.ownId != player.clothesId)
            {
                if (GameValueTools.Static.getEquipClothesSortValue(w.starValue) <= GameValueTools.Static.getEquipClothesSortValue(player.clothesStar))
                {
                    addSmeltEquipSelect(w, player.heroId);
                }
            }
        }
        List<EquipWuLingSuo> arrayWuLingSuoList = player.wuLingSuoList;
        foreach (EquipWuLingSuo w in arrayWuLingSuoList)
        {
            if (w.ownId != player.wuLingSuoId)
            {
                if (GameValueTools.Static.getEquipWuLingSuoSortValue(w.starValue) <= GameValueTools.Static.getEquipWuLingSuoSortValue(player.wuLingSuoStar))
                {
                    addSmeltEquipSelect(w, player.heroId);
                }
            }
        }
        List<EquipShoes> arrayShoesList = player.shoesList;
        foreach (EquipShoes w in arrayShoesList)
        {
            if (w.ownId != player.shoesId)
            {
                if (GameValueTools.Static.getEquipShoesSortValue(w.starValue) <= GameValueTools.Static.getEquipShoesSortValue(player.shoesStar))
                {
                    addSmeltEquipSelect(w, player.heroId);
                }
            }
        }
    }

    /// <summary>
    /// Works like addGamePlayerSelectEquip but has no star check: every item except the equipped
    /// one of each kind goes into the full list.
    /// </summary>
    private void addGamePlayerEquip(GameData.GamePlayer player)
    {
        List<EquipWeapon> arrayWeaponList = player.weaponList;
        foreach (EquipWeapon w in arrayWeaponList)
        {
            if (w.ownId != player.weaponId)
            {
                addSmeltEquip(w, player.heroId);
            }
        }
        List<EquipClothes> arrayClothesList = player.clothesList;
        foreach (EquipClothes w in arrayClothesList)
        {
            if (w.ownId != player.clothesId)
            {
                addSmeltEquip(w, player.heroId);
            }
        }
        List<EquipWuLingSuo> arrayWuLingSuoList = player.wuLingSuoList;
        foreach (EquipWuLingSuo w in arrayWuLingSuoList)
        {
            if (w.ownId != player.wuLingSuoId)
            {
                addSmeltEquip(w, player.heroId);
            }
        }
        List<EquipShoes> arrayShoesList = player.shoesList;
        foreach (EquipShoes w in arrayShoesList)
        {
            if (w.ownId != player.shoesId)
            {
                addSmeltEquip(w, player.heroId);
            }
        }
    }

    /// <summary>
    /// Each overload maps one item kind to a record: type 1 for weapons, 2 for clothes, 3 for
    /// wuLingSuo and 4 for shoes. value comes from attack, hp, attackSpeed and attackCrit
    /// respectively.
    /// </summary>
    private void addSmeltEquip(EquipWeapon weapon,int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 1;
        e.star = weapon.starValue;
        e.iconName = weapon.iconInfo;
        e.ownId = weapon.ownId;
        e.chineseName = weapon.name;
        // value holds a different stat for each type, so values can only be compared between
        // records of the same type.
        e.value = weapon.attack;
        gameSmeltEquipList.Add(e);
    }

    /// <summary>
    /// Uses the same mapping as the weapon overload above, and only the target list differs. A
    /// change to the record fields has to be made in both overloads of every kind.
    /// </summary>
    private void addSmeltEquipSelect(EquipWeapon weapon, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 1;
        e.star = weapon.starValue;
        e.iconName = weapon.iconInfo;
        e.ownId = weapon.ownId;
        e.chineseName = weapon.name;
        e.value = weapon.attack;
        gameSmeltEquipSelectList.Add(e);
    }

    private void addSmeltEquip(EquipClothes clothes, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 2;
        e.star = clothes.starValue;
        e.iconName = clothes.iconInfo;
        e.ownId = clothes.ownId;
        e.chineseName = clothes.name;
        e.value = clothes.hp;
        gameSmeltEquipList.Add(e);
    }

    private void addSmeltEquipSelect(EquipClothes clothes, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 2;
        e.star = clothes.starValue;
        e.iconName = clothes.iconInfo;
        e.ownId = clothes.ownId;
        e.chineseName = clothes.name;
        e.value = clothes.hp;
        gameSmeltEquipSelectList.Add(e);
    }

    private void addSmeltEquip(EquipWuLingSuo wuLingSuo, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 3;
        e.star = wuLingSuo.starValue;
        e.iconName = wuLingSuo.iconInfo;
        e.ownId = wuLingSuo.ownId;
        e.chineseName = wuLingSuo.name;
        e.value = wuLingSuo.attackSpeed;
        gameSmeltEquipList.Add(e);
    }

    private void addSmeltEquipSelect(EquipWuLingSuo wuLingSuo, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 3;
        e.star = wuLingSuo.starValue;
        e.iconName = wuLingSuo.iconInfo;
        e.ownId = wuLingSuo.ownId;
        e.chineseName = wuLingSuo.name;
        e.value = wuLingSuo.attackSpeed;
        gameSmeltEquipSelectList.Add(e);
    }

    private void addSmeltEquip(EquipShoes shoes, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 4;
        e.star = shoes.starValue;
        e.iconName = shoes.iconInfo;
        e.ownId = shoes.ownId;
        e.chineseName = shoes.name;
        e.value = shoes.attackCrit;
        gameSmeltEquipList.Add(e);
    }

    private void addSmeltEquipSelect(EquipShoes shoes, int heroId)
    {
        GameSmeltEquip e = new GameSmeltEquip();

        e.heroId = heroId;
        e.type = 4;
        e.star = shoes.starValue;
        e.iconName = shoes.iconInfo;
        e.ownId = shoes.ownId;
        e.chineseName = shoes.name;
        e.value = shoes.attackCrit;
        gameSmeltEquipSelectList.Add(e);
    }


}
