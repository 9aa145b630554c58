/*
 * Singleton that opens the action window for the selected colony building and closes it when the
 * camera is moved. On awake it chooses a screen side from the building's position and creates the
 * window in the "bldg_control" UI group. Reload rebuilds the window if that side changed, or
 * reinitializes it otherwise. While enabled it listens to drag, two-finger drag and pinch
 * gestures. A gesture that misses the UI, arrives while no SIM server request is running and finds
 * the window not already closing closes the window. The window's finished callback removes the
 * "colony_bldg_control" scene.
 */
using UnityEngine;

/// <summary>
/// コロニー建築物操作メインクラス.
/// </summary>
public class ColonyBldgControlMain : SingletonBase<ColonyBldgControlMain>
{
	#region メンバ変数
	private ColonyWindowBldgControl		m_Window = null;			// ウィンドウクラス.
	/// <summary>
	/// Side the current window is anchored to; Reload compares a freshly computed side against it.
	/// </summary>
	private UIAnchor.Side				m_Anchor = UIAnchor.Side.Center;// アンカー.
	#endregion

	#region プロパティ
	/// <summary>
	/// コロニー管理クラス.
	/// </summary>
	private ColonyController Controller
	{
		get	{ return SingletonBase< ColonyController >.Instance; }
	}

	/// <summary>
	/// コロニー通信クラス.
	/// </summary>
	private ColonyConnector Connector
	{
		get	{ return SingletonBase< ColonyBase >.Instance.Connector; }
	}

	/// <summary>
	/// 建物情報.
	/// </summary>
	public SSvTownTileBaseData Bldg
	{
		// These properties read straight from the window, and m_Window stays null until
		// OnSingletonAwake has run.
		get	{ return m_Window.Bldg; }
	}

	/// <summary>
	/// 建物レベル情報.
	/// </summary>
	public SSvTownTileLevel Level
	{
		get	{ return m_Window.Level; }
	}
	/// <summary>
	/// 増築中か.
	/// </summary>
	public bool IsExpansion
	{
		get	{ return m_Window.IsExpansion; }
	}

	/// <summary>
	/// 開いている状態か.
	/// </summary>
	public bool IsOpening
	{
		get	{ return m_Window.IsOpening; }
	}

	/// <summary>
	/// 閉じている状態か.
	/// </summary>
	public bool IsClosing
	{
		get	{ return m_Window.IsClosing; }
	}
	
	public bool IsCp
	{
		get	{ return m_Window.IsCp; }
	}
	
	public bool IsLvupCost
	{
		get	{ return m_Window.IsLvupCost; }
	}
	
	public bool IsLvupRank
	{
		get	{ return m_Window.IsLvupRank; }
	}
	
	public bool IsLvupReserve
	{
		get	{ return m_Window.IsLvupReserve; }
	}
	
	/// <summary>
	/// 基地レベル
	/// </summary>
	public Tuple<string, int> BaseLevel
	{
		get	{ return m_Window.BaseLevel; }
	}

	public Transform TransformUniqueButton 
	{
		get	{ return  m_Window.TransformUniqueButton; }
	}

	#endregion

	#region イベント関数
	/// <summary>
	/// 開始.
	/// </summary>
	void OnEnable()
	{
		// Each subscription is undone in OnDisable, so a disabled menu stops reacting to gestures.
		FingerGestures.OnDragMove			+= HandlerDrag;
		FingerGestures.OnTwoFingerDragMove	+= HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove			+= HandlerPinch;
	}

	/// <summary>
	/// 終了.
	/// </summary>
	void OnDisable()
	{
		FingerGestures.OnDragMove			-= HandlerDrag;
		FingerGestures.OnTwoFingerDragMove	-= HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove			-= HandlerPinch;
	}
	#endregion

	#region メソッド
	/// <summary>
	/// 再読み込み.
	/// </summary>
	public void Reload()
	{
		// When the side changes, the old window is closed with release, done and show_ui all
		// false, and a new window is made on the new side.
		UIAnchor.Side anchor = GetAnchor();
		if( anchor != m_Anchor )
		{
			// ウィンドウを作り直し.
			if( m_Window != null )
			{
				m_Window.CloseWindow( false, false, false );
			}
			m_Window = CreateWindow( anchor );
		}
		else
		{
			// When the side is unchanged, the existing window is reinitialized in place and a
			// sound is played.
			m_Window.Initialize();
			SeManager.PlaySE( SEEntry.Type.SE_314 );
		}
	}

	/// <summary>
	/// 閉じる.
	/// </summary>
	/// <param name="release">ウィンドウ解放.</param>
	/// <param name="done">完了するか.</param>
	/// <param name="show_ui">UI表示.</param>
	public void Close( bool release, bool done, bool show_ui )
	{
		if( m_Window == null )
		{
			return;
		}

		m_Window.CloseWindow( release, done, show_ui );
	}
	#endregion

