/*
 * Drives loading as a frame-counted state machine held in currentState. Update decrements count
 * each frame, and when it reaches zero toLoadNext runs the current state's step, picks the next
 * state and sets how many frames to wait, spreading heavy setup over frames while moving the
 * loading bar. toTouchBeginBattle starts the first full load. toReload (1000-range states),
 * toNextStageSameMap (3000-range, map kept) and toGameOverRestart (2000-range) restart the machine
 * later. The first-load and both reload chains end in STATE_LOADING_END, where Update stops
 * working, while the game-over chain ends in a state that toLoadNext ignores.
 */
using UnityEngine;
using System;

public class gameLoadingScript : MonoBehaviour {
	public static gameLoadingScript Static;

	/// <summary>
	/// Frames left before the next toLoadNext. While the state has no case, the count keeps falling
	/// below zero, so toLoadNext is tried every frame.
	/// </summary>
	private int count;

	/// <summary>
	/// Only values with a case in toLoadNext do anything; any other value leaves the machine idle.
	/// </summary>
	public int currentState;

	//state.
	private const int STATE_FIRST_BEGIN = 0;
	/// <summary>
	/// The numbers are ids only. The run order comes from the transitions in toLoadNext, not from
	/// numeric order; for example, PANEL_PAY_FOR_TOUCH (31) leads to GUANKA (5), and PLACE (16)
	/// runs before ENEMY (12).
	/// </summary>
	private const int STATE_LOADING_BOSS_MOULD = 1;
	private const int STATE_LOADING_ENEMY_MOULD = 2;
	private const int STATE_LOADING_BOSS_CSV = 3;
	private const int STATE_LOADING_ENEMY_CSV = 4;
	private const int STATE_LOADING_GUANKA = 5;
	private const int STATE_LOADING_MAP = 11;
	private const int STATE_LOADING_ENEMY = 12;
	private const int STATE_LOADING_PLACE = 16;
	private const int STATE_LOADING_ENEMY_BULLET = 19;
	private const int STATE_LOADING_PASS = 21;
	private const int STATE_LOADING_PANEL_SHENGLI = 22;
	private const int STATE_LOADING_PANEL_XIAODUISHENGJI = 23;
	private const int STATE_LOADING_PANEL_GUA_JI_BALCK_BG = 24;
	private const int STATE_LOADING_PANEL_GUA_JI = 25;
	private const int STATE_LOADING_PANEL_SHI_BAI = 26;
	private const int STATE_LOADING_PANEL_FU_HUO = 27;
	private const int STATE_LOADING_PANEL_BOSS_WARNING = 28;
	private const int STATE_LOADING_PANEL_INFO_TYPE_B = 29;
	private const int STATE_LOADING_PANEL_SMELT_WARNING = 30;
	private const int STATE_LOADING_PANEL_PAY_FOR_TOUCH = 31;
	private const int STATE_LOADING_PLAYER = 40;
	private const int STATE_LOADING_FINISH = 99;
	private const int STATE_LOADING_END = 100;
	private const int STATE_LOADING_TEACHING_MOVE = 101;

	//state  when restart.
	private const int STATE_RELOAD_MAP = 1011;
	/// <summary>
	/// The reload chain runs MAP, PLACE, PASS, ENEMY, PLAYER, one frame apart.
	/// </summary>
	private const int STATE_RELOAD_ENEMY = 1012;
	private const int STATE_RELOAD_PLACE = 1016;
	private const int STATE_RELOAD_PASS = 1021;
	private const int STATE_RELOAD_PLAYER = 1030;
	/// <summary>
	/// The game-over chain follows the same order through each manager's toGameOverRestart and then
	/// stops at GAME_OVER_RESTART_END.
	/// </summary>
	private const int STATE_GAME_OVER_RESTART_MAP = 2011;
	private const int STATE_GAME_OVER_RESTART_PLACE = 2016;
	private const int STATE_GAME_OVER_RESTART_PASS = 2021;
	private const int STATE_GAME_OVER_RESTART_ENEMY = 2012;
	private const int STATE_GAME_OVER_RESTART_PLAYER = 2030;
	private const int STATE_GAME_OVER_RESTART_END = 2100;

