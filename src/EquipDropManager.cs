/*
 * Picks a random equipment entry by weight from equipDrop.csv and hands it to the save manager. It
 * can be added as a drop, a plain add, a GuaJi add, or a bought item with a given star. Start
 * publishes the instance and defers loadEquipDropCsv by 0.01 seconds, so the list is null before
 * then. Loading parses each row into an EquipDrop, then rewrites every chanceValue into a running
 * total that getRandomEquipDrop searches. Every creation method uses that pick, then branches on
 * equipType to the matching weapon, clothes, WuLingSuo or shoes save call.
 */
using UnityEngine;
using System.Collections.Generic;
public class EquipDropManager : MonoBehaviour {
    /// <summary>
    /// These are the equipType values from the CSV. For a row whose type matches none of the four,
    /// the creation methods add nothing, although toCreateOneDropEquip still shows the +1 info and
    /// returns the icon.
    /// </summary>
    public const int EQUIP_TYPE_WEAPON = 1;
    public const int EQUIP_TYPE_CLOTHES = 2;
    public const int EQUIP_TYPE_WU_LING_SUO = 3;
    public const int EQUIP_TYPE_SHOES = 4;
    public static EquipDropManager Static;
    /// <summary>
    /// Only stored and returned by the accessors below.
    /// </summary>
    private int guaJiTiHuanEquipCount;
    
    private List<EquipDrop> equipDropList;
    /// <summary>
    /// Sum of all weights after recountChance, and the exclusive upper bound of the roll in
    /// getRandomEquipDrop.
    /// </summary>
    private int totalChance;

    public int getGuaJiTiHuanEquipCount(){
        return guaJiTiHuanEquipCount;
    }
    
    public void setGuaJiTiHuanEquipCount(int valueP){
        guaJiTiHuanEquipCount = valueP;
    }

    
    void Start () {
        EquipDropManager.Static = this;
        Invoke("loadEquipDropCsv",0.01f);
    }

    public void loadEquipDropCsv(){
        equipDropList = new List<EquipDrop>();
        string [] strArray = DalmebexCsvReader.Static.getStrArray("equipDrop.csv");
        int allC = strArray.Length;
        // Row 0 is the header; lines of two characters or fewer, such as blank lines, are skipped
        // rather than parsed.
        for(int a=1;a<allC;a++){
            string strOne = strArray[a];
            if(strOne.Length > 2){
                EquipDrop ePerson = new EquipDrop();
                ePerson.analysis(strOne.Split(","[0]));
                equipDropList.Add(ePerson);
            }
        }
        
        // Runs once per freshly built list. It overwrites chanceValue in place, so a second pass
        // over the same list would add totals on top of totals.
        recountChance();
    }

    public EquipDrop getEquipDropByIndex(int index){
        if(index < 0){
            return null;
        }
        if(index >= equipDropList.Count){
            return null;
        }
        return equipDropList[index];
    }

    /// <summary>
    /// Weights 30, 50, 20 become 30, 80, 100, and totalChance becomes 100.
    /// </summary>
    private void recountChance(){
        totalChance = 0;
        foreach(EquipDrop ePerson in equipDropList){
            totalChance+=ePerson.chanceValue;
            ePerson.chanceValue = totalChance;
        }
    }

    public string toCreateOneDropEquip(){
        EquipDrop randomDrop = getRandomEquipDrop();
        // Shown for every drop before the type is checked.
        GetInfoManagerTypeB.Static.toAddInfo(1,"+1");
        if(randomDrop.equipType == EQUIP_TYPE_WEAPON){
            EquipWeapon eW = DalmebexGameSaveManager.Static.toAddOneDropEquipWeapon(randomDrop.heroId,randomDrop.name,
                                                             randomDrop.iconName,randomDrop.prefabName);                                     
            // Read after the new item has been added; the animation plays only when the new item's
            // star is strictly greater than this value.
            int star = DalmebexGameSaveManager.Static.getHeroWeaponStar(randomDrop.heroId);

                if(eW.starValue > star){
                    dropEquipAnimationUi.Static.toShowEquipAnimation(eW.starValue,eW.iconInfo,eW.name);
                }
        }else if(randomDrop.equipType == EQUIP_TYPE_CLOTHES){
            EquipClothes eC = DalmebexGameSaveManager.Static.toAddOneDropEquipClothes(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);
            int star = DalmebexGameSaveManager.Static.getHeroClothesStar(randomDrop.heroId);

                if(eC.starValue > star){
                    dropEquipAnimationUi.Static.toShowEquipAnimation(eC.starValue,eC.iconInfo,eC.name);
                }

        }else if(randomDrop.equipType == EQUIP_TYPE_WU_LING_SUO){
            EquipWuLingSuo eW = DalmebexGameSaveManager.Static.toAddOneDropEquipWuLingSuo(randomDrop.heroId,randomDrop.name,
                                                             randomDrop.iconName,randomDrop.prefabName);
            int star = DalmebexGameSaveManager.Static.getHeroWuLingSuoStar(randomDrop.heroId);
                if(eW.starValue > star){
                    dropEquipAnimationUi.Static.toShowEquipAnimation(eW.starValue,eW.iconInfo,eW.name);
                }
        }else if(randomDrop.equipType == EQUIP_TYPE_SHOES){
            EquipShoes eS = DalmebexGameSaveManager.Static.toAddOneDropEquipShoes(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);
            int star = DalmebexGameSaveManager.Static.getHeroShoesStar(randomDrop.heroId);
                if(eS.starValue > star){
                    dropEquipAnimationUi.Static.toShowEquipAnimation(eS.starValue,eS.iconInfo,eS.name);
                }
        }
        // Icon of the picked entry, returned whichever branch ran.
        return randomDrop.iconName;
    }

