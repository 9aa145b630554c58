/*
 * Drives the quest tree map scene as a small per-frame state machine. Start hands the Procedure to
 * Init, and each Update runs the current step: InitStage, then WaitingFirstConnection, then
 * ShowUI, then the idle Waiting step. Static initial genre, chapter and focus column values carry
 * a position into the scene and are passed to the stage controller when it is created.
 * SendCompleteConnect stores the first server response in the connector and raises the flag that
 * the waiting step polls. It also keeps the navigator skit, which plays once the UI is shown. On
 * destruction the scene's UI groups and cameras are cleared, and any connection still running is
 * aborted.
 */
using UnityEngine;
using System;

public class QuestMain : SingletonBase<QuestMain>
{
	#region static property
	private static QuestTreeMapGenre.QuestGenreType s_initGenreType;
	/// <summary>
	/// クエストトップ移行直前にいるジャンル 初期値
	/// </summary>
	public static QuestTreeMapGenre.QuestGenreType InitGenreType
	{
		get { return s_initGenreType; }
		set { s_initGenreType = value; }
	}
	
	private static int s_initStageNum;
	/// <summary>
	/// クエストトップ移行直前にいる章 初期値
	/// </summary>
	public static int InitStageNum
	{
		get { return s_initStageNum; }
		set { s_initStageNum = value; }
	}
		
	private static int s_initFocusColumn;
	/// <summary>
	/// クエストトップ移行直前にいるフォーカスポジション 初期値
	/// </summary>
	public static int InitFocusColumn
	{
		get { return s_initFocusColumn; }
		set { s_initFocusColumn = value; }
	}
	#endregion
	
	#region Properties
	private SSvSkit skit = null;
	
	private QuestTreeMapUIBehaviour questTreeMapUI = null;
	private QuestTreeMapStageController stageController = null;
	
	#endregion
	
	
	
	#region static variable
	
	private static readonly string CommonBackgroundGroupName = "common_background_ui";
	public static readonly string KeyToSaveQuestTreeMapMainRootTip = "tree_map_tip_save_key";
	#endregion
	
	/// <summary>
	/// Holds the current step. Each step assigns the next one to proc.Func, so a step repeats every
	/// frame until it hands over.
	/// </summary>
	private Procedure proc = new Procedure();
	
	/// <summary>
	/// Set only by SendCompleteConnect. WaitingFirstConnection stays in place until this is true.
	/// </summary>
	private bool isCompletedFirstConnection = false;
	private bool isTutorialReplayYet = true;
	
	public static readonly QuestTreeMapGenre.QuestGenreType DEFAULT_GENRE = QuestTreeMapGenre.QuestGenreType.MAIN;
	public static readonly int DEFAULT_TAB = 6;
	
	private System.Collections.Generic.List<QuestTreeMapGenre.QuestGenreType> currentMaskTabTypes = null;
	public System.Collections.Generic.List<QuestTreeMapGenre.QuestGenreType> CurrentMaskTabTypeList
	{
		get { return currentMaskTabTypes; }
	}
	
	public static QuestConnector Connector
	{
		get 
		{ return QuestConnector.Instance; }
	}
	
	public bool IsCompletedFirstConnection
	{
		get { return isCompletedFirstConnection; }
	}
	
	public bool IsTutorialReplayYet { get { return isTutorialReplayYet; } }
	
	#region function
	
	protected override void OnSingletonAwake ()
	{
		
	}
	
	protected override void OnSingletonDestroy ()
	{
		UIManager.ClearGroup(CommonBackgroundGroupName);
		UIManager.ClearGroup(QuestTreeMapBg.UIGroupName);
		UIManager.ClearGroup(QuestTreeMapUIBehaviour.UIGroupName);
		UIManager.ClearGroup(QuestTreeMapStageController.UI_GROUP_NAME);
		UIManager.RemoveCamera(QuestTreeMapBg.CAMERA_LAYER_NAME);
		UIManager.RemoveCamera(QuestTreeMapStageController.CAMERA_LAYER_NAME);
		
		
		// The connector singleton is aborted and cleared only while a request is in flight.
		// Otherwise the instance is left as it is.
		if(QuestConnector.Instance.IsConnecting)
		{
			QuestConnector.Instance.Abort();
			QuestConnector.Instance = null;
		}
	}
	