	//state  til next stage and enter to next same map.
	private const int NEXT_STAGE_SAME_MAP_STATE_RELOAD_MAP = 3011;
	/// <summary>
	/// In the same-map chain the MAP step only moves on; PLACE, PASS, ENEMY and PLAYER then follow
	/// two frames apart.
	/// </summary>
	private const int NEXT_STAGE_SAME_MAP_STATE_RELOAD_ENEMY = 3012;
	private const int NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLACE = 3016;
	private const int NEXT_STAGE_SAME_MAP_STATE_RELOAD_PASS = 3021;
	private const int NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLAYER = 3030;

	// Use this for initialization
	void Start () {
		Static = this;
		this.count = 0;
		// STATE_FIRST_BEGIN has no case, so nothing loads until toTouchBeginBattle moves the state
		// on.
		this.currentState = STATE_FIRST_BEGIN;
	}

	/// <summary>
	/// Only the first call starts loading. Later calls, once the state has left STATE_FIRST_BEGIN,
	/// only refresh hero values and the red-point check, while the panel flag is set on every call.
	/// </summary>
	public void toTouchBeginBattle(){
		panelManager.Static.setIsPanelShowGamePlaying(true);
		if(this.currentState == STATE_FIRST_BEGIN){   //显示第一次加载
			// With count 0, the next Update drops it to -1 and the first step runs on that frame.
			count = 0;
			currentState = STATE_LOADING_BOSS_MOULD;
		}else{    //刷新英雄值
			playerManagerScript.Static.toRefreshHeroValue();
			mainMenuButton.Static.toCheckRedPoint();
		}
    }

    
	
	// Update is called once per frame   状态机管理 加载过程
	void Update () {   //每循环进来从上一次退出的地方继续执行
		if(this.currentState == STATE_LOADING_END){
			return;
		}
		// The decrement happens before the check: a step that sets count = 2 lets one Update pass
		// idle and the next step runs on the second, while count = 1 runs it on the very next
		// frame.
		this.count--;
		if(this.count <= 0){
			this.toLoadNext();
		}
	}