    /// <summary>
    /// Same pick and branching as toCreateOneDropEquip, but with the plain add calls and no info
    /// message or animation.
    /// </summary>
    public string toCreateOneEquip(){
        EquipDrop randomDrop = getRandomEquipDrop();
        if(randomDrop.equipType == EQUIP_TYPE_WEAPON){
            DalmebexGameSaveManager.Static.toAddEquipWeapon(randomDrop.heroId,randomDrop.name,
                                                             randomDrop.iconName,randomDrop.prefabName);                                     
        }else if(randomDrop.equipType == EQUIP_TYPE_CLOTHES){
            DalmebexGameSaveManager.Static.toAddEquipClothes(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);

        }else if(randomDrop.equipType == EQUIP_TYPE_WU_LING_SUO){
            DalmebexGameSaveManager.Static.toAddEquipWuLingSuo(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);
        }else if(randomDrop.equipType == EQUIP_TYPE_SHOES){
            DalmebexGameSaveManager.Static.toAddEquipShoes(randomDrop.heroId,randomDrop.name,
                                                        randomDrop.iconName,randomDrop.prefabName);
        }
        return randomDrop.iconName;
    }

    /// <summary>
    /// Same pick and branching again, through the GuaJi save calls, returning nothing.
    /// </summary>
    public void toCreateOneGuaJiEquip(){
        EquipDrop randomDrop = getRandomEquipDrop();
        if(randomDrop.equipType == EQUIP_TYPE_WEAPON){
            DalmebexGameSaveManager.Static.toAddGuaJiEquipWeapon(randomDrop.heroId,randomDrop.name,
                                                             randomDrop.iconName,randomDrop.prefabName);                                     
        }else if(randomDrop.equipType == EQUIP_TYPE_CLOTHES){
            DalmebexGameSaveManager.Static.toAddGuaJiEquipClothes(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);

        }else if(randomDrop.equipType == EQUIP_TYPE_WU_LING_SUO){
            DalmebexGameSaveManager.Static.toAddGuaJiEquipWuLingSuo(randomDrop.heroId,randomDrop.name,
                                                            randomDrop.iconName,randomDrop.prefabName);
        }else if(randomDrop.equipType == EQUIP_TYPE_SHOES){
            DalmebexGameSaveManager.Static.toAddGuaJiEquipShoes(randomDrop.heroId,randomDrop.name,
                                                        randomDrop.iconName,randomDrop.prefabName);
        }
    }


    public EquipDrop getRandomEquipDrop(){
        // With totals 30, 80, 100, rolls 0 to 29 pick the first entry, 30 to 79 the second and 80
        // to 99 the third. An entry whose own weight was 0 has the same total as the one before
        // it, so it is never picked.
        int random = Random.Range(0,totalChance);
        foreach(EquipDrop eEquip in equipDropList){
            if(eEquip.chanceValue>random){
                // If the picked entry's hero is locked, the whole roll starts over with a new
                // random number instead of moving on to the next entry. The weights of locked
                // heroes are therefore spread in proportion over the others.
                if(!DalmebexGameSaveManager.Static.getIsHeroLock(eEquip.heroId)){
                    return eEquip;
                }else{
                    return getRandomEquipDrop();
                }
            }
        }
        // Reached when the list is empty.
        return null;   
    }

    public EquipDrop getEquipDropById(int id){
        // Ids are offset by 2: id 2 is index 0 and id 3 is index 1. Ids that land outside the list
        // give null.
        return getEquipDropByIndex(id-2);
    }
    
    /// <summary>
    /// Adds the entry through the Gkf save calls with the caller's star instead of a rolled one.
    /// </summary>
    public void toBuyEquipById(int id,int star){
        EquipDrop eDrop = getEquipDropById(id);
        if(eDrop.equipType == EQUIP_TYPE_WEAPON){
            EquipWeapon eW = DalmebexGameSaveManager.Static.toAddEquipWeaponGkf(eDrop.heroId,eDrop.name,
                                                             eDrop.iconName,eDrop.prefabName,star);                                     
        }else if(eDrop.equipType == EQUIP_TYPE_CLOTHES){
            EquipClothes eC = DalmebexGameSaveManager.Static.toAddEquipClothesGkf(eDrop.heroId,eDrop.name,
                                                                              eDrop.iconName,eDrop.prefabName,star);

        }else if(eDrop.equipType == EQUIP_TYPE_WU_LING_SUO){
            EquipWuLingSuo eW = DalmebexGameSaveManager.Static.toAddEquipWuLingSuoGkf(eDrop.heroId,eDrop.name,
                                                                              eDrop.iconName,eDrop.prefabName,star);
        }else if(eDrop.equipType == EQUIP_TYPE_SHOES){
            EquipShoes eS = DalmebexGameSaveManager.Static.toAddEquipShoesGkf(eDrop.heroId,eDrop.name,
                                                                          eDrop.iconName,eDrop.prefabName,star);
        }
    }


    public class EquipDrop{
        public string name;
        public string iconName;
        public string prefabName;
        public int heroId;
        public int equipType;
        public int chanceValue;
        

        public EquipDrop(){
        }

        public void analysis(string [] strArray){
            // equipDrop csv
            //  name,icon,prefab,heroId,type,chance 
            if(strArray.Length != (1+1+1+1+1+1)){
                Debug.LogError("equipDrop.csv length wrong "+strArray[0]);
                return;
            }
            name = strArray[0];
            iconName = strArray[1];
            prefabName = strArray[2];
            heroId = int.Parse(strArray[3]);
            equipType = int.Parse(strArray[4]);
            // Raw weight at parse time; recountChance later replaces it with the running total.
            chanceValue = int.Parse(strArray[5]);
            
        }
    }

}
