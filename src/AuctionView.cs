/*
 * Hosts the auction screen's three modes, bid, bids and sell, above a list panel. Start requests
 * the auction start data, and the response becomes the AuctionState and redraws the current view
 * type. Each mode button pushes the view being left onto an ObjectStacker before switching, and
 * StackBack pops it to return. UpdateView turns off the button of the mode being shown, rebuilds
 * the list panel only when the panel kind changes, and fills the panel with the state and the
 * settings.
 */
using UnityEngine;

public class AuctionView : MonoBehaviour
{
	public UIEventListener bidButtonEvent;
	public UIEventListener bidsButtonEvent;
	public UIEventListener sellButtonEvent;

	[SerializeField]
	private UIInput searchField;

	AuctionDef.AuctionState auctionState;
	AuctionDef.AuctionSetting auctionSetting;
	AuctionDef.ViewType viewType;
	AuctionListView currentPanel;
	AuctionConnector connector;
	ObjectStacker objectStacker;

	public string SearchName {
		get {
			return searchField.text;
		}
	}

	void Awake()
	{
		auctionState = new AuctionDef.AuctionState();
		auctionSetting = new AuctionDef.AuctionSetting();
		objectStacker = new ObjectStacker();

		// All three buttons start switched off and are set by the first UpdateView, which runs
		// once the start response arrives.
		bidButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(false);
		bidButtonEvent.onClick = delegate (GameObject go) {
			objectStacker.Push(viewType);
			UpdateView(AuctionDef.ViewType.Bid);
		};

		bidsButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(false);
		bidsButtonEvent.onClick = delegate (GameObject go) {
			objectStacker.Push(viewType);
			UpdateView(AuctionDef.ViewType.Bids);
		};

		sellButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(false);
		sellButtonEvent.onClick = delegate (GameObject go) {
			objectStacker.Push(viewType);
			UpdateView(AuctionDef.ViewType.Sell);
		};

		searchField.onSubmit = OnSubmit;
	}
	
	void Start()
	{
		RefreshAuction();
	}

	void OnDestroy()
	{
		// connector is set to null in both the success and the failure callbacks, so it is
		// non-null here only while a request is outstanding.
		if (connector != null && connector.IsConnecting)
		{
			connector.Abort();
		}
	}

	public void Close()
	{
		UIManager.ClearGroup("auction_list");
	}

	public void RefreshAuction()
	{
		connector = new AuctionConnector();

		connector.RequestAuctionStart(response => {
			connector = null;
			// The whole state is replaced with the response's dp, limits and lists, and the view
			// type currently shown is then redrawn in place.
			auctionState = new AuctionDef.AuctionState(response.dp, response.bid_max, response.sell_max, response.bid_list, response.auction_list);
			UpdateView(viewType);
		}, () => {
			connector = null;
		});
	}

	public void EnableEvents()
	{
		try
		{
			SystemFunction.EnableEvents(gameObject, true);
		}
		catch (System.Exception)
		{
		}
	}

	public void DisableEvents()
	{
		try
		{
			SystemFunction.DisableEvents(gameObject, true);
		}
		catch (System.Exception)
		{
		}
	}

	public bool StackBack()
	{
		// A null pop means the history is empty; UpdateView does not push, so going back never
		// adds history.
		object popObject = objectStacker.Pop();

		if (popObject == null)
		{
			return false;
		}

		UpdateView((AuctionDef.ViewType)popObject);
		return true;
	}

	static AuctionDef.PanelType GetPanelType(AuctionDef.ViewType viewType)
	{
		if (viewType == AuctionDef.ViewType.Bids)
		{
			return AuctionDef.PanelType.Simple;
		}
		else
		{
			return AuctionDef.PanelType.Full;
		}
	}

	void UpdateView(AuctionDef.ViewType newViewType)
	{
		bidButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(newViewType != AuctionDef.ViewType.Bid);
		bidsButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(newViewType != AuctionDef.ViewType.Bids);
		sellButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(newViewType != AuctionDef.ViewType.Sell);

		// Bids uses the simple list prefab and every other mode uses the full one. For example,
		// Bid to Sell reuses the panel, while Sell to Bids clears the "auction_list" group and
		// builds the other prefab. The first call always builds, because no panel exists yet.
		if (currentPanel == null || GetPanelType(viewType) != GetPanelType(newViewType))
		{
			UIManager.ClearGroup("auction_list");
			UIManager.BeginGroup("auction_list");

			if (GetPanelType(newViewType) == AuctionDef.PanelType.Full)
			{
				GameObject auctionListObject = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Auction/auction_exlist.prefab", "ui");
				currentPanel = auctionListObject.GetComponent<AuctionListView>();
			}
			else
			{
				GameObject auctionListObject = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Auction/auction_list.prefab", "ui");
				currentPanel = auctionListObject.GetComponent<AuctionListView>();
			}

			currentPanel.ParentView = this;
			UIManager.EndGroup();
		}

		currentPanel.PopulatePanel(newViewType, auctionState, auctionSetting);
		// viewType is updated last because the panel-kind comparison above needs the view type
		// being left.
		viewType = newViewType;
	}

	void OnSubmit(string inputString)
	{
		// Submitting the search field repopulates the current view without pushing history.
		UpdateView(viewType);
	}
}
