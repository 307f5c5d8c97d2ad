/*
 * Holds the data for one shoes item: identity, display data, star level and an attackCrit amount.
 * The fields are public, and each get and set pair only reads or writes one of them.
 */
using UnityEngine;

public class EquipShoes  {
    public int ownId;
    public string  name;
    public int  whoCanEquip;
    public string iconInfo;
    public string prefabName;
    /// <summary>
    /// EquipDropManager compares this with the hero's current shoes star to decide whether to play
    /// the drop animation.
    /// </summary>
    public int starValue;
    /// <summary>
    /// The stat that sets this type apart from the other three equipment records, which carry hp,
    /// attack or attackSpeed here.
    /// </summary>
    public float attackCrit;
    
    public EquipShoes(){
    }

    public void setOwnId(int valueP){
        ownId = valueP;
    }

    public int getOwnId(){
        return ownId;
    }

    public void setName(string objP){
        name = objP;
    }
    
    public string getName(){
        return name;
    }
    
    public void setWhoCanEquip(int valueP){
        whoCanEquip = valueP;
    }
    
    public int getWhoCanEquip(){
        return whoCanEquip;
    }
    
    public void setIconInfo(string objP){
        iconInfo = objP;
    }
    
    public string getIconInfo(){
        return iconInfo;
    }
    
    public void setPrefabName(string nameP){
        prefabName = nameP;
    }
    
    public string getPrefabName(){
        return prefabName;
    }
    
    public void setStarValue(int valueP){
        starValue = valueP;
    }
    
    public int getStarValue(){
        return starValue;
    }
    
    public float getAttackCrit(){
        return attackCrit;
    }
    
    public void setAttackCrit(float valueP){
        attackCrit = valueP;
    }
}
