/*
 * Sets up one selectable sortie area row: a localized direction and coordinates label, remaining
 * capacity, a front-line marker and radio-group membership for its checkbox.
 */
using UnityEngine;
using System;

public class WarSelectionAreaSelectorListItem : MonoBehaviour
{
	public UILabel m_AreaName;
	public UILabel m_AreaCapacity;
	public UICheckbox m_Checkbox;
	public UIEventListener m_EventListener;
	public GameObject m_FrontLine;

	public void Initialize( int direction, SSvWarSelectionBattleScheduleBattleArea area, Transform radioButtonRoot, bool startsChecked, UIEventListener.VoidDelegate onClick)
	{
		// The area is stored as the listener parameter so a click handler can tell which area was
		// chosen.
		GetComponent<UIEventListener>().parameter = area;

		string dirText;
		// Directions 0 to 3 map to localized compass labels; any other value leaves the direction
		// part empty.
		switch( direction ) {
		case 0:
			dirText = Localization.instance.Get("WAR_SELECT_NORTH_EAST");
			break;
		case 1:
			dirText = Localization.instance.Get("WAR_SELECT_NORTH_WEST");
			break;
		case 2:
			dirText = Localization.instance.Get("WAR_SELECT_SOUTH_EAST");
			break;
		case 3:
			dirText = Localization.instance.Get("WAR_SELECT_SOUTH_WEST");
			break;
		default:
			dirText = string.Empty;
			break;
		}		

		m_AreaName.text = Localization.instance.Get("WAR_SELECT_SORTIE_AREA").Replace("[AREA_01]", dirText).Replace("[VALUE_01]", area.dir_x.ToString()).Replace("[VALUE_02]", area.dir_y.ToString());
		// Remaining slots are player_limit minus total_all. For example, a limit of 20 with 17
		// entered shows 3. At 0 or below, as with 20 of 20, the full-capacity text is shown.
		int enableEntryNum = (area.player_limit - area.total_all);
		if( enableEntryNum > 0 )
		{
			m_AreaCapacity.text = "(" + Localization.instance.Get("WAR_SELECT_ENTRY_NUMBER").Replace("[VALUE_01]", enableEntryNum.ToString()) + ")";
		}
		else
		{
			m_AreaCapacity.text = "(" + Localization.instance.Get("WAR_SELECT_ENTRY_LIMIT") + ")";
		}

		m_EventListener.onClick = onClick;
		// The front-line marker is shown only when area_type is 1.
		m_FrontLine.gameObject.SetActive( area.area_type == 1 );
		// Checkboxes under the same radioButtonRoot form one group, so only one area can be
		// checked at a time.
		m_Checkbox.radioButtonRoot = radioButtonRoot;
		m_Checkbox.startsChecked = startsChecked;
	}

}
