/*
 * Drives a boss health bar: Start publishes the instance in Static, caches the UISlider and hides
 * the object, after which callers show it and set its fill fraction.
 */
using UnityEngine;

public class bossHp : MonoBehaviour {

    public static bossHp Static = null;

    private UISlider slider = null;

    // Use this for initialization
    void Start() {
        Static = this;
        slider = this.gameObject.GetComponent<UISlider>();
        this.gameObject.SetActive(false);
    }

    public void toReset() {
        setIsShow(true);
        // A value of 1.0 shows the bar completely full.
        setPercent(1.0f);
    }

    public void setPercent(float valueP) {
        slider.value = valueP;
    }

    public void setIsShow(bool isP) {
        // 显示场景对象
        this.gameObject.SetActive(isP);
    }

    // 小boss(enemyNNNLogicB)发来的血条消息
    public void setBossPercent(float valueP) { setPercent(valueP); }
    public void setIsBossShow(bool isP) { setIsShow(isP); }
}
