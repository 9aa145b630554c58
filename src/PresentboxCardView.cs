/*
 * Displays one present-box card with a checkbox. SetUp fills the labels, icon and rarity sprite.
 * Checkbox state changes are forwarded to onCheck, and clicking the checkbox plays a sound.
 */
using System;
using UnityEngine;

public class PresentboxCardView : MonoBehaviour
{
	public UIEventListener acceptEvent;

	public Action<bool> onCheck;

	[SerializeField]
	private UILabel dispName;

	[SerializeField]
	private UILabel dispCaption;

	[SerializeField]
	private UILabel dispTerm;

	[SerializeField]
	private UITexture TextureCard;

	[SerializeField]
	private UISprite spriteRarity;

	[SerializeField]
	private UICheckbox checkBox;

	[SerializeField]
	private UIEventListener eventCard;

	public int Index
	{
		get;
		set;
	}

	public bool IsChecked
	{
		get
		{
			return checkBox.isChecked;
		}
		set
		{
			checkBox.isChecked = value;
		}
	}

	public UIEventListener EventCard
	{
		get
		{
			return eventCard;
		}
		set
		{
			eventCard = value;
		}
	}

	private void Awake()
	{
		// Index starts at -1 until a caller assigns it.
		Index = -1;
		UIEventListener.Get(checkBox.gameObject).onClick += OnClickCheckbox;
	}

	private void OnEnable()
	{
		// Assigned (not added) on every enable, so handlers do not stack. onCheck is read at call
		// time, so it can be set later.
		checkBox.onStateChange = delegate(bool state)
		{
			if (onCheck != null)
			{
				onCheck(state);
			}
		};
	}

	public void SetUp(int id, int rarity, string name, string caption, string term)
	{
		dispName.text = name;
		dispCaption.text = caption;
		dispTerm.text = term;
		// Hidden until the icon load callback shows it again.
		TextureCard.gameObject.SetActive(false);
		TextureLoader.Set(TextureCard, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", id), delegate
		{
			TextureCard.gameObject.SetActive(true);
		});
		spriteRarity.spriteName = CommonDef.GetIconRaritySpriteName(rarity);
	}

	private void OnClickCheckbox(GameObject obj)
	{
		SeManager.PlaySE(133);
	}
}
