/*
 * Hosts the war selection screen. buildScene instantiates the UI panel and the space and ground
 * map panels, then waits for the connect-complete flag. It then builds WarSelectionDataModel from
 * the response and initialises the UI and both maps with it. Moving between the calendar, space
 * and ground views uses fade-out/fade-in pairs: each fade-out registers its fade-in as the fade's
 * done delegate. A static stack records the prior view so that back navigation replays the reverse
 * move, or leaves the scene once the stack is empty. After setup, intro skits play one at a time,
 * followed by an optional flick prompt.
 */
using UnityEngine;

/// <summary>
/// 作戦参加選択画面のコンテキスト.
/// </summary>
public class WarSelectionMain : SingletonBase<WarSelectionMain> {
	/// <summary>
	/// Values pushed onto m_ObjStacker to record which view to return to.
	/// </summary>
	public enum ScreenStack {
		CALENDER,
		GALAXY,
		EARTH
	}
	/// <summary>
	/// Static, so it is shared by every instance and is not reset by this class.
	/// </summary>
	static ObjectStacker m_ObjStacker = new ObjectStacker();
	/// <summary>
	/// Length in seconds of each half of a fade.
	/// </summary>
	private const float m_Delay = 0.3f;
	/// <summary>
	/// Set by SendCompleteConnect; buildScene waits on it before reading the response.
	/// </summary>
	private bool   m_CompletedConnect = false;
	private WarSelectionSpaceMap    m_SpaceMap = null;
	private WarSelectionGroundMap   m_GroundMap = null;
	private WarSelectionUi m_WarSelectUi = null;
	private static System.Action dsc;

	private BattleEntryMenuResponse m_Response;
	private SkitPlayer m_Player;
	private SSvWarSelectionLevelSelectSchedule m_SelectedScheduleBattle;

	private WarSelectionDataModel m_DataModel;

	public BattleEntryMenuResponse Response {
		get { return m_Response; }
	}
		
	/// <summary>
	/// Order is ground first, then space.
	/// </summary>
	public float[] ZoomMagnitude {
		get { return new float[]{m_GroundMap.ZoomMagnitude, m_SpaceMap.ZoomMagnitude}; }
	}
	
	public bool isSpace  {
		get{return m_SpaceMap.gameObject.activeSelf;}
	}

	public SkitPlayer SkitPlayer {
		get { return m_Player; }
	}

	public SSvWarSelectionLevelSelectSchedule SelectedScheduleBattle {
		get { return m_SelectedScheduleBattle; }
		set { m_SelectedScheduleBattle = value; }
	}

	public WarSelectionDataModel DataModel {
		get { return m_DataModel; }
	}
	
	public static ObjectStacker ObjStacker {
		get { return m_ObjStacker; }
	}
	
	/// <summary>
	/// Does nothing while a fade runs. From space it moves to ground and pushes GALAXY; from ground
	/// it moves to space and pushes EARTH. With neither map active (the calendar), it moves to
	/// space and pushes CALENDER.
	/// </summary>
	public void fadeMapChange () {
		
		if (Fade.IsDone == false) { return; }
		if (m_SpaceMap.gameObject.activeSelf) {
			fadeOutSpaceToGround();
			m_ObjStacker.Push(ScreenStack.GALAXY);
		} else if(m_GroundMap.gameObject.activeSelf) {
			fadeOutGroundToSpace();
			m_ObjStacker.Push(ScreenStack.EARTH);
		} else {
			fadeOutGroundToSpace();
			m_ObjStacker.Push(ScreenStack.CALENDER);		
		}
	}

	public void fadeOutMapToCalender () {
		if (Fade.IsDone == false) { return; }
		Fade.SetDoneDelegate (fadeInMapToCalender);
		Fade.Start (Color.black, m_Delay);
	}

	/// <summary>
	/// Removes itself as the done delegate so later fades do not rerun this setup.
	/// </summary>
	void fadeInMapToCalender() {
		WarSelectionUi.title.text = Localization.instance.Get("WAR_SELECT_TITLE");
		SingletonBase<WarSelectionUi>.Instance.BtnViewArea.GetComponentInChildren<UILabel> ().text = Localization.instance.Get ("WAR_SELECT_BUTTON_AREA_SIEGE");
		m_WarSelectUi.ToOtherFieldButton.SetActive(false);
		SingletonBase<WarSelectionUi>.Instance.CalenderPanel.SetActive(true);
		m_GroundMap.gameObject.SetActive(false);
		m_SpaceMap.gameObject.SetActive(false);
		Fade.SetColor (Color.black);
		Fade.Start (Color.clear, m_Delay);
		Fade.RemoveDoneDelegate(fadeInMapToCalender);
	}