	#region protectedメソッド
	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 初期化時.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		m_Anchor = GetAnchor();
		m_Window = CreateWindow( m_Anchor );
	}

	/// <summary>
	/// SingletonBaseプロパティにアタッチ.
	/// 削除時.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Clearing the group removes the window that CreateWindow instantiated in it.
		UIManager.ClearGroup( "bldg_control" );
	}
	#endregion

	#region privateメソッド
	/// <summary>
	/// アンカー取得.
	/// </summary>
	/// <returns>アンカー. 右か左.</returns>
	private UIAnchor.Side GetAnchor()
	{
		UIAnchor.Side anchor;
		// Projects the selected building into screen space with the colony camera, then into UI
		// world space. A UI x of 0 or more gives a left-anchored window; anything less gives a
		// right-anchored one.
		Vector3 bldg_view_pos = Controller.ColonyCamera.WorldToScreenPoint( Controller.SelectBldgPosition );
		Vector3 bldg_ui_pos = UIManager.GetCamera( "ui" ).ScreenToWorldPoint( bldg_view_pos );
		if( bldg_ui_pos.x >= 0f )
		{
			anchor = UIAnchor.Side.Left;
		}
		else
		{
			anchor = UIAnchor.Side.Right;
		}

		return anchor;
	}

	/// <summary>
	/// ウィンドウを作成する.
	/// </summary>
	/// <param name="anchor">アンカー.</param>
	/// <returns>ウィンドウクラスのインスタンス.</returns>
	private ColonyWindowBldgControl CreateWindow( UIAnchor.Side anchor )
	{
		ColonyWindowBldgControl window = null;

		UIManager.BeginGroup( "bldg_control" );
		window = UIManager.Instantiate( ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control.prefab", "ui", anchor ).GetComponent< ColonyWindowBldgControl >();
		// Plain assignment, so this replaces any finished delegate the window already had.
		window.FinishedDelegate = Finished;
		UIManager.EndGroup();

		// 位置を調整.
		var position = window.transform.localPosition;
		// The prefab's x offset is mirrored for a right anchor, so an x of 300 becomes -300.
		if( anchor == UIAnchor.Side.Right )
		{
			position.x *= -1f;
		}
		window.transform.localPosition = position;

		m_Anchor = anchor;

		return window;
	}

	/// <summary>
	/// ドラッグイベントハンドラ.
	/// </summary>
	/// <param name="fingerPos">触れた位置.</param>
	/// <param name="delta">移動量.</param>
	private void HandlerDrag( Vector2 fingerPos, Vector2 delta )
	{
		// Ignores drags over UI, drags during a SIM server request and drags while the window is
		// already closing, so one gesture closes it only once.
		if( UIManager.IsHit( ref fingerPos ) == true )
		{
			return;
		}

		if( ServerWebAccessManager.Instance( SERVER_TYPE.SIM ).IsConnecting == true )
		{
			return;
		}

		if( m_Window.IsClosing == true )
		{
			return;
		}

		// Closes with release, done and show_ui all true.
		m_Window.CloseWindow( true, true, true );
		
		// チュートリアル抹消.
		// ドリルタップ時のドラッグで素早く施設移動を避けるため、回収演出エフェクト中はだめ.
		if(TutorialManager.IsTutorial && Controller.HarvestController.IsCombo == false)
		{
			SingletonBase<ColonyTutorialSequencer>.Instance.Execute(4);
		}
	}
	
	/// <summary>
	/// ドラッグイベントハンドラ.
	/// </summary>
	/// <param name="fingerPos">触れた位置.</param>
	/// <param name="delta">移動量.</param>
	private void HandlerTwoFingerDrag( Vector2 fingerPos, Vector2 delta )
	{
		if( UIManager.IsHit( ref fingerPos ) == true )
		{
			return;
		}

		if( ServerWebAccessManager.Instance( SERVER_TYPE.SIM ).IsConnecting == true )
		{
			return;
		}

		if( m_Window.IsClosing == true )
		{
			return;
		}

		m_Window.CloseWindow( true, true, true );
		
		// チュートリアル抹消.
		if(TutorialManager.IsTutorial && Controller.HarvestController.IsCombo == false)
		{
			SingletonBase<ColonyTutorialSequencer>.Instance.Execute(4);
		}
	}

	/// <summary>
	/// ピンチイベントハンドラ.
	/// </summary>
	/// <param name="fingerPos1">触れた位置.</param>
	/// <param name="fingerPos2">触れた位置.</param>
	/// <param name="delta">移動量.</param>
	private void HandlerPinch( Vector2 fingerPos1, Vector2 fingerPos2, float delta )
	{
		// A pinch is ignored if either finger is over UI.
		if( UIManager.IsHit( ref fingerPos1 ) == true )
		{
			return;
		}

		if( UIManager.IsHit( ref fingerPos2 ) == true )
		{
			return;
		}
		
		if( ServerWebAccessManager.Instance( SERVER_TYPE.SIM ).IsConnecting == true )
		{
			return;
		}

		if( m_Window.IsClosing == true )
		{
			return;
		}

		m_Window.CloseWindow( true, true, true );
		
		// チュートリアル抹消.
		if(TutorialManager.IsTutorial && Controller.HarvestController.IsCombo == false)
		{
			SingletonBase<ColonyTutorialSequencer>.Instance.Execute(4);
		}
	}

	/// <summary>
	/// メニュー終了.
	/// </summary>
	private void Finished()
	{
		SceneManager.RemoveScene( "colony_bldg_control" );
	}
	#endregion
}
