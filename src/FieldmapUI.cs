/*
 * Runs the field map's on-screen controls and the second tutorial's step machine. On the first
 * frames the Procedure runs Init, which binds click handlers to buttons on the SimMainUI singleton
 * and then swaps in Process, so every later Update advances TutorialV2Control by at most one step.
 * That machine keeps its position in m_TutorialV2Step, picks a watch, join or sortie branch from
 * TutorialManager flags, plays skits through callbacks that set the next step, and waits at some
 * steps until other UI calls the public V2On methods. Drag, pinch and tap gestures, taken only
 * while the component is enabled, move, scale and select on FieldmapManager, and most button
 * clicks only raise request flags on that manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FieldmapUI : FieldmapUIBase
{
	/// <summary>
	/// Seconds given to every Fade.Start call in this class, both when fading to black and when
	/// fading back to clear.
	/// </summary>
	public const float FADE_TIME = 0.5f;

	/// <summary>
	/// Each skit runs as a START, PLAYING, END triple: START is handled in a single frame, PLAYING
	/// idles until the skit's callback sets END, and END moves on. Waiting steps with an empty case
	/// are left only through a public V2On method or a callback.
	/// </summary>
	public enum TUTORIALV2_STEP
	{
		NONE,

		/// <summary>
		/// Entered from NONE when the previous scene was not battle_scene; after a battle the watch
		/// branch starts at the SKIT3 group instead.
		/// </summary>
		WATCH_SKIT1_PLAY_START,
		WATCH_SKIT1_PLAYING,
		WATCH_SKIT1_PLAY_END,

		WATCH_SKIT2_PLAY_START,
		WATCH_SKIT2_PLAYING,
		WATCH_SKIT2_PLAY_END,

		/// <summary>
		/// WATCH_SKIT2_PLAY_END polls TutorialV2GetBattleReport(0) until it returns true, and this
		/// step then waits for a non-null report response before changing scene.
		/// </summary>
		WATCH_TO_BATTLE_SCENE,
		WATCH_WAIT_BATTLE_SCENE,

		WATCH_SKIT3_PLAY_START,
		WATCH_SKIT3_PLAYING,
		WATCH_SKIT3_PLAY_END,

		WATCH_SKIT4_PLAY_START,
		WATCH_SKIT4_PLAYING,
		WATCH_SKIT4_PLAY_END,

		/// <summary>
		/// TutorialV2Control has no way out of this step; entering it creates a finger that points
		/// at the main menu's colony transform.
		/// </summary>
		WATCH_WAIT_BACK_TO_COLONY,

		// The join tutorial leaves the forced unit assignment waiting up to this step, so it sits
		// before the join steps, which open the assignment.
		REPORT_WAIT_CLICKRESULTICON_FIELD,

		/// <summary>
		/// Entered from NONE in the join branch; V2OnUnitAssignSetupComplete moves on to the first
		/// join skit.
		/// </summary>
		JOIN_WAIT_SETUP_ASSIGN_UNIT,

		JOIN_SKIT1_PLAY_START,
		JOIN_SKIT1_PLAYING, 
		JOIN_SKIT1_PLAY_END,

		/// <summary>
		/// Drop, confirm and complete are advanced in that order by V2OnUnitAssignDropped,
		/// V2OnUnitAssignConfirmed and V2OnUnitAssignComplete, and a cancel at complete steps back
		/// to confirm.
		/// </summary>
		JOIN_WAIT_DROP_ASSIGN_UNIT,
		JOIN_WAIT_CONFIRM_ASSIGN_UNIT,
		JOIN_WAIT_COMPLETE_ASSIGN_UNIT,

		SORTIE_SKIT1_PLAY_START,
		SORTIE_SKIT1_PLAYING,
		SORTIE_SKIT1_PLAY_END,

		SORTIE_SKIT2_PLAY_START,
		SORTIE_SKIT2_PLAYING,
		SORTIE_SKIT2_PLAY_END,

		/// <summary>
		/// Entered after the second sortie skit and again after any NPC info cancel, and entry
		/// recreates the tutorial arrow each time.
		/// </summary>
		SORTIE_WAIT_FIELD,

		SORTIE_WAIT_NPCINFO_SORTIE,
		SORTIE_WAIT_UNITLIST_ITEM,
		SORTIE_WAIT_UNITLIST_SORTIE,
		SORTIE_WAIT_CONFIRM_SORTIE,
		/// <summary>
		/// Held until V2PlaySkit3 is called; TutorialV2Control never leaves it by itself.
		/// </summary>
		SORTIE_WAIT_SKIT3_PLAY,

		SORTIE_SKIT3_PLAY_START,
		SORTIE_SKIT3_PLAYING,
		SORTIE_SKIT3_PLAY_END,

		/// <summary>
		/// The fade-out step waits for both the fade and the report response, so the sortie timer
		/// is advanced only while the screen is black.
		/// </summary>
		SORTIE_WAIT_FADEOUT,
		SORTIE_WAIT_FADEIN,

		SORTIE_SKIT4_PLAY_START,
		SORTIE_SKIT4_PLAYING,
		SORTIE_SKIT4_PLAY_END,

		SORTIE_TO_BATTLE_SCENE,
		SORTIE_WAIT_BATTLE_SCENE,

		SORTIE_SKIT5_PLAY_START,
		SORTIE_SKIT5_PLAYING,
		SORTIE_SKIT5_PLAY_END,
		// The steps from here on reload the map after the battle as map type 5
		// (FieldmapManager.tutorial2MapType); no step is set to it.
		SORTIE_COMP_BUY_REINFORCE,

		SORTIE_WAIT_FADEOUT2,
		SORTIE_WAIT_RELOAD_MAP,
		SORTIE_WAIT_FADEIN2,

		SORTIE_SKIT6_PLAY_START,
		SORTIE_SKIT6_PLAYING,
		SORTIE_SKIT6_PLAY_END,

		SORTIE_SKIT7_PLAY_START,
		SORTIE_SKIT7_PLAYING,
		SORTIE_SKIT7_PLAY_END,

		SORTIE_WAIT_BACK_TO_COLONY,
	}

//  FieldmapUI メンバ変数操作系アクセサ
	public TUTORIALV2_STEP TutorialV2Step {get{return m_TutorialV2Step;}}
	/// <summary>
	/// Setters only. The null check makes them do nothing while the matching button has not yet
	/// been assigned by Init.
	/// </summary>
	public bool ReturnButton { set { if(m_ButtonReturn != null) m_ButtonReturn.SetActive(value); } }
	public bool BingoButton { set { if(m_ButtonBingo != null) m_ButtonBingo.SetActive(value); } }
	public bool BattleQuickButton { set { if(m_ButtonBattleQuick != null) m_ButtonBattleQuick.SetActive(value); } }

//  初期化/終了
	void Awake(){	m_Manager = m_ManagerBase as FieldmapManager;	}
	/// <summary>
	/// Undoes the click and news subscriptions made in Init, and calls TutorialManager.RemoveFinger
	/// only when this instance created a finger.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		m_SortieListButtonEventListener.onClick -= OnClickSortieList;
		m_SortieAlertButtonEventListener.onClick -= OnClickSortieList;
		m_ShortcutsButtonEventListener.onClick -= OnClickShortcuts;
		m_AssignButtonEventListener.onClick -= OnClickUnitAssign;
		m_QuestButtonEventListener.onClick -= OnClickQuest;
		m_SituationButtonEventListener.onClick -= OnClickSituation;
		m_ManageNPCButtonEventListener.onClick -= OnClickManageNPC;
		m_MiniMapButtonEventListener.onClick -= OnClickMiniMap;
		m_ReturnButtonEventListener.onClick -= OnClickReturn;
		m_BingoButtonEventListener.onClick -= OnClickBingo;
		m_BattleQuickButtonEventListener.onClick -= OnClickBattleQuickDetail;

		PlayerContext.newsUpdateDelegate -= UpdateNews;

		if(m_FingerObject != null)
			TutorialManager.RemoveFinger();
	}

	/// <summary>
	/// Init later replaces the procedure's function with Process, so after setup each Update drives
	/// the tutorial step machine.
	/// </summary>
	void Start()
	{
		m_Proc = new Procedure(Init);
	}

	void Update()
	{
		// Unity calls Start before the first Update, so m_Proc is already set here.
		m_Proc.Execute();
	}


	//更新をONしたときの処理
	void OnEnable()
	{
		// The three gesture handlers stay attached only while enabled; OnDisable removes the same
		// three, so a disabled map ignores drags, pinches and taps.
		FingerGestures.OnDragMove += HandlerDrag;
		FingerGestures.OnPinchMove += HandlerPinch;
		FingerGestures.OnTap += HandlerTap;
	}

	//更新をOFFしたときの処理
	void OnDisable()
	{
		FingerGestures.OnDragMove -= HandlerDrag;
		FingerGestures.OnPinchMove -= HandlerPinch;
		FingerGestures.OnTap -= HandlerTap;
	}

	/// <summary>
	/// Each V2On method is a notification from other UI, and it acts only when the step is exactly
	/// the one it waits for. For example, a second V2OnUnitAssignDropped after the step has become
	/// JOIN_WAIT_CONFIRM_ASSIGN_UNIT returns early.
	/// </summary>
	public void V2OnUnitAssignSetupComplete()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.JOIN_WAIT_SETUP_ASSIGN_UNIT)
			return;

		V2ToJoinSkit1PlayStart();
	}

	public void V2OnUnitAssignDropped()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT)
			return;

		V2ToJoinWaitConfirmAssignUnit();
	}

	public void V2OnUnitAssignConfirmed()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT)
			return;

		V2ToJoinWaitCompleteAssignUnit();
	}

	public void V2OnUnitAssignComplete()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT)
			return;

		// Finishing the assignment ends the join tutorial at once: OnQuestClear shows all, moves
		// TutorialManager to its next sequence and resets the step to NONE.
		OnQuestClear();
	}

	/// <summary>
	/// A cancel at the last stage goes back to waiting for confirmation, so the player has to
	/// confirm again.
	/// </summary>
	public void V2OnUnitAssignCompleteCancelled()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT)
			return;

		V2ToJoinWaitConfirmAssignUnit();
	}

	public void V2OnLandSelected()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_FIELD)
			return;

		V2ToSortieWaitNPCInfoSortie();
	}

	public void V2OnNPCInfoSortieSelected()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE)
			return;

		V2ToSortieWaitUnitListItem();
	}

	public void V2OnNPCInfoSortieCancelled()
	{
		// Accepts both the NPC info step and the unit list item step, so backing out of either one
		// returns to SORTIE_WAIT_FIELD, which reapplies the mask and recreates the arrow.
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE &&
			m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM)
			return;

		V2ToSortieWaitField();
	}
	public void V2OnUnitListItemSelected()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM)
			return;

		V2ToSortieWaitUnitListSortie();
	}

	public void V2OnUnitListSortieSelected()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_SORTIE)
			return;

		V2ToSortieWaitConfirmSortie();
	}

	public void V2OnConfirmSortieOKSelected()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_CONFIRM_SORTIE)
			return;

		V2ToSortieWaitSkit3Play();
	}

	/// <summary>
	/// This call is the only way out of SORTIE_WAIT_RELOAD_MAP. It starts the fade back to clear,
	/// and SORTIE_WAIT_FADEIN2 then waits for Fade.IsDone.
	/// </summary>
	public void V2OnReloadMapComplete()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_RELOAD_MAP)
			return;

		Fade.Start(Color.clear, FADE_TIME);
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_FADEIN2;
	}

	public void V2PlaySkit3()
	{
		if (m_TutorialV2Step != TUTORIALV2_STEP.SORTIE_WAIT_SKIT3_PLAY)
			return;

		V2ToSortieSkit3PlayStart();
	}
	
	/// <summary>
	/// Opens a SkitPlayer on "overlay", and when the scene ends it closes the player and then runs
	/// onFinish, which may be null. The method returns skitID right away, before the skit has
	/// finished.
	/// </summary>
	public int PlaySkit(int skitID, SSvSkit skit, Action onFinish)
	{
		SkitPlayer psm = SkitPlayer.Open("overlay", skit);
		psm.PlayScene(skitID, () => {
			psm.Close();
			if(onFinish != null) onFinish();
		});
		return skitID;
	}
	
	public int PlayQuestSkit(SSvQuest quest, SSvSkit skit, Action<int> onFinish)
	{
		// Returns 0 without opening a player when the quest is null or its skit_flag is 0, and
		// also when the chosen id is 0, so 0 means no skit was played.
		if(quest == null || 0 == quest.skit_flag) return 0;
		// Plays the start skit while complete_flg is 0 and the clear skit otherwise. For example,
		// complete_flg 1 with skit_clear_id 7 plays 7, returns 7 and later calls onFinish with
		// quest.quest_id.
		int skit_id = (0 == quest.complete_flg) ? quest.skit_start_id : quest.skit_clear_id;
		if(skit_id == 0) return 0;
		
		SkitPlayer psm = SkitPlayer.Open("overlay", skit);
		psm.PlayScene(skit_id, () => {
			psm.Close();
			if(onFinish != null) onFinish(quest.quest_id);
		});
		return skit_id;
	}

	/// <summary>
	/// Locking only sets the flag, and the button is hidden the next time UpdateNews runs;
	/// unlocking calls UpdateNews at once so the button can appear again.
	/// </summary>
	public void LockNPCButton()
	{
		m_NPCButtonLocked = true;
	}

	public void UnlockNPCButton()
	{
		m_NPCButtonLocked = false;

		UpdateNews();
	}

// ピンチ ===================================================== 
	void HandlerPinch(Vector2 fingerPos1, Vector2 fingerPos2, float delta){
		float currentScale = m_Manager.dispScale;
		// Each unit of pinch delta adds 1/64 to the scale before clamping. For example, scale 1.0
		// with delta 32 becomes 1.5, or the maximum if that is lower.
		currentScale += delta / 64;
		currentScale = Mathf.Clamp(currentScale, m_Manager.dispScaleMin, m_Manager.dispScaleMax);
		m_Manager.dispScale = currentScale;
	}
// ドラッグ ===================================================== 
	void HandlerDrag( Vector2 fingerPos, Vector2 delta )
	{
		// Drags that start over UI are left to the UI.
		if (UIManager.IsHit(ref fingerPos))
			return;
			
		Vector3 position = m_Manager.pivotPosition;
		float scale = m_Manager.dispScale;
		// Dividing by the scale keeps movement in map units. At scale 2, a 10-pixel drag moves the
		// pivot by 5, and it moves opposite to the finger.
		position.x -= delta.x / scale;
		position.y -= delta.y / scale;
		m_Manager.pivotPosition = position;
	}

	void HandlerTap( Vector2 fingerPos )
	{
		if (UIManager.IsHit(ref fingerPos))
			return;
			
		int x, y;
		
		// Converts the tap's screen position to a grid cell through the manager and stores that
		// cell as the selection; taps on UI are ignored.
		m_Manager.Screen2Grid(fingerPos.x, fingerPos.y, out x, out y);
		m_Manager.selectGridPos = new FieldDef.Grid(x, y);
	}

// ミニマップボタン
	void UpdateMiniMapButton()
	{
		// Called after each Toggle so the sprite matches the new minimap state.
		if (m_Manager.miniMap.IsDisplay) {
			m_SpriteMinimap.spriteName = "btn_minimap";
		}
		else {
			m_SpriteMinimap.spriteName = "btn_minimap_off";
		}
	}

	void OnClickSortieList(GameObject go)
	{
		// The sortie and alert buttons share this handler, and both open the sortie list with the
		// current IsEnemyAlert value.
		SortieListWindowRequest(() => { SortieListWindowUpdate(); }, IsEnemyAlert);
	}

	void OnClickShortcuts(GameObject go)
	{
		ShortcutsWindowRequest(() => { ShortcutsWindowUpdate(); });
	}

	void OnClickUnitAssign(GameObject go)
	{
		UnitAssignWindowRequest(null);
	}

	void OnClickQuest(GameObject go)
	{
		QuestWindowRequest(null);
	}

	void OnClickSituation(GameObject go)
	{
		// The situation window opens only when the check returns true.
		if (OnClickSituation_CheckExec())
		{
			SituationWindowRequest(null);
		}
	}

	void OnClickReturn(GameObject go)
	{
		// The Return, ManageNPC, Bingo and BattleQuick clicks only set request flags;
		// FieldmapManager acts on those flags.
		m_Manager.returnRequest = true;
	}

	void OnClickMiniMap(GameObject go)
	{
		m_Manager.miniMap.Toggle();
		UpdateMiniMapButton();
	}

	void OnClickManageNPC(GameObject go)
	{
		m_Manager.manageNPCRequest = true;
	}

	void OnClickBingo(GameObject go)
	{
		m_Manager.bingoRequest = true;
	}

	void OnClickBattleQuickDetail(GameObject go)
	{
		m_Manager.battleQuickDetailRequest = true;
	}

	void Init()
	{
		// Buttons are bound only when the SimMainUI singleton exists. Func is switched to Process
		// either way, so the tutorial still runs without any bound buttons.
		if (SingletonBase<SimMainUI>.Instance != null)
		{
			SingletonBase<SimMainUI>.Instance.AncLeftStrategyObject.SetActive(true);
			SingletonBase<SimMainUI>.Instance.AncRightStrategyObject.SetActive(true);
			SingletonBase<SimMainUI>.Instance.WarObject.SetActive(true);

			// 出撃一覧
			m_SortieListButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformSortie.GetComponent<UIEventListener>();
			m_SortieListButtonEventListener.onClick += OnClickSortieList;
			
			// アラート一覧
			m_SortieAlertButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformAlert.GetComponent<UIEventListener>();
			m_SortieAlertButtonEventListener.onClick += OnClickSortieList;
			
			// スペシャル
			m_ShortcutsButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformShortcut.GetComponent<UIEventListener>();
			m_ShortcutsButtonEventListener.onClick += OnClickShortcuts;

			// ユニットアサイン
			m_AssignButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformAssign.GetComponent<UIEventListener>();
			m_AssignButtonEventListener.onClick += OnClickUnitAssign;
			
			// 勢力図
			m_ButtonSituation = SingletonBase<SimMainUI>.Instance.TransformSituation.gameObject;
			m_ButtonSituation.SetActive(true);
			m_SituationButtonEventListener = m_ButtonSituation.GetComponent<UIEventListener>();
			m_SituationButtonEventListener.onClick += OnClickSituation;

			// クエスト
			m_ButtonQuest = SingletonBase<SimMainUI>.Instance.TransformWarQuest.gameObject;
			m_ButtonQuest.SetActive(true);
			m_QuestButtonEventListener = m_ButtonQuest.GetComponent<UIEventListener>();
			m_QuestButtonEventListener.onClick += OnClickQuest;
			QuestButton = false;

			// ReturnButton
			m_ButtonReturn = SingletonBase<SimMainUI>.Instance.TransfromReturn.gameObject;
			m_ButtonReturn.SetActive(true);
			m_ReturnButtonEventListener = m_ButtonReturn.GetComponent<UIEventListener>();
			m_ReturnButtonEventListener.onClick += OnClickReturn;
			ReturnButton = false;

			// ミニマップ
			GameObject miniMap = SingletonBase<SimMainUI>.Instance.TransformWarMinimap.gameObject;
			miniMap.SetActive(true);
			m_MiniMapButtonEventListener = miniMap.GetComponent<UIEventListener>();
			m_MiniMapButtonEventListener.onClick += OnClickMiniMap;
			m_SpriteMinimap = SingletonBase<SimMainUI>.Instance.SpriteWarMinimap;
			UpdateMiniMapButton();

			// ManageNPC
			m_ButtonManageNPC = SingletonBase<SimMainUI>.Instance.TransformWarNpc.gameObject;
			m_ButtonManageNPC.SetActive(true);
			m_ManageNPCButtonEventListener = m_ButtonManageNPC.GetComponent<UIEventListener>();
			m_ManageNPCButtonEventListener.onClick += OnClickManageNPC;
			// The manage NPC button ends up hidden; UpdateNews shows it once news reports a
			// playable NPC unit and the button is not locked.
			m_ButtonManageNPC.SetActive(false);

			// ビンゴ
			m_ButtonBingo = SingletonBase<SimMainUI>.Instance.TransformBingo.gameObject;
			m_ButtonBingo.SetActive(true);
			m_BingoButtonEventListener = m_ButtonBingo.GetComponent<UIEventListener>();
			m_BingoButtonEventListener.onClick += OnClickBingo;
			BingoButton = false;

			// 即戦ボタン
			m_ButtonBattleQuick = SingletonBase<SimMainUI>.Instance.TransformDuel.gameObject;
			m_ButtonBattleQuick.SetActive(true);
			m_BattleQuickButtonEventListener = m_ButtonBattleQuick.GetComponent<UIEventListener>();
			m_BattleQuickButtonEventListener.onClick += OnClickBattleQuickDetail;
            BattleQuickButton = false;

            // These are the same alert and sortie transforms bound above, and UpdateNews shows
            // exactly one of the two.
            m_ButtonAlert = SingletonBase<SimMainUI>.Instance.TransformAlert.gameObject;
            m_ButtonSortie = SingletonBase<SimMainUI>.Instance.TransformSortie.gameObject;

            // Subscribed after every object that UpdateNews touches has been assigned.
            PlayerContext.newsUpdateDelegate += UpdateNews;
        }
		m_Proc.Func = Process;
	}

	void Process()
	{
		TutorialV2Control();
	}

	void TutorialV2Control()
	{
		// The branch is chosen again each frame, checking watch first, then join, then sortie;
		// with no flag set nothing happens.
		if (TutorialManager.IsBattleWatch)
		{
			switch (m_TutorialV2Step)
			{
			case TUTORIALV2_STEP.NONE:
				// BackSceneAction reloads fieldmap after the battle, so a new instance starts at
				// NONE, and the previous scene name makes the tutorial resume at skit 3 instead of
				// skit 1.
				if (SceneManager.PrevScene.name == "battle_scene")
				{
					V2ToWatchSkit3PlayStart();
				}
				else
				{
					V2ToWatchSkit1PlayStart();
				}
				break;
			case TUTORIALV2_STEP.WATCH_SKIT1_PLAY_START:
				m_Manager.OtherDialogSet(true);
				// The step changes to PLAYING before PlaySkit is called, so the next frame does
				// not start the skit a second time. The callback then clears the dialog flag and
				// sets END.
				m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT1_PLAYING;
				
				TutorialManager.PlaySkit(1, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT1_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.WATCH_SKIT1_PLAYING:
				break;
			case TUTORIALV2_STEP.WATCH_SKIT1_PLAY_END:
				V2ToWatchSkit2PlayStart();
				break;
				
			case TUTORIALV2_STEP.WATCH_SKIT2_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT2_PLAYING;
				
				TutorialManager.PlaySkit(2, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT2_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.WATCH_SKIT2_PLAYING:
				break;
			case TUTORIALV2_STEP.WATCH_SKIT2_PLAY_END:
				// Polled every frame until it returns true; the watch branch passes 0 here and the
				// sortie branch passes 1.
				if (m_Manager.TutorialV2GetBattleReport(0) == true)
				{				
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_TO_BATTLE_SCENE;
				}
				break;
			case TUTORIALV2_STEP.WATCH_TO_BATTLE_SCENE:
				if (m_Manager.TutorialV2GetBattleReportResponse() != null)
				{
					// Loads battle_manager additively, hands it the report response and sets the
					// way back to fieldmap, all before switching to battle_scene.
					SceneManager.LoadAdditive("battle_manager");
					BattleManager.ReportBattleDetailResponse = m_Manager.TutorialV2GetBattleReportResponse();
					BattleManager.BackSceneAction = delegate() {
						SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, false, FieldUtil.GetSceneArgs(-1));
					};
					SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false);
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_WAIT_BATTLE_SCENE;
				}
				break;
			case TUTORIALV2_STEP.WATCH_WAIT_BATTLE_SCENE:
				break;

			case TUTORIALV2_STEP.WATCH_SKIT3_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT3_PLAYING;
				
				TutorialManager.PlaySkit(3, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT3_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.WATCH_SKIT3_PLAYING:
				break;
			case TUTORIALV2_STEP.WATCH_SKIT3_PLAY_END:
				V2ToWatchSkit4PlayStart();
				break;
			
			case TUTORIALV2_STEP.WATCH_SKIT4_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT4_PLAYING;
				
				TutorialManager.PlaySkit(4, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT4_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.WATCH_SKIT4_PLAYING:
				break;
			case TUTORIALV2_STEP.WATCH_SKIT4_PLAY_END:
				V2ToWatchWaitBackToColony();
				break;

			case TUTORIALV2_STEP.WATCH_WAIT_BACK_TO_COLONY:
				break;
			}
		}
		else if (TutorialManager.IsBattleJoin)
		{
			switch (m_TutorialV2Step)
			{
			case TUTORIALV2_STEP.NONE:
				// The join branch has no check for a return from battle; NONE always leads to the
				// assignment setup wait.
				V2ToJoinWaitSetupAssignUnit();
				break;
				
			case TUTORIALV2_STEP.JOIN_WAIT_SETUP_ASSIGN_UNIT:
				break;
				
			case TUTORIALV2_STEP.JOIN_SKIT1_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.JOIN_SKIT1_PLAYING;
				
				TutorialManager.PlaySkit(12, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.JOIN_SKIT1_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.JOIN_SKIT1_PLAYING:
				break;
			case TUTORIALV2_STEP.JOIN_SKIT1_PLAY_END:
				V2ToJoinWaitDropAssignUnit();
				break;

			case TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT:
				break;
			case TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT:
				break;
			case TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT:
				break;
			}
		}
		else if (TutorialManager.IsBattleSortie)
		{
			switch (m_TutorialV2Step)
			{
			case TUTORIALV2_STEP.NONE:
				// As in the watch branch, coming back from battle_scene resumes at skit 5 rather
				// than starting over.
				if (SceneManager.PrevScene.name == "battle_scene")
				{
					V2ToSortieSkit5PlayStart();
				}
				else
				{
					V2ToSortieSkit1PlayStart();
				}
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT1_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT1_PLAYING;
				
				TutorialManager.PlaySkit(13, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT1_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT1_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT1_PLAY_END:
				V2ToSortieSkit2PlayStart();
				break;
				
			case TUTORIALV2_STEP.SORTIE_SKIT2_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT2_PLAYING;
				
				TutorialManager.PlaySkit(14, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT2_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT2_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT2_PLAY_END:
				V2ToSortieWaitField();
				break;

			case TUTORIALV2_STEP.SORTIE_WAIT_FIELD:
				break;

			case TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE:
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM:
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_SORTIE:
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_CONFIRM_SORTIE:
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_SKIT3_PLAY:
				break;

			case TUTORIALV2_STEP.SORTIE_SKIT3_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT3_PLAYING;
				
				TutorialManager.PlaySkit(15,  delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT3_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT3_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT3_PLAY_END:

				// When skit 3 ends the sortie report is requested, and the screen fades to black
				// while the response is awaited.
				if (m_Manager.TutorialV2GetBattleReport(1) == true)
				{				
					Fade.Start(Color.black, FADE_TIME);

					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_FADEOUT;
				}
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_FADEOUT:
				if (Fade.IsDone == true && m_Manager.TutorialV2GetBattleReportResponse() != null)
				{
					// Runs only when the fade has finished and a response is present.
					m_Manager.TutorialV2AdvanceSortieTimer();

					Fade.Start(Color.clear, FADE_TIME);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_FADEIN;
				}
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_FADEIN:
				if (Fade.IsDone == true)
				{
					V2ToSortieSkit4PlayStart();
				}
				break;

			case TUTORIALV2_STEP.SORTIE_SKIT4_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT4_PLAYING;
				
				TutorialManager.PlaySkit(16, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT4_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT4_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT4_PLAY_END:
				// Polled each frame until every sortie has ended.
				if (m_Manager.TutorialV2IsAllSortieEnd())
				{
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_TO_BATTLE_SCENE;
				}
				break;
				
			// Uses the response that SORTIE_WAIT_FADEOUT required to be non-null.
			case TUTORIALV2_STEP.SORTIE_TO_BATTLE_SCENE:
				SceneManager.LoadAdditive("battle_manager");
				BattleManager.ReportBattleDetailResponse = m_Manager.TutorialV2GetBattleReportResponse();
				BattleManager.BackSceneAction = delegate() {
					SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, false, FieldUtil.GetSceneArgs(-1));
				};
				SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_BATTLE_SCENE;
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_BATTLE_SCENE:
				break;

			case TUTORIALV2_STEP.SORTIE_SKIT5_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT5_PLAYING;
				
				TutorialManager.PlaySkit(17, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT5_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT5_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT5_PLAY_END:
				// Fades to black first; the forced reload starts only after Fade.IsDone, and
				// V2OnReloadMapComplete reports the end of the reload.
				Fade.Start(Color.black, FADE_TIME);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_FADEOUT2;
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_FADEOUT2:
				if (Fade.IsDone == true)
				{
					m_Manager.TutorialV2ForceReloadMap();
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_RELOAD_MAP;
				}
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_RELOAD_MAP:
				break;
			case TUTORIALV2_STEP.SORTIE_WAIT_FADEIN2:
				if (Fade.IsDone == true)
				{
					V2ToSortieSkit6PlayStart();
				}
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT6_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT6_PLAYING;
				
				TutorialManager.PlaySkit(18, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT6_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT6_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT6_PLAY_END:
				V2ToSortieSkit7PlayStart();
				break;
			
			case TUTORIALV2_STEP.SORTIE_SKIT7_PLAY_START:
				m_Manager.OtherDialogSet(true);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT7_PLAYING;
				
				TutorialManager.PlaySkit(19, delegate(int skit) {
					m_Manager.OtherDialogSet(false);
					m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT7_PLAY_END;
				});
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT7_PLAYING:
				break;
			case TUTORIALV2_STEP.SORTIE_SKIT7_PLAY_END:
				// OnQuestClear sets the step to NONE, and the step is overwritten below with
				// SORTIE_WAIT_BACK_TO_COLONY so the machine does not start over on the next frame
				// while the scene change is pending.
				OnQuestClear();

				// The colony scene receives tutorial_type 1 as a scene argument.
				KeyValuePair<string, object> kvp = new KeyValuePair<string, object>("tutorial_type", 1);
				SceneManager.ChangeScene("colony", SceneManager.Type.Object, false, kvp);
				m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_BACK_TO_COLONY;
				break;

			case TUTORIALV2_STEP.SORTIE_WAIT_BACK_TO_COLONY:
				break;
			}
		}
	}

	void UpdateNews()
	{
		bool playableNPCUnit = false;

		// News that is null or has is_playable_npcunit set to 0 hides the manage NPC button.
		if (PlayerContext.news != null && PlayerContext.news.is_playable_npcunit != 0)
		{
			playableNPCUnit = true;
		}

		m_ButtonManageNPC.SetActive(playableNPCUnit && !m_NPCButtonLocked);
		// The alert and sortie buttons are always set to opposite states.
		m_ButtonAlert.SetActive(IsEnemyAlert);
		m_ButtonSortie.SetActive(!IsEnemyAlert);
	}

	void V2ToWatchSkit1PlayStart()
	{
		// Only the helpers that open a branch or a resumed branch, plus V2ToSortieWaitField, call
		// SetMask(-1L); the other helpers only set the step.
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT1_PLAY_START;
	}

	void V2ToWatchSkit2PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT2_PLAY_START;
	}

	void V2ToWatchSkit3PlayStart()
	{
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT3_PLAY_START;
	}

	void V2ToWatchSkit4PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.WATCH_SKIT4_PLAY_START;
	}

	void V2ToWatchWaitBackToColony()
	{
		// Applies the except mask and points a finger at the colony transform. If the bottom menu
		// is not shown yet, the finger waits for the menu's slide-in delegate.
		SingletonBase<SimMain>.Instance.SetExceptMask(1L << 33);

		if (SingletonBase<SimMainMenu>.Instance.ShowedBottom == true)
		{
			m_FingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.Down, new Vector2(0, 80),
				SingletonBase<SimMainMenu>.Instance.TransformColony);
		}
		else
		{
			SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate += OnMainMenuSlideInAfterV2Watch;
		}

		m_TutorialV2Step = TUTORIALV2_STEP.WATCH_WAIT_BACK_TO_COLONY;
	}

	void V2ToJoinWaitSetupAssignUnit()
	{
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.JOIN_WAIT_SETUP_ASSIGN_UNIT;
	}

	void V2ToJoinSkit1PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.JOIN_SKIT1_PLAY_START;
	}

	void V2ToJoinWaitDropAssignUnit()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT;
	}

	void V2ToJoinWaitConfirmAssignUnit()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT;
	}

	void V2ToJoinWaitCompleteAssignUnit()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT;
	}

	void V2ToSortieSkit1PlayStart()
	{
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT1_PLAY_START;
	}

	void V2ToSortieSkit2PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT2_PLAY_START;
	}

	void V2ToSortieWaitField()
	{
		// Runs on first arrival and after each cancel, so the mask and arrow are reapplied each
		// time; V2ToSortieWaitNPCInfoSortie deletes the arrow.
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_FIELD;
		m_Manager.CreateTutorialArrow();
	}

	void V2ToSortieWaitNPCInfoSortie()
	{
		m_Manager.DeleteTutorialArrow();
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE;
	}

	void V2ToSortieWaitUnitListItem()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM;
	}

	void V2ToSortieWaitUnitListSortie()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_SORTIE;
	}

	void V2ToSortieWaitConfirmSortie()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_CONFIRM_SORTIE;
	}

	void V2ToSortieWaitSkit3Play()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_WAIT_SKIT3_PLAY;
	}
	
	void V2ToSortieSkit3PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT3_PLAY_START;
	}

	void V2ToSortieSkit4PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT4_PLAY_START;
	}

	void V2ToSortieSkit5PlayStart()
	{
		SingletonBase<SimMain>.Instance.SetMask(-1L);
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT5_PLAY_START;
	}

	void V2ToSortieSkit6PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT6_PLAY_START;
	}

	void V2ToSortieSkit7PlayStart()
	{
		m_TutorialV2Step = TUTORIALV2_STEP.SORTIE_SKIT7_PLAY_START;
	}

	void OnQuestClear()
	{
		// Both the join and sortie branches finish through here, and it leaves the step at NONE.
		SingletonBase<SimMain>.Instance.ShowAll();
		TutorialManager.NextSequence();
		m_TutorialV2Step = TUTORIALV2_STEP.NONE;
	}

	void OnMainMenuSlideInAfterV2Watch()
	{
		// Unsubscribes itself first, so each subscription creates only one finger.
		SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate -= OnMainMenuSlideInAfterV2Watch;
		m_FingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.Down, new Vector2(0, 80),
			SingletonBase<SimMainMenu>.Instance.TransformColony);
	}

	//FieldmapUI メンバ変数
	private FieldmapManager m_Manager;
	private UIEventListener m_ReturnButtonEventListener;
	private UIEventListener m_MiniMapButtonEventListener;
	private UIEventListener m_ManageNPCButtonEventListener;
	private UIEventListener m_BingoButtonEventListener;
	private UIEventListener m_BattleQuickButtonEventListener;
	private UISprite m_SpriteMinimap;
	private GameObject m_ButtonReturn;
	private GameObject m_ButtonManageNPC;
	private GameObject m_ButtonBingo;
	private GameObject m_ButtonBattleQuick;
	private Procedure m_Proc;
	/// <summary>
	/// Starts at NONE, so each new instance, including the one loaded after a battle, runs its
	/// branch's entry logic.
	/// </summary>
	private TUTORIALV2_STEP m_TutorialV2Step = TUTORIALV2_STEP.NONE;
	/// <summary>
	/// Set only on the watch path; OnDestroy checks it before removing the finger.
	/// </summary>
	private GameObject m_FingerObject;
	/// <summary>
	/// Read by UpdateNews; while true, the manage NPC button stays hidden even when news allows it.
	/// </summary>
	private bool m_NPCButtonLocked = false;
}
