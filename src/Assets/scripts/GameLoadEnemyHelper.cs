/*
 * Keeps a Static handle so callers can ask for a stage load, which the empty method accepts and
 * ignores.
 */
using UnityEngine;

//关卡敌人预加载提示：所有敌人模型和csv在第一次加载时已全部读入，这里无需再加载
public class GameLoadEnemyHelper : MonoBehaviour {
	public static GameLoadEnemyHelper Static;

	void Awake () {
		Static = this;
	}

	public void toBeginLoadStage(int stage){
	}
}