	public void UpdateStatus() {
		m_SpaceMap.UpdateStatus( WarSelectionGearIcon.ICONTYPE.SPACE );
		m_GroundMap.UpdateStatus( WarSelectionGearIcon.ICONTYPE.GROUND );
	}
	protected override void OnSingletonAwake() {
	 	StartCoroutine( buildScene() );
	}

	/// <summary>
	/// Removes the sub-window scenes and UI groups this screen may have opened, then aborts any
	/// running request.
	/// </summary>
	protected override void OnSingletonDestroy() {
		if( SceneManager.IsExistScene("war_selection_information_window") == true) {
			SceneManager.RemoveScene("war_selection_information_window");
			UIManager.ClearGroup("war_selection_information_window");
		}
		if( SceneManager.IsExistScene("war_selection_versus_window") == true) {
			SceneManager.RemoveScene("war_selection_versus_window");
			UIManager.ClearGroup("war_selection_versus_window");
		}
		UIManager.ClearGroup("war_selection_prize_window");
		UIManager.ClearGroup("war_selection_rule_window");
		UIManager.ClearGroup("war_selection_level_select_window");
		UIManager.ClearGroup("war_selection");
		if( m_DataModel != null && m_DataModel.IsConnecting ) {
			m_DataModel.Abort();
		}
	}

	private void SendCompleteFadein() {
   	}

	private void SendCompleteFadeout() {
	}
	
	private void SendCompleteConnect() {
		m_CompletedConnect = true;
	}

	private void SendCompleteAssetBundle() {

	}

   	/// <summary>
   	/// Ignored while fading. Example: calendar → space pushes CALENDER, then space → ground pushes
   	/// GALAXY. The first back pops GALAXY and returns to space, the second pops CALENDER and
   	/// returns to the calendar, and the third pops null and leaves the scene.
   	/// </summary>
   	private void SendMessageBack () {
		if (Fade.IsDone) {
			// スタックから取り出す
			object screen = m_ObjStacker.Pop();
			// nullなら前のシーンに戻る
			if (screen == null) {
				SceneManager.BackScene();
			} else {
				
				switch ((ScreenStack)screen) {
				case ScreenStack.CALENDER:
					fadeOutMapToCalender();
					break;
				case ScreenStack.GALAXY:
					fadeOutGroundToSpace();
					break;
				case ScreenStack.EARTH:
					fadeOutSpaceToGround();
					break;
				default:
					SceneManager.BackScene();
					break;
				}
			}
		}
	}

	/// <summary>
	/// The UI panel is created first because its Initialize supplies the screen size that both maps
	/// receive.
	/// </summary>
	private System.Collections.IEnumerator buildScene() {

		// UI
		UIManager.BeginGroup( "war_selection" ); {
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/WarSelection/ui_war_selection", "ui" );
			if( go != null ) {
				m_WarSelectUi = go.GetComponent<WarSelectionUi>();
			}
		}
		{
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/WarSelection/space_map", "ui_back" );
			if( go != null ) {
				m_SpaceMap = go.GetComponent<WarSelectionSpaceMap>();
				m_SpaceMap.gameObject.SetActive(false);
			}
		}
		{
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/WarSelection/ground_map", "ui_back" );
			if( go != null ) {
				m_GroundMap = go.GetComponent<WarSelectionGroundMap>();
				m_GroundMap.gameObject.SetActive(false);
			}
		}

		UIManager.EndGroup();

		// Polls once per frame with no timeout until SendCompleteConnect runs.
		while( m_CompletedConnect == false ) {
			yield return null;
		}

		m_Response = ConnectManager.Response<BattleEntryMenuResponse>();

		if (m_Response != null) {
			
			m_DataModel = new WarSelectionDataModel(m_Response);
			
			if (m_Response.battle_sche_info != null) {
				PlayerContext.warInfo = m_Response.battle_sche_info;
			}
			
			// Falls back to (1, 1) when the UI panel could not be created.
			Vector2 screenSize = Vector2.one;
			if( m_WarSelectUi != null ) {
				screenSize = m_WarSelectUi.Initialize(fadeMapChange, m_DataModel);
			}
			if (m_SpaceMap != null) {
				m_SpaceMap.Initialize(m_DataModel, screenSize);
			}
			if( m_GroundMap != null ) {
				m_GroundMap.Initialize(m_DataModel, screenSize);
			}

		}
		
		// 導入紹介
		if (m_DataModel != null && m_DataModel.Skit != null && m_DataModel.Skit.skit_list != null) {
			// isPlay is reset by each skit's completion callback, so the loop waits for one skit
			// to finish before starting the next.
			bool isPlay = false;
			m_Player = SkitPlayer.Open("overlay");
			m_Player.DataModel = new SkitDataModel(m_DataModel.Skit);
			foreach (var skit in m_DataModel.Skit.skit_list) {
				isPlay = true;
				m_Player.PlayScene(skit, () => {
					isPlay = false;
				});
				while (isPlay) {
					yield return null;
				}
			}
			m_Player.Close();
			m_Player = null;
		}

		// 初回フリック案内
		WarFlickMessage();

	}

