/*
 * Turns an effect id and a star level into a random float amount, using ranges from
 * effectValue.csv. Start sets Static and loads the file 0.01 seconds later. Each row becomes an
 * EquipEffectValueCreate holding an id and 30 range strings. getEffectValueByStar uses the first
 * row with that id, or returns 0 with an error log if none matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipEffectValueCreateManager : MonoBehaviour {
    private const int STAR_MAX = 30;
    public static EquipEffectValueCreateManager Static;
    private List<EquipEffectValueCreate> equipEffectValueCreateList;
    void Start () {
        Static = this;
        Invoke("loadEquipEffectValueCsv",0.01f);
    }

    public void loadEquipEffectValueCsv(){
        equipEffectValueCreateList = new List<EquipEffectValueCreate>();
        string [] strArray = DalmebexCsvReader.Static.getStrArray("effectValue.csv");
        int allC = strArray.Length;
        for(int a=1;a<allC;a++){
            string strOne = strArray[a];
            EquipEffectValueCreate eEnchant = new EquipEffectValueCreate();
            eEnchant.analysis(strOne.Split(","[0]));
            equipEffectValueCreateList.Add(eEnchant);
        }
    }

    public float getEffectValueByStar(int effectId,int star){
        foreach(EquipEffectValueCreate eEnchant in equipEffectValueCreateList){
            if(eEnchant.getEffectId() == effectId){
                return eEnchant.getStarValue(star);
            }
        }
        Debug.LogError("getEffectValueByStar wrong ! effectId:"+effectId);
        return 0;
    }


    public class EquipEffectValueCreate{
        private List<string> valueList;
        private int effectId;
        public EquipEffectValueCreate(){
            valueList = new List<string>();
        }

        public int getEffectId(){
            return effectId;
        }
        
        public void analysis(string [] strArray){
            //  effectValue.csv
            //  effectId,value1,......,value30
            //      0           1       Length -1
            if(strArray.Length != (1+STAR_MAX) ){
                // A blank line splits into one field and is skipped without a log, yet the entry
                // is still added, with effectId 0 and no values.
                if(strArray.Length==1){
                    return ;
                }
                Debug.LogError("equipStar.csv length wrong "+strArray.Length);
                return;
            }
            effectId = int.Parse(strArray[0]);
            for(int a=1;a<=STAR_MAX;a = a+1){
                // Kept as raw text, so each cell is parsed again on every lookup.
                valueList.Add(strArray[a]);
            }

        }

        public float getStarValue(int starValue){
            // Star 1 reads the first range and star 30 the last; a star of 0 or above 30 is
            // outside the list and throws.
            string info = valueList[starValue-1];
            string [] infoArray = info.Split("#"[0]);
            int min = int.Parse(infoArray[0]);
            int max = int.Parse(infoArray[1]);
            // The int overload of Random.Range excludes its upper bound, hence max+1: a cell of
            // 105#110 yields 105 to 110, returned as 1.05 to 1.10.
            int value = Random.Range(min,max+1);
            return value*0.01f;
        }

    }

}
