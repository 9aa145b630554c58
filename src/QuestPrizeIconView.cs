/*
 * Shows one quest prize as an icon with a caption. The coded Setup maps a server type and id to a
 * Kind and shows a common sprite from nameTable. Consumption items instead switch to the item
 * sprite chosen by item id.
 */
using System;
using UnityEngine;


public class QuestPrizeIconView : MonoBehaviour
{
	[SerializeField]
	private UISprite matIcon;

	[SerializeField]
	private UISprite itemIcon;

	[SerializeField]
	private UILabel price;

	private static readonly string[] nameTable = {
		"spr_icon_capital",
		"spr_icon_oil",
		"spr_icon_metal",
		"spr_icon_cp",
		"spr_icon_dp",
		"spr_icon_exp",
		"spr_icon_flag",
		"spr_card_ms",
		"spr_card_pilot",
		"spr_card_chief",
		"spr_card_bs",
		"spr_icon_act",
		"spr_icon_colosseum",
		"spr_icon_coin_medal"
	};

	public void Setup(string name, int id, int type, int num)
	{
		var strNum = string.Format("{0}", num);
		// A type 400 with an id other than 0 to 2 matches no case and leaves the view unchanged.
		// Unknown types fall to Another and use the prize name as the caption instead of the
		// number.
		switch (type)
		{
			case 400: // resource
				switch (id)
				{
					case 0: Setup(Kind.Coin, strNum); break;
					case 1: Setup(Kind.Oil, strNum); break;
					case 2: Setup(Kind.Metal, strNum); break;
				}
				break;
			case 600: Setup(Kind.Dp, strNum); break;
			case 700: Setup(Kind.Cp, strNum); break;
			case 2200: Setup(Kind.SimExp, strNum); break;
			case 100: Setup(Kind.MS, strNum); break;
			case 1700: Setup(Kind.BattleShip, strNum); break;
			case 1800: Setup(Kind.Chief, strNum); break;
			case 1900: Setup(Kind.Pilot, strNum); break;
			case 800: Setup(Kind.Action, strNum); break;
			case 2300: // reign
			case 2400: // reign
				Setup(Kind.Flag, strNum); break;
			case 900: Setup(id, strNum); break; // consumption item
			case 3100: // colosseum
				Setup(Kind.Colosseum, strNum); break;
			default: Setup(Kind.Another, name); break;
		}
	}

	public void Setup(Kind kind, string caption) 
	{
		matIcon.enabled = true;
		itemIcon.enabled = false;
		var index = (int)kind;
		// nameTable is indexed by the Kind value, so its order must follow the enum. An index past
		// the end takes the last entry. For example, Kind.Colosseum is 12 and gives
		// spr_icon_colosseum.
		matIcon.spriteName = nameTable[index < nameTable.Length ? index : nameTable.Length - 1];
		price.text = caption;
	}
	public void Setup(int itemId, string caption)
	{
		itemIcon.enabled = true;
		matIcon.enabled = false;
		itemIcon.spriteName = CommonDef.ItemId2SprName(itemId);
		price.text = caption;
	}

	public enum Kind
	{
		Coin,
		Oil,
		Metal,
		Cp,
		Dp,
		SimExp,
		Flag,
		MS,
		Pilot,
		Chief,
		BattleShip,
		Action,
		Colosseum,
		Another,
	}

}
