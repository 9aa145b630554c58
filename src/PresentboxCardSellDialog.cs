/*
 * Shows a modal listing the cards to be sold, with their summed sell value. Open instantiates the
 * prefab inside a UIManager group, fills it through Setup, and then opens it with cancelEvent as
 * the cancel control. Setup totals Item4 of every tuple. It then installs a row-fill delegate on
 * the scroll panel and starts loading rows. That delegate fills each row's child widgets by
 * matching their names. The row count is never below defaultSize, which Start takes from the
 * panel.
 */
using System;
using UnityEngine;

public class PresentboxCardSellDialog : ModalDialog
{
	public UIEventListener okEvent;

	public UIEventListener cancelEvent;

	[SerializeField]
	private NGUIScrollPanel scrollPanel;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UILabel dispMessage;

	[SerializeField]
	private UILabel dispTotalDp;

	private int defaultSize;

	private void Start()
	{
		// Number of rows the draggable panel holds for its grid, used later as the minimum row
		// count.
		defaultSize = SystemFunction.GetDraggablePanelInItems(scrollPanel.ScrollPanel, scrollPanel.Grid);
	}

	public static PresentboxCardSellDialog Open(string layer, string title, string message, Tuple<string, int, int, int, int>[] cardList)
	{
		PresentboxCardSellDialog presentboxCardSellDialog = null;
		// The same group name is passed to OpenSelf, and BeginGroup/EndGroup bracket everything
		// created for this dialog.
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		GameObject go = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Presentbox/sell_dialog.prefab", layer);
		presentboxCardSellDialog = go.GetComponent<PresentboxCardSellDialog>();
		presentboxCardSellDialog.Setup(title, message, cardList);
		presentboxCardSellDialog.OpenSelf(groupName, presentboxCardSellDialog.cancelEvent);
		// The OK handler set here only disables the dialog's events, and no sell action is
		// attached in this method.
		presentboxCardSellDialog.okEvent.onClick = delegate
		{
			presentboxCardSellDialog.DisableEvents(true);
		};
		UIManager.EndGroup();
		return presentboxCardSellDialog;
	}

	private void Setup(string title, string message, Tuple<string, int, int, int, int>[] cardList)
	{
		dispTitle.text = title;
		dispMessage.text = message;
		// Total shown is the sum of Item4 over all cards, e.g. values 10 and 25 give 35; an empty
		// list shows 0.
		int num = 0;
		for (int i = 0; i < cardList.Length; i++)
		{
			num += cardList[i].Item4;
		}
		dispTotalDp.text = num.ToString();
		scrollPanel.ReplaceDelegate = delegate(int prev, int next, GameObject obj)
		{
			// Rows past the end of cardList are padding and are left as they are.
			if (next < cardList.Length)
			{
				Tuple<string, int, int, int, int> tuple = cardList[next];
				UIWidget[] componentsInChildren = obj.GetComponentsInChildren<UIWidget>();
				foreach (UIWidget uIWidget in componentsInChildren)
				{
					if (uIWidget.name.Equals("txt_name"))
					{
						UILabel uILabel = uIWidget as UILabel;
						if (uILabel != null)
						{
							uILabel.text = tuple.Item1;
						}
					}
					else if (uIWidget.name.Equals("icon"))
					{
						UITexture texture = uIWidget as UITexture;
						if (texture != null)
						{
							// Icon file name comes from Item3, e.g. 42 gives "ic42.png"; the
							// texture object is activated when loading completes.
							TextureLoader.Set(texture, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", tuple.Item3), delegate
							{
								texture.gameObject.SetActive(true);
							});
						}
					}
					else if (uIWidget.name.Equals("txt_sell_value"))
					{
						UILabel uILabel2 = uIWidget as UILabel;
						if (uILabel2 != null)
						{
							uILabel2.text = tuple.Item4.ToString();
						}
					}
					else if (uIWidget.name.Equals("spr_rarity"))
					{
						UISprite uISprite = uIWidget as UISprite;
						if (uISprite != null)
						{
							// Item5 values 0 to 4 choose a rarity sprite; any other value leaves
							// the sprite name unchanged.
							switch (tuple.Item5)
							{
							case 0:
								uISprite.spriteName = "spr_icon_rarity_c";
								break;
							case 1:
								uISprite.spriteName = "spr_icon_rarity_uc";
								break;
							case 2:
								uISprite.spriteName = "spr_icon_rarity_r";
								break;
							case 3:
								uISprite.spriteName = "spr_icon_rarity_hr";
								break;
							case 4:
								uISprite.spriteName = "spr_icon_rarity_sr";
								break;
							}
						}
					}
					else
					{
						// Every widget not matched by name is enabled only when Item2 is nonzero.
						uIWidget.enabled = (tuple.Item2 != 0);
					}
				}
			}
		};
		// Loads at least defaultSize rows, e.g. 2 cards with defaultSize 5 gives 5 rows, of which
		// rows 2 to 4 are not filled.
		scrollPanel.StartLoad(Mathf.Max(cardList.Length, defaultSize));
	}
}
