/*
 * Drives the warehouse screen's three tabs (items, facilities and cards), each backed by a Pager
 * holding a scroll camera, its drag camera and a frame. Setup matches the scroll cameras under the
 * AuxRoot2d by item prefab name, gives all three the same scroll bar and up/down indicators, and
 * makes the chosen tab current. The Reset methods then install a per-tab replace callback and
 * restart loading with an item count; the callback binds each cell to an index and routes its
 * clicks out through the on actions. Paging buttons are switched through NGUIWidgetSwitch
 * components fetched in Awake, and UpdatePageInfo sets them from page and maxPage.
 */
using System;
using System.Linq;
using UnityEngine;

public class WarehouseView : MonoBehaviour
{
	public enum Tab
	{
		Item,
		Facility,
		Card,
	}

	public static readonly int MaxItemsPerPage = 20;

	/// <summary>
	/// Holds what must change together when a tab becomes current: SetCurrentPager toggles the
	/// scroll camera's Grid and the frame, and cell drag handlers are pointed at dragCam.
	/// </summary>
	private class Pager
	{
		public NGUIScrollCamera scrollCam;
		public UIDraggableCamera dragCam;
		public GameObject frame;
	}

	public UIEventListener topEvent;
	public UIEventListener prevEvent;
	public UIEventListener backwardEvent;
	public UIEventListener forwardEvent;
	public UIEventListener nextEvent;
	public UIEventListener endEvent;

	public System.Action onFacilityActivate;
	public System.Action onItemActivate;
	public System.Action onCardActivate;
	public System.Action<int> onItemDetail;
	public System.Action<int> onFacilityDetail;
	public System.Action<int> onFacilityBuild;
	public System.Action<int, bool> onCardCheck;	// section_id, state
	public System.Action<int> onCardDetail;
	public System.Action<int> onCardReceive;

	public UIEventListener cardFilter;
	public UILabel dispCardFilter;
	public UIEventListener cardSelectAll;
	public UIEventListener cardReceive;
	public UIEventListener cardUnit;
	public UILabel txtCardNum;
	public UILabel txtMsNum;
	public UILabel txtPilotNum;
	public UILabel txtSupportNum;
	public UILabel txtAllSelect;


	[SerializeField] private GameObject itemFrame;
	[SerializeField] private GameObject facilityFrame;
	[SerializeField] private GameObject cardFrame;
	[SerializeField] private UICheckbox itemTab;
	[SerializeField] private UICheckbox facilityTab;
	[SerializeField] private UICheckbox cardTab;
	[SerializeField] private UIScrollBar scrollBar;

	[SerializeField] public UILabel dispPageInfo;
	[SerializeField] private Transform topLeft;
	[SerializeField] private Transform bottomRight;

	[SerializeField] private UILabel txtItemEmpty;
	[SerializeField] private UILabel txtFacilityEmpty;
	[SerializeField] private UILabel txtCardEmpty;

	private Pager itemPager;
	private Pager facilityPager;
	private Pager cardPager;
	/// <summary>
	/// Only SetCurrentPager changes this. The Show properties and NowContainer compare against it,
	/// and it stays null until a pager has been made current.
	/// </summary>
	private Pager currentPager;

	/// <summary>
	/// Fetched in Awake with GetComponent, so it is null when a button lacks the component. The two
	/// mask setters skip a null switch, while UpdatePageInfo and DisablePaging call the six paging
	/// switches directly, so every paging button must carry one.
	/// </summary>
	private NGUIWidgetSwitch maskAllSelect;
	private NGUIWidgetSwitch maskReceive;

	private NGUIWidgetSwitch maskTop;
	private NGUIWidgetSwitch maskPrev;
	private NGUIWidgetSwitch maskBackward;
	private NGUIWidgetSwitch maskForward;
	private NGUIWidgetSwitch maskNext;
	private NGUIWidgetSwitch maskEnd;

	public bool ShowFacilityPage
	{
		get
		{
			// The null check matters: if Setup found no facility camera, facilityPager and
			// currentPager could both be null and would otherwise compare equal, reporting a page
			// that isn't shown.
			return facilityPager != null && facilityPager == currentPager;
		}
	}

