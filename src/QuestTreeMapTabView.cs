/*
 * Draws a genre tab: a localized title chosen from its genre, a pressed or unpressed base sprite,
 * and a count badge. Touchability goes through an NGUIWidgetSwitch on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestTreeMapTabView : MonoBehaviour
{
	private const int BADGE_MAX_NUM = 99;
	private const int BADGE_MIN_NUM = 1;
	private const string NONE_PRESSED_SPRITE_NAME = "btn_base";
	private const string PRESSED_SPRITE_NAME = "btn_base_on";
	[SerializeField] private UISprite tabButtonSprite;
	[SerializeField] private UILabel badgeLabel;
	[SerializeField] private UISprite badgeBaseSprite;
	[SerializeField] private UILocalize tabLocalize;

	private NGUIWidgetSwitch nguiWidgetSwitch;
	/// <summary>
	/// A genre missing from this table makes Init throw KeyNotFoundException.
	/// </summary>
	private readonly Dictionary<QuestTreeMapGenre.QuestGenreType, string> genreTypeToLocalizeKeyDict = new Dictionary<QuestTreeMapGenre.QuestGenreType, string>()
	{
		 { QuestTreeMapGenre.QuestGenreType.SIM       , "QUEST_TAB_TOWN"  },
		 { QuestTreeMapGenre.QuestGenreType.BATTLE    , "QUEST_TAB_WAR"   },
		 { QuestTreeMapGenre.QuestGenreType.ACTION    , "QUEST_TAB_ACTION"},
		 { QuestTreeMapGenre.QuestGenreType.EVENT     , "QUEST_TAB_EVENT" },
		 { QuestTreeMapGenre.QuestGenreType.MAIN      , "QUEST_TAB_MAIN"  },
	};

	public bool Touchable
	{
		set
		{
			SetTouchable(value);
		}
	}

	private void Awake()
	{
		this.nguiWidgetSwitch = gameObject.GetComponent<NGUIWidgetSwitch>();
		// Every tab starts drawn unpressed until Press(true) swaps the sprite.
		this.tabButtonSprite.spriteName = NONE_PRESSED_SPRITE_NAME;
	}

	public void Init(QuestTreeMapGenre.QuestGenreType genreType)
	{
		// Sets the key on the UILocalize component, which supplies the tab title text.
		this.tabLocalize.key = this.genreTypeToLocalizeKeyDict[genreType];
	}

	/// <summary>
	/// Counts below 1 hide both the badge base and its label. Larger counts are capped: 150 shows
	/// "99" and 5 shows "5".
	/// </summary>
	public void SetBadge(int num)
	{
		if (num < QuestTreeMapTabView.BADGE_MIN_NUM)
		{
			this.badgeBaseSprite.enabled = false;
			this.badgeLabel.enabled = false;
		}
		else
		{
			if (num > QuestTreeMapTabView.BADGE_MAX_NUM)
			{
				num = QuestTreeMapTabView.BADGE_MAX_NUM;
			}

			this.badgeBaseSprite.enabled = true;
			this.badgeLabel.enabled = true;
			this.badgeLabel.text = num.ToString();
		}
	}

	public void Press(bool isPressed)
	{
		if (isPressed)
		{
			this.tabButtonSprite.spriteName = PRESSED_SPRITE_NAME;
		}
		else
		{
			this.tabButtonSprite.spriteName = NONE_PRESSED_SPRITE_NAME;
		}
	}

	private void _SetBadge(int num)
	{
	}

	private void IsBadgeHide(bool isHide)
	{
		this.badgeBaseSprite.transform.parent.gameObject.SetActive(!isHide);
	}

	private void SetTouchable(bool isTouchable)
	{
		// Awake must have fetched the switch before this runs.
		this.nguiWidgetSwitch.SetActive(isTouchable);
	}
}
