/*
 * Pairs an integer id with a float value, exposed both as public fields and through matching
 * getters and setters.
 */
using UnityEngine;

public class EquipSingleEffect  {
    public int infoId;
    public float value;

    public EquipSingleEffect(){
    }

    public void setInfoId(int valueP){
        infoId = valueP;
    }

    public int getInfoId(){
        return infoId;
    }

    public void setValue(float valueP){
        value = valueP;
    }
    
    public float getValue(){
        return value;
    }
}
