/*
 * Rolls a random star level for a boss box drop from the weighted rows of equipStarBoss.csv,
 * chosen by stage. loadEquipStarCsv must run before getEquipStarByStage, because the list stays
 * null until then. Awake only publishes the instance through Static. Each row becomes an
 * EquipStarCreate holding a stage range and 50 cumulative weights. A lookup takes the first row
 * whose range contains the stage and draws a star from that row's weights.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxDropEquipStarCreateManager : MonoBehaviour {
    private const int STAR_MAX = 50;
    public static BoxDropEquipStarCreateManager Static;
    private List<EquipStarCreate> equipStarCreateList;
    public void loadEquipStarCsv(){
        equipStarCreateList = new List<EquipStarCreate>();
        string [] strArray = DalmebexCsvReader.Static.getStrArray("equipStarBoss.csv");
        int allC = strArray.Length;
        // Starts at 1 to skip the header row; every later line, a blank one included, becomes an
        // entry.
        for(int a=1;a<allC;a++){
            string strOne = strArray[a];
            EquipStarCreate eScrop = new EquipStarCreate();
            eScrop.analysis(strOne.Split(","[0]));
            equipStarCreateList.Add(eScrop);
        }
    }

    public int getEquipStarByStage(int stage){
        foreach(EquipStarCreate eEnchant in equipStarCreateList){
            if(eEnchant.judgeIsInStageScope(stage)){
                return eEnchant.getRandomStar();
            }
        }
        // Reached when no row covers the stage, an empty table included; the caller still gets
        // star 1.
        Debug.LogError("getEquipStarByStage wrong ! stage:"+stage);
        return 1;
    }



    private void Awake(){
        BoxDropEquipStarCreateManager.Static = this;
    }

    public class EquipStarCreate{
        private List<int> chanceList;
        private int stageMin;
        private int stageMax;

        public EquipStarCreate(){
            chanceList = new List<int>();
        }

        public bool judgeIsInStageScope(int valueP){
            if(valueP>stageMax){
                return false;
            }
            if(valueP<stageMin){
                return false;
            }
            return true;
        }
        
        public void analysis(string [] strArray){
            //  equipStarBoss.csv
            //  stageMin,stageMax,star1,......,star50
            //  0           1       2               51 
            if(strArray.Length != (2+STAR_MAX)){
                // A blank line splits into one field and is skipped without a log, leaving both
                // stage bounds at 0 and the weight list empty.
                if(strArray.Length==1){
                    return ;
                }
                Debug.LogError("equipStar.csv length wrong "+strArray.Length);
                return;
            }
            stageMin = int.Parse(strArray[0]);
            stageMax = int.Parse(strArray[1]);
            int totalChance = 0;
            // Stores running totals, not raw weights: weights 6000, 4000 and then zeros give 6000,
            // 10000, 10000, and so on, so the list holds 50 items once the length check passes.
            for(int a=1;a<=STAR_MAX;a = a+1){
                int chance = int.Parse(strArray[a+1]);
                totalChance+=chance;
                chanceList.Add(totalChance);
            }
            if(totalChance != 10000){
                Debug.LogError("策划 注意 equipStarBoss.csv chance wrong "+strArray[0]+" value :"+totalChance);
                return ;
            }

        }
        public int getRandomStar(){
            int random = Random.Range(0,10000);
            for(int a =0;a<STAR_MAX;a++){
                // Random.Range with ints excludes 10000, so the roll is 0 to 9999. With totals
                // 6000 and 10000, a roll of 6000 returns star 1 and a roll of 6001 returns star 2.
                if(random <= chanceList[a]){
                    return a+1;
                }
            }
            Debug.LogError("getRandomStar wrong :"+stageMin+" - "+stageMax);
            return 1;
        }


    }
}