	public bool ShowItemPage
	{
		get
		{
			return itemPager != null && itemPager == currentPager;
		}
	}

	public bool ShowCardPage
	{
		get
		{
			return cardPager != null && cardPager == currentPager;
		}
	}

	public Transform NowContainer
	{
		get
		{
			// Null before any pager is current.
			return currentPager != null ? currentPager.scrollCam.ParentTransform : null;
		}
	}

	public bool MaskAllSelect
	{
		set
		{
			if (maskAllSelect != null)
			{
				maskAllSelect.SetActive(value);
			}
		}
	}

	public bool MaskReceive
	{
		set
		{
			if (maskReceive != null)
			{
				maskReceive.SetActive(value);
			}
		}
	}

	// 全選択かどうか
	public bool IsAllSelect
	{
		set
		{
			if (txtAllSelect == null)
			{
				return;
			}
			// テキストがSelect All⇔Unselect Allで入れ替わるだけでチェック状態がわからない？.
			if( value )
			{
				// The setter keeps no state: true shows the unselect label and false the select
				// label, so the text names what the next press will do.
				txtAllSelect.text = Localization.Localize( "INVENTORY_BUTTON_UNSELECT_ALL" );
			}
			else
			{
				txtAllSelect.text = Localization.Localize( "INVENTORY_BUTTON_SELECT_ALL" );
			}
		}
	}


	void Awake()
	{
		maskAllSelect = cardSelectAll.GetComponent<NGUIWidgetSwitch>();
		maskReceive = cardReceive.GetComponent<NGUIWidgetSwitch>();

		maskTop = topEvent.GetComponent<NGUIWidgetSwitch>();
		maskPrev = prevEvent.GetComponent<NGUIWidgetSwitch>();
		maskBackward = backwardEvent.GetComponent<NGUIWidgetSwitch>();
		maskForward = forwardEvent.GetComponent<NGUIWidgetSwitch>();
		maskNext = nextEvent.GetComponent<NGUIWidgetSwitch>();
		maskEnd = endEvent.GetComponent<NGUIWidgetSwitch>();
	}

	public void Setup(AuxRoot2d aux, GameObject indicatorU, GameObject indicatorD, Tab tab)
	{
		aux.viewport.topLeft = topLeft;
		aux.viewport.bottomRight = bottomRight;

		foreach (var c in aux.GetComponentsInChildren<NGUIScrollCamera>())
		{
			// Cameras are matched by exact ItemPrefab name. One with any other name is left
			// unconfigured, and if two share a name the later one replaces the earlier pager.
			if (c.ItemPrefab.name.Equals("item_item"))
			{
				c.ScrollBar = scrollBar;
				c.ScrollFirstSignObject = indicatorU;
				c.ScrollLastSignObject = indicatorD;
				itemPager = new Pager();
				itemPager.scrollCam = c;
				itemPager.dragCam = c.ScrollCamera.GetComponent<UIDraggableCamera>();
				itemPager.frame = itemFrame;
			}
			else if (c.ItemPrefab.name.Equals("facility_item"))
			{
				c.ScrollBar = scrollBar;
				c.ScrollFirstSignObject = indicatorU;
				c.ScrollLastSignObject = indicatorD;
				facilityPager = new Pager();
				facilityPager.scrollCam = c;
				facilityPager.dragCam = c.ScrollCamera.GetComponent<UIDraggableCamera>();
				facilityPager.frame = facilityFrame;
			}
			else if (c.ItemPrefab.name.Equals("card_item"))
			{
				c.ScrollBar = scrollBar;
				c.ScrollFirstSignObject = indicatorU;
				c.ScrollLastSignObject = indicatorD;
				cardPager = new Pager();
				cardPager.scrollCam = c;
				cardPager.dragCam = c.ScrollCamera.GetComponent<UIDraggableCamera>();
				cardPager.frame = cardFrame;
			}
		}

		// Only the frames of the other two tabs are hidden here; the chosen tab's frame and grid
		// are shown through SetCurrentPager, and its checkbox is checked to match. On a first
		// Setup where the chosen tab had no camera, its pager is null and nothing is made current.
		switch(tab)
		{
		case Tab.Item:
			facilityFrame.SetActive(false);
			cardFrame.SetActive(false);
			SetCurrentPager(itemPager);
			itemTab.isChecked = true;
			break;

		case Tab.Facility:
			itemFrame.SetActive(false);
			cardFrame.SetActive(false);
			SetCurrentPager(facilityPager);
			facilityTab.isChecked = true;
			break;

		case Tab.Card:
			itemFrame.SetActive(false);
			facilityFrame.SetActive(false);
			SetCurrentPager(cardPager);
			cardTab.isChecked = true;
			break;
		}
	}

