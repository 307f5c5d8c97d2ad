/*
 * Controls a gift-pack button through a static instance: it starts hidden,
 * toShowBianShenLiBaoButton reveals it only from stage 4 onward while hero 11 is still locked, and
 * a touch either hides it (hero already unlocked) or opens GameLiBaoPanel with this pack's pay id.
 */
using UnityEngine;

/**
 * 变身礼包按钮
 * */
public class BianShenLiBaoButton : MonoBehaviour {

	public static BianShenLiBaoButton Static = null;
	//是否打开按钮
	private bool isOpenButton;
	/// <summary>
	/// Static is assigned before the object deactivates itself, so callers can still reach the
	/// hidden button.
	/// </summary>
	private void Awake() {
		Static = this;
		this.gameObject.SetActive(false);
		this.isOpenButton = true;
	}

	/**
	 * 显示变身礼包
	 * */
	public void toShowBianShenLiBaoButton(){
		//消费判断
		if (DalmebexGameSaveManager.Static.getCurrentStage() < 4 ) {
			return;
		}

		//如果当前已经显示了铁拳虎三战>>就隐藏自己
		if (getIsTieQuanHuJieSuo ()) {
			this.gameObject.SetActive(false);
			return;
		}

		//如果点击过关闭按钮，那么就不显示按钮
		if (!this.isOpenButton) {
			return;
		}

		//先显示按钮
		this.gameObject.SetActive(true);
	}

	//铁拳虎是否已解锁
	private bool getIsTieQuanHuJieSuo(){
		// Unlocked means the save manager no longer reports hero 11 as locked.
		return !DalmebexGameSaveManager.Static.getIsHeroLock(11);
	}

	/**设置是否打开*/
	public void setOpen(bool isP){
		this.gameObject.SetActive(isP);
	}

	/**
	 *  显示礼包界面
	 * */
	public void toTouchBianShenButton(){

		if (getIsTieQuanHuJieSuo ()) {
			//如果当前已经显示了铁拳虎三战>>就隐藏自己
			this.gameObject.SetActive(false);
		}else{
			GameLiBaoPanel.Static.showPanel(gamePayManager.PAYID_libao_JStqh);
		}

	}
}