	private void toLoadNext(){
		// First-load order: BOSS_MOULD, ENEMY_MOULD, BOSS_CSV, ENEMY_CSV, the panels from SHENGLI
		// to PAY_FOR_TOUCH, GUANKA, MAP, PLACE, ENEMY, ENEMY_BULLET, PASS, then PLAYER or
		// TEACHING_MOVE, then END.
		switch(this.currentState){    //进入每状态先执行，在count--
		case STATE_LOADING_BOSS_MOULD: //加载假boss模型
			GamePanelManager.Static.toFirstBeginLoadLibaoPanel();
			EnemyMouldManager.Static.toInitBossMould();
			this.currentState = STATE_LOADING_ENEMY_MOULD;
			count = 2;
			gameLoadingUi.Static.setPercent(0.10f);
			break;
			
		case STATE_LOADING_ENEMY_MOULD: //加载假怪物模型
			EnemyMouldManager.Static.toInitEnemyMould();
			this.currentState = STATE_LOADING_BOSS_CSV;
			count = 10;
			gameLoadingUi.Static.setPercent(0.3f);
			break;
		case STATE_LOADING_BOSS_CSV: //boss信息
			GameEnemyIniManager.Static.toAddAllBossIni();
			BossDropManager.Static.loadBossDropCsv();
			BossDropEquipStarCreateManager.Static.loadEquipStarCsv();
			BoxDropManager.Static.loadBoxDropCsv();
			BoxDropEquipStarCreateManager.Static.loadEquipStarCsv();
			this.currentState = STATE_LOADING_ENEMY_CSV;
			count = 10;
			gameLoadingUi.Static.setPercent(0.5f);
			break;
		case STATE_LOADING_ENEMY_CSV: //怪物信息
			GameEnemyIniManager.Static.toAddAllEnemyIni();
			this.currentState = STATE_LOADING_PANEL_SHENGLI;
			count = 2;
			gameLoadingUi.Static.setPercent(0.51f);
			break;
		case STATE_LOADING_PANEL_SHENGLI: //胜利面板
			GamePanelManager.Static.toFirstBeginLoadGamePanelShengLi();
			GamePanelManager.Static.toFirstBeginLoadGamePanelRandomBox();
			this.currentState = STATE_LOADING_PANEL_XIAODUISHENGJI;
			count = 2;
			gameLoadingUi.Static.setPercent(0.52f);
			break;
		case STATE_LOADING_PANEL_XIAODUISHENGJI:  //消对升级
			GamePanelManager.Static.toFirstBeginLoadGamePanelXiaoDuiShengJi();
			this.currentState = STATE_LOADING_PANEL_GUA_JI_BALCK_BG;
			count = 2;
			gameLoadingUi.Static.setPercent(0.53f);
			break;
		case STATE_LOADING_PANEL_GUA_JI_BALCK_BG:  //挂机黑色背景
			GamePanelManager.Static.toFirstBeginGuaJiBlackBgPanel();
			this.currentState = STATE_LOADING_PANEL_GUA_JI;
			count = 2;
			gameLoadingUi.Static.setPercent(0.54f);
			break;
		case STATE_LOADING_PANEL_GUA_JI:  //挂机
			GamePanelManager.Static.toFirstBeginLoadGamePanelGuaJi();
			GamePanelManager.Static.toFirstBeginLoadGamePanelReward();
			this.currentState = STATE_LOADING_PANEL_INFO_TYPE_B;
			count = 2;
			gameLoadingUi.Static.setPercent(0.55f);
			break;
		case STATE_LOADING_PANEL_INFO_TYPE_B:  //前期引导
			GamePanelManager.Static.toFirstBeginLoadGamePanelInfoTypeB();
			this.currentState = STATE_LOADING_PANEL_SHI_BAI;
			count = 2;
			gameLoadingUi.Static.setPercent(0.55f);
			break;
		case STATE_LOADING_PANEL_SHI_BAI:  //失败
			GamePanelManager.Static.toFirstBeginLoadGamePanelShiBai();
			this.currentState = STATE_LOADING_PANEL_FU_HUO;
			count = 2;
			gameLoadingUi.Static.setPercent(0.56f);
			break;
		case STATE_LOADING_PANEL_FU_HUO:  //复活
			GamePanelManager.Static.toFirstBeginLoadGamePanelFuHuo();
            // The ad video panel is loaded only when ADmanager reports ads enabled.
            if (ADmanager.getIsOpenAD())
            {
                GamePanelManager.Static.toFirstBeginLoadGamePanelAdVideo();
            }
            
            this.currentState = STATE_LOADING_PANEL_BOSS_WARNING;
			count = 2;
			gameLoadingUi.Static.setPercent(0.57f);
			break;
		case STATE_LOADING_PANEL_BOSS_WARNING:  //boss预警
			GamePanelManager.Static.toFirstBeginLoadGamePanelBossWarning();
			this.currentState = STATE_LOADING_PANEL_SMELT_WARNING;
			count = 2;
			gameLoadingUi.Static.setPercent(0.58f);
			break;
		case STATE_LOADING_PANEL_SMELT_WARNING:  //锻造预警
			GamePanelManager.Static.toFirstBeginLoadGamePanelSmeltWarning();
			this.currentState = STATE_LOADING_PANEL_PAY_FOR_TOUCH;
			count = 2;
			gameLoadingUi.Static.setPercent(0.59f);
			break;
		case STATE_LOADING_PANEL_PAY_FOR_TOUCH:  //付费引导
			GamePanelManager.Static.toFirstBeginLoadGamePanelPayForTouch();
			this.currentState = STATE_LOADING_GUANKA;
			count = 2;
			gameLoadingUi.Static.setPercent(0.6f);
			break;
		case STATE_LOADING_GUANKA:  //获取关卡信息
			this.loadGuanKa();
			this.currentState = STATE_LOADING_MAP;
			count = 5;
			gameLoadingUi.Static.setPercent(0.7f);
			break;
		// GameMapController's toStartDelay reads the file name and row stored through setMapInfo,
		// so they must already be set when this step runs. It builds the blocks hidden, and
		// loadFinish shows them later.
		case STATE_LOADING_MAP:   //新生成mapcontroller  并对mapcontroller加载整个文档信息
			this.loadMap();
			this.currentState = STATE_LOADING_PLACE;
			count = 2;
			gameLoadingUi.Static.setPercent(0.75f);
			break;
		case STATE_LOADING_PLACE:   //新生成 enemyplace  并根据新生成的关卡名查找各个place信息   给GameInformationA的placelist赋值
			this.loadPlace();
			this.currentState = STATE_LOADING_ENEMY;
			count = 2;
			gameLoadingUi.Static.setPercent(0.8f);
			break;
		case STATE_LOADING_ENEMY:  //根据关卡名 找到相应信息  给GameInformationA的enemylist赋值  方便GameEnemyPlace用
			this.loadEnemy();
			this.currentState = STATE_LOADING_ENEMY_BULLET;
			count = 2;
			gameLoadingUi.Static.setPercent(0.85f);
			break;
		case STATE_LOADING_ENEMY_BULLET:  //新生成一个游戏对象enemybulletcreator  
			this.loadEnemyBullet();
			this.currentState = STATE_LOADING_PASS;
			count = 2;
			gameLoadingUi.Static.setPercent(0.90f);
			break;
		case STATE_LOADING_PASS:  //新生成一个游戏对象GamePassManager
            // Both branches load the pass and fill the kill counter and progress bar from
            // GamePassManager. Only the normal branch goes on to PLAYER and also runs the
            // idle-mode UI handling and the ad SDK setup; the teaching branch goes to
            // TEACHING_MOVE.
            if(DalmebexGameSaveManager.Static.getIsFinishTeachingPlayerMove())   //如果是正常行走模式
            {
                this.loadPass();
                this.currentState = STATE_LOADING_PLAYER;
                count = 5 * 2;
                enemyNumber.Static.setNumber(GamePassManager.Static.getGuanKaCurrentEnemy());    //关卡杀敌数量显示初始化
                // 1.0f * forces float division, so 3 of 12 enemies gives 0.25 instead of integer
                // 0.
                guanKaSlider.Static.setPercent(1.0f * GamePassManager.Static.getGuanKaCurrentEnemy() / GamePassManager.Static.getGuanKaTotalEnemy()); //关卡进度百分比初始化  
                gameLoadingUi.Static.setPercent(1.0f);
                DalmebexGameSaveManager.Static.toJudgeGuaJiUi();   //挂机功能UI特殊处理
                gamePayManager.initOppoADsdk();
             }
			else  //如果是主角行走引导
            {
                this.loadPass();
                this.currentState = STATE_LOADING_TEACHING_MOVE;
                count = 5 * 2;
                enemyNumber.Static.setNumber(GamePassManager.Static.getGuanKaCurrentEnemy());    //关卡杀敌数量显示初始化
                guanKaSlider.Static.setPercent(1.0f * GamePassManager.Static.getGuanKaCurrentEnemy() / GamePassManager.Static.getGuanKaTotalEnemy()); //关卡进度百分比初始化  
                gameLoadingUi.Static.setPercent(1.0f);
            }
            // Saving in both save managers is switched on only from this point, after the pass has
            // been loaded.
            DalmebexGameSaveManager.Static.setIsCanSave(true);
            DalmebexGameSaveManager2.Static.setIsCanSave(true);
            GameLoadEnemyHelper.Static.toBeginLoadStage(GuanKaInfo.Static.getCurrentPlayerStage());
			// The gift-pack popup on load appears only on Android or in the Windows editor. The
			// first hero-lock check that returns true (hero 11, then hero 12) picks the popup; if
			// neither does, the third one is used.
			if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor){
				if(GameDateShare.getIsShowLibao()){    //弹礼包剧情
					if(DalmebexGameSaveManager.Static.getIsHeroLock(11)){
						guanKaAnimationLogic.Static.toTanLiBao_BianShen();
						
					}else if(DalmebexGameSaveManager.Static.getIsHeroLock(12)){
						guanKaAnimationLogic.Static.toTanLiBao_TeHui();
						
					}else{
						guanKaAnimationLogic.Static.toTanLiBao_ZuanShi();
						
					}
				}
			}
			break;
        // Ends like PLAYER but finishes through loadFinishForTeachingMove, which leaves the map
        // stopped.
        case STATE_LOADING_TEACHING_MOVE:   //主角行走成功后  切换到完全加载状态
            this.loadPlayer();
            this.currentState = STATE_LOADING_END;
            count = 1;
            this.loadFinishForTeachingMove();
            break;
		case STATE_LOADING_PLAYER:  //添加主角
			this.loadPlayer();
			this.currentState = STATE_LOADING_END;
			count = 1;
			this.loadFinish();
			break;
				
		// Update returns before reaching here once the state is END, so the count set with it no
		// longer matters.
		case STATE_LOADING_END:   //加载结束
			break;
			
		// Skips the map reload, keeping the existing blocks, and moves on to PLACE after two
		// frames.
		case NEXT_STAGE_SAME_MAP_STATE_RELOAD_MAP:  //同一张地图 不重新加载地图
			this.currentState = NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLACE;
			count = 2;
			break;
			
		case STATE_RELOAD_MAP:  //重新加载地图  以下都是重载
			this.reloadMap();
			this.currentState = STATE_RELOAD_PLACE;
			count = 1;
			break;
			
		case NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLACE:  //重新加载方块  以下都是重载
			// Both reload chains reset GameEnemyIniManager before reloading the place data.
			GameEnemyIniManager.Static.toResetLoad();
			this.reloadPlace();
			this.currentState = NEXT_STAGE_SAME_MAP_STATE_RELOAD_PASS;
			count = 2;
			break;
			
		case STATE_RELOAD_PLACE:  //重新加载方块  以下都是重载
			GameEnemyIniManager.Static.toResetLoad();
			this.reloadPlace();
			this.currentState = STATE_RELOAD_PASS;
			count = 1;
			break;
			
		case NEXT_STAGE_SAME_MAP_STATE_RELOAD_PASS:  //重新加载关卡进度  以下都是重载
			this.reloadPass();
			this.currentState = NEXT_STAGE_SAME_MAP_STATE_RELOAD_ENEMY;
			count = 2;
			break;

        case STATE_RELOAD_PASS:  //重新加载关卡进度  以下都是重载
			this.reloadPass();
			this.currentState = STATE_RELOAD_ENEMY;
			count = 1;
			break;
			
		case NEXT_STAGE_SAME_MAP_STATE_RELOAD_ENEMY:   //重新小怪信息  以下都是重载
			this.reloadEnemy();
			this.currentState = NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLAYER;
			count = 2;
			break;
			
		case STATE_RELOAD_ENEMY:   //重新小怪信息  以下都是重载
			this.reloadEnemy();
			this.currentState = STATE_RELOAD_PLAYER;
			count = 1;
			break;
			
		// The same-map ending uses the toReloadSameMap variants and shows the level info after 0.1
		// s instead of the 0.5 s used by the normal reload.
		case NEXT_STAGE_SAME_MAP_STATE_RELOAD_PLAYER:   //重新添加新主角   reload
			playerUiManager.Static.toReloadSameMap();
			playerManagerScript.Static.toReloadSameMap();
			enemyNumber.Static.setIsShow(true);
			this.currentState = STATE_LOADING_END;
			count = 3;
			GameEnemyCreate.Static.toReloadEnd();
			GameBgMusicManager.Static.toPlayBgMusicNormal();
			GameStateManager.Static.toGamePlayingNormalState();
			
			// The method is looked up by name; toBeginShowGuanKaInfo in turn schedules
			// tanLevelLibao 1.2 s later.
			Invoke("toBeginShowGuanKaInfo", 0.1f);
			// The boss button follows the saved flag and is applied to both bossButton and
			// GamePassManager so the two stay in step.
			if(DalmebexGameSaveManager.Static.getIsBossButtonShow()){
				bossButton.Static.toShowButton();
				GamePassManager.Static.toShowBossButton();
			}else{
				bossButton.Static.toHideButton();
				GamePassManager.Static.toHideBossButton();
			}
			break;

		case STATE_RELOAD_PLAYER:   //重新添加新主角 正常加载
			playerUiManager.Static.toReload();
			playerManagerScript.Static.toReload();
			enemyNumber.Static.setIsShow(true);
			this.currentState = STATE_LOADING_END;
			count = 1;
			GameEnemyCreate.Static.toReloadEnd();
			GameBgMusicManager.Static.toPlayBgMusicNormal();
			GameStateManager.Static.toGamePlayingNormalState();
			
			Invoke("toBeginShowGuanKaInfo", 0.5f);
			if(DalmebexGameSaveManager.Static.getIsBossButtonShow()){
				bossButton.Static.toShowButton();
   			    GamePassManager.Static.toShowBossButton();
			}else{
				bossButton.Static.toHideButton();
				GamePassManager.Static.toHideBossButton();
			}
			break;


		// The game-over chain keeps the loaded map lists; GameMapController only rebuilds its
		// blocks and stays paused with isRun false until the PLAYER step calls setIsRun(true).
		case STATE_GAME_OVER_RESTART_MAP:  //gameover后重ture地图  以下都是重载
			GameMapController.Static.toGameOverRestart();
			this.currentState = STATE_GAME_OVER_RESTART_PLACE;
			count = 1;
			break;
			
			
		case STATE_GAME_OVER_RESTART_PLACE:  //gameover后重新加载方块  以下都是重载
			GameEnemyPlace.Static.toGameOverRestart();
			this.currentState = STATE_GAME_OVER_RESTART_PASS;
			count = 1;
			break;

			
		case STATE_GAME_OVER_RESTART_PASS:  //gameover后重新加载关卡进度  以下都是重载
			GamePassManager.Static.toGameOverRestart();
			this.currentState = STATE_GAME_OVER_RESTART_ENEMY;
			count = 1;
			break;
			
			
		case STATE_GAME_OVER_RESTART_ENEMY:   //gameover后重新小怪信息  以下都是重载
			GameEnemyCreate.Static.toGameOverRestart();
			// Enemy bullets are cleared together with the enemy reset, before the player is
			// restored.
			EnemyBulletCreator.Static.toClearAllBullet();
			this.currentState = STATE_GAME_OVER_RESTART_PLAYER;
			count = 1;
			break;
			
		case STATE_GAME_OVER_RESTART_PLAYER:   //gameover后重新添加新主角
			
			playerUiManager.Static.toGameOverRestart();
			playerManagerScript.Static.toGameOverRestart();
			
			// GAME_OVER_RESTART_END has no case, so later passes through toLoadNext do nothing
			// until another chain is started.
			this.currentState = STATE_GAME_OVER_RESTART_END;
			count = 1;
			
			GameStateManager.Static.setIsGamePlaying(true);
			camerFollowScript.Static.toGameOverRestart();
			gameOverBlack.Static.toPlayDisAppear();
			
			MapMoveManager.Static.toGameOverRestart();
			GameStateManager.Static.toGameOverRestartEnd();
			
			// Resumes map scrolling, which has been paused since the MAP step of this chain.
			GameMapController.Static.setIsRun(true);
			
			guanKaSlider.Static.setPercent(1.0f);
			GameStateManager.Static.toGamePlayingNormalState();
			if(DalmebexGameSaveManager.Static.getIsBossButtonShow()){
				bossButton.Static.toShowButton();
				GamePassManager.Static.toShowBossButton();
			}else{
				bossButton.Static.toHideButton();
				GamePassManager.Static.toHideBossButton();
			}

			GameBgMusicManager.Static.toPlayBgMusicNormal();
			break;
		}	
	
	}

	/// <summary>
	/// Reports the stage start to GameTongji with the saved stage index, then schedules
	/// tanLevelLibao.
	/// </summary>
	public void toBeginShowGuanKaInfo(){
		guanKaAnimationLogic.Static.toBeginShowGuanKaInfo();
		int passStage = UiSaveDateManager.Static.getStageIndex();
		GameTongji.UM_startLevel(passStage);
		Invoke("tanLevelLibao",1.2f);
	}

	/// <summary>
	/// Does nothing unless gamePayManager.PushFreeTag is set. The passed stage is the stored index
	/// minus one, so an index of 4 gives 3, which is divisible by 3 and gets the hero-lock based
	/// gift popup; other stages show the free gift panel instead.
	/// </summary>
	public void tanLevelLibao(){   //每3关弹一次礼包
		if(!gamePayManager.PushFreeTag)
		{
			return;
		}
		int passStage = UiSaveDateManager.Static.getStageIndex() - 1;
		Debug.LogError("弹出关卡胜利礼包 passStage  " + passStage);
		try
		{
			// The int overload excludes the upper bound, so i is 1 or 2, giving a 50% chance of
			// the interstitial request.
			int i = UnityEngine.Random.Range(1, 3);
			if(i == 1)
			{ 
                AndroidJavaClass jc = new AndroidJavaClass("com.zsfz.jsxz.oppoAdvertising");
			    jc.CallStatic("Test", "弹出插屏广告");  //插屏广告
			}
			MonoBehaviour.print("弹出插屏广告"+i);
		}
		catch
		{
			Debug.LogError("弹出插屏广告异常");
		}
		if(passStage % 3 == 0){
			if(DalmebexGameSaveManager.Static.getIsHeroLock(11)){
				guanKaAnimationLogic.Static.toTanLiBao_BianShen();
			}else if(DalmebexGameSaveManager.Static.getIsHeroLock(12)){
				guanKaAnimationLogic.Static.toTanLiBao_TeHui();
				
			}else{
				guanKaAnimationLogic.Static.toTanLiBao_ZuanShi();
			}
		}else{
			freeLibaoPannel.Static.showFreeLibao();
		}
	}
	public void zhudongTanLibao(){
	}

	private void reloadMap(){   //以下为重新加载
		GameMapController.Static.toReload();
	}


	private void reloadPlace(){  //以下为重新加载
		GameEnemyPlace.Static.toReload();
	}

	/// <summary>
	/// GamePassManager is reloaded first, so the value stored under currentEnemyLeft is the new
	/// pass's total.
	/// </summary>
	private void reloadPass(){  //以下为重新加载
        GamePassManager.Static.toReload();
        PlayerPrefs.SetInt("currentEnemyLeft",GamePassManager.Static.getGuanKaTotalEnemy());
	}

	private void reloadEnemy(){   //以下为重新加载
        GameEnemyCreate.Static.toReloadEnemy();
    }


	//load to initalize.
	private void loadGuanKa(){
		GuanKaInfo.Static.loadGuanKa();
	}
	
	private void loadMap(){
		GameMapController.Static.toStartDelay();
	}
	
	private void loadEnemy(){
		GameEnemyCreate.Static.toStartDelay();
	}

	private void loadPlace(){
		GameEnemyPlace.Static.toStartDelay();
	}

	private void loadEnemyBullet(){
	}

	private void loadPass(){
		GamePassManager.Static.toStartDelay();
	}

	private void loadPlayer(){
		playerManagerScript.Static.toLoadPlayer();
	}

    /// <summary>
    /// Matches loadFinish except that the boss button is always hidden and MapMoveManager is set
    /// not moving, which makes GameMapController's Update return early so the blocks stay put.
    /// </summary>
    private void loadFinishForTeachingMove()  //主角行走成功后  切换到完全加载状态用(只是为了主角可以动用 在这里执行以上code
    {
        gameLoadingUi.Static.setIsShow(false);
        enemyNumber.Static.setIsShow(true);
        guanKaSlider.Static.setIsShow(true);

        playerUiManager.Static.initPlayerUi();

        GameMapController.Static.setIsShow(true);

        GameStateManager.Static.toGameFirstBeginLoadingEnd();

        camerFollowScript.Static.toLoadingEnd();
        GameStateManager.Static.setIsGamePlaying(true);

        gameCoin.Static.setIsShow(true);
        smallTeamUi.Static.setIsShow(true);
        smallTeamUi.Static.toRefreshLabel();
        gameCoin.Static.setNumber(PlayerInformationManager.Static.getGameCoin());

        mainMenuButton.Static.setIsShow(true);

        DalmebexGameAudioManager.Static.initForTest();
        GameBgMusicManager.Static.toPlayBgMusicNormal();
        bossButton.Static.toHideButton();
        GamePassManager.Static.toHideBossButton();

        MapMoveManager.Static.setIsMapMoving(false);
    }
    /// <summary>
    /// Last first-load step: hides the loading UI, shows the HUD and the map container, marks
    /// loading as ended and the game as playing, and starts the normal background music.
    /// </summary>
    private void loadFinish(){    //加载完毕后数值显示
		gameLoadingUi.Static.setIsShow(false);
		enemyNumber.Static.setIsShow(true);
		guanKaSlider.Static.setIsShow(true);

		playerUiManager.Static.initPlayerUi();
		
		// Reactivating the map object also restarts its Update, which was stopped when
		// toStartDelay deactivated it.
		GameMapController.Static.setIsShow(true);
		
		GameStateManager.Static.toGameFirstBeginLoadingEnd();
		
		camerFollowScript.Static.toLoadingEnd();
        GameStateManager.Static.setIsGamePlaying(true);

        gameCoin.Static.setIsShow(true);
		smallTeamUi.Static.setIsShow(true);
		smallTeamUi.Static.toRefreshLabel();
		gameCoin.Static.setNumber(PlayerInformationManager.Static.getGameCoin());
	
		mainMenuButton.Static.setIsShow(true);

        DalmebexGameAudioManager.Static.initForTest();
        GameBgMusicManager.Static.toPlayBgMusicNormal();

		if(DalmebexGameSaveManager.Static.getIsBossButtonShow()){
			
			bossButton.Static.toShowButton();
			GamePassManager.Static.toShowBossButton();
			
		}else{
			
			bossButton.Static.toHideButton();
			GamePassManager.Static.toHideBossButton();
			
		}

	}

	/// <summary>
	/// Each entry point sets count to 1 so its first step runs on the next Update, and overwrites
	/// whatever state is current, including END.
	/// </summary>
	public void toReload(){
		this.count = 1;
		this.currentState = STATE_RELOAD_MAP;
	}
	
	public void toNextStageSameMap(){   //切换stage却还在同一张地图
		this.count = 1;
		this.currentState = NEXT_STAGE_SAME_MAP_STATE_RELOAD_MAP;
    }

    public void toGameOverRestart(){    //同一张地图里面gameover后再进入
		this.count = 1;
		// The boss music is stopped at once, before the restart chain begins on the next frame.
		GameBgMusicManager.Static.toStopBossBgMusic();
		this.currentState = STATE_GAME_OVER_RESTART_MAP;
	}

	
}
