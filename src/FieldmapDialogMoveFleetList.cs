/*
 * Lists fleets so the player can pick one to move to TargetGrid. The window's open event builds
 * the scroll root and arrow overlay inside a UIManager group, then marks the window ready.
 * Assigning FleetList marks the data dirty. The Procedure stays in WaitInit until both are true,
 * rebuilds the rows through NGUIScrollCamera, which calls LoadItem per row, then spends one frame
 * in AfterInit before returning. Row clicks store the selection, and OK is enabled only for a
 * fleet whose move state is MOVE_OK. Closing or cancelling clears the group and drops readiness.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldmapDialogMoveFleetList : MonoBehaviour
{
	//-------------------------------------------------------------
	
	public FieldmapCommData m_CommData;
	
	public WindowBase m_WindowBase;
	public Transform m_ViewportTopLeft;
	public Transform m_ViewportBottomRight;
	public UIScrollBar m_ScrollBar;
	
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;

	public UILabel m_Label_NoList;
	
	public GameObject m_ScrollRootPrefab;
	public GameObject m_ForeObjPrefab;
	public GameObject m_ListItemPrefab;
	
	//-------------------------------------------------------------
	
	public FieldDef.Grid TargetGrid { get; set; }
	public FieldDef.Mapchip TargetLandInfo { get; set; }

	public	System.Action<FieldDef.Fleet>	SelectButtonCallback { get; set; }
	public	System.Action	CloseButtonCallback { get; set; }
	
	//-------------------------------------------------------------
	
	private bool m_WindowReady;

	/// <summary>
	/// Holds the current per-frame step. Func alternates between WaitInit and AfterInit.
	/// </summary>
	private Procedure m_Proc = new Procedure();
	
	private GameObject m_ForeObjInstance;
	private GameObject m_ScrollRootInstance;
	private NGUIScrollCamera m_ScrollCamera;
	private UIDraggableCamera m_DraggableCamera;
	
	private System.Collections.Generic.List<FieldDef.Fleet> m_fleetList = null;
	private bool m_fleetListUpdated = false;
	public System.Collections.Generic.List<FieldDef.Fleet> FleetList
	{
		get { return m_fleetList; }
		// The setter raises the flag even for the same list, so any assignment rebuilds the rows
		// once the window is ready.
		set
		{
			m_fleetList = value;
			m_fleetListUpdated = true;
		}
	}
	
	private FieldDef.Fleet m_currentFleet = null;
	private SSvBattleShipBaseData m_currentShipBaseData = null;
	
	private UIGrid m_ListGrid;
	
	//-------------------------------------------------------------
	
	private void Awake()
	{
		m_WindowReady = false;
		// m_WindowReady becomes true only in OpenedWindow, so a FleetList set earlier waits in
		// WaitInit until the scroll objects exist.
		m_WindowBase.OpenedDelegate += OpenedWindow;
		m_WindowBase.ClosedDelegate += ClosedWindow;
	}
	
	private void Start()
	{
		m_EventListener_BtnOK.onClick += delegate(GameObject go)
		{
			// OK does nothing until a row has been selected, and it does not close the window
			// itself.
			if (m_currentFleet != null && SelectButtonCallback != null)
			{
				SelectButtonCallback.Invoke(m_currentFleet);
			}
		};
		m_EventListener_BtnCancel.onClick += delegate(GameObject go)
		{
			// Cancel notifies the caller first, then tears down the scroll group and drops
			// readiness.
			if (CloseButtonCallback != null)
			{
				CloseButtonCallback.Invoke();
			}
			OnClickClose(go);
		};
		
		// ボタン有効化設定
		SetButtonState();
		
		// 初期化処理登録
		m_Proc.Func = WaitInit;
	}
	
	private void Update()
	{
		m_Proc.Execute();
	}
	
	private void OnDestroy()
	{
		
	}

	private void WaitInit()
	{
		// Both conditions are needed: the scroll objects come from OpenedWindow and the rows from
		// FleetList. Clearing the flag lets a later FleetList assignment trigger another rebuild.
		if (m_WindowReady && m_fleetListUpdated)
		{
			UpdateListItems();
			m_fleetListUpdated = false;
			m_Proc.Func = AfterInit;
		}
	}
	private void AfterInit()
	{
		// HACK: 初期化直後はUI描画のタイミングが特殊で、正しく表示されない。
		// Collider情報の初期化が遅いものと思われるが、回避策としてずらして処理を開始し、
		// ちらつくセルを画面外に追いやることで隠す。
		m_DraggableCamera.Press(true);
		m_DraggableCamera.ConstrainToBounds(true);
		// Returning to WaitInit means a later FleetList assignment rebuilds the list again.
		m_Proc.Func = WaitInit;
	}
	
	private void UpdateListItems()
	{
		m_ScrollCamera.ClearItem();
		
		// A null or empty list loads zero rows and shows the no-list label instead.
		bool active = (FleetList != null && FleetList.Count > 0);
		if (active)
		{
			m_ScrollCamera.StartLoad(FleetList.Count);
		}
		else
		{
			m_ScrollCamera.StartLoad(0);
		}
		m_Label_NoList.gameObject.SetActive(!active);
	}

	private void SetButtonState()
	{
		// OKボタン
		bool acceptOK = (m_currentFleet != null && m_currentShipBaseData != null);
		bool isMoveable = false;
		{
			isMoveable = FieldUtil.GetFleetMoveState (m_currentFleet, TargetGrid, m_currentShipBaseData) == FieldDef.FLEET_MOVE_STATE.MOVE_OK;
		}
		acceptOK &= isMoveable;
		
		if(acceptOK)
		{
			SystemFunction.EnableButton(m_EventListener_BtnOK.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnOK.gameObject);
		}
	}
	
	private void NotifyButtonSelected(FieldDef.Fleet fleetInfo, SSvBattleShipBaseData shipBaseData)
	{
		// Called by each row's select button; it re-evaluates OK against the newly selected fleet.
		m_currentFleet = fleetInfo;
		m_currentShipBaseData = shipBaseData;
		SetButtonState();
		
	}
	private void LoadItem(int src, int dst, GameObject go)
	{
		FieldmapDialogMoveFleetListItem scriptListItem = go.GetComponent<FieldmapDialogMoveFleetListItem>();
		scriptListItem.TargetGrid = TargetGrid;
		scriptListItem.TargetLandInfo = TargetLandInfo;
		// dst indexes FleetList for the row being filled; src is not used.
		scriptListItem.fleetInfo = FleetList[dst];
		scriptListItem.SelectButtonCallback = NotifyButtonSelected;
		
		
		UICheckbox checkBox = go.GetComponent<UICheckbox>();
		// Every row shares m_ListGrid as its radio root, so checking one row unchecks the others.
		checkBox.radioButtonRoot = m_ListGrid.transform;
	}
	
	private void OnClickClose(GameObject go)
	{
		// Same group name as OpenedWindow, so this destroys the scroll root and arrow overlay it
		// created.
		UIManager.ClearGroup("field_movefleetlist_sub");
		m_WindowReady = false;
	}
	private void OpenedWindow(WindowBase win)
	{
		UIManager.BeginGroup ("field_movefleetlist_sub");
		
		string layer_nameFore = LayerMask.LayerToName(gameObject.layer);
		// The arrow overlay goes on the layer one above this dialog's. The anchor and viewport use
		// the camera of the dialog's own layer.
		string layer_nameBack = LayerMask.LayerToName(gameObject.layer + 1);
		
		// 前景オブジェクト
		m_ForeObjInstance = UIManager.Instantiate(m_ForeObjPrefab, layer_nameBack);
		
		m_ScrollRootInstance = UIManager.InstantiateRoot(m_ScrollRootPrefab, "fielddialog_movefleetlist_scroll_root_2d");
		m_ScrollCamera = m_ScrollRootInstance.GetComponent<NGUIScrollCamera>();
		m_ScrollCamera.ReplaceDelegate = LoadItem;
		m_ScrollCamera.ScrollBar = m_ScrollBar;
		// The overlay prefab must have children named "arrow_up" and "arrow_down".
		m_ScrollCamera.ScrollFirstSignObject = m_ForeObjInstance.transform.FindChild("arrow_up").gameObject;
		m_ScrollCamera.ScrollLastSignObject = m_ForeObjInstance.transform.FindChild("arrow_down").gameObject;
		
		UIAnchor anchor = m_ScrollRootInstance.GetComponentInChildren<UIAnchor>();
		anchor.uiCamera = UIManager.GetCamera(layer_nameFore);

		UIViewport viewport = m_ScrollRootInstance.GetComponentInChildren<UIViewport>();
		viewport.sourceCamera = UIManager.GetCamera(layer_nameFore);
		viewport.topLeft = m_ViewportTopLeft;
		viewport.bottomRight = m_ViewportBottomRight;
		
		m_DraggableCamera = m_ScrollRootInstance.GetComponentInChildren<UIDraggableCamera>();

		m_ListGrid = m_ScrollRootInstance.GetComponentInChildren<UIGrid>();
		
		UIManager.EndGroup ();
		
		// 準備OK
		m_WindowReady = true;
	}
	
	private void ClosedWindow(WindowBase win)
	{
		// 後始末
		UIManager.ClearGroup ("field_movefleetlist_sub");
		
		// 初期化準備NG
		m_WindowReady = false;
	}
}
