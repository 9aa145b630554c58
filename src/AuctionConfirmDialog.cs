/*
 * Shows a confirmation window with a title and two text lines and reports how it was closed.
 * Create instantiates the prefab inside the "auction_confirm" UI group and fills its labels and
 * callbacks. OK runs OkDelegate before closing, and cancel only closes; either way WindowBase's
 * close callback passes whether OK closed it to ClosedDelegate, then clears the group.
 */
using UnityEngine;

public class AuctionConfirmDialog : MonoBehaviour
{
	public WindowBase		WindowBase;
	public UILabel			titleLabel;
	public UILabel			topLabel;
	public UILabel			bottomLabel;
	public UIEventListener	okButtonEvent;
	public UIEventListener	cancelButtonEvent;

	public string			Title		{ set { titleLabel.text = value; } }
	public string			TopText		{ set { topLabel.text = value; } }
	public string			BottomText	{ set { bottomLabel.text = value; } }
	public System.Action	OkDelegate		{ get; set; }
	public System.Action<bool> ClosedDelegate	{ get; set; }

	private	bool			okClose		= false;

	void Awake ()
	{
		// The closure reads ClosedDelegate and okClose only when the window closes, so the values
		// Create assigns after instantiation are the ones used.
		WindowBase.ClosedDelegate = (windowBase) =>
		{
			if (ClosedDelegate != null)
				ClosedDelegate (okClose);

			UIManager.ClearGroup ("auction_confirm");
		};

		okButtonEvent.onClick	 = OnOKClick;
		cancelButtonEvent.onClick = OnCancelClick;
	}

	public static AuctionConfirmDialog Create (string title, string topText, string bottomText, System.Action okDelegate, System.Action<bool> closedDelegate)
	{
		AuctionConfirmDialog obj = null;

		UIManager.BeginGroup ("auction_confirm");

		GameObject go = UIManager.Instantiate ("Assets/Resources/Prefabs/Auction/auction_confirm_dialog.prefab",UIAnchor_.UI_FORE);
		obj = go.GetComponent<AuctionConfirmDialog>();

		obj.Title 		= title;
		obj.TopText		= topText;
		obj.BottomText	= bottomText;
		obj.OkDelegate	= okDelegate;
		obj.ClosedDelegate = closedDelegate;

		UIManager.EndGroup ();

		return obj;
	}

	void OnOKClick (GameObject go)
	{
		if (OkDelegate != null)
			OkDelegate ();

		// Set before Close so the close callback reports true.
		okClose = true;
		WindowBase.Close ();
	}

	void OnCancelClick (GameObject go)
	{
		okClose = false;
		WindowBase.Close ();
	}
}
