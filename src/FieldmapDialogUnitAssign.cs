/*
 * Runs a two-stage dialog for placing units on bases. In the first stage the user picks a base
 * from a scrolling list. In the second stage the user long-presses and drags units between a
 * source list, holding every unit prediction, and a slotted destination list for the chosen base.
 * The list setters only raise dirty flags, and Update consumes those flags once per frame to
 * reload the scroll panels. Drag-and-drop edits change the cloned SourceList entries in place,
 * then schedule UpdateUnitLists through m_Proc to rebuild the derived lists. Mode changes start
 * tween animations, and their completion callbacks move each TO_ mode on to its settled mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FieldmapDialogUnitAssign : MonoBehaviour
{
	/// <summary>
	/// Tells IsDragDropEnable which list a long-pressed item came from, so that the tutorial can
	/// block source and destination drags under different rules.
	/// </summary>
	public enum UNITLIST_TYPE
	{
		SOURCE,
		DESTINATION,
	}

	/// <summary>
	/// Always assign through the Mode property, because its setter runs SetModeObject. The two TO_
	/// values start animations, and the tween callbacks later switch to BASE_SELECT or ASSIGN_UNIT.
	/// </summary>
	public enum MODE
	{
		BASE_SELECT,
		ASSIGN_UNIT,
		TO_BASE_SELECT,			// BASE_SELECT へのアニメーション中
		TO_ASSIGN_UNIT,			// ASSIGN_UNITへのアニメーション中
	}

	/// <summary>
	/// Records which list the current drag started in. UpdateDragStatus chooses its preview rules
	/// from it, and every release or cancel resets it to NONE.
	/// </summary>
	public enum DRAG_GROUP
	{
		NONE,
		SOURCE,
		DESTINATION,
	}

	/// <summary>
	/// The preview of what releasing the drag would do, shown as the arrow sprite and on the drag
	/// proxy. NG means the dragged unit or the target unit fails CanChangeAssign. SetExchangeSprite
	/// has no case for NG, so NG shows no arrow.
	/// </summary>
	public enum DROP_OPERATION
	{
		NG		= -1,
		NONE	= 0,
		ASSIGN,
		UNASSIGN,
		EXCHANGE,
	}

	public const int DESTINATION_LIST_MAX_DEFAULT = 0;


	public WindowBase m_WindowBase;
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	public NGUIScrollPanel m_ScrollPanelBase;
	public NGUIScrollPanel m_ScrollPanelSource;
	public NGUIScrollPanel m_ScrollPanelDestination;
	public UIGrid m_ListGridBase;
	public UIGrid m_ListGridSource;
	public UIGrid m_ListGridDestination;
	public UILabel m_Text_AssignNum;
	public UILabel m_Text_AssignMaxNum;
	public UILabel m_Text_Description;
	public UISprite m_SprExchangeArrow;

	public GameObject m_ObjectBaseList;
	public GameObject m_ObjectAssignList;
	public Transform m_TransTargetRef;

	public UITweener m_TweenDestinationFrame;

	/// <summary>
	/// m_SourceList holds clones made by the SourceList setter. m_DestinationList holds references
	/// to some of those same clones, so an edit through either list changes both. m_AssignList is a
	/// separate snapshot rebuilt by CreateAssignList.
	/// </summary>
	private List<SSvUnitField> m_BaseList;
	private List<FieldDef.UnitMovePrediction> m_SourceList;
	private List<FieldDef.UnitMovePrediction> m_DestinationList;
	private List<FieldDef.UnitAssign> m_AssignList;

	/// <summary>
	/// Dirty flags set by the setters and by UpdateUnitLists or CreateDestinationList. Update
	/// clears each flag after rebuilding its panel, so several changes in one frame cost a single
	/// reload.
	/// </summary>
	private bool m_baseListUpdated;
	private bool m_sourceListUpdated;
	private bool m_destinationListUpdated;
	private bool m_assignListUpdated;

	private MODE m_Mode;
	private DRAG_GROUP m_DragGroup;
	private DROP_OPERATION m_DropOperation;
	private SSvUnitField m_CurrentBase;
	private Camera m_MyCamera;
	private UnitComposeDataModel m_DestinationUnitComposeDataModel;
	private UIDraggablePanel m_TmpDraggablePanel;
	private GameObject m_TitleBaseObj;

	/// 共通して使用する処理用 procedure
	private Procedure m_Proc = new Procedure();
	private Procedure m_ProcG = new Procedure();

	private bool m_ButtonEnabled = true;
	/// <summary>
	/// The scale of the draggable panel that is frozen during a drag. TmpStopMoveDraggablePanel
	/// saves it and ResumeMoveDraggablePanel restores it, then resets it to zero.
	/// </summary>
	private Vector3 m_OrgDragScale = Vector3.zero;

	private GameObject m_FingerObject;
	/// <summary>
	/// True only between the window's opened event and its closed event or a click on the close
	/// button. SetTutorialInfo waits for it before placing guides.
	/// </summary>
	private bool m_WindowReady;

	/// <summary>
	/// Serves both as the number of slots loaded into the destination panel and as the limit
	/// checked in CanAssign. A value of 0 or less shows "-" in the max label.
	/// </summary>
	private int m_DestinationListMax;

	public FieldmapUI UI { get; set; }
	public SSvWarInfo WarInfo { get; set; }
	public DragDropView DragDrop { get; set; }

	/// <summary>
	/// The setter runs SetModeObject on every assignment, even when the value does not change, so
	/// setting the same TO_ mode twice restarts its transition.
	/// </summary>
	public MODE Mode
	{
		get { return m_Mode; }
		private set
		{
			m_Mode	= value;
			SetModeObject(m_Mode);
		}
	}
	public Action OKButtonCallback { get; set; }
	public Action CancelButtonCallback { get; set; }
	public Action<System.Func<UnitComposeDataModel>, List<FieldDef.UnitMovePrediction>, int> DetailButtonCallback { get; set; }

	public List<SSvUnitField> BaseList
	{
		get { return m_BaseList; }
		set
		{
			m_BaseList	= value;
			m_baseListUpdated = true;
		}
	}
	/// <summary>
	/// Each element is cloned, so the assignment edits this dialog makes never touch the caller's
	/// list. The flag makes Update reload the source panel and recompute AssignList.
	/// </summary>
	public List<FieldDef.UnitMovePrediction> SourceList
	{
		get { return m_SourceList; }
		set
		{
			m_SourceList = new List<FieldDef.UnitMovePrediction>();
			for (int i=0; i<value.Count; i++)  m_SourceList.Add(value[i].Clone());
			m_sourceListUpdated = true;
		}
	}
	public List<FieldDef.UnitMovePrediction> DestinationList
	{
		get { return m_DestinationList; }
		private set
		{
			m_DestinationList	= value;
			m_destinationListUpdated = true;
		}
	}
	/// <summary>
	/// The setter refreshes the max label right away. The destination panel picks up the new slot
	/// count only the next time UpdateListItemDestination runs.
	/// </summary>
	public int DestinationListMax { get { return m_DestinationListMax; }
		set
		{
			m_DestinationListMax = value;
			SetAssignMaxText();
		}
	}
	public List<FieldDef.UnitAssign> AssignList
	{
		get { return m_AssignList; }
		private set
		{
			m_AssignList	= value;
			m_assignListUpdated = true;
		}
	}

	public System.Func<UnitComposeDataModel> OriginalUnitComposeDataModelDelegate { get; set; }
	/// <summary>
	/// The delegate is invoked on every read, so it must be set before
	/// UpdateDestinationUnitComposeDataModel first runs or before any detail button is used.
	/// </summary>
	public UnitComposeDataModel OriginalUnitComposeDataModel { get { return OriginalUnitComposeDataModelDelegate.Invoke(); } }
	public UnitComposeDataModel DestinationUnitComposeDataModel { get { return m_DestinationUnitComposeDataModel; } }

	/// <summary>
	/// A non-null base starts the animated move into unit assignment; null starts the move back to
	/// base selection. Update also sets null here when the selected base disappears from BaseList.
	/// </summary>
	public SSvUnitField CurrentBase
	{
		get { return m_CurrentBase; }
		set
		{
			m_CurrentBase	= value;
			if (value != null)
			{
				Mode	= MODE.TO_ASSIGN_UNIT;
			}
			else
			{
				Mode	= MODE.TO_BASE_SELECT;
			}
		}
	}

	/// <summary>
	/// Looks up the camera for this object's layer on first use and caches it. DragDrop.StartDrag
	/// receives this camera.
	/// </summary>
	public Camera myCamera
	{
		get
		{
			if (m_MyCamera == null)
			{
				m_MyCamera	= NGUITools.FindCameraForLayer(gameObject.layer);
			}
			return m_MyCamera;
		}
	}

	public UIDraggablePanel draggablePanelSource
	{
		get { return m_ScrollPanelSource.ScrollPanel.GetComponent<UIDraggablePanel>(); }
	}
	public UIDraggablePanel draggablePanelDestination
	{
		get { return m_ScrollPanelDestination.ScrollPanel.GetComponent<UIDraggablePanel>(); }
	}
	public bool ButtonEnabled
	{
		private get { return m_ButtonEnabled; }
		set
		{
			m_ButtonEnabled	= value;
			SetButtonEnable();
		}
	}
	/// <summary>
	/// The sprite and proxy text are refreshed only when the value actually changes, so
	/// UpdateDragStatus can assign it every frame cheaply. Because the field starts as NONE (0),
	/// setting NONE at startup refreshes nothing, which is why Init calls both helpers directly.
	/// </summary>
	private DROP_OPERATION DropOperation
	{
		get { return m_DropOperation; }
		set
		{
			if (m_DropOperation != value)
			{
				SetExchangeSprite(value);
				SetExchangeComment(value);
			}
			m_DropOperation	= value;
		}
	}
	public bool forTutorial
	{
		get { return TutorialManager.IsTutorial; }
	}

	/// <summary>
	/// Connects the window's close button and its opened and closed events. The tutorial stays
	/// inactive until OpenedWindow sets m_WindowReady.
	/// </summary>
	private void Awake()
	{
		m_WindowReady	= false;
		m_WindowBase.CloseButtonDelegate		=  OnClickClose;
		m_WindowBase.OpenedDelegate				+= OpenedWindow;
		m_WindowBase.ClosedDelegate				+= ClosedWindow;
	}

	private void Start()
	{
		// m_Proc is a single-function slot run each frame. It runs Init once; Init then clears it.
		// Later it holds UpdateDragStatus during a drag, or a one-shot job such as UpdateUnitLists
		// or EndDragStatus. Assigning a new function replaces any pending one.
		m_Proc	= new Procedure(Init);
		m_ProcG	= new Procedure(null);
	}

	private void Update()
	{
		// m_Proc runs before the flag checks, so the flags that UpdateUnitLists raises are applied
		// in the same frame.
		m_Proc.Execute();
		m_ProcG.Execute();
		if (m_baseListUpdated)
		{
			UpdateListItemsBase();
			if (CurrentBase != null)
			{
				// After BaseList is replaced, the selected base is found again by field_id. If it
				// no longer exists, CurrentBase becomes null and the dialog animates back to base
				// selection.
				SSvUnitField baseInfo = (BaseList != null) ? BaseList.Find(t => t.field_id == CurrentBase.field_id) : null;
				if (baseInfo == null)
				{
					// 現在の基地選択中の場合の基地リストのアップデート処理なので、
					// 基地が見つからなくなったときは基地が存在していた時の処理を強制的に終了させる。
					CurrentBase	= null;
				}
			}
			m_baseListUpdated = false;
		}
		if (m_sourceListUpdated)
		{
			UpdateListItemSource();
			m_sourceListUpdated = false;
		}
		if (m_destinationListUpdated)
		{
			UpdateListItemDestination();
			m_destinationListUpdated = false;
		}
		if (m_assignListUpdated)
		{
			UpdateListItemAssign();
			m_assignListUpdated = false;
		}

		SetTutorialInfo();
	}

	/// <summary>
	/// Selects the base whose field_id matches the grid's FieldID. A null grid, a null BaseList or
	/// no match sets CurrentBase to null, which returns the dialog to base selection.
	/// </summary>
	public void SetSelectGrid(FieldDef.Grid grid)
	{
		SSvUnitField	baseInfo	= (BaseList != null && grid != null) ? BaseList.Find(t => t.field_id == grid.FieldID) : null;
		CurrentBase					= baseInfo;
	}

	/// <summary>
	/// Merges state from the new list into the existing clones, matching by unit.index. Entries
	/// with no match are ignored, and no entries are added or removed. The lists are then rebuilt
	/// and any drag in progress is cancelled.
	/// </summary>
	public void UpdateSourceListStatus(List<FieldDef.UnitMovePrediction> newSourceList)
	{
		foreach (FieldDef.UnitMovePrediction newItem in newSourceList)
		{
			FieldDef.UnitMovePrediction source = SourceList.Find(t => t.unit.index == newItem.unit.index);
			if (source != null)
			{
				if (source.state == 7 && newItem.state == 0)	// 終了位置から出撃位置に戻った場合。
				{
					source.unit.unit_grid = newItem.unit.unit_grid;					// 状態を戻す。
				}

				source.state = newItem.state;
				source.unit.view_state = newItem.unit.view_state;
			}
		}

		UpdateSourceListItems();
		UpdateUnitLists();

		CancelDrag();
	}

	/// <summary>
	/// TO_BASE_SELECT plays the destination frame tween in reverse and disables the destination
	/// items, then continues in OnDestinationFrameCloseComplete. TO_ASSIGN_UNIT builds the
	/// destination list and creates a title copy of the chosen base that flies from its list row to
	/// m_TransTargetRef. If no row is found, it jumps straight to OnCurrentBaseMoveFinished.
	/// </summary>
	private void SetModeObject(MODE mode)
	{
		switch (mode)
		{
		case MODE.TO_BASE_SELECT:
			m_TweenDestinationFrame.Play(false);
			m_TweenDestinationFrame.Reset();

			UpdateSourceListItems();
			foreach (Transform child in m_ListGridDestination.transform)
			{
				FieldmapDialogUnitAssignUnitItem item = child.GetComponent<FieldmapDialogUnitAssignUnitItem>();
				item.ButtonEnable	= false;
			}

			m_TweenDestinationFrame.onFinished = OnDestinationFrameCloseComplete;
			break;
		case MODE.TO_ASSIGN_UNIT:
			CreateDestinationList();
			m_ObjectBaseList.SetActive(false);
			/// タイトルに飛ぶタイトルアイテムを作る。
			m_TitleBaseObj = SystemFunction.Instantiate(m_ScrollPanelBase.ItemPrefab, m_TransTargetRef, "base_title");
			FieldmapDialogUnitAssignBaseItem titleItem = m_TitleBaseObj.GetComponent<FieldmapDialogUnitAssignBaseItem>();
			titleItem.BaseInfo					= CurrentBase;
			titleItem.AssignReqList				= AssignList;
			titleItem.IsTutorial				= TutorialManager.IsTutorial;
			titleItem.ButtonEnable				= ButtonEnabled;
			titleItem.UnitMax					= DestinationListMax;
			// The search includes inactive children because m_ObjectBaseList was deactivated just
			// above, and without that flag no row would be found.
			FieldmapDialogUnitAssignBaseItem listItem = Array.Find(m_ObjectBaseList.GetComponentsInChildren<FieldmapDialogUnitAssignBaseItem>(true), t => t.BaseGrid.FieldID == titleItem.BaseInfo.field_id);
			if (listItem != null)
			{
				TweenTransform tweenTitleBasePos	= m_TitleBaseObj.GetComponent<TweenTransform>();
				tweenTitleBasePos.from				= listItem.transform;		// タイトルに飛んでいくアイテムの始点となるオブジェクト
				tweenTitleBasePos.to				= m_TransTargetRef;			// タイトルに飛んでいくアイテムの終点となるオブジェクト
				tweenTitleBasePos.Play(true);
				tweenTitleBasePos.Reset();

				tweenTitleBasePos.onFinished = OnCurrentBaseMoveFinished;
			}
			else
			{
				OnCurrentBaseMoveFinished(null);
			}
			break;

		case MODE.BASE_SELECT:
			m_ObjectBaseList.SetActive(true);
			m_ObjectAssignList.SetActive(false);
			break;
		case MODE.ASSIGN_UNIT:
			m_ObjectBaseList.SetActive(false);
			m_ObjectAssignList.SetActive(true);
			break;
		}
		// The description updates after every mode change. All three non-ASSIGN_UNIT modes show
		// the base-selection text.
		SetDescriptionText();
	}
	/// <summary>
	/// The panel calls LoadItemBase, the ReplaceDelegate set in Init, for each of the
	/// BaseList.Count items.
	/// </summary>
	private void UpdateListItemsBase()
	{
		m_ScrollPanelBase.ClearItem();
		m_ScrollPanelBase.StartLoad(BaseList.Count);
	}

	/// <summary>
	/// A source reload also recomputes AssignList from the assigned flags, which in turn refreshes
	/// the OK button.
	/// </summary>
	private void UpdateListItemSource()
	{
		m_ScrollPanelSource.ClearItem();

		m_ScrollPanelSource.StartLoad(SourceList.Count, 0, false, true);

		CreateAssignList();
	}

	/// <summary>
	/// Loads DestinationListMax slots rather than DestinationList.Count. For example, with a max of
	/// 3 and units in slots 0 and 2, the slot 1 item gets a null UnitPredictInfo and shows as
	/// empty.
	/// </summary>
	private void UpdateListItemDestination()
	{
		m_ScrollPanelDestination.ClearItem();
		m_ScrollPanelDestination.StartLoad(DestinationListMax, 0, false, true);

		UpdateDestinationUnitComposeDataModel();
	}

	/// <summary>
	/// Passes the new AssignList reference to the title copy and to every base row, including
	/// inactive ones, so each base item can show its assignment requests.
	/// </summary>
	private void UpdateListItemAssign()
	{
		SetAssignText();

		if (m_TitleBaseObj != null)
		{
			FieldmapDialogUnitAssignBaseItem titleItem = m_TitleBaseObj.GetComponent<FieldmapDialogUnitAssignBaseItem>();
			titleItem.AssignReqList = AssignList;
		}

		foreach (FieldmapDialogUnitAssignBaseItem item in m_ScrollPanelBase.GetComponentsInChildren<FieldmapDialogUnitAssignBaseItem>(true))
		{
			item.AssignReqList	= AssignList;
		}
	}

	/// <summary>
	/// Only active source items are updated here, because no includeInactive argument is passed.
	/// The drag proxy is updated too, so its view matches the current base.
	/// </summary>
	private void UpdateSourceListItems()
	{
		foreach (FieldmapDialogUnitAssignUnitItem item in m_ScrollPanelSource.GetComponentsInChildren<FieldmapDialogUnitAssignUnitItem>())
		{
			item.CurrentBase	= CurrentBase;
		}

		if (DragDrop.ProxyObj != null)
		{
			FieldmapDialogUnitAssignUnitItem proxyitem	= DragDrop.ProxyObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			if (proxyitem != null)
			{
				proxyitem.CurrentBase					= CurrentBase;
			}
		}
	}

	/// <summary>
	/// dst indexes BaseList. Clicking the row selects that base through OnBaseSelected.
	/// </summary>
	private void LoadItemBase(int src, int dst, GameObject go)
	{
		FieldmapDialogUnitAssignBaseItem baseItem		= go.GetComponent<FieldmapDialogUnitAssignBaseItem>();
		baseItem.BaseInfo								= BaseList[dst];
		baseItem.AssignReqList							= AssignList;
		baseItem.IsTutorial								= TutorialManager.IsTutorial;
		baseItem.ButtonEnable							= ButtonEnabled;
		baseItem.UnitMax								= DestinationListMax;

		UIEventListener listener						= UIEventListener.Get(baseItem.gameObject);
        listener.onClick								= OnBaseSelected;
	}

	/// <summary>
	/// Source items are marked as assigned-aware, and their detail view uses the original compose
	/// model with SourceList. The LongPressListener is added only when missing, so a recycled item
	/// keeps one listener and its handler is simply reassigned.
	/// </summary>
	private void LoadItemSource(int src, int dst, GameObject go)
	{
		FieldmapDialogUnitAssignUnitItem unitItem	= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
		unitItem.UnitPredictInfo					= SourceList[dst];
		unitItem.BaseList							= BaseList;
		unitItem.Mode								= FieldmapDialogUnitAssignUnitItem.MODE.NORMAL;
		unitItem.DetailButtonCallback				= delegate(FieldDef.UnitMovePrediction unit)
		{
			OnUnitDetail(() => { return OriginalUnitComposeDataModel; }, SourceList, unit);
		};
		unitItem.CurrentBase						= CurrentBase;
		unitItem.MarkAssigned						= true;
		unitItem.IsTutorial							= TutorialManager.IsTutorial;
		unitItem.ButtonEnable						= ButtonEnabled;

		LongPressListener listener					= unitItem.gameObject.GetComponent<LongPressListener>();
		if (listener == null)
		{
			listener								= unitItem.gameObject.AddComponent<LongPressListener>();
		}
		listener.onLongPress						= OnLongPressSource;
	}

	/// <summary>
	/// Each slot looks up the prediction whose unit.slot equals the slot index, so an empty slot
	/// gets null. The detail view uses the compose model built from the destination units.
	/// </summary>
	private void LoadItemDestination(int src, int dst, GameObject go)
	{
		FieldmapDialogUnitAssignUnitItem unitItem	= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
		unitItem.SlotIndex							= dst;
		unitItem.UnitPredictInfo					= DestinationList.Find(t => t.unit.slot == dst);
		unitItem.BaseList							= BaseList;
		unitItem.Mode								= FieldmapDialogUnitAssignUnitItem.MODE.NORMAL;
		unitItem.DetailButtonCallback				= delegate(FieldDef.UnitMovePrediction unit)
		{
			OnUnitDetail(() => { return DestinationUnitComposeDataModel; }, DestinationList, unit);
		};
		unitItem.CurrentBase						= CurrentBase;
		unitItem.MarkAssigned						= false;
		unitItem.IsTutorial							= TutorialManager.IsTutorial;
		unitItem.ButtonEnable						= ButtonEnabled;

		LongPressListener listener					= unitItem.gameObject.GetComponent<LongPressListener>();
		if (listener == null)
		{
			listener								= unitItem.gameObject.AddComponent<LongPressListener>();
		}
		listener.onLongPress						= OnLongPressDestination;
	}

	private void Init()
	{
		// OK only invokes the callback. Cancel closes the window first and then invokes its
		// callback.
		m_EventListener_BtnOK.onClick += delegate(GameObject go)
		{
			if (OKButtonCallback != null)
			{
				OKButtonCallback();
			}
		};
		m_EventListener_BtnCancel.onClick += delegate(GameObject go)
		{
			m_WindowBase.Close();
			if (CancelButtonCallback != null)
			{
				CancelButtonCallback();
			}
		};

		SetButtonEnable();

		// The destination list must exist before CreateDestinationList or
		// UpdateListItemDestination runs, and both of those read it.
		m_DestinationList	= new List<FieldDef.UnitMovePrediction>();
		m_ScrollPanelBase.ReplaceDelegate		= LoadItemBase;
		m_ScrollPanelSource.ReplaceDelegate		= LoadItemSource;
		m_ScrollPanelDestination.ReplaceDelegate = LoadItemDestination;

		// Setting CurrentBase to null starts the TO_BASE_SELECT transition. The next line then
		// shows the base list at once instead of waiting for that transition to finish.
		CurrentBase			= null;
		Mode				= MODE.BASE_SELECT;
		SetAssignText();
		SetAssignMaxText();
		DropOperation		= DROP_OPERATION.NONE;
		SetExchangeSprite(DropOperation);
		SetExchangeComment(DropOperation);
		m_Proc.Func			= null;
	}

	/// <summary>
	/// Scheduled in m_Proc after each successful edit. It rebuilds the AssignList snapshot and the
	/// destination list, flags both unit panels for reload in the same Update, and clears itself so
	/// it runs only once.
	/// </summary>
	private void UpdateUnitLists()
	{
		CreateAssignList();
		CreateDestinationList();
		m_sourceListUpdated			= true;
		m_destinationListUpdated	= true;
		m_Proc.Func					= null;
	}

	/// <summary>
	/// Recomputes the drop preview every frame during a drag. From the source list: a filled
	/// destination slot gives EXCHANGE, or NG if that unit cannot change; an empty slot gives
	/// ASSIGN; anything else gives NONE. From the destination list: a source item or no item gives
	/// UNASSIGN; the same slot gives NONE; another slot gives EXCHANGE. An item outside both panels
	/// leaves the previous value.
	/// </summary>
	private void UpdateDragStatus()
	{
		if (DragDrop.ProxyObj == null)
		{
			return;
		}

		FieldmapDialogUnitAssignUnitItem proxy = DragDrop.ProxyObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
		if (proxy.UnitPredictInfo == null)
		{
			return;
		}

		if (!CanChangeAssign(proxy.UnitPredictInfo))
		{
			DropOperation = DROP_OPERATION.NG;
			return;
		}

		FieldmapDialogUnitAssignUnitItem target	= null;
		if (UICamera.hoveredObject != null)
		{
			target = UICamera.hoveredObject.GetComponent<FieldmapDialogUnitAssignUnitItem>();
		}

		switch (m_DragGroup)
		{
		case DRAG_GROUP.SOURCE:
			if (target != null)
			{
				if (NGUITools.IsChild(m_ScrollPanelDestination.transform, target.transform))
				{
					if (target.UnitPredictInfo != null)				// 交換
					{
						if (!CanChangeAssign(target.UnitPredictInfo))
						{
							DropOperation	= DROP_OPERATION.NG;
						}
						else
						{
							DropOperation	= DROP_OPERATION.EXCHANGE;
						}
					}
					else
					{
						DropOperation	= DROP_OPERATION.ASSIGN;
					}
				}
				else
				{
					DropOperation	= DROP_OPERATION.NONE;
				}
			}
			else
			{
				DropOperation	= DROP_OPERATION.NONE;
			}
			break;

		case DRAG_GROUP.DESTINATION:
			if (target != null)
			{
				if (NGUITools.IsChild(m_ScrollPanelSource.transform, target.transform))
				{
					DropOperation	= DROP_OPERATION.UNASSIGN;
				}
				else if (NGUITools.IsChild(m_ScrollPanelDestination.transform, target.transform))
				{
					if (target.SlotIndex == proxy.SlotIndex)
					{
						DropOperation	= DROP_OPERATION.NONE;
					}
					else
					{
						DropOperation	= DROP_OPERATION.EXCHANGE;
					}
				}
			}
			else
			{
				DropOperation	= DROP_OPERATION.UNASSIGN;
			}
			break;
		}

		// Highlights the hovered item only when the drop would place the dragged unit into it.
		if (target != null)
		{
			switch (DropOperation)
			{
			case DROP_OPERATION.ASSIGN:
			case DROP_OPERATION.EXCHANGE:
				target.Selected	= true;
				break;
			}
		}
	}

	/// <summary>
	/// Runs once after a release or cancel to hide the arrow and proxy text, then clears itself.
	/// </summary>
	private void EndDragStatus()
	{
		DropOperation			= DROP_OPERATION.NONE;
		m_Proc.Func				= null;
	}

	private void OnBaseSelected(GameObject go)
	{
		FieldmapDialogUnitAssignBaseItem item = go.GetComponent<FieldmapDialogUnitAssignBaseItem>();
		if (item != null)
		{
			CurrentBase	= item.BaseInfo;
		}
	}

	private void OnBaseReturn(GameObject go)
	{
		CurrentBase	= null;
	}

	private void OnUnitDetail(System.Func<UnitComposeDataModel> dataModelDelegate, List<FieldDef.UnitMovePrediction> list, FieldDef.UnitMovePrediction predict)
	{
		if (DetailButtonCallback != null)
		{
			// The index is -1 when the unit is not in the list, because the lookup uses
			// List.IndexOf.
			int	index	= list.IndexOf(predict);
			DetailButtonCallback(dataModelDelegate, list, index);
		}
	}

	/// <summary>
	/// Starts a drag from the source list. On success it configures the proxy as a copy of the
	/// pressed item and freezes the source panel's scrolling. The release handler passes only
	/// hovered unit items to DecideDrop, then restores scrolling and schedules EndDragStatus.
	/// </summary>
	private void OnLongPressSource(GameObject go)
	{
		if (!IsDragDropEnable(go, UNITLIST_TYPE.SOURCE))
		{
			return;
		}
		if (DragDrop.StartDrag(go, myCamera, delegate(GameObject targetObj)
		{
			if (targetObj != null)
			{
				// A source drag does something only when dropped inside the destination panel:
				// onto a filled slot it swaps units, and onto an empty slot it assigns the unit to
				// that slot.
				if (NGUITools.IsChild(m_ScrollPanelDestination.transform, targetObj.transform))
				{
					FieldmapDialogUnitAssignUnitItem item			= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
					FieldmapDialogUnitAssignUnitItem targetItem		= targetObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
					if (targetItem.UnitPredictInfo != null)
					{
							ExchangeUnit(item.UnitPredictInfo, targetItem.UnitPredictInfo, targetItem.SlotIndex);
					}
					else
					{
						AssignUnit(item.UnitPredictInfo ,targetItem.SlotIndex);
					}
				}
			}
		}))
		{
			SystemFunction.DisableButton(DragDrop.ProxyObj);
			TmpStopMoveDraggablePanel(draggablePanelSource);
			FieldmapDialogUnitAssignUnitItem item				= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			FieldmapDialogUnitAssignUnitItem ProxyItem			= DragDrop.ProxyObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			ProxyItem.SlotIndex									= item.SlotIndex;
			ProxyItem.UnitPredictInfo							= item.UnitPredictInfo;
			ProxyItem.BaseList									= BaseList;
			ProxyItem.Mode										= FieldmapDialogUnitAssignUnitItem.MODE.DRAG;

			DragDrop.onRelease += delegate(Transform proxyTrans)
			{
				GameObject hit			= null;
				if (UICamera.hoveredObject != null &&
					UICamera.hoveredObject.GetComponent<FieldmapDialogUnitAssignUnitItem>() != null)
				{
					hit					= UICamera.hoveredObject;
				}
				DragDrop.DecideDrop(go, hit);
				ResumeMoveDraggablePanel();
				m_DragGroup				= DRAG_GROUP.NONE;
				m_Proc.Func				= EndDragStatus;
			};

			m_DragGroup				= DRAG_GROUP.SOURCE;
			m_Proc.Func				= UpdateDragStatus;
		}
	}

	/// <summary>
	/// Starts a drag from the destination list. Dropping on the source panel, or on nothing,
	/// unassigns the unit. Dropping on a different slot swaps units or moves the unit; dropping on
	/// its own slot does nothing.
	/// </summary>
	private void OnLongPressDestination(GameObject go)
	{
		if (!IsDragDropEnable(go, UNITLIST_TYPE.DESTINATION))
		{
			return;
		}
		if (DragDrop.StartDrag(go, myCamera, delegate(GameObject targetObj)
		{
			if (targetObj != null)
			{
				if (NGUITools.IsChild(m_ScrollPanelSource.transform, targetObj.transform))
				{
					FieldmapDialogUnitAssignUnitItem item		= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
					UnassignUnit(item.UnitPredictInfo);
				}
				else if (NGUITools.IsChild(m_ScrollPanelDestination.transform, targetObj.transform))
				{
					FieldmapDialogUnitAssignUnitItem targetItem = targetObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
					FieldmapDialogUnitAssignUnitItem item		= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
					if (targetItem.SlotIndex != item.SlotIndex)
					{
						if (targetItem.UnitPredictInfo != null)
						{
							ExchangeUnit(item.UnitPredictInfo, targetItem.UnitPredictInfo, targetItem.SlotIndex);
						}
						else
						{
							AssignUnit(item.UnitPredictInfo ,targetItem.SlotIndex);
						}
					}
				}
			}
			else if (go != null)			// 指の下に DraggableSurface がない場合
			{
				FieldmapDialogUnitAssignUnitItem item			= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
				UnassignUnit(item.UnitPredictInfo);
			}
		}))
		{
			SystemFunction.DisableButton(DragDrop.ProxyObj);
			TmpStopMoveDraggablePanel(draggablePanelDestination);
			FieldmapDialogUnitAssignUnitItem item				= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			FieldmapDialogUnitAssignUnitItem ProxyItem			= DragDrop.ProxyObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			ProxyItem.SlotIndex									= item.SlotIndex;
			ProxyItem.UnitPredictInfo							= item.UnitPredictInfo;
			ProxyItem.BaseList									= BaseList;
			ProxyItem.Mode										= FieldmapDialogUnitAssignUnitItem.MODE.DRAG;

			DragDrop.onRelease += delegate(Transform proxyTrans)
			{
				GameObject hit			= null;
				if (UICamera.hoveredObject != null &&
					UICamera.hoveredObject.GetComponent<FieldmapDialogUnitAssignUnitItem>() != null)
				{
					hit					= UICamera.hoveredObject;
				}
				DragDrop.DecideDrop(go, hit);
				ResumeMoveDraggablePanel();
				m_DragGroup				= DRAG_GROUP.NONE;
				m_Proc.Func				= EndDragStatus;
			};

			m_DragGroup				= DRAG_GROUP.DESTINATION;
			m_Proc.Func				= UpdateDragStatus;
		}
	}

	/// <summary>
	/// A drag needs a pressed item that has a unit, and the dialog must be in ASSIGN_UNIT mode, so
	/// drags are refused during transitions. During the tutorial, destination drags are always
	/// refused and source drags are allowed only at the drop step.
	/// </summary>
	private bool IsDragDropEnable(GameObject go, UNITLIST_TYPE type)
	{
		if (go == null)
		{
			return	false;
		}
		FieldmapDialogUnitAssignUnitItem	item	= go.GetComponent<FieldmapDialogUnitAssignUnitItem>();
		if (item.UnitInfo == null)
		{
			return	false;
		}
		if (forTutorial)
		{
			//チュートリアルではスタート位置から動かせない
			if(type == UNITLIST_TYPE.DESTINATION)		return false;
			if(type == UNITLIST_TYPE.SOURCE && UI.TutorialV2Step != FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT)
			{
				return	false;
			}
		}
		return	(Mode == MODE.ASSIGN_UNIT);
	}

	/// <summary>
	/// Collects the SourceList entries that are assigned and whose unit_grid matches the current
	/// base's unit_field_id, sorted by slot. With no base selected the list stays empty. Any
	/// non-empty result may advance the tutorial.
	/// </summary>
	private void CreateDestinationList()
	{
		m_DestinationList.Clear();
		if (CurrentBase != null)
		{
			foreach (var predict in SourceList)
			{
				if (predict.unit.assigned && predict.unit.unit_grid.FieldID == CurrentBase.unit_field_id)
				{
					m_DestinationList.Add(predict);
				}
			}
		}

		m_DestinationList.Sort((x,y) => x.unit.slot.CompareTo(y.unit.slot));
		UpdateDestinationUnitComposeDataModel();
		m_destinationListUpdated = true;

		if (m_DestinationList.Count > 0)	TutorialOnAssignUnitSet();

	}

	/// <summary>
	/// Checks the view state first and then the assignment limit; either failure shows an error and
	/// changes nothing. When the base's unit_field_id is 0, curr_grid falls back to
	/// WarInfo.castle_field_id. With no current base the unit is reset to unassigned.
	/// </summary>
	private void AssignUnit(FieldDef.UnitMovePrediction src, int slotIndex)
	{
		if (!CanChangeAssign(src))
		{
			SimpleDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_ERROR_UNIT_ASSIGN_STATE"), "overlay");
			return;
		}
		if (!CanAssign(src))
		{
			// The [VALUE_01] placeholder in the localized message is replaced with
			// DestinationListMax.
			SimpleDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_ERROR_UNIT_ASSIGN_OVER_LIMIT").Replace("[VALUE_01]", DestinationListMax.ToString()), "overlay");
			return;
		}

		if (CurrentBase != null)
		{
			src.unit.assigned				= true;
			src.unit.unit_grid.FieldID		= CurrentBase.unit_field_id;
			src.unit.curr_grid.FieldID		= (CurrentBase.unit_field_id != 0) ? CurrentBase.unit_field_id : WarInfo.castle_field_id;
			src.unit.slot					= slotIndex;
			src.gridFrom.FieldID			= src.unit.curr_grid.FieldID;	// 現在地と同じにする。
		}
		else
		{
			src.unit.assigned				= false;
			src.unit.unit_grid.FieldID		= 0;
			src.unit.curr_grid.FieldID		= 0;
			src.unit.slot					= 0;
			src.gridFrom.FieldID			= 0;
		}

		m_Proc.Func							= UpdateUnitLists;
	}

	/// <summary>
	/// Resets the assignment fields to unassigned, with slot and field IDs set to 0. The lists are
	/// rebuilt on the next frame through UpdateUnitLists.
	/// </summary>
	private void UnassignUnit(FieldDef.UnitMovePrediction dst)
	{
		if (!CanChangeAssign(dst))
		{
			SimpleDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_ERROR_UNIT_ASSIGN_STATE"), "overlay");
			return;
		}

		dst.unit.assigned					= false;
		dst.unit.unit_grid.FieldID			= 0;
		dst.unit.curr_grid.FieldID			= 0;
		dst.unit.slot						= 0;
		dst.gridFrom.FieldID				= 0;
		m_Proc.Func							= UpdateUnitLists;
	}

	/// <summary>
	/// Swaps the assignment fields of the two units. src always takes slotIndex. dst takes src's
	/// old slot only if src was assigned, and 0 otherwise. Example: an unassigned source unit
	/// dropped on the unit in slot 2 moves into slot 2, and that unit becomes unassigned with slot
	/// 0. Swapping slots 1 and 3 sends src to 3 and dst to 1.
	/// </summary>
	private void ExchangeUnit(FieldDef.UnitMovePrediction src, FieldDef.UnitMovePrediction dst, int slotIndex)
	{
		if (!CanChangeAssign(src) ||
			!CanChangeAssign(dst))
		{
			SimpleDialog.Open(Localization.instance.Get("BATTLEFIELD_LABEL_ERROR_UNIT_ASSIGN_STATE"), "overlay");
			return;
		}

		bool	assigned	= src.unit.assigned;
		int		fieldID		= src.unit.unit_grid.FieldID;
		int     fieldID2	= src.unit.curr_grid.FieldID;								// 現在地
		int		slot		= src.unit.slot;
		int     fromFieldID	= src.gridFrom.FieldID;

		src.unit.assigned				= dst.unit.assigned;
		src.unit.unit_grid.FieldID		= dst.unit.unit_grid.FieldID;
		src.unit.curr_grid.FieldID		= dst.unit.curr_grid.FieldID;				// 現在地
		src.unit.slot					= slotIndex;
		src.gridFrom.FieldID			= dst.gridFrom.FieldID;

		dst.unit.assigned				= assigned;
		dst.unit.unit_grid.FieldID		= fieldID;
		dst.unit.curr_grid.FieldID		= fieldID2;									// 現在地
		dst.unit.slot					= assigned ? slot : 0;
		dst.gridFrom.FieldID			= fromFieldID;

		m_Proc.Func						= UpdateUnitLists;
	}

	private void CreateAssignList()
	{
		// Each unit_grid is cloned, so later edits to the predictions do not change this snapshot.
		// A null SourceList yields a null AssignList, which disables the OK button.
		AssignList = (SourceList != null) ? SourceList.FindAll(t => t.unit.assigned).ConvertAll<FieldDef.UnitAssign>(predict =>
			new FieldDef.UnitAssign
			{
				index			= predict.unit.index,
				unit_grid		= predict.unit.unit_grid.Clone(),
				slot			= predict.unit.slot
			}) : null;

		SetButtonEnable();
	}

	/// <summary>
	/// Converts each destination unit for the current base. The first call builds the model from
	/// the original model's lists and a copy of BaseList taken at that moment; later calls replace
	/// only its unit array.
	/// </summary>
	private void UpdateDestinationUnitComposeDataModel()
	{
		SSvUnit[] units			= new SSvUnit[DestinationList.Count];
		for (int i=0; i<units.Length; i++)
		{
			units[i]			= FieldUtil.CreateSSvUnit_From_Unit(DestinationList[i].unit, CurrentBase);
		}

		if (m_DestinationUnitComposeDataModel == null)
		{
			m_DestinationUnitComposeDataModel = new UnitComposeDataModel(
				0, 0, 0,
				OriginalUnitComposeDataModel.MSList,
				OriginalUnitComposeDataModel.PilotList,
				OriginalUnitComposeDataModel.SupportList,
				units,
				m_BaseList.ToArray(),
				null,
				OriginalUnitComposeDataModel.GroundType,
				UnitComposeDataModel.Type.Normal, 0, 0,
				string.Empty, string.Empty, 0, 0);
		}
		else
		{
			m_DestinationUnitComposeDataModel.UpdateUnitList(units);
		}
	}

	private void SetAssignText()
	{
		if (AssignList != null)
		{
			m_Text_AssignNum.text	= AssignList.Count.ToString();
		}
		else
		{
			m_Text_AssignNum.text	= "-";
		}
	}

	/// <summary>
	/// A max of 0 or less shows "-" instead of the number.
	/// </summary>
	private void SetAssignMaxText()
	{
		if (DestinationListMax > 0)
		{
			m_Text_AssignMaxNum.text	= DestinationListMax.ToString();
		}
		else
		{
			m_Text_AssignMaxNum.text	= "-";
		}
	}

	private void SetDescriptionText()
	{
		switch (Mode)
		{
		case MODE.ASSIGN_UNIT:
			m_Text_Description.text	= Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_DESCRIPTION_UNIT");
			break;
		case MODE.BASE_SELECT:
		case MODE.TO_BASE_SELECT:
		case MODE.TO_ASSIGN_UNIT:
			m_Text_Description.text	= Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_DESCRIPTION_BASE");
			break;
		}
	}

	/// <summary>
	/// NONE and NG leave spriteName null, so the arrow object is hidden.
	/// </summary>
	private void SetExchangeSprite(DROP_OPERATION op)
	{
		string spriteName	= null;
		switch (op)
		{
		case DROP_OPERATION.NONE:
			break;
		case DROP_OPERATION.ASSIGN:
			spriteName	= "spr_large_allow_right";
			break;
		case DROP_OPERATION.UNASSIGN:
			spriteName	= "spr_large_allow_left";
			break;
		case DROP_OPERATION.EXCHANGE:
			spriteName	= "spr_large_allow_double";
			break;
		}
		m_SprExchangeArrow.gameObject.SetActive(!string.IsNullOrEmpty(spriteName));
		m_SprExchangeArrow.spriteName	= spriteName;
	}

	/// <summary>
	/// Forwards the preview to the drag proxy, if a drag is active, so the dragged item can show
	/// it.
	/// </summary>
	private void SetExchangeComment(DROP_OPERATION op)
	{
		if(DragDrop.ProxyObj != null)
		{
			FieldmapDialogUnitAssignUnitItem proxy = DragDrop.ProxyObj.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			if(proxy != null)
			{
				proxy.DropOperation = op;
			}
		}
	}

	/// <summary>
	/// Runs when the title copy reaches its target, or at once if no list row was found. It shows
	/// the assignment list and plays the destination frame open tween.
	/// </summary>
	private void OnCurrentBaseMoveFinished(UITweener tween)
	{
		m_ObjectAssignList.SetActive(true);

		m_TweenDestinationFrame.Play(true);
		m_TweenDestinationFrame.Reset();
		m_TweenDestinationFrame.onFinished = OnDestinationFrameOpenComplete;
	}

	/// <summary>
	/// Only after the frame is open does clicking the title return to base selection, and only then
	/// does the mode become ASSIGN_UNIT, which enables dragging.
	/// </summary>
	private void OnDestinationFrameOpenComplete(UITweener tween)
	{
		UIEventListener listener	= UIEventListener.Get(m_TitleBaseObj);
        listener.onClick			= OnBaseReturn;

		UpdateSourceListItems();
		Mode		= FieldmapDialogUnitAssign.MODE.ASSIGN_UNIT;
	}

	/// <summary>
	/// Plays the title copy's tween in reverse so it flies back to its list row. If the title copy
	/// or its row is missing, it finishes immediately.
	/// </summary>
	private void OnDestinationFrameCloseComplete(UITweener tween)
	{
		bool movePosSuccess					= false;
		m_ObjectAssignList.SetActive(false);
		if (m_TitleBaseObj != null)
		{
			FieldmapDialogUnitAssignBaseItem titleItem = m_TitleBaseObj.GetComponent<FieldmapDialogUnitAssignBaseItem>();
			FieldmapDialogUnitAssignBaseItem listItem = Array.Find(m_ObjectBaseList.GetComponentsInChildren<FieldmapDialogUnitAssignBaseItem>(true), t => t.BaseGrid.FieldID == titleItem.BaseInfo.field_id);
			if (listItem != null)
			{
				TweenTransform tweenCurrentBasePos	= m_TitleBaseObj.GetComponent<TweenTransform>();
				tweenCurrentBasePos.from			= listItem.transform;		// 始点となる
				tweenCurrentBasePos.to				= m_TransTargetRef;			// 終点となる
				tweenCurrentBasePos.Play(false);
				tweenCurrentBasePos.Reset();
				tweenCurrentBasePos.onFinished		= OnCurrentBaseReturnFinished;
				movePosSuccess						= true;
			}
		}
		if (!movePosSuccess)
		{
			OnCurrentBaseReturnFinished(null);
		}
	}

	/// <summary>
	/// CurrentBase is null by now, so the destination list is rebuilt empty before the title copy
	/// is destroyed and BASE_SELECT shows the base list.
	/// </summary>
	private void OnCurrentBaseReturnFinished(UITweener tween)
	{
		m_ObjectBaseList.SetActive(true);
		CreateDestinationList();
		if (m_TitleBaseObj != null)
		{
			UnityEngine.Object.Destroy(m_TitleBaseObj);
			m_TitleBaseObj = null;
		}
		Mode			= MODE.BASE_SELECT;
	}

	private bool CanChangeAssign(FieldDef.UnitMovePrediction predict)
	{
		// Units whose view_state is 5, 6 or 7 cannot be assigned, unassigned or swapped.
		switch (predict.unit.view_state)
		{
		case 5:
		case 6:
		case 7:
			return false;
		}
		return true;
	}

	/// <summary>
	/// A unit already in AssignList always passes, because moving it between slots does not raise
	/// the count. Otherwise the count must be below the max. With a max of 3 and three units
	/// assigned, a new unit is refused, but any of those three can still be moved.
	/// </summary>
	private bool CanAssign(FieldDef.UnitMovePrediction predict)
	{
		if (AssignList.Find(t => t.index == predict.unit.index) != null)
		{
			return	true;
		}
		return	(AssignList.Count < DestinationListMax);
	}

	private void SetButtonEnable()
	{
		// OK needs buttons enabled and a non-null AssignList, and during the tutorial also the
		// confirm step. Cancel is always off during the tutorial, and the window is locked
		// whenever Cancel is off.
		bool okEnable		= ButtonEnabled && AssignList != null && (!forTutorial || UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT);
		bool cancelEnable	= ButtonEnabled && !forTutorial;
		if (okEnable)
		{
			SystemFunction.EnableButton(m_EventListener_BtnOK.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnOK.gameObject);
		}
		if (cancelEnable)
		{
			SystemFunction.EnableButton(m_EventListener_BtnCancel.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnCancel.gameObject);
		}
		m_WindowBase.Locked		= !cancelEnable;

		// The enabled state is also pushed to every base row, the title copy and every unit item
		// in both grids.
		foreach (Transform childTrans in m_ListGridBase.transform)
		{
			FieldmapDialogUnitAssignBaseItem item = childTrans.GetComponent<FieldmapDialogUnitAssignBaseItem>();
			item.ButtonEnable	= ButtonEnabled;
		}

		if (m_TitleBaseObj != null)
		{
			FieldmapDialogUnitAssignBaseItem	titleItem	= m_TitleBaseObj.GetComponent<FieldmapDialogUnitAssignBaseItem>();
			titleItem.ButtonEnable	= ButtonEnabled;
		}

		foreach (Transform childTrans in m_ListGridSource.transform)
		{
			FieldmapDialogUnitAssignUnitItem item = childTrans.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			item.ButtonEnable	= ButtonEnabled;
		}

		foreach (Transform childTrans in m_ListGridDestination.transform)
		{
			FieldmapDialogUnitAssignUnitItem item = childTrans.GetComponent<FieldmapDialogUnitAssignUnitItem>();
			item.ButtonEnable	= ButtonEnabled;
		}
	}

	/// <summary>
	/// Stops the panel from scrolling by setting its scale to zero. Only one panel is remembered,
	/// so a second freeze before a resume would overwrite the saved scale.
	/// </summary>
	private void TmpStopMoveDraggablePanel(UIDraggablePanel dpanel)
	{
		m_TmpDraggablePanel	= dpanel;
		m_OrgDragScale		= dpanel.scale;
		dpanel.scale		= Vector3.zero;
	}

	private void ResumeMoveDraggablePanel()
	{
		if (m_TmpDraggablePanel != null)
		{
			m_TmpDraggablePanel.scale	= m_OrgDragScale;
		}
		m_TmpDraggablePanel	= null;
		m_OrgDragScale		= Vector3.zero;
	}

	/// <summary>
	/// Aborts any active drag and restores scrolling. EndDragStatus then runs on the next frame to
	/// clear the preview.
	/// </summary>
	private void CancelDrag()
	{
		DragDrop.CancelDrag();
		ResumeMoveDraggablePanel();
		m_DragGroup				= DRAG_GROUP.NONE;
		m_Proc.Func				= EndDragStatus;
	}

	private void TutorialOnAssignUnitSet()
	{
		// At the tutorial's drop step, the first successful assignment removes the finger and
		// guide, tells the UI to advance, and re-evaluates the buttons so OK can become active.
		if(TutorialManager.IsTutorial && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT)
		{
			TutorialManager.RemoveFinger();
			TutorialManager.RemoveGuide();
			m_FingerObject = null;
			
			UI.V2OnUnitAssignDropped();
			SetButtonEnable();
		}
	}
	/// <summary>
	/// Invokes the cancel callback without calling Close here, unlike the Cancel button handler in
	/// Init.
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		m_WindowReady	= false;
		if (CancelButtonCallback != null)
		{
			CancelButtonCallback();
		}

	}
	private void OpenedWindow(WindowBase win)
	{
		m_WindowReady = true;
	}
	private void ClosedWindow(WindowBase win)
	{
		m_WindowReady = false;
	}
	/// <summary>
	/// Runs every frame once the window has finished opening during the tutorial. A finger is
	/// created only while m_FingerObject is null. At the drop step it loops from the first source
	/// item to the first destination item, with both points converted through screen space from the
	/// dialog's camera to the finger's camera. At the confirm step it points at OK and is removed
	/// when OK is clicked.
	/// </summary>
	private void SetTutorialInfo()
	{
		if(TutorialManager.IsTutorial && m_WindowReady && !m_WindowBase.IsOpening)
		{
			if(UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_DROP_ASSIGN_UNIT)
			{
				if(m_ListGridSource.transform.childCount > 0 && m_ListGridDestination.transform.childCount > 0 )
				{
					Transform src = m_ListGridSource.transform.GetChild(0);
					Transform dst = m_ListGridDestination.transform.GetChild(0);

					if (m_FingerObject == null)
					{
						m_FingerObject				= TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.Up, Vector2.zero, null);

						Camera buttonCamera			= NGUITools.FindCameraForLayer(gameObject.layer);
						Camera fingerCamera			= NGUITools.FindCameraForLayer(m_FingerObject.layer);

						Vector3 fingerOfs			=new Vector3( 0 , -60 , 0);
						Vector3 mSrc				= fingerCamera.ScreenToWorldPoint(buttonCamera.WorldToScreenPoint(src.position));
						Vector3 mDst				= fingerCamera.ScreenToWorldPoint(buttonCamera.WorldToScreenPoint(dst.position));
						Transform fingerTrans		= m_FingerObject.transform;
						fingerTrans.position		= mDst;
						mDst						+= fingerTrans.localPosition + fingerOfs;
						fingerTrans.position		= mSrc;
						fingerTrans.localPosition	+= fingerOfs;

						// A 3-second looping ease-out move that starts after a 1-second delay,
						// repeating the drag gesture toward the destination slot.
						TweenPosition tw			= TweenPosition.Begin(m_FingerObject , 3.0f , mDst);
						if(tw != null)
						{
							tw.delay				= 1;
							tw.style				= UITweener.Style.Loop;
							tw.method				= UITweener.Method.EaseOut;
						}
						TutorialManager.CreateGuide("ui_fore", UIAnchor.Side.Bottom,Localization.instance.Get("TUTORIAL_GUIDE_MSG_UNIT_ASSIGN") );
					}
				}

			}
			else if(UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT)
			{
				if(m_FingerObject == null)
				{
					m_FingerObject				= TutorialManager.CreateFinger("ui_fore",TutorialManager.FingerDir.DownLeft,new Vector2(100,50),m_EventListener_BtnOK.transform);
					TutorialManager.CreateGuide("ui_fore",UIAnchor.Side.Left , Localization.instance.Get("TUTORIAL_GUIDE_MSG_UNIT_ASSIGN_CONFIRM") );
					m_EventListener_BtnOK.onClick += delegate(GameObject go)
					{
						TutorialManager.RemoveFinger();
						TutorialManager.RemoveGuide();
						m_FingerObject = null;
					};
				}
			}
		}
	}
}
