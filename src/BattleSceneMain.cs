/*
 * Plays back a stored battle report and can chain to the next report in the same series. On awake
 * it hides the main menu and builds the scene from the response BattleManager holds: buildScene
 * creates the stage and main panels and wires the buttons, then the init coroutine loads the
 * background, parses the report, reads the scene args and starts playback. When a following report
 * exists, init starts a request whose callback replaces BattleManager's response and sets
 * m_NextBattleLoadComp. The next-battle button's coroutines wait for that flag, rebuild the UI and
 * run init again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneMain : SingletonBase<BattleSceneMain>
{
	BattleSceneComponent m_Component = null;
	BattleSceneDataModel m_DataModel = null;
    UISprite m_SpeedButton;
	/// <summary>
	/// Read from the "event_mode" scene arg in init and left at 0 when that arg is absent. Values 1
	/// to 4 pick the button label, the prefetch request and the button behaviour; SendMessageBack
	/// treats any value above 0 alike.
	/// </summary>
	private int m_EventMode = 0;
	/// <summary>
	/// Filled from the "event_id" scene arg only in mode 3, and passed on to the colosseum
	/// prefetch.
	/// </summary>
	private int m_ColosseumId = 0;
	/// <summary>
	/// Filled from the "event_id" scene arg only in mode 2 when "is_from_unit" is true, and passed
	/// on to the alliance raid prefetch.
	/// </summary>
	private int m_EventId = 0;
	private BattleSceneStage m_Stage;
	private UIPanel m_logRoot;

	/// <summary>
	/// False while a next-report request is pending: init clears it just before a request and the
	/// success callback sets it again. The goNext coroutines poll it before rebuilding. A failed
	/// request never sets it and leaves the scene instead.
	/// </summary>
	private bool m_NextBattleLoadComp = true;
    /// <summary>
    /// The menu is hidden before the scene is built, so the battle panels are the only UI shown.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        
		// BattleScene中はモンスター出撃画面とメインメニューを非表示
		if (SimMainMenu.Instance != null)
		{
			SimMainMenu.Instance.HideAll();
		}

        buildScene();
    }

    /** 
     * コンストラクタ
     */
	public BattleSceneMain() : base() { }

    /// <summary>
    /// Both UI groups are cleared, the menu is shown again, and a request still in flight is
    /// aborted.
    /// </summary>
    protected override void OnSingletonDestroy()
    {
        // シーン終了後、"battle_scene_bg" グループを全て削除する
        UIManager.ClearGroup("battle_scene_bg");
        
        // シーン終了後、"battle_scene" グループを全て削除する
        UIManager.ClearGroup("battle_scene");

		// BattleScene終了後にモンスター出撃画面とメインメニューを再表示する
        if (SimMainMenu.Instance != null)
        {
            SimMainMenu.Instance.ShowAll();
        }

        // Abort is only called while the model reports a connection. After that the reference is
        // dropped.
        if (m_DataModel != null && m_DataModel.IsConnecting)
        {
            m_DataModel.Abort();
            m_DataModel = null;
        }
    }
    
    /// <summary>
    /// Single source of the report for buildScene and every goNext coroutine. The prefetch
    /// callbacks write BattleManager.ReportBattleDetailResponse, so after a successful prefetch
    /// this returns the next report.
    /// </summary>
    protected virtual ReportBattleDetailResponse GetReportBattleDetailResponse()
    {
        return BattleManager.ReportBattleDetailResponse;
    }
    
	/// <summary>
	/// Events on this object are disabled first, so no button handler can run while the two scenes
	/// are being removed. Each scene is removed only if it exists.
	/// </summary>
	public void Exit()
	{
		SystemFunction.DisableEvents(gameObject);

		if(SceneManager.IsExistScene("battle_manager"))
        {
			SceneManager.RemoveScene("battle_manager");
		}
		
		if(SceneManager.IsExistScene("battle_scene"))
        {
			SceneManager.RemoveScene("battle_scene");
		}
	}

	/// <summary>
	/// A null response builds nothing and never starts init. The panels are created between
	/// BeginGroup and EndGroup, so ClearGroup("battle_scene") removes them all at once. The lookups
	/// fill m_Stage, m_Component, m_SpeedButton and m_logRoot, which init and the handlers read
	/// later.
	/// </summary>
	private void buildScene()
    {
		ReportBattleDetailResponse response = GetReportBattleDetailResponse();

        if (response != null)
        {
            // 戦歴モデル
            m_DataModel = new BattleSceneDataModel(response);

            // UI - 共通UI
            UIManager.BeginGroup("battle_scene");

			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_stage.prefab",
				"ui",
				"panel_stage"
			);

			WindowUtility.GetGameObject ("panel_stage", delegate (GameObject go) {
				m_Stage = go.GetComponentInChildren<BattleSceneStage> ();
			});

			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_main.prefab",
				"ui_fore",
				"panel_main"
			);

			WindowUtility.GetGameObject ("panel_main", delegate (GameObject go) {
				m_Component = go.GetComponent<BattleSceneComponent> ();
			});

            WindowUtility.GetGameObject("panel_main/anc_bottom/btn_speed/sprite", delegate (GameObject go)
            {
                m_SpeedButton = go.GetComponent<UISprite>();
            });
            WindowUtility.GetGameObject("panel_main/anc_bottom/panel_log", delegate (GameObject go)
            {
                m_logRoot = go.GetComponent<UIPanel>();
            });

			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_back"		, onClickBack);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_speed"		, onClickSpeed);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_report"		, onClickReport);
			// These two colosseum buttons lead to onSortieResult and onNextBattle; the back, speed
			// and report buttons above have their own handlers.
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_back"	, onSortieResult);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_next"	, onNextBattle);

            UIManager.EndGroup();
        
			StartCoroutine (init (response));
		}
	}

    /** 
     * 初期化
     */
	private IEnumerator init (ReportBattleDetailResponse response)
    {
        UIManager.BeginGroup("battle_scene_bg");
        
        // 背景
        SSvBattleDetailReport report = response.cur_report;
        
		UIManager.InstantiatePanel (
            "Assets/Resources/Prefabs/BattleScene/Backgrounds/" + getBackgroundName(report.battle.ani_bg_type) + ".prefab",
			"ui_back",
			"panel_main"
		);
		
        UIManager.EndGroup();
        
		// 戦歴データの解析に成功した場合
		if (m_DataModel.Parse ())
		{
			// Back is the default label. Only mode 1 switches it to Next.
			BattleSceneComponent.ButtonLabel	buttonLabel = BattleSceneComponent.ButtonLabel.Back;
			
			if(SceneManager.CurrentScene != null && SceneManager.CurrentScene.args != null)
			{
				object eventMode;
				if(SceneManager.CurrentScene.args.TryGetValue("event_mode", out eventMode))
				{
					// The arg is unboxed straight to int, so it must be stored as a boxed int or
					// the cast throws.
					m_EventMode = (int)eventMode;
		
					if(m_EventMode == 1)
					{
						buttonLabel = BattleSceneComponent.ButtonLabel.Next;
					}
					// 連盟レイドイベント
					if(m_EventMode == 2)
					{
						// In mode 2 a prefetch starts only when "is_from_unit" is true and
						// up_report carries a battle. The label is Back on every mode 2 path.
						object isFromUnit;
						if(SceneManager.CurrentScene.args.TryGetValue("is_from_unit", out isFromUnit))
						{
							if((bool)isFromUnit)
							{
								object event_id;
								if (SceneManager.CurrentScene.args.TryGetValue("event_id", out event_id) )
								{
									m_EventId = (int)event_id;
								}
								
								// A non-null up_report.battle means a following report exists. The
								// flag is cleared before the request so that onNextBattle waits
								// for it. For example, event_id 7 with report 1234 calls
								// getNextBattleAllianceRaid(1234, 7).
								if (response.up_report.battle != null)
								{
									m_NextBattleLoadComp = false;
									getNextBattleAllianceRaid(response.up_report.report_id,m_EventId);
								}
							}
							else
							{
								buttonLabel = BattleSceneComponent.ButtonLabel.Back;
							}
						}
						else
						{
							buttonLabel = BattleSceneComponent.ButtonLabel.Back;
						}
					}
					else if(m_EventMode == 3 && SceneManager.IsExistScene("report_detail") == false)
					{
						buttonLabel = BattleSceneComponent.ButtonLabel.Back;
						object colosseum_id;
						if (SceneManager.CurrentScene.args.TryGetValue("event_id", out colosseum_id) )
						{
							m_ColosseumId = (int)colosseum_id;
						}
						
						if (response.up_report.battle != null)
						{
							m_NextBattleLoadComp = false;
							getNextBattle(response.up_report.report_id,m_ColosseumId);
						}
					}
					else if(m_EventMode == 4 && SceneManager.IsExistScene("report_detail") == false)
					{
						buttonLabel = BattleSceneComponent.ButtonLabel.Back;
						if (response.up_report.battle != null)
						{
							m_NextBattleLoadComp = false;
							getNextBattleExam(response.up_report.report_id);
						}
					}
				}
				
				// Only the key's presence is checked here, not its value. It forces the Back label
				// and keeps the current response in detailTmp, which is set only on this path and
				// read by onClickReport.
				object isFromField;
				if(SceneManager.CurrentScene.args.TryGetValue("is_from_field", out isFromField))
				{
					buttonLabel = BattleSceneComponent.ButtonLabel.Back;
					
					detailTmp = BattleManager.ReportBattleDetailResponse;
					
					if (response.up_report.battle != null)
					{
						m_NextBattleLoadComp = false;
						// The field request echoes back the view type, filter, battle id and begin
						// day id from the current response, with the id of the report above.
						getNextBattleField(response.view_report_type,response.view_report_filter,response.view_battle_id,response.up_report.report_id,response.view_daily_begin_day_id);
					}
				}
			}
			// Clears leftovers from the earlier battle when the stage already has children; the
			// log entries are cleared only in that case too. Destroy is deferred to the end of the
			// frame, so childCount stays fixed during each loop and the index walk reaches every
			// child. The log loop expects the log panel to have at least one child.
			if(m_Stage.transform.childCount > 0)
			{
				int count = 0;
				while(count < m_Stage.transform.childCount)
				{
					GameObject destroyGo = m_Stage.transform.GetChild(count).gameObject;
					if(destroyGo!=null)
					{
						Destroy(m_Stage.transform.GetChild(count).gameObject);
					}
					++count;
				}
				count = 0;
				while(count < m_logRoot.transform.GetChild(0).childCount)
				{
					GameObject destroyGo = m_logRoot.transform.GetChild(0).GetChild(count).gameObject;
					if(destroyGo!=null)
					{
						Destroy(m_logRoot.transform.GetChild(0).GetChild(count).gameObject);
					}
					++count;
				}
			}
			// 戦歴コンポーネント初期化
			m_Component.Initialize (m_DataModel, m_Stage, buttonLabel, m_EventMode);


			// Playback starts one short wait after Initialize.
			yield return new WaitForSeconds (0.1f);

			// 戦歴開始
			m_Component.Play ();
		}
	}

    /** 
     * 背景名
     */
	private string getBackgroundName(int type)
    {
		switch (type) {
		case 0: return "panel_bg_forest_01";
		case 1: return "panel_bg_forest_02";
		case 2: return "panel_bg_forest_03";
		case 3: return "panel_bg_desert_01";
		case 4: return "panel_bg_desert_02";
		case 5: return "panel_bg_desert_03";
		case 6: return "panel_bg_wild_01";
		case 7: return "panel_bg_wild_02";
		case 8: return "panel_bg_wild_03";
		case 9: return "panel_bg_snow_01";
		case 10: return "panel_bg_snow_02";
		case 11: return "panel_bg_snow_03";
		case 12: return "panel_bg_galaxy_01";
		case 13: return "panel_bg_galaxy_01";
		case 14: return "panel_bg_galaxy_03";
		default:
			return "panel_bg_galaxy_01";
		}
	}

	//-------------------------------------------------------------------------
	//
	//	UIEvent
	//
	//-------------------------------------------------------------------------

	// 戻るボタンイベントハンドリング
	private void onClickBack( GameObject go )
    {
		// Taps are ignored until the current fade has finished.
		if(Fade.IsDone == false)
		{
			return;
		}
		// In mode 1, an open "report_detail" leads to Exit, which removes both scenes. Otherwise
		// only "battle_manager" is removed. With neither scene present nothing happens. In a
		// tutorial only "battle_manager" is removed, and every other case exits.
		if(m_EventMode == 1)
		{
			if(SceneManager.IsExistScene("report_detail"))
			{
				Exit();
			}
			else if(SceneManager.IsExistScene("battle_manager"))
			{
				SceneManager.RemoveScene("battle_manager");
			}
		}
		else if(SceneManager.IsTutorial)
		{
			SceneManager.RemoveScene("battle_manager");
		}
		else
		{
			Exit();
		}
	}
    // レポートボタンイベントハンドリング
	private void onClickReport(GameObject go)
    {
		if(Fade.IsDone == false)
		{
			return;
		}
        //detailへ
        KeyValuePair<string, object>[] items = new KeyValuePair<string, object>[]{
                                                                   new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.NORMAL), 
                                                                   new KeyValuePair<string, object>("event_detail", detailTmp),
                                                                   new KeyValuePair<string, object>("is_from_unit", false),
                                                                   new KeyValuePair<string, object>("rec_prev_battle", true),
                                                                   new KeyValuePair<string, object>("SelectBattleReportBattleList", new SSvBattleReportBattleList(){battle_id=detailTmp.view_battle_id,name=PlayerContext.warInfo.battle_name}),
                                                               }; 
        SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, true, items); 
	}
	// 速度ボタンイベントハンドリング
	private void onClickSpeed(GameObject go)
    {
		// 再生速度切替
		m_Component.ChangeSpeed ();
        // SpeedCount 0, 1 or 2 selects the sprite "btn_speed1" to "btn_speed3"; for example, 1
        // gives "btn_speed2". Any other value leaves the sprite as it is.
        int speed = m_Component.SpeedCount;

        switch(speed)
        {
            case 0:
            case 1:
            case 2:
                m_SpeedButton.spriteName = "btn_speed" + (speed + 1);
                break;
            default:
                break;
        }
    }
	// シーン遷移ボタンイベントハンドリング
	private void onSortieResult(GameObject go)
    {
		if(Fade.IsDone == false)
		{
			return;
		}
		m_DataModel.Abort();
        object isFromField;
		if(SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("is_from_field", out isFromField))
		{
			if((bool)isFromField)
			{
				SceneManager.BackScene();
				return;
			}
		}
		// Mode 2 only removes "battle_manager". With "report_detail" open, it leaves only when the
		// previous scene is one of the three listed.
		if(m_EventMode == 2)
		{
			if(SceneManager.IsExistScene("battle_manager"))
			{
				SceneManager.RemoveScene("battle_manager");
			}
		}
		else if(SceneManager.IsExistScene("report_detail"))
		{
			if(SceneManager.IsPrevScene("colosseum_result")||SceneManager.IsPrevScene("report_detail")||SceneManager.IsPrevScene("colosseum_report"))
			{
				// BackSceneAction is emptied before Exit and BackScene, so the stored action does
				// nothing on this return.
				BattleManager.BackSceneAction = delegate{};
				Exit();
				SceneManager.BackScene();
			}
		}
		else if(SceneManager.IsExistScene("battle_manager"))
		{
			SceneManager.RemoveScene("battle_manager");
		}
	}

	/// <summary>
	/// Fades to black over 0.5s, saves the speed, stops playback and disables this object's events.
	/// It then starts the coroutine for the current mode. Modes 0, 1 and any other value use the
	/// field path. It does nothing while a fade runs or when no BattleManager instance exists.
	/// </summary>
	private void onNextBattle(GameObject go)
	{
		if (Fade.IsDone == false)
		{
			return;
		}

		if (SingletonBase<BattleManager>.Instance == null)
		{
			return;
		}
		
		Fade.Start (Color.black, 0.5f);
		
        // 再生速度を保存する
		SystemFunction.SaveUserInt("battle_scene_animation_speed", m_Component.SpeedCount);

		m_Component.Stop ();

		SystemFunction.DisableEvents (gameObject);

		
		if(m_EventMode == 3)
		{
			StartCoroutine(goNextBattle());
		}
		else if(m_EventMode == 4)
		{
			StartCoroutine(goNextBattleExam());
		}
		else if(m_EventMode == 2)
		{
			StartCoroutine(goNextBattleAllianceRaid());
		}
		else
		{
			StartCoroutine(goNextBattleField());
		}
	}

	//-------------------------------------------------------------------------
	//
	//	戻るボタン（Android）
	//
	//-------------------------------------------------------------------------
    private void SendMessageBack()
    {
        object isFromField;
        if (SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("is_from_field", out isFromField))
        {
            if ((bool)isFromField)
            {
                SceneManager.BackScene();
                return;
            }
        }
    	if(m_EventMode > 0)
    	{
    		// 戻るボタンで前のシーンに遷移する
            if(SceneManager.IsExistScene("report_detail"))
    		{
                if (SceneManager.IsExistScene("battle_manager"))
                {
                    SceneManager.RemoveScene("battle_manager");
                }
    			SceneManager.BackScene();
    		}
    	}
    	else
    	{
    		// 戻るボタンイベントハンドリング
    		Exit();
    	}
    }

    //-------------------------------------------------------------------------
    //
    //	リセットボタン（Android）
    //
    //-------------------------------------------------------------------------

    private void SendMessageReboot()
    {
    	BattleManager.BackSceneAction = delegate{};
    }

	/// <summary>
	/// Copy of the response reference that init takes on the "is_from_field" path. It is null
	/// otherwise.
	/// </summary>
	private ReportBattleDetailResponse detailTmp = null;
	
	/// <summary>
	/// On success with a non-null result, the fields are copied into a new
	/// ReportBattleDetailResponse held by BattleManager, where goNextBattle reads it. The view_*
	/// fields are not copied here. On failure, "battle_manager" is removed if present and the scene
	/// goes back.
	/// </summary>
	private void getNextBattle(long report_id, int colosseum_id)
	{
		if (m_DataModel.NextBattleColosseum (report_id, colosseum_id, delegate(bool isSuccess, EventArenaReportDetailResponse res) {
			if (isSuccess == true && res != null) {
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse () { 
					battle_result = res.battle_result, 
					battle_script = res.battle_script, 
					cur_report = res.cur_report, 
					up_report = res.up_report, 
					down_report = res.down_report, 
					mons_a_list = res.mons_a_list, 
					mons_d_list = res.mons_d_list, 
					dead_msg_list = res.dead_msg_list, 
					supporter_msg_list = res.supporter_msg_list, 
					nation_a = res.nation_a, 
					nation_d = res.nation_d, 
				};
				m_NextBattleLoadComp = true;
			} else {
				if (SceneManager.IsExistScene ("battle_manager")) {
					SceneManager.RemoveScene ("battle_manager");
				}
				SceneManager.BackScene ();
			}
		}))
		{
			
		}
	}


	/// <summary>
	/// While the prefetch is pending, it waits 0.1s and restarts itself. Once the flag is set, it
	/// waits 0.5s to match the fade to black started in onNextBattle. It then rebuilds the UI
	/// exactly as buildScene does and fades back in.
	/// </summary>
	private IEnumerator goNextBattle()
	{
		if(m_NextBattleLoadComp)
		{
			yield return new WaitForSeconds (0.5f);
			
			UIManager.ClearGroup("battle_scene");
			ReportBattleDetailResponse response = GetReportBattleDetailResponse();
			// 戦歴モデル
			m_DataModel = new BattleSceneDataModel(response);
			
			// UI - 共通UI
			UIManager.BeginGroup("battle_scene");
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_stage.prefab",
				"ui",
				"panel_stage"
				);
			
			WindowUtility.GetGameObject ("panel_stage", delegate (GameObject go) {
				m_Stage = go.GetComponentInChildren<BattleSceneStage> ();
			});
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_main.prefab",
				"ui_fore",
				"panel_main"
				);
			
			WindowUtility.GetGameObject ("panel_main", delegate (GameObject go) {
				m_Component = go.GetComponent<BattleSceneComponent> ();
			});
			
            WindowUtility.GetGameObject("panel_main/anc_bottom/btn_speed/sprite", delegate (GameObject go)
            {
                m_SpeedButton = go.GetComponent<UISprite>();
            });
            WindowUtility.GetGameObject("panel_main/anc_bottom/panel_log", delegate (GameObject go)
            {
                m_logRoot = go.GetComponent<UIPanel>();
            });

			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_back"		, onClickBack);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_speed"		, onClickSpeed);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_report"		, onClickReport);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_back"	, onSortieResult);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_next"	, onNextBattle);
			
			UIManager.EndGroup();
			
			
            // init runs again only when the new response and its cur_report exist, and the old
            // background is cleared first. That init may prefetch again, so the chain can go on
            // report after report. Otherwise the rebuilt UI keeps the old background.
            if(response != null)
			{
				if (response.cur_report != null)
				{
					// 背景
					UIManager.ClearGroup("battle_scene_bg");
					StartCoroutine (init (response));
				}
			}
			// The fade back to clear runs whether or not init was started.
			Fade.Start (Color.clear, 0.5f);
		}
		else
		{
			yield return new WaitForSeconds (0.1f);
			StartCoroutine(goNextBattle());
		}
	}

	/// <summary>
	/// Practice arena version of getNextBattle. It sends only the report id and treats success and
	/// failure the same way.
	/// </summary>
	private void getNextBattleExam(long report_id)
	{
		if (m_DataModel.NextBattleColosseumExam (report_id, delegate(bool isSuccess, PracticeArenaReportDetailResponse res) {
			if (isSuccess == true && res != null) {
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse () { 
					battle_result = res.battle_result, 
					battle_script = res.battle_script, 
					cur_report = res.cur_report, 
					up_report = res.up_report, 
					down_report = res.down_report, 
					mons_a_list = res.mons_a_list, 
					mons_d_list = res.mons_d_list, 
					dead_msg_list = res.dead_msg_list, 
					supporter_msg_list = res.supporter_msg_list, 
					nation_a = res.nation_a, 
					nation_d = res.nation_d, 
				};
				m_NextBattleLoadComp = true;
			} else {
				if (SceneManager.IsExistScene ("battle_manager")) {
					SceneManager.RemoveScene ("battle_manager");
				}
				SceneManager.BackScene ();
			}
		}))
		{
			
		}
	}


	/// <summary>
	/// Same wait, rebuild and re-init sequence as goNextBattle, gated by the same flag.
	/// </summary>
	private IEnumerator goNextBattleExam()
	{
		if(m_NextBattleLoadComp)
		{
			yield return new WaitForSeconds (0.5f);
			
			UIManager.ClearGroup("battle_scene");
			ReportBattleDetailResponse response = GetReportBattleDetailResponse();
			// 戦歴モデル
			m_DataModel = new BattleSceneDataModel(response);
			
			// UI - 共通UI
			UIManager.BeginGroup("battle_scene");
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_stage.prefab",
				"ui",
				"panel_stage"
				);
			
			WindowUtility.GetGameObject ("panel_stage", delegate (GameObject go) {
				m_Stage = go.GetComponentInChildren<BattleSceneStage> ();
			});
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_main.prefab",
				"ui_fore",
				"panel_main"
				);
			
			WindowUtility.GetGameObject ("panel_main", delegate (GameObject go) {
				m_Component = go.GetComponent<BattleSceneComponent> ();
			});
			
            WindowUtility.GetGameObject("panel_main/anc_bottom/btn_speed/sprite", delegate (GameObject go)
            {
                m_SpeedButton = go.GetComponent<UISprite>();
            });
            WindowUtility.GetGameObject("panel_main/anc_bottom/panel_log", delegate (GameObject go)
             {
                 m_logRoot = go.GetComponent<UIPanel>();
             });

			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_back"		, onClickBack);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_speed"		, onClickSpeed);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_report"		, onClickReport);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_back"	, onSortieResult);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_next"	, onNextBattle);
			
			UIManager.EndGroup();
			
			
            if(response != null)
			{
				if (response.cur_report != null)
				{
					// 背景
					UIManager.ClearGroup("battle_scene_bg");
					StartCoroutine (init (response));
				}
			}
			Fade.Start (Color.clear, 0.5f);
		}
		else
		{
			yield return new WaitForSeconds (0.1f);
			StartCoroutine(goNextBattleExam());
		}
	}

	/// <summary>
	/// Alliance raid version of getNextBattle. It sends the report id with the event id.
	/// </summary>
	private void getNextBattleAllianceRaid(long report_id, int event_id)
	{
		if (m_DataModel.NextBattleAllianceRaid (report_id, event_id, delegate(bool isSuccess, EventAllianceRaidReportDetailResponse res) {
			if (isSuccess == true && res != null) {
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse () { 
					battle_result = res.battle_result, 
					battle_script = res.battle_script, 
					cur_report = res.cur_report, 
					up_report = res.up_report, 
					down_report = res.down_report, 
					mons_a_list = res.mons_a_list, 
					mons_d_list = res.mons_d_list, 
					dead_msg_list = res.dead_msg_list, 
					supporter_msg_list = res.supporter_msg_list, 
					nation_a = res.nation_a, 
					nation_d = res.nation_d, 
				};
				m_NextBattleLoadComp = true;
			} else {
				if (SceneManager.IsExistScene ("battle_manager")) {
					SceneManager.RemoveScene ("battle_manager");
				}
				SceneManager.BackScene ();
			}
		}))
		{
			
		}
	}

	/// <summary>
	/// Same wait, rebuild and re-init sequence as goNextBattle, used for mode 2.
	/// </summary>
	private IEnumerator goNextBattleAllianceRaid()
	{
		if(m_NextBattleLoadComp)
		{
			yield return new WaitForSeconds (0.5f);
			
			UIManager.ClearGroup("battle_scene");
			ReportBattleDetailResponse response = GetReportBattleDetailResponse();
			// 戦歴モデル
			m_DataModel = new BattleSceneDataModel(response);
			
			// UI - 共通UI
			UIManager.BeginGroup("battle_scene");
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_stage.prefab",
				"ui",
				"panel_stage"
				);
			
			WindowUtility.GetGameObject ("panel_stage", delegate (GameObject go) {
				m_Stage = go.GetComponentInChildren<BattleSceneStage> ();
			});
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_main.prefab",
				"ui_fore",
				"panel_main"
				);
			
			WindowUtility.GetGameObject ("panel_main", delegate (GameObject go) {
				m_Component = go.GetComponent<BattleSceneComponent> ();
			});
			
            WindowUtility.GetGameObject("panel_main/anc_bottom/btn_speed/sprite", delegate (GameObject go)
            {
                m_SpeedButton = go.GetComponent<UISprite>();
            });
            WindowUtility.GetGameObject("panel_main/anc_bottom/panel_log", delegate (GameObject go)
            {
                m_logRoot = go.GetComponent<UIPanel>();
            });
            
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_back"		, onClickBack);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_speed"		, onClickSpeed);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_report"		, onClickReport);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_back"		, onSortieResult);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_next"		, onNextBattle);
			
			UIManager.EndGroup();
			
			
            if(response != null)
			{
				if (response.cur_report != null)
				{
					// 背景
					UIManager.ClearGroup("battle_scene_bg");
					StartCoroutine (init (response));
				}
			}
			Fade.Start (Color.clear, 0.5f);
		}
		else
		{
			yield return new WaitForSeconds (0.1f);
			StartCoroutine(goNextBattleAllianceRaid());
		}
	}
	
	/// <summary>
	/// The only prefetch that also copies the view_* fields. The next init's field path needs them
	/// to request the report after this one.
	/// </summary>
	private void getNextBattleField(int type, int filter, int battle_id, long report_id, int daily_begin_day_id)
	{
		if (m_DataModel.NextBattle (type, filter,battle_id, report_id,daily_begin_day_id, delegate(bool isSuccess, ReportBattleDetailResponse res) {
			if (isSuccess == true && res != null) {
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse () { 
					battle_result = res.battle_result, 
					battle_script = res.battle_script, 
					cur_report = res.cur_report, 
					up_report = res.up_report, 
					down_report = res.down_report, 
					mons_a_list = res.mons_a_list, 
					mons_d_list = res.mons_d_list, 
					dead_msg_list = res.dead_msg_list, 
					supporter_msg_list = res.supporter_msg_list, 
					nation_a = res.nation_a, 
					nation_d = res.nation_d, 
					view_report_type = res.view_report_type,
					view_battle_id = res.view_battle_id,
					view_report_filter = res.view_report_filter,
					view_daily_begin_day_id = res.view_daily_begin_day_id,
				};
				m_NextBattleLoadComp = true;
			} else {
				if (SceneManager.IsExistScene ("battle_manager")) {
					SceneManager.RemoveScene ("battle_manager");
				}
				SceneManager.BackScene ();
			}
		}))
		{
			
		}
	}
	
	
	/// <summary>
	/// Same wait, rebuild and re-init sequence as goNextBattle, used for field reports and for
	/// modes 0 and 1.
	/// </summary>
	private IEnumerator goNextBattleField()
	{
		if(m_NextBattleLoadComp)
		{
			yield return new WaitForSeconds (0.5f);
			
			UIManager.ClearGroup("battle_scene");
			ReportBattleDetailResponse response = GetReportBattleDetailResponse();
			// 戦歴モデル
			m_DataModel = new BattleSceneDataModel(response);
			
			// UI - 共通UI
			UIManager.BeginGroup("battle_scene");
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_stage.prefab",
				"ui",
				"panel_stage"
				);
			
			WindowUtility.GetGameObject ("panel_stage", delegate (GameObject go) {
				m_Stage = go.GetComponentInChildren<BattleSceneStage> ();
			});
			
			UIManager.InstantiatePanel (
				"Assets/Resources/Prefabs/BattleScene/UI/panel_main.prefab",
				"ui_fore",
				"panel_main"
				);
			
			WindowUtility.GetGameObject ("panel_main", delegate (GameObject go) {
				m_Component = go.GetComponent<BattleSceneComponent> ();
			});
			
            WindowUtility.GetGameObject("panel_main/anc_bottom/btn_speed/sprite", delegate (GameObject go)
            {
                m_SpeedButton = go.GetComponent<UISprite>();
            });
            WindowUtility.GetGameObject("panel_main/anc_bottom/panel_log", delegate (GameObject go)
            {
                m_logRoot = go.GetComponent<UIPanel>();
            });

			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_back"		, onClickBack);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_speed"		, onClickSpeed);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/btn_report"		, onClickReport);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_back"		, onSortieResult);
			WindowUtility.SetupEventListener("panel_main/anc_bottom/colosseum/btn_next"		, onNextBattle);
			
			UIManager.EndGroup();
			
			
            if(response != null)
			{
				if (response.cur_report != null)
				{
					// 背景
					UIManager.ClearGroup("battle_scene_bg");
					StartCoroutine (init (response));
				}
			}
			Fade.Start (Color.clear, 0.5f);
		}
		else
		{
			yield return new WaitForSeconds (0.1f);
			StartCoroutine(goNextBattleField());
		}
	}
}
