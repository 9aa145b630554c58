/*
 * Opens a modal purchase confirmation from one prefab, in either of two forms. The free form shows
 * no price; the paid form shows a price, the amount the player holds, an icon for the payment
 * means and one or two caption lines. Each Open takes a group name, builds the dialog in that
 * group, passes cancelEvent to OpenSelf as a close trigger and sets the OK handler.
 */
using UnityEngine;
using System;

public class PaymentConfirmDialog : ModalDialog {
	public enum Means {
		Cp,
		Dp,
		Medal,
		Item,
		ItemRare,
	}

	public UIEventListener okEvent; 
	public UIEventListener cancelEvent; 
	public UIEventListener closeEvent; 

	[SerializeField]
	private GameObject forPay;
	[SerializeField]
	private GameObject forFree;
	[SerializeField]
	private UILabel dispSingleCaption;
	[SerializeField]
	private UILabel dispMultiCaption1;
	[SerializeField]
	private UILabel dispMultiCaption2;
	[SerializeField]
	private UILabel dispCautionCaption1;
	[SerializeField]
	private UILabel dispCautionCaption2;
	[SerializeField]
	private UILabel dispPrice;
	[SerializeField]
	private UILabel dispHasMeans;
	[SerializeField]
	private UISprite[] dispIcons;

	/// <summary>
	/// Indexed by (int)Means, so the entries follow the enum order: five means, five sprite names.
	/// </summary>
	private static readonly string[] spriteTable = new string[] {
"spr_icon_cp",
"spr_icon_dp",
"spr_icon_coin_medal",
"ex_icon_b",
"ex_icon_a",
	};

	/// <summary>
	/// This form shows only the free layout. Captions, price and icons stay as the prefab has them.
	/// </summary>
	public static PaymentConfirmDialog Open( String layer ) {
		PaymentConfirmDialog dialog = null;
		string group = GetGroupName();

		UIManager.BeginGroup( group );
		{
			GameObject root = UIManager.Instantiate( "Assets/Resources/Prefabs/View/payment_confirm.prefab", layer, UIAnchor.Side.Center );
			dialog = root.GetComponent<PaymentConfirmDialog>();
			dialog.forFree.SetActive( true );
			dialog.forPay.SetActive( false );
			dialog.OpenSelf( group, dialog.cancelEvent );

			// Assignment replaces any earlier onClick handler. The click only blocks further input
			// on the dialog and plays a sound effect.
			dialog.okEvent.onClick = delegate( GameObject go ) {
				dialog.DisableEvents( true );
				SeManager.PlaySE( 87 );
			};
		}
		UIManager.EndGroup();

		return dialog;
	}

	public static PaymentConfirmDialog Open( string layer, string caption, int price, int hasMeans, Means means ) {
		// Passing null as the second caption selects the single-caption layout in Setup.
		return Open( layer, caption, null, price, hasMeans, means );
	}

	public static PaymentConfirmDialog Open( string layer, string caption1, string caption2, int price, int hasMeans, Means means, bool withCaution = false ) {
		PaymentConfirmDialog dialog = null;
		string group = GetGroupName();

		UIManager.BeginGroup( group );
		{
			GameObject root = UIManager.Instantiate( "Assets/Resources/Prefabs/View/payment_confirm.prefab", layer, UIAnchor.Side.Center );
			dialog = root.GetComponent<PaymentConfirmDialog>();

			dialog.Setup( caption1, caption2, price, hasMeans, means, withCaution );
			dialog.OpenSelf( group, dialog.cancelEvent );

			dialog.okEvent.onClick = delegate( GameObject go ) {
				dialog.DisableEvents( true );
				SeManager.PlaySE( 87 );
			};
		}
		UIManager.EndGroup();

		return dialog;
	}

	private void Setup( string caption1, string caption2, int price, int hasMeans, Means means, bool withCaution ) {
		forPay.SetActive( true );
		forFree.SetActive( false );

		string spriteName = spriteTable[(int)means];
		foreach( UISprite sprite in dispIcons ) {
			if( sprite != null ) {
				sprite.spriteName = spriteName;
			}
		}

		// With two captions, withCaution picks the caution labels instead of the plain pair. The
		// unused labels are blanked so no leftover text shows.
		if( caption2 != null ) {
			UILabel target = null;
			dispSingleCaption.text = string.Empty;
			if( withCaution ) {
				target = dispCautionCaption2;
				dispCautionCaption1.text = caption1 != null ? caption1 : string.Empty;
				dispCautionCaption2.text = caption2 != null ? caption2 : string.Empty;
				dispMultiCaption1.text = string.Empty;
				dispMultiCaption2.text = string.Empty;
			} else {
				target = dispMultiCaption1;
				dispMultiCaption1.text = caption1 != null ? caption1 : string.Empty;
				dispMultiCaption2.text = caption2 != null ? caption2 : string.Empty;
				dispCautionCaption1.text = string.Empty;
				dispCautionCaption2.text = string.Empty;
			}
			if( target != null && dispIcons.Length > 0 ) {
				Transform targetTrans = target.transform;
				Vector2 targSize = target.relativeSize;
				UISprite icon = dispIcons[0];
				// Places the first icon to the left of the target label, centre to centre, by half
				// their combined widths. A label 2 wide at scale 100 with an icon scale of 40
				// moves it (200 + 40) * 0.5 = 120 to the left.
				icon.transform.localPosition = targetTrans.localPosition - new Vector3( ( targSize.x * targetTrans.localScale.x + icon.transform.localScale.x ) * 0.5f, 0f, 0f );
			}
		} else {
			dispSingleCaption.text = caption1 != null ? caption1 : string.Empty;
			dispMultiCaption1.text = string.Empty;
			dispMultiCaption2.text = string.Empty;
			dispCautionCaption1.text = string.Empty;
			dispCautionCaption2.text = string.Empty;
		}
		dispPrice.text = price.ToString();
		dispHasMeans.text = hasMeans.ToString();

		// During the tutorial the cancel and close buttons lose their colliders, so they cannot be
		// clicked.
		if( TutorialManager.IsTutorial ) {
			cancelEvent.collider.enabled = false;
			closeEvent.collider.enabled = false;
		}
	}
}
