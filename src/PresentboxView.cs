/*
 * Presents the present box as four tabbed pagers (account, world item, card, other), each built on
 * one of the NGUIScrollPanel components on this object. Setup assigns those panels to the pagers
 * and disables them; SetCurrentPager then shows one pager, hiding the previous one. ResetPage and
 * ResetCardPage rebind the current pager's row delegate so each row reports its index through
 * onItemCheck and onItemAccept, and UpdatePageInfo switches the paging buttons by page number. Tab
 * callbacks fire only when a tab checkbox becomes checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(NGUIScrollPanel))]
public class PresentboxView : MonoBehaviour
{
	[SerializeField]
	private GameObject cardFrameBG;

	[SerializeField]
	private GameObject defaultFrameBG;

	[SerializeField]
	private GameObject accountFrame;

	[SerializeField]
	private GameObject worldFrame;

	[SerializeField]
	private UILabel dispPage;

	[SerializeField]
	private UILabel dispFilterType;

	[SerializeField]
	private UILabel dispAccountItemNum;

	[SerializeField]
	private UILabel dispWorldItemNum;

	[SerializeField]
	private UILabel dispCardItemNum;

	[SerializeField]
	private UILabel dispOtherItemNum;

	[SerializeField]
	private GameObject dispCollectCount;

	[SerializeField]
	private GameObject checkboxRoot;

	[SerializeField]
	private CollectCount useMobilesuit;

	[SerializeField]
	private CollectCount usePilot;

	[SerializeField]
	private CollectCount useSupporter;

	[SerializeField]
	private UILabel selectAllButtonText;

	public static readonly int MaxItemsPerPage = 20;

	public UIEventListener topEvent;

	public UIEventListener prevEvent;

	public UIEventListener backwordEvent;

	public UIEventListener forwardEvent;

	public UIEventListener nextEvent;

	public UIEventListener endEvent;

	public UIEventListener selectFilterEvent;

	public UIEventListener acceptItemEvent;

	public UIEventListener allSelectItemEvent;

	public UIEventListener historyEvent;

	public UIEventListener deleteEvent;

	public UICheckbox checkboxItem;

	public UICheckbox checkboxCard;

	public UICheckbox checkboxOther;

	public UICheckbox checkboxAccount;

	/// <summary>
	/// All pagers stay null until Setup; currentPager is whichever pager SetCurrentPager chose
	/// last, or null before that.
	/// </summary>
	private Pager accountPager;

	private Pager itemPager;

	private Pager cardPager;

	private Pager otherPager;

	private Pager currentPager;

	private NGUIWidgetSwitch maskAllSelect;

	private NGUIWidgetSwitch maskAcceptItem;

	private NGUIWidgetSwitch maskDeleteCard;

	private NGUIWidgetSwitch maskTopEvent;

	private NGUIWidgetSwitch maskPrevEvent;

	private NGUIWidgetSwitch maskBackwordEvent;

	private NGUIWidgetSwitch maskForwardEvent;

	private NGUIWidgetSwitch maskNextEvent;

	private NGUIWidgetSwitch maskEndEvent;

	/// <summary>
	/// Rebuilt on each ResetCardPage; every bind of a card row appends its view.
	/// </summary>
	private List<PresentboxCardView> cardViewList;

	public Action onAccountActivate;

	public Action onWorldActivate;

	public Action onCardActivate;

	public Action onOtherActivate;

	public Action<int, bool> onItemCheck;

	public Action<int> onItemAccept;

	public Action<PresentboxCardView> onCardDetail;

	public bool EnableCheckBox
	{
		set
		{
			// GetComponentsInChildren skips inactive objects by default, so colliders under
			// inactive children keep their state.
			BoxCollider[] componentsInChildren = checkboxRoot.transform.GetComponentsInChildren<BoxCollider>();
			foreach (BoxCollider boxCollider in componentsInChildren)
			{
				boxCollider.enabled = value;
			}
		}
	}

	public bool ShowAccountPage
	{
		get
		{
			// True only when the pager exists and is the one currently shown; the other three Show
			// properties follow the same rule.
			return accountPager != null && accountPager == currentPager;
		}
	}

	public bool ShowWorldPage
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

	public bool ShowOtherPage
	{
		get
		{
			return otherPager != null && otherPager == currentPager;
		}
	}

	public Transform NowContainer
	{
		get
		{
			// Null until a pager has been chosen.
			return (currentPager == null) ? null : currentPager.scrollPanel.ParentTransform;
		}
	}

	public CollectCount UseMobilesuit
	{
		get
		{
			return useMobilesuit;
		}
	}

	public CollectCount UsePilot
	{
		get
		{
			return usePilot;
		}
	}

	public CollectCount UseSupporter
	{
		get
		{
			return useSupporter;
		}
	}

	public bool MaskAllSelect
	{
		set
		{
			// These switches are looked up in Awake and may be null if a button has none, in which
			// case the setter does nothing.
			if ((bool)maskAllSelect)
			{
				maskAllSelect.SetActive(value);
			}
		}
	}

	public bool MaskAcceptItem
	{
		set
		{
			if ((bool)maskAcceptItem)
			{
				maskAcceptItem.SetActive(value);
			}
		}
	}

	public bool MaskDeleteCard
	{
		set
		{
			if ((bool)maskDeleteCard)
			{
				maskDeleteCard.SetActive(value);
			}
		}
	}

	/// <summary>
	/// One flag drives the top, previous and backward switches together; ForwardButtonActivate does
	/// the same for next, forward and end.
	/// </summary>
	private bool BackButtonActivate
	{
		set
		{
			if ((bool)maskTopEvent)
			{
				maskTopEvent.SetActive(value);
			}
			if ((bool)maskPrevEvent)
			{
				maskPrevEvent.SetActive(value);
			}
			if ((bool)maskBackwordEvent)
			{
				maskBackwordEvent.SetActive(value);
			}
		}
	}

	private bool ForwardButtonActivate
	{
		set
		{
			if ((bool)maskNextEvent)
			{
				maskNextEvent.SetActive(value);
			}
			if ((bool)maskForwardEvent)
			{
				maskForwardEvent.SetActive(value);
			}
			if ((bool)maskEndEvent)
			{
				maskEndEvent.SetActive(value);
			}
		}
	}

	public string LabelAccountItemNum
	{
		get
		{
			return dispAccountItemNum.text;
		}
		set
		{
			dispAccountItemNum.text = value;
		}
	}

	public string LabelWorldItemNum
	{
		get
		{
			return dispWorldItemNum.text;
		}
		set
		{
			dispWorldItemNum.text = value;
		}
	}

	public string LabelCardItemNum
	{
		get
		{
			return dispCardItemNum.text;
		}
		set
		{
			dispCardItemNum.text = value;
		}
	}

	public string LabelOtherItemNum
	{
		get
		{
			return dispOtherItemNum.text;
		}
		set
		{
			dispOtherItemNum.text = value;
		}
	}

	public List<PresentboxCardView> CardViewList
	{
		get
		{
			return cardViewList;
		}
	}

	public UILabel SelectAllButtonText
	{
		get
		{
			return selectAllButtonText;
		}
	}

	private void Awake()
	{
		// Awake caches the switch on each button's GameObject so the mask setters need no lookups
		// later.
		maskAllSelect = allSelectItemEvent.GetComponent<NGUIWidgetSwitch>();
		maskAcceptItem = acceptItemEvent.GetComponent<NGUIWidgetSwitch>();
		maskDeleteCard = deleteEvent.GetComponent<NGUIWidgetSwitch>();
		maskTopEvent = ((Component)topEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
		maskPrevEvent = ((Component)prevEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
		maskBackwordEvent = ((Component)backwordEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
		maskNextEvent = ((Component)nextEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
		maskForwardEvent = ((Component)forwardEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
		maskEndEvent = ((Component)endEvent).gameObject.GetComponent<NGUIWidgetSwitch>();
	}

	public void Setup()
	{
		// Panels are matched to pagers in component order: first to account, second to item, third
		// to card, fourth to other. Any further panels are ignored, and with fewer than four the
		// later pagers stay null.
		NGUIScrollPanel[] components = GetComponents<NGUIScrollPanel>();
		foreach (NGUIScrollPanel nGUIScrollPanel in components)
		{
			if (accountPager == null)
			{
				accountPager = new Pager();
				accountPager.scrollPanel = nGUIScrollPanel;
				// The item, card and other pagers share worldFrame, and all but the card pager
				// share defaultFrameBG.
				accountPager.frame = accountFrame;
				accountPager.frameBG = defaultFrameBG;
				accountPager.scrollPanel.enabled = false;
				accountPager.scrollPanel.ScrollBar.gameObject.SetActive(value: false);
				// Runs each time this pager becomes current; the account tab hides the delete
				// button but leaves the collect count display as it was.
				accountPager.onChangePager = delegate
				{
					deleteEvent.gameObject.SetActive(value: false);
				};
			}
			else if (itemPager == null)
			{
				itemPager = new Pager();
				itemPager.scrollPanel = nGUIScrollPanel;
				itemPager.frame = worldFrame;
				itemPager.scrollPanel.enabled = false;
				itemPager.frameBG = defaultFrameBG;
				itemPager.scrollPanel.ScrollBar.gameObject.SetActive(value: false);
				itemPager.onChangePager = delegate
				{
					deleteEvent.gameObject.SetActive(value: false);
					dispCollectCount.gameObject.SetActive(value: false);
				};
			}
			else if (cardPager == null)
			{
				cardPager = new Pager();
				cardPager.scrollPanel = nGUIScrollPanel;
				cardPager.frame = worldFrame;
				cardPager.scrollPanel.enabled = false;
				cardPager.frameBG = cardFrameBG;
				cardPager.scrollPanel.ScrollBar.gameObject.SetActive(value: false);
				// Only the card tab shows the delete button and the collect count display.
				cardPager.onChangePager = delegate
				{
					deleteEvent.gameObject.SetActive(value: true);
					dispCollectCount.gameObject.SetActive(value: true);
				};
			}
			else if (otherPager == null)
			{
				otherPager = new Pager();
				otherPager.scrollPanel = nGUIScrollPanel;
				otherPager.frame = worldFrame;
				otherPager.scrollPanel.enabled = false;
				otherPager.frameBG = defaultFrameBG;
				otherPager.scrollPanel.ScrollBar.gameObject.SetActive(value: false);
				otherPager.onChangePager = delegate
				{
					deleteEvent.gameObject.SetActive(value: false);
					dispCollectCount.gameObject.SetActive(value: false);
				};
			}
		}
		// Checkbox colliders start disabled until a caller enables them.
		EnableCheckBox = false;
	}

	public void ResetCardPage(int itemCount, Action<PresentboxCardView> replaceDelegate, int forcusIndex = 0)
	{
		ResetCardPage(currentPager, itemCount, replaceDelegate, forcusIndex);
	}

	public void ResetPage(int itemCount, Action<PresentboxItemView> replaceDelegate, int focusIndex = 0)
	{
		ResetPage(currentPager, itemCount, replaceDelegate, focusIndex);
	}

	public void UpdatePageInfo(int page, int maxPage)
	{
		// Example: page 1 of 3 gives back false, forward true and "1/3"; maxPage 0 with page 0
		// gives both false and "-".
		BackButtonActivate = page > 1;
		ForwardButtonActivate = page < maxPage;
		dispPage.text = ((maxPage > 0) ? $"{page}/{maxPage}" : "-");
	}

	public void SetCurrentPager(PresentboxDataModel.ItemType type)
	{
		// An item type not listed here leaves the current pager unchanged.
		switch (type)
		{
		case PresentboxDataModel.ItemType.Item:
			SetCurrentPager(itemPager);
			break;
		case PresentboxDataModel.ItemType.Card:
			SetCurrentPager(cardPager);
			break;
		case PresentboxDataModel.ItemType.Other:
			SetCurrentPager(otherPager);
			break;
		case PresentboxDataModel.ItemType.Account:
			SetCurrentPager(accountPager);
			break;
		}
	}

	private void ResetPage(Pager pager, int itemCount, Action<PresentboxItemView> replaceDelegate, int focusIndex)
	{
		if (pager != null)
		{
			// The panel calls this to bind a row object to item index dst; the first argument is
			// ignored.
			pager.scrollPanel.ReplaceDelegate = delegate(int _, int dst, GameObject go)
			{
				PresentboxItemView presentboxItemView = go.GetComponent<PresentboxItemView>();
				if ((bool)presentboxItemView)
				{
					// Handlers are attached only on a row's first bind and read Index when
					// invoked, so a recycled row reports the index it was last bound to.
					if (presentboxItemView.Index == -1)
					{
						presentboxItemView.onCheck = delegate(bool state)
						{
							if (onItemCheck != null)
							{
								onItemCheck(presentboxItemView.Index, state);
							}
						};
						presentboxItemView.acceptEvent.onClick = delegate
						{
							if (onItemAccept != null)
							{
								onItemAccept(presentboxItemView.Index);
							}
						};
					}
					presentboxItemView.Index = dst;
					// Index is set before replaceDelegate runs so the caller can read the row's
					// new index.
					replaceDelegate(presentboxItemView);
				}
			};
			// Clearing first drops the old rows so StartLoad rebuilds the list with itemCount
			// entries, starting at focusIndex.
			pager.scrollPanel.ClearItem();
			pager.scrollPanel.StartLoad(itemCount, focusIndex);
		}
	}

	private void ResetCardPage(Pager pager, int itemCount, Action<PresentboxCardView> replaceDelegate, int focusIndex)
	{
		if (pager != null)
		{
			if (cardViewList == null)
			{
				cardViewList = new List<PresentboxCardView>();
			}
			else
			{
				cardViewList.Clear();
			}
			pager.scrollPanel.ReplaceDelegate = delegate(int _, int dst, GameObject go)
			{
				PresentboxCardView presentboxCardView = go.GetComponent<PresentboxCardView>();
				// Same once-only binding as item rows, with an extra handler that opens card
				// detail.
				if (presentboxCardView.Index == -1)
				{
					presentboxCardView.onCheck = delegate(bool state)
					{
						onItemCheck(presentboxCardView.Index, state);
					};
					presentboxCardView.EventCard.onClick = delegate
					{
						if (onCardDetail != null)
						{
							onCardDetail(presentboxCardView);
						}
					};
					presentboxCardView.acceptEvent.onClick = delegate
					{
						if (onItemAccept != null)
						{
							onItemAccept(presentboxCardView.Index);
						}
					};
				}
				presentboxCardView.Index = dst;
				cardViewList.Add(presentboxCardView);
				replaceDelegate(presentboxCardView);
			};
			pager.scrollPanel.ClearItem();
			pager.scrollPanel.StartLoad(itemCount, focusIndex);
		}
	}

	private void SetCurrentPager(Pager pager)
	{
		// Choosing the current pager again does nothing, so onChangePager does not rerun.
		if (currentPager != pager)
		{
			if (currentPager != null)
			{
				// The old pager is hidden before the new one is shown; because frames and
				// backgrounds are shared between pagers, this order leaves a shared object active
				// when both use it.
				currentPager.scrollPanel.ClearItem();
				((Component)currentPager.scrollPanel.Grid).gameObject.SetActive(value: false);
				((Component)currentPager.scrollPanel.ScrollBar).gameObject.SetActive(value: false);
				currentPager.frame.SetActive(value: false);
				currentPager.frameBG.SetActive(value: false);
				currentPager.scrollPanel.enabled = false;
			}
			if (pager != null)
			{
				pager.scrollPanel.enabled = true;
				((Component)pager.scrollPanel.ScrollBar).gameObject.SetActive(value: true);
				((Component)pager.scrollPanel.Grid).gameObject.SetActive(value: true);
				pager.frameBG.SetActive(value: true);
				pager.frame.SetActive(value: true);
				if (pager.onChangePager != null)
				{
					pager.onChangePager();
				}
			}
			// Set even when pager is null, which leaves no tab shown.
			currentPager = pager;
		}
	}

	private void OnAccountActivate(bool state)
	{
		// Unchecking a tab raises nothing; only the change to checked calls the callback.
		if (state && onAccountActivate != null)
		{
			onAccountActivate();
		}
	}

	private void OnItemActivate(bool state)
	{
		if (state && onWorldActivate != null)
		{
			onWorldActivate();
		}
	}

	private void OnCardActivate(bool state)
	{
		if (state && onCardActivate != null)
		{
			onCardActivate();
		}
	}

	private void OnOtherActivate(bool state)
	{
		if (state && onOtherActivate != null)
		{
			onOtherActivate();
		}
	}

	/// <summary>
	/// Serializable so the inspector can assign the current and added count labels.
	/// </summary>
	[Serializable]
	public class CollectCount
	{
		public UILabel nowCount;

		public UILabel addCount;
	}

	/// <summary>
	/// Groups a tab's scroll panel, frame, background and the action run when the tab becomes
	/// current.
	/// </summary>
	private class Pager
	{
		public NGUIScrollPanel scrollPanel;

		public GameObject frame;

		public GameObject frameBG;

		public Action onChangePager;
	}
}