	public void ResetFacilityPage( int itemCount, Action<WarehouseFacilityView> replaceDelegate, int focusIndex = 0 )
	{
		if (facilityPager != null)
		{
			facilityPager.scrollCam.ReplaceDelegate = (src, dst, go) =>
			{
				var itemView = go.GetComponent<WarehouseFacilityView>();
				if (itemView != null)
				{
					// Handlers are attached only while the cell's Index is -1, before it is first
					// set to dst, so a reused cell gets no duplicate handlers. The handlers read
					// itemView.Index when clicked, so a cell first bound to 2 and later to 7
					// reports 7.
					if (itemView.Index == -1)
					{
						itemView.detailEvent.onClick = _ =>
						{
							if (onFacilityDetail != null)
							{
								onFacilityDetail(itemView.Index);
							}
						};
						itemView.buildEvent.onClick = _ =>
						{
							if (onFacilityBuild != null)
							{
								onFacilityBuild(itemView.Index);
							}
						};
						foreach (var drag in itemView.GetComponentsInChildren<UIDragCamera>())
						{
							// Drags that start on a cell are routed to this tab's draggable
							// camera.
							drag.draggableCamera = facilityPager.dragCam;
						}
					}
					itemView.Index = dst;
					replaceDelegate(itemView);
				}
			};
			// The list is cleared before StartLoad is given the new count and focusIndex, which
			// defaults to 0.
			facilityPager.scrollCam.ClearItem();
			facilityPager.scrollCam.StartLoad(itemCount, focusIndex);
		}

		// The empty label is decided by itemCount alone, so it is shown for zero or a negative
		// count even when no facility camera was found.
		if (itemCount <= 0)
		{
			txtFacilityEmpty.gameObject.SetActive(true);
			txtFacilityEmpty.text = Localization.Localize( "INVENTORY_WAREHOUSE_EMPTY_BLDG" );
		}
		else
		{
			txtFacilityEmpty.gameObject.SetActive(false);
		}
	}

	public void ResetItemPage(int itemCount, Action<WarehouseItemView> replaceDelegate, int focusIndex = 0 )
	{
		if (itemPager != null)
		{
			itemPager.scrollCam.ReplaceDelegate = (src, dst, go) =>
			{
				var itemView = go.GetComponent<WarehouseItemView>();
				if (itemView != null)
				{
					if (itemView.Index == -1)
					{
						itemView.detailEvent.onClick = _ =>
						{
							if (onItemDetail != null)
							{
								onItemDetail(itemView.Index);
							}
						};
						foreach (var drag in itemView.GetComponentsInChildren<UIDragCamera>())
						{
							drag.draggableCamera = itemPager.dragCam;
						}
					}
					itemView.Index = dst;
					replaceDelegate(itemView);
				}
			};
			itemPager.scrollCam.ClearItem();
			itemPager.scrollCam.StartLoad(itemCount, focusIndex);
		}

		if (itemCount <= 0)
		{
			txtItemEmpty.gameObject.SetActive(true);
			txtItemEmpty.text = Localization.Localize( "INVENTORY_WAREHOUSE_EMPTY_ITEM" );
		}
		else
		{
			txtItemEmpty.gameObject.SetActive(false);
		}
	}

