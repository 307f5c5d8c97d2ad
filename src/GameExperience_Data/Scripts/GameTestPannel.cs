/*
 * Debug panel whose buttons switch scene objects, cameras and player bullet creation on and off.
 * Each handler passes its flag first and then flips it. Every flag starts false, so the first
 * press turns its target off and the next press turns it back on.
 */
using UnityEngine;


public class GameTestPannel : MonoBehaviour {

	public static GameTestPannel Static;

	bool isMap;
	public GameObject map;

	bool isPlayer;
	public GameObject player;

	bool isEnemy;
	public GameObject enemy;

	bool isUi;
	public GameObject ui;

	bool isCameraMain;
	public GameObject cameraMain;

	bool isCameraGuaJi;
	public GameObject cameraGuaJi;

	bool isCameraHcb;
	public GameObject cameraHcb;

	bool isPlayerBullet;

	void Start(){
		Static = this;
	}


	public void toTouchButtonMap(){
		map.SetActive (isMap);
		isMap = !isMap;
	}

	public void toTouchButtonPlayer(){
		player.SetActive (isPlayer);
		isPlayer = !isPlayer;
	}

	public void toTouchButtonEnemy(){
		enemy.SetActive (isEnemy);
		isEnemy = !isEnemy;
	}

	public void toTouchButtonUi(){
		ui.SetActive (isUi);
		isUi = !isUi;
	}

	public void toTouchCameraMain(){
		cameraMain.SetActive (isCameraMain);
		isCameraMain = !isCameraMain;
	}

	public void toTouchCameraGuaJi(){
		cameraGuaJi.SetActive (isCameraGuaJi);
		isCameraGuaJi = !isCameraGuaJi;
	}

	public void toTouchCamerHcb(){
		cameraHcb.SetActive (isCameraHcb);
		isCameraHcb = !isCameraHcb;
	}

	/// <summary>
	/// Uses the same toggle pattern, but the flag goes to
	/// PlayerBulletCreator.setIsStopCreatePlayerBullet. The first press passes false and the second
	/// passes true.
	/// </summary>
	public void toTouchPlayerBullet(){
		PlayerBulletCreator.Static.setIsStopCreatePlayerBullet (isPlayerBullet);
		isPlayerBullet = !isPlayerBullet;
	}


}
