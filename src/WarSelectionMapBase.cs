/*
 * Drives a draggable, pinch-zoomable map for war selection. Drags move a root transform, and four
 * optional layers follow it at their own rates for a depth effect. Pinches change a target scale
 * that the current scale eases toward by a tenth on each Accelerator call. After a drag ends,
 * Update keeps calling Accelerator with a shrinking delta until it fades or the zoom settles.
 * InitializeCore must run first: it stores the data model and the sizes used to clamp movement,
 * and it wires each area button to open area info for its server siege entry.
 */
using UnityEngine;
using System;
using System.Linq;

public abstract class WarSelectionMapBase : MonoBehaviour
{
	/// <summary>
	/// Each Accelerator call stores the delta times this as the next coasting delta. A release
	/// delta of 20 coasts 17, 14.45, … until Update sees a magnitude of 0.01 or less.
	/// </summary>
	private const float MOVE_ACCEL = 0.85f;
	/// <summary>
	/// Layer position and scale factors. A factor above 1 makes a layer move and shrink more than
	/// the root, below 1 less, and the mid layer matches the root.
	/// </summary>
	private const float MOVE_NEAR = 1.5f;
	private const float MOVE_MID = 1.0f;
	private const float MOVE_LONG = 0.6f;
	private const float MOVE_FAR = 0.4f;

	/// <summary>
	/// Pinching clamps m_TargetScale to this range.
	/// </summary>
	public const float c_MapScaleMin = 0.55f;
	public const float c_MapScaleMax = 1.1f;

	public Transform m_RootTransform;
	public Transform m_NearTransform;
	public Transform m_MidTransform;
	public Transform m_LongTransform;
	public Transform m_FarTransform;
	public Transform m_NoneTransform;
	public UIAnchor m_TopLeftAnchor;
	public UILabel m_SeazonLabel;
	// status
	[Serializable]
	public class WorldArea
	{
		public string name;

		public int area_id;

		public GameObject Button; // エリアボタン
		public UISprite Sprite; // エリア色
		public StatusDirection Direction; // 吹き出し方向
		public WarSelectionAreaSiege Siege; // エリア情報
	}
	/// <summary>
	/// StatusCreate matches server areas to these entries by area_id.
	/// </summary>
	public WorldArea[] m_WorldArea;

	public enum StatusDirection
	{
		BottomLeft,
		BottomRight,
		TopLeft,
		TopRight
	}

	/// <summary>
	/// Deactivated once in InitializeCore when OptionContext reports low quality.
	/// </summary>
	public GameObject[] m_LowShaderHidden;

	private Procedure m_Proc;
	private WarAreaDataModel m_DataModel;
	private bool m_IsDrag = false;
	/// <summary>
	/// The coasting velocity. Update replays it only while no drag is active.
	/// </summary>
	private Vector2 lastDelta = new Vector2(0.0f, 0.0f);
	private bool m_IsClick = true;
	/// <summary>
	/// m_MapScale is the shown scale and eases toward m_TargetScale, which only pinching changes.
	/// </summary>
	private float m_MapScale = c_MapScaleMin;
	private float m_TargetScale = c_MapScaleMin;
	private Vector2 m_ScreenSize = Vector2.zero;

	/// <summary>
	/// Map size in root-local units at scale 1. Together with m_ScreenSize it bounds how far the
	/// root may move.
	/// </summary>
	private float m_SizeX;
	private float m_SizeY;

	public abstract void Initialize(WarAreaDataModel dataModel, Vector2 screenSize);

	protected abstract GameObject GetBattleAreaButton(int viewId);

	protected abstract StatusDirection GetBattleAreaStatusDirection(int viewId);

	protected abstract WorldArea GetArea(int viewId);

	public bool isDrag
	{
		set { this.m_IsDrag = value; }
		get { return this.m_IsDrag; }
	}
	public bool isClick
	{
		set { this.m_IsClick = value; }
		get { return this.m_IsClick; }
	}
	public WarAreaDataModel DataModel
	{
		get { return m_DataModel; }
	}

	public float ZoomMagnitude
	{
		get { return m_MapScale; }
	}
	
	public bool topLeftAnchorActive
	{
		set { m_TopLeftAnchor.gameObject.SetActive(value); }
	}

	public string seazonLabelText
	{
		set { m_SeazonLabel.text = value; }
	}

	private void Awake()
	{
		m_TopLeftAnchor.gameObject.SetActive(false);
	}

	private void Start ()
	{
		// Gesture handlers act only while this procedure still runs Process. They compare it with
		// a new delegate, which C# treats as equal when the method and the target match.
		m_Proc = new Procedure(Process);
	}
	