	/// <summary>
	/// Shows the prompt only for battle_type 2, and needs PlayerContext.warInfo to be set.
	/// Confirming plays a sound and changes to the fieldmap scene.
	/// </summary>
	private void WarFlickMessage() {
		if (PlayerContext.warInfo.battle_type != 2) {
			return;
		}
		
		
		OperatorConfirm.Open(Localization.instance.Get("WAR_SELECT_WAR_FLICK_" + GetNation(PlayerContext.nationID)),
							"overlay", null, null, null, () => 
			{
				SeManager.PlaySE(SEFileInfo.START_BUTTON);
				SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
			},
			null,
			DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_btl,
			Localization.instance.Get("WAR_SELECT_SORTIE_TITLE")
		);

	}
	
	/// <summary>
	/// Starts fading to black; fadeInSpaceToGround then swaps the panels and fades back in.
	/// </summary>
	void fadeOutSpaceToGround () {
		Fade.SetDoneDelegate (fadeInSpaceToGround);
		Fade.Start (Color.black, m_Delay);
	}

	void fadeInSpaceToGround() {
		WarSelectionUi.title.text = Localization.instance.Get("WAR_SELECT_AREA_TITLE");
		SingletonBase<WarSelectionUi>.Instance.BtnViewArea.GetComponentInChildren<UILabel> ().text = Localization.instance.Get ("WAR_SELECT_BUTTON_CALENDER");
		SingletonBase<WarSelectionUi>.Instance.CalenderPanel.SetActive(false);
		m_SpaceMap.gameObject.SetActive(false);
		m_GroundMap.gameObject.SetActive(true);
		m_WarSelectUi.ToOtherFieldButton.SetActive(true);
		m_WarSelectUi.TxtOtherField.key = "WAR_SELECT_BUTTON_TO_SPACE_FIELD";
		m_WarSelectUi.TxtOtherField.Localize();
		m_WarSelectUi.SprOtherField.spriteName = "btn_move_planet";
		Fade.SetColor (Color.black);
		Fade.Start (Color.clear, m_Delay);
		Fade.RemoveDoneDelegate(fadeInSpaceToGround);
	}

	void fadeOutGroundToSpace () {
		Fade.SetDoneDelegate (fadeInGroundToSpace);
		Fade.Start (Color.black, m_Delay);
	}

	void fadeInGroundToSpace() {
		WarSelectionUi.title.text = Localization.instance.Get("WAR_SELECT_AREA_TITLE");
		SingletonBase<WarSelectionUi>.Instance.BtnViewArea.GetComponentInChildren<UILabel> ().text = Localization.instance.Get ("WAR_SELECT_BUTTON_CALENDER");
		SingletonBase<WarSelectionUi>.Instance.CalenderPanel.SetActive(false);
		m_GroundMap.gameObject.SetActive(false);
		m_SpaceMap.gameObject.SetActive(true);
		m_WarSelectUi.ToOtherFieldButton.SetActive(true);
		m_WarSelectUi.TxtOtherField.key = "WAR_SELECT_BUTTON_TO_GROUND_FIELD";
		m_WarSelectUi.TxtOtherField.Localize();
		m_WarSelectUi.SprOtherField.spriteName = "btn_move_earth";
		Fade.SetColor (Color.black);
		Fade.Start (Color.clear, m_Delay);
		Fade.RemoveDoneDelegate(fadeInGroundToSpace);
	}

	/// <summary>
	/// Maps a nation ID to the suffix of the flick-message localization key, or to an empty string
	/// for an unknown ID, which leaves the key ending in an underscore.
	/// </summary>
	public string GetNation(int nation_id) {
		switch (nation_id) {
		case 1010: return "EFSF";
		case 1020: return "ZEON";
		case 1030: return "OMNI";
		case 1040: return "ZAFT";
		default: return string.Empty;
		}
	}
}