	private void Start()
	{
		proc.Func = Init;
	}
	
	private void Update()
	{
		proc.Execute();
	}
	
	private void SendCompleteConnect()
	{
		QuestTreeMapResponse response = ConnectManager.Response<QuestTreeMapResponse>();
		Connector.SetQuestTreeMapResponse(response, s_initGenreType);
		// The server sends this flag as an integer, and only the value 1 counts as true.
		isTutorialReplayYet = (response.is_tutorial_replay_yet == 1);
		if(response.navi_info != null)
		{
			skit = response.navi_info.skit;
		}
		isCompletedFirstConnection = true;
	}
	
	private void SendFailedConnect()
	{
		QuestTreeMapLocalStrage.DeleteQuestTreeMapLocalInfo();
	}
	
	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}
	
	private void Init()
	{
		proc.Func = InitStage;
	}
	
	private void InitStage()
	{
		// The mask list stays null until this step runs, so CurrentMaskTabTypeList returns null
		// until the first Update reaches InitStage.
		currentMaskTabTypes = new System.Collections.Generic.List<QuestTreeMapGenre.QuestGenreType>();
		stageController = QuestTreeMapStageController.Create();
		stageController.Init(InitGenreType, InitStageNum, InitFocusColumn);
		
		proc.Func = WaitingFirstConnection;
	}
	
	private void WaitingFirstConnection()
	{
		// All three must hold in the same frame: the screen fade has finished, the first
		// connection has stored its response, and the map items are loaded. If any is missing, the
		// step runs again next frame.
		if(!Fade.IsDone || !isCompletedFirstConnection || !stageController.MapController.IsItemLoadingFinished)
		{
			return;
		}
		stageController.UpdateMapView();
		proc.Func = ShowUI;
	}
	
	private void ShowUI()
	{
		stageController.ShowUI();
		PlaySkit(skit);
		
		proc.Func = Waiting;
	}
	
	/// <summary>
	/// スキットリストの先頭を再生する
	/// </summary>
	/// <param name="skit">Skit.</param>
	private void PlaySkit(SSvSkit skit)
	{
		
		// Only the first entry of skit_list is played. A null skit or an empty list plays nothing
		// and leaves input events enabled.
		if(skit != null)
		{
			if(skit.skit_list != null && skit.skit_list.Length > 0)
			{
				SSvSkitScript skitScript = skit.skit_list[0];
				System.Action onFinish = ()=>
				{
					SystemFunction.EnableEvents(this.gameObject, true);
				};
				
				int id = this.PlaySkit(skitScript.id, skit, onFinish);
				
				// The returned id is the script id that was passed in, so input on this object is
				// disabled unless that id is 0. onFinish turns input back on when the scene ends.
				if(id != 0)
				{
					SystemFunction.DisableEvents(this.gameObject, true);
					
				}
				
			}
		}
	}
	
	/// <summary>
	/// 外からIdを指定して再生する場合はこちらを使う
	/// </summary>
	/// <param name="skitID">Skit I.</param>
	/// <param name="skit">Skit.</param>
	private int PlaySkit(int skitID, SSvSkit skit, System.Action onFinish)
	{
		var player = SkitPlayer.Open("overlay", skit);
		player.PlayScene (skitID, () =>
		                   	{
							player.Close();
							
							
							if(onFinish !=null )
								{
									onFinish();
								}
						});
		// Returns the id it was given, not a value obtained from the player.
		return skitID;
	}
	
	private void Waiting()
	{
		 
	}
	
	private void HandlerOnUpdatedPlayerPosition(int playerPosition)
	{
		// Stored in the static field so the next InitStage starts focused on this column.
		QuestMain.InitFocusColumn = playerPosition;
	}
	#endregion
}
