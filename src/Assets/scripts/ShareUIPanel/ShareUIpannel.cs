/*
 * Opens a shared overlay panel and, when asked for the equipment sub-panel, fills it for one hero.
 * During play, each opening steps through the middle, left and right formation heroes; outside
 * play the current role is used.
 */
using UnityEngine;

public class ShareUIpannel : MonoBehaviour {
	//script
	public static ShareUIpannel Static;
	//UI_ID
	public int shenZhuangUI_ID;

	public int curPanel_ID;

	//UIpanel
	public UIPanel shenZhuangPanel;
	public UIPanel tishiPanel;

	public UIPanel shareUIpanel;

	public int touchShenZhuangNum=0;
	public int tishiLessUI_ID=1;

	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		// Static is set in Awake, and the equipment sub-panel, whose id is 0, starts hidden.
		Static = this;
		shenZhuangUI_ID = 0;
		touchShenZhuangNum = 0;
		NGUITools.SetActive(shenZhuangPanel.gameObject, false);
	}
	// Update is called once per frame
	void Update () {
	
	}

	//外部调用打开面板
	public void showPanel(int id){
		curPanel_ID=id;
		NGUITools.SetActive(shareUIpanel.gameObject, true);
		if(curPanel_ID == shenZhuangUI_ID){
			NGUITools.SetActive(shenZhuangPanel.gameObject, true);
			ZhuangBeiPanel sz =  shenZhuangPanel.gameObject.GetComponent<ZhuangBeiPanel> ();
			int heroId=0;
			if(GameHcbManager.Static.getIsInGamePlaying()){
				// touchShenZhuangNum counts openings during play, and modulo 3 picks the hero:
				// counts 0, 1, 2, 3 give middle, left, right, middle.
				int judgeNum = touchShenZhuangNum %3;
				if(judgeNum==0){
					heroId=UiSaveDateManager.Static.getMiddleHeroId ();
				}
				if(judgeNum==1){
					heroId=UiSaveDateManager.Static.getLeftHeroId ();
				}
				if(judgeNum==2){
					heroId=UiSaveDateManager.Static.getRightHeroId ();
				}
				touchShenZhuangNum++;
			}else{
				heroId=GameDateShare.getCurRoleID ();
			}
			sz.InitDate(heroId);
		}else if(curPanel_ID == tishiLessUI_ID){
		}
	}
	public void closePanel(){
		// Only the outer panel is hidden; the equipment sub-panel keeps its active state until the
		// next showPanel.
		NGUITools.SetActive(shareUIpanel.gameObject, false);
		if(curPanel_ID == shenZhuangUI_ID ){
		}
	}
}
