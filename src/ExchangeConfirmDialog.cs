/*
 * Modal confirm dialog for spending a currency, built from one prefab inside a UIManager group.
 * The short Open shows only the free layout. The longer overloads switch to the paid layout and
 * fill the captions, price, held amount and icons through Setup. Each Open assigns okEvent.onClick
 * to disable the dialog's events, which replaces any earlier handler, so callers add their own
 * with += after it returns.
 */
using UnityEngine;

public class ExchangeConfirmDialog : ModalDialog
{
	public UIEventListener okEvent;
	public UIEventListener cancelEvent;

	/// <summary>
	/// Indexed by Means, so the order must match the enum: Badge (3) gives "ex_icon_b" and
	/// BadgeRare (4) gives "ex_icon_a".
	/// </summary>
	static private readonly string[] spriteTable = new string[] {
		"spr_icon_cp",
		"spr_icon_dp",
		"spr_icon_coin_medal",
		"ex_icon_b",
		"ex_icon_a"
	};

	public enum Means : int
	{
		Cp, Dp, Medal, Badge, BadgeRare
	}

	[SerializeField]
	private GameObject
		forPay,
		forFree;

	[SerializeField]
	private UILabel
		dispCaptionTop,
		dispCaptionBottom,
		dispPrice,
		dispHasMeans;

	[SerializeField]
	private UISprite[]
		dispIcons;

	public static ExchangeConfirmDialog Open(string layer)
	{
		ExchangeConfirmDialog dialog = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		dialog = UIManager.Instantiate(
							"Assets/Resources/Prefabs/Exchange/exchange_confirm_dialog.prefab",
					layer, UIAnchor.Side.Center).GetComponent<ExchangeConfirmDialog>();
		dialog.forFree.SetActive(true);
		dialog.forPay.SetActive(false);
		dialog.OpenSelf(groupName, dialog.cancelEvent);
		dialog.okEvent.onClick = _ =>
		{
			dialog.DisableEvents(true);
		};
		UIManager.EndGroup();
		return dialog;
	}

	public static ExchangeConfirmDialog Open(
		string layer,
		string caption,
		int price,
		int hasMeans,
		Means means)
	{
		// A null caption2 makes Setup leave the bottom caption empty.
		return Open(layer, caption, null, price, hasMeans, means);
	}

	public static ExchangeConfirmDialog Open(
		string layer,
		string caption1,
		string caption2,
		int price,
		int hasMeans,
		Means means,
		bool withCaution = false)
	{
		ExchangeConfirmDialog dialog = null;
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);
		dialog = UIManager.Instantiate(
							"Assets/Resources/Prefabs/Exchange/exchange_confirm_dialog.prefab",
					layer, UIAnchor.Side.Center).GetComponent<ExchangeConfirmDialog>();
		dialog.Setup(caption1, caption2, price, hasMeans, means, withCaution);
		dialog.OpenSelf(groupName, dialog.cancelEvent);
		dialog.okEvent.onClick = _ =>
		{
			dialog.DisableEvents(true);
		};
		UIManager.EndGroup();
		return dialog;
	}

	private void Setup(string caption1, string caption2, int price, int hasMeans, Means means, bool withCaution)
	{
		forPay.SetActive(true);
		forFree.SetActive(false);

		// Every icon slot shows the same sprite; null slots in the array are skipped.
		string sprName = spriteTable[(int)means];
		foreach (var b in dispIcons)
		{
			if (b != null) { b.spriteName = sprName; }
		}

		dispCaptionTop.text = (caption1 != null) ? caption1 : string.Empty;
		dispCaptionBottom.text = (caption2 != null) ? caption2 : string.Empty;
		dispPrice.text = price.ToString();
		dispHasMeans.text = hasMeans.ToString();
	}
}
