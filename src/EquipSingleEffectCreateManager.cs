/*
 * Rolls an effect id from 1 to 56 for a given star level, using weighted rows from
 * starSingleEffect.csv. Start sets Static and defers loading by 0.01 seconds. Each row becomes an
 * EquipSingleEffectCreate holding an inclusive star range and 56 cumulative weights.
 * getEquipSingleEffectByStar takes the first row whose range contains the star and draws from it,
 * or returns 1 with an error log if no row does.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipSingleEffectCreateManager : MonoBehaviour {
    private const int EFFECT_MAX = 56;
    public static EquipSingleEffectCreateManager Static;
    private List<EquipSingleEffectCreate> equipSingleEffectCreateList;
    void Start () {
        Static = this;
        Invoke("loadEquipSingleEffectCsv",0.01f);
    }

    public void loadEquipSingleEffectCsv(){
        equipSingleEffectCreateList = new List<EquipSingleEffectCreate>();
        string [] strArray = DalmebexCsvReader.Static.getStrArray("starSingleEffect.csv");
        int allC = strArray.Length;
        for(int a=1;a<allC;a++){
            string strOne = strArray[a];
            EquipSingleEffectCreate eScrop = new EquipSingleEffectCreate();
            eScrop.analysis(strOne.Split(","[0]));
            equipSingleEffectCreateList.Add(eScrop);
        }
    }

    public int getEquipSingleEffectByStar(int star){
        foreach(EquipSingleEffectCreate eEnchant in equipSingleEffectCreateList){
            if(eEnchant.judgeIsInStarScope(star)){
                return eEnchant.getRandomSingleEffect();
            }
        }
        Debug.LogError("getEquipSingleEffectByStar wrong ! star:"+star);
        return 1;
    }


    public class EquipSingleEffectCreate{
        private List<int> chanceList;
        private int starMin;
        private int starMax;

        public EquipSingleEffectCreate(){
            chanceList = new List<int>();
        }

        public bool judgeIsInStarScope(int valueP){
            if(valueP>starMax){
                return false;
            }
            if(valueP<starMin){
                return false;
            }
            return true;
        }
        
        public void analysis(string [] strArray){
            //  starSingleEffect.csv
            //  starMin,starMax,effect1,......,effect56
            //  0           1       2               57 
            if(strArray.Length != (2+EFFECT_MAX)){
                if(strArray.Length==1){
                    return ;
                }
                Debug.LogError("equipStar.csv length wrong "+strArray.Length);
                return;
            }
            starMin = int.Parse(strArray[0]);
            starMax = int.Parse(strArray[1]);
            int totalChance = 0;
            for(int a=1;a<=EFFECT_MAX;a = a+1){
                int chance = int.Parse(strArray[a+1]);
                totalChance+=chance;
                chanceList.Add(totalChance);
            }
            // A sum other than 10000 is only logged; the running totals are kept and the row stays
            // in use.
            if(totalChance != 10000){
                Debug.LogError("equipStar.csv chance wrong "+strArray[0]+" value :"+totalChance);
                return ;
            }

        }
        public int getRandomSingleEffect(){
            int random = Random.Range(0,10000);
            for(int a =0;a<EFFECT_MAX;a++){
                // The roll of 0 to 9999 is checked against running totals. With weights 2000 and
                // 8000 for effects 1 and 2, rolls 0 to 2000 give 1 and rolls 2001 to 9999 give 2.
                if(random <= chanceList[a]){
                    return a+1;
                }
            }
            Debug.LogError("getRandomSingleEffect wrong :"+starMin+" - "+starMax);
            return 1;
        }


    }
}
