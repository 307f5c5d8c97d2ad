using UnityEngine;

public class GamePanelQuit : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the awakening instance, so other code can reach the panel without a
	/// reference.
	/// </summary>
	public static GamePanelQuit Static;

	void Awake ()
	{
		// Registering before deactivating keeps Static usable while the panel starts hidden.
		Static = this;
		GameObject thisGameObject = this.gameObject;
		thisGameObject.SetActive(false);
	}

	public void touchShouJiRenturnButton ()
	{
        Debug.LogError("退出SDK  释放SDK使用的资源 111");
        // For these channels, the return press goes straight to SDKUnityCore.exitSDK and the quit
        // panel is never shown.
        if (GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_UC) ||
			GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_EGAME) ||
			GameDateShare.checkIsCurChanel(GameDateShare.CHANEL_MIGU) ||

			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_VIVO) ||
			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_AnZhi) ||
			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_baidu) ||
			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_360) ||
			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_JINLI) ||
			GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_OPPO)
            ) {
            Debug.LogError("退出SDK  释放SDK使用的资源 222");
            Debug.LogError("退出SDK  释放SDK使用的资源 3333");
            SDKUnityCore.exitSDK ();

		} else {
			GameObject thisButtonGameObject = this.gameObject;
			// Toggle: a return press while the panel is visible hides it, otherwise it shows it.
			if (thisButtonGameObject.activeSelf) {
				toTouchButtonNo ();
			} else {
				thisButtonGameObject.SetActive (true);
			}
		}
	}

	public void toTouchButtonYes ()
	{
		// On the OPPO channel, the ad SDK is exited before the application quits.
		if (GameDateShare.checkIsCurChanel (GameDateShare.CHANEL_OPPO)) {
			gamePayManager.exitOppoADsdk ();
		}
		Application.Quit ();
	}
	public void toTouchButtonNo ()
	{
		GameObject thisButtonGameObject = this.gameObject;
		thisButtonGameObject.SetActive(false);
	}
}
