/*
 * Opens a sell confirmation dialog from a prefab and fills a row of icon-and-count items for up to
 * three amounts. Each Open overload adds one default, first null texts and then Option.None. The
 * last overload instantiates the prefab at the layer's current depth and hands everything to the
 * inherited ConfirmDialog setup. Set(dp, nbadge, rbadge) is a separate call on the returned script
 * that shows the items.
 */
using System;
using UnityEngine;

public class SellConfirmDialog : ConfirmDialog
{
	[Serializable]
	public class ItemList
	{
		public Item[] item;
		public GameObject root;
	}

	[Serializable]
	public class Item
	{
		public UISprite spr;
		public UILabel txt;
	}

	// プレハブに仕込んである
	[SerializeField] private ItemList[] itemList;

	/// <summary>
	/// オーバーロード#0※いじらないでください
	/// </summary>
	public static SellConfirmDialog Open(string message,
												string layer,
												Action openedDelegate,
												Action closedDelegate,
												Action closeButtonDelegate,
												Action okButtonDelegate,
												Action cancelButtonDelegate)
	{
		// The cast binds the null to the string okText parameter of overload #1.
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate,
					(string)null);
	}

	/// <summary>
	/// オーバーロード#1※いじらないでください
	/// </summary>
	public static SellConfirmDialog Open(string message,
												string layer,
												Action openedDelegate,
												Action closedDelegate,
												Action closeButtonDelegate,
												Action okButtonDelegate,
												Action cancelButtonDelegate,
												string okText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate,
					okText, (string)null);
	}

	/// <summary>
	/// オーバーロード#2※いじらないでください
	/// </summary>
	public static SellConfirmDialog Open(string message,
												string layer,
												Action openedDelegate,
												Action closedDelegate,
												Action closeButtonDelegate,
												Action okButtonDelegate,
												Action cancelButtonDelegate,
												string okText,
												string cancelText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate,
					okText, cancelText, Option.None);
	}

	/// <summary>
	/// オーバーロード#3
	/// </summary>
	public static SellConfirmDialog Open(string message,
												string layer,
												Action openedDelegate,
												Action closedDelegate,
												Action closeButtonDelegate,
												Action okButtonDelegate,
												Action cancelButtonDelegate,
												string okText,
												string cancelText,
												Option opt)
	{
		int depth = DialogBase.CurrentDepth(layer);
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/System/dialog_sell_confirm.prefab", layer, UIAnchor.Side.Center, null, null, depth);

		SellConfirmDialog script = null;
		// When instantiation yields null, no setup runs and null is returned.
		if(obj != null)
		{
			script = obj.GetComponent<SellConfirmDialog>();
			DialogBase.SetColliderCenterZ(obj, depth);
			script.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate,
					   okText, cancelText, opt, layer);
		}

		return script;
	}

	public void Set(int dp, int nbadge, int rbadge)
	{
		// Counts the positive amounts. Zero and negative values are skipped, and when all three
		// are non-positive the method returns before touching any layout.
		int cnt = 0;
		if(dp > 0) ++cnt;
		if(nbadge > 0) ++cnt;
		if(rbadge > 0) ++cnt;
		if(cnt <= 0) return;

		var b = new Tuple<string, int>[cnt];

		int i = 0;
		if(dp > 0) b[i++] = new Tuple<string, int>("spr_icon_dp", dp);
		if(nbadge > 0) b[i++] = new Tuple<string, int>("ex_icon_b", nbadge);
		if(rbadge > 0) b[i++] = new Tuple<string, int>("ex_icon_a", rbadge);

		// The layout is chosen by count at index cnt-1, so two positive amounts use itemList[1].
		// For example, dp 0, nbadge 3 and rbadge 5 give b = {("ex_icon_b", 3), ("ex_icon_a", 5)},
		// and the two slots show "3" and "5" in that order.
		var curitem = itemList[cnt-1];
		curitem.root.SetActive(true);

		for(i=0; i < curitem.item.Length; ++i)
		{
			curitem.item[i].spr.spriteName = b[i].Item1;
			// Called after the sprite name changes so the sprite's size follows the newly chosen
			// sprite.
			curitem.item[i].spr.MakePixelPerfect();
			curitem.item[i].txt.text = b[i].Item2.ToString();
		}
	}
}