	private void Update ()
	{
		m_Proc.Execute();

		// Runs both coasting after release and zoom easing. Zoom easing keeps running even during
		// a drag.
		if( (isDrag == false && lastDelta.magnitude > 0.01f) || Mathf.Abs(m_TargetScale - m_MapScale) > 0.01f)
		{
			Accelerator(lastDelta);
			// Coasting or zooming frames set this back to true, so it stays false only on frames
			// with an active drag.
			isClick = true;
		}
	}

	private void OnEnable()
	{
		// These handlers are removed in OnDisable, so a disabled map ignores gestures.
		FingerGestures.OnDragMove += this.onDragMove;
		FingerGestures.OnDragEnd += this.onDragEnd;
		FingerGestures.OnPinchMove += this.onPinchMove;
	}

	private void OnDisable()
	{
		FingerGestures.OnDragMove -= this.onDragMove;
		FingerGestures.OnDragEnd -= this.onDragEnd;
		FingerGestures.OnPinchMove -= this.onPinchMove;
	}

	public void UpdateStatus(int areaType)
	{
		StatusCreate(areaType);
	}

	protected void InitializeCore(WarAreaDataModel dataModel, float sizeX, float sizeY, Vector2 screenSize, int areaType)
	{
		m_DataModel = dataModel;
		m_ScreenSize = screenSize;
		m_SizeX = sizeX;
		m_SizeY = sizeY;

		// Must follow the assignment of m_DataModel, because StatusCreate returns early while it
		// is null.
		StatusCreate(areaType);

		if (OptionContext.IsQualityLow)
		{
			foreach (var goObj in m_LowShaderHidden)
			{
				goObj.SetActive(false);
			}
		}
	}

	protected void SetAreaSiege(int area_type)
	{
		// Skips entries with area_id 0 and ids for which GetArea finds no area.
		SSvWarSelectionAreaSiegeList[] sieges = DataModel.GetAreaInfo(area_type);
		if( sieges == null ) return;
		foreach( var siege in sieges )
		{
			if( siege.area_id == 0 ) continue;
			WarSelectionMapBase.WorldArea area = GetArea( siege.area_id );
			if( area == null ) continue;
			area.Siege.SetupAreaSiege( siege );
		}
	}

	private void Process()
	{
	}

	private void StatusCreate(int areaType)
	{
		if( m_DataModel == null ) return;
		if( m_DataModel.areaSiegeArray == null ) return;

		// Takes the first siege group whose area_type matches. If none matches, no buttons are
		// wired.
		SSvWarSelectionAreaSiege areaSiege = Array.Find( m_DataModel.areaSiegeArray, t => t.area_type == areaType );
		if( areaSiege == null ) return;

		foreach( var siege in areaSiege.area )
		{
			var area = siege;
			WorldArea worldArea = Array.Find( m_WorldArea, t => area.area_id == t.area_id );
			UIEventListener listener = worldArea.Button.GetComponent<UIEventListener>();
			if( listener != null )
			{
				// The click handler reads the entry back from the listener's parameter instead of
				// capturing the loop variable.
				listener.parameter = area;
				listener.onClick = go =>
				{
					WarSelectionAreaInfo.Create( (SSvWarSelectionAreaSiegeList)go.GetComponent<UIEventListener>().parameter, null );
				};
			}
		}
	}

	/// <summary>
	/// Maps a direction to its status prefab under the parent. A value outside the four directions
	/// yields null.
	/// </summary>
	private GameObject instantiateStatus(StatusDirection sd, Transform parentTransform)
	{
		string prefabName = string.Empty;
		switch( sd )
		{
		case StatusDirection.BottomLeft:
			prefabName = "status_bl";
			break;
		case StatusDirection.BottomRight:
			prefabName = "status_br";
			break;
		case StatusDirection.TopLeft:
			prefabName = "status_tl";
			break;
		case StatusDirection.TopRight:
			prefabName = "status_tr";
			break;
		}
		if( !string.IsNullOrEmpty( prefabName ) )
		{
			return SystemFunction.Instantiate( "Assets/Resources/Prefabs/WarSelection/Status/" + prefabName, parentTransform );
		}
		return null;
	}

	private void onPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		// Pinch is ignored while the main menu is open, either finger is over the "ui" layer, a
		// UIGroup is on "ui_fore", or a skit is playing.
		if( m_Proc == null || m_Proc.Func != new Action(Process) ) return;
		if( SingletonBase<SimMainMenu>.Instance != null && SingletonBase<SimMainMenu>.Instance.IsOpen ) return;
		if( UIManager.IsHit( "ui", ref fingerPos1 ) ) return;
		if( UIManager.IsHit( "ui", ref fingerPos2 ) ) return;
		if( UIManager.GetCamera( "ui_fore" ).GetComponentInChildren<UIGroup>() != null ) return;