	public void ResetCardPage(int itemCount, Action<WarehouseCardView> replaceDelegate, int focusIndex = 0 )
	{
		if (cardPager != null)
		{
			cardPager.scrollCam.ReplaceDelegate = (src, dst, go) =>
			{
				WarehouseCardView itemView = go.GetComponent<WarehouseCardView>();
				if (itemView != null)
				{
					if (itemView.Index == -1)
					{
						itemView.onCheck = state =>
						{
							if (onCardCheck != null)
							{
								// Reports the cell's current Index together with the new check
								// state.
								onCardCheck(itemView.Index, state);
							}
						};
						itemView.EventCard.onClick = _ =>
						{
							if (onCardDetail != null)
							{
								onCardDetail( itemView.Index );
							}
						};
						itemView.EventReceive.onClick = _ =>
						{
							if (onCardReceive != null)
							{
								onCardReceive( itemView.Index );
							}
						};
						foreach (var drag in itemView.GetComponentsInChildren<UIDragCamera>())
						{
							drag.draggableCamera = cardPager.dragCam;
						}
					}
					itemView.Index = dst;
					replaceDelegate(itemView);
				}
			};
			cardPager.scrollCam.ClearItem();
			cardPager.scrollCam.StartLoad(itemCount, focusIndex);
		}

		if (itemCount <= 0)
		{
			txtCardEmpty.gameObject.SetActive(true);
			txtCardEmpty.text = Localization.Localize( "INVENTORY_WAREHOUSE_EMPTY_CARD" );
		}
		else
		{
			txtCardEmpty.gameObject.SetActive(false);
		}
	}

	public void UpdatePageInfo( string filterName )
	{
		// Passing 0 and 0 shows "-" and switches all six paging buttons off.
		UpdatePageInfo( 0, 0, filterName );
	}

	public void UpdatePageInfo( int page, int maxPage, string filterName )
	{
		if( filterName != null )
		{
			dispCardFilter.text = filterName;
		}

		// For example, page 3 with maxPage 5 shows "3 / 5", and a maxPage of 0 or below shows "-".
		dispPageInfo.text = (maxPage > 0 ? string.Format("{0} / {1}", page, maxPage) : "-");

		// Backward switches are off at page 1 or below, and forward switches are off once page
		// reaches maxPage. Page 1 of 1 turns all six off; page 2 of 5 turns all six on; page 5 of
		// 5 leaves only the backward three on.
		if (page <= 1)
		{
			maskTop.SetActive(false);
			maskPrev.SetActive(false);
			maskBackward.SetActive(false);
		}
		else
		{
			maskTop.SetActive(true);
			maskPrev.SetActive(true);
			maskBackward.SetActive(true);
		}

		if (page >= maxPage)
		{
			maskForward.SetActive(false);
			maskNext.SetActive(false);
			maskEnd.SetActive(false);
		}
		else
		{
			maskForward.SetActive(true);
			maskNext.SetActive(true);
			maskEnd.SetActive(true);
		}
	}

	public void DisablePaging()
	{
		maskTop.SetActive(false);
		maskPrev.SetActive(false);
		maskBackward.SetActive(false);
		maskForward.SetActive(false);
		maskNext.SetActive(false);
		maskEnd.SetActive(false);
	}

	private void SetCurrentPager(Pager pager)
	{
		// Choosing the current pager again does nothing, so nothing is hidden and shown again.
		if (currentPager != pager)
		{
			if (currentPager != null)
			{
				currentPager.scrollCam.Grid.gameObject.SetActive(false);
				currentPager.frame.SetActive(false);
			}

			if (pager != null)
			{
				pager.scrollCam.Grid.gameObject.SetActive(true);
				pager.frame.SetActive(true);
			}

			currentPager = pager;
		}
	}

	private void OnItemActivate(bool state)
	{
		// A false state is ignored; only a true state switches the pager and then notifies
		// onItemActivate.
		if (state)
		{
			SetCurrentPager(itemPager);

			if (onItemActivate != null)
			{
				onItemActivate();
			}
		}
	}

	private void OnFacilityActivate(bool state)
	{
		if (state)
		{
			SetCurrentPager(facilityPager);

			if (onFacilityActivate != null)
			{
				onFacilityActivate();
			}
		}
	}

	private void OnCardActivate(bool state)
	{
		if( state )
		{
			SetCurrentPager( cardPager );

			if( onCardActivate != null )
			{
				onCardActivate();
			}
		}
	}
}