		GameObject sceneObj = SceneManager.GetSceneObject( "war_selection" );
		if( sceneObj != null && sceneObj.GetComponent<WarSelectionMain>().SkitPlayer != null ) return;

		// A pinch delta of 40 raises the target by 0.1, for example from 0.55 to 0.65.
		float scale = m_TargetScale + delta * 0.0025f;
		m_TargetScale = Mathf.Clamp( scale, c_MapScaleMin, c_MapScaleMax );
	}

	private void onDragMove(Vector2 fingerPos, Vector2 delta)
	{
		if( m_Proc == null || m_Proc.Func != new Action(Process) ) return;
		if( SingletonBase<SimMainMenu>.Instance != null && SingletonBase<SimMainMenu>.Instance.IsOpen ) return;
		if( UIManager.IsHit( "ui", ref fingerPos ) ) return;
		if( UIManager.GetCamera( "ui_fore" ).GetComponentInChildren<UIGroup>() != null ) return;

		GameObject sceneObj = SceneManager.GetSceneObject( "war_selection" );
		if( sceneObj != null && sceneObj.GetComponent<WarSelectionMain>().SkitPlayer != null ) return;

		isDrag = true;
		isClick = false;
		m_IsClick = false;
		Accelerator( delta );
		// This overwrites the decayed value Accelerator just stored, so coasting starts from the
		// last raw drag delta.
		lastDelta = delta;
	}

	private void onDragEnd(Vector2 fingerPos)
	{
		isDrag = false;
	}

	private void Accelerator(Vector2 delta)
	{
		Vector3 pos = m_RootTransform.localPosition;
		// Movement scales with the smaller of the squared mid-layer scale and the squared map
		// scale. With map scale 0.8 and mid scale 0.9 the rate is min(0.81, 0.64) = 0.64, so a
		// delta of 10 moves 6.4.
		float moveRate = Mathf.Min( Mathf.Pow( m_MidTransform.localScale.x, 2.0f ), Mathf.Pow( m_MapScale, 2.0f ) );
		lastDelta = delta * MOVE_ACCEL;
		pos.x += delta.x * moveRate;
		pos.y += delta.y * moveRate;

		// Half of the scaled map's overflow beyond the screen. A map 2000 wide at scale 0.55 on a
		// 960 screen gives (1100 - 960) / 2 = 70, so x stays within ±70.
		float limitX = (m_SizeX * m_MapScale - m_ScreenSize.x) / 2.0f;
		float limitY = (m_SizeY * m_MapScale - m_ScreenSize.y) / 2.0f;
		if( pos.x > limitX ) pos.x = limitX;
		if( pos.x < -limitX ) pos.x = -limitX;
		if( pos.y > limitY ) pos.y = limitY;
		if( pos.y < -limitY ) pos.y = -limitY;

		m_RootTransform.localPosition = pos;
		// Layers get the clamped root position times their factor. The far layer at 0.4 moves 28
		// when the root moves 70.
		if( m_NearTransform != null ) m_NearTransform.localPosition = pos * MOVE_NEAR;
		if( m_MidTransform != null ) m_MidTransform.localPosition = pos * MOVE_MID;
		if( m_LongTransform != null ) m_LongTransform.localPosition = pos * MOVE_LONG;
		if( m_FarTransform != null ) m_FarTransform.localPosition = pos * MOVE_FAR;

		if( m_MapScale != m_TargetScale )
		{
			// Eases a tenth of the remaining gap per call. From 0.55 toward 1.1 this gives 0.605,
			// then 0.6545, and so on.
			m_MapScale += (m_TargetScale - m_MapScale) / 10.0f;
			Vector3 scale = m_RootTransform.localScale;
			// Layer scale is 1 - (1 - s) × factor, times the root scale. At s = 0.55 the near
			// layer gets 0.325 and the far layer 0.82. The root's own scale is not changed here.
			if( m_NearTransform != null ) m_NearTransform.localScale = scale * (1.0f - (1.0f - m_MapScale) * MOVE_NEAR);
			if( m_MidTransform != null ) m_MidTransform.localScale = scale * (1.0f - (1.0f - m_MapScale) * MOVE_MID);
			if( m_LongTransform != null ) m_LongTransform.localScale = scale * (1.0f - (1.0f - m_MapScale) * MOVE_LONG);
			if( m_FarTransform != null ) m_FarTransform.localScale = scale * (1.0f - (1.0f - m_MapScale) * MOVE_FAR);

			// Snaps the last sliver so the Update condition can end.
			if( Mathf.Abs( m_TargetScale - m_MapScale ) < 0.01f )
			{
				m_MapScale = m_TargetScale;
			}
		}
	}
}
