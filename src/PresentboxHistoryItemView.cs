/*
 * Displays one history row. Each label or flag is exposed as a property that tolerates an
 * unassigned reference: getters return null or false and setters do nothing. ExSkin switches
 * between an orange and a blue board and recolours the two header and two time labels to match.
 */
using UnityEngine;

public class PresentboxHistoryItemView : MonoBehaviour
{
	[SerializeField]
	private UILabel dispEtcHeader;

	[SerializeField]
	private UILabel dispObtainHeader;

	[SerializeField]
	private UILabel dispEtcTime;

	[SerializeField]
	private UILabel dispObtainTime;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UILabel dispDesc;

	[SerializeField]
	private GameObject discardIcon;

	[SerializeField]
	private GameObject blueBoard;

	[SerializeField]
	private GameObject orangeBoard;

	/// <summary>
	/// The nm colours go with the blue board (ExSkin false), the ex colours with the orange board
	/// (ExSkin true).
	/// </summary>
	private static readonly Color nmHeadCol = new Color(0.69f, 0.87f, 0.93f);

	private static readonly Color nmTimeCol = new Color(0.54f, 0.69f, 0.83f);

	/// <summary>
	/// exHeadCol and exTimeCol hold the same values, so on the orange skin headers and times share
	/// one colour.
	/// </summary>
	private static readonly Color exHeadCol = new Color(1f, 0.87f, 0.56f);

	private static readonly Color exTimeCol = new Color(1f, 0.87f, 0.56f);

	public string EtcHeader
	{
		get
		{
			return (dispEtcHeader != null) ? dispEtcHeader.text : null;
		}
		set
		{
			// A Unity object converts to false when unassigned or destroyed, so the setter
			// silently skips a missing label.
			if ((bool)dispEtcHeader)
			{
				dispEtcHeader.text = value;
			}
		}
	}

	public string ObtainHeader
	{
		get
		{
			return (dispObtainHeader != null) ? dispObtainHeader.text : null;
		}
		set
		{
			if ((bool)dispObtainHeader)
			{
				dispObtainHeader.text = value;
			}
		}
	}

	public string EtcTime
	{
		get
		{
			return (dispEtcTime != null) ? dispEtcTime.text : null;
		}
		set
		{
			if ((bool)dispEtcTime)
			{
				dispEtcTime.text = value;
			}
		}
	}

	public string ObtainTime
	{
		get
		{
			return (dispObtainTime != null) ? dispObtainTime.text : null;
		}
		set
		{
			if ((bool)dispObtainTime)
			{
				dispObtainTime.text = value;
			}
		}
	}

	public string Title
	{
		get
		{
			return (dispTitle != null) ? dispTitle.text : null;
		}
		set
		{
			if ((bool)dispTitle)
			{
				dispTitle.text = value;
			}
		}
	}

	public string Desc
	{
		get
		{
			return (dispDesc != null) ? dispDesc.text : null;
		}
		set
		{
			if ((bool)dispDesc)
			{
				dispDesc.text = value;
			}
		}
	}

	public bool DiscardIcon
	{
		get
		{
			// Reads activeSelf, so the icon's own flag is reported even if a parent is inactive.
			return discardIcon != null && discardIcon.activeSelf;
		}
		set
		{
			if ((bool)discardIcon)
			{
				discardIcon.SetActive(value);
			}
		}
	}

	public bool ExSkin
	{
		get
		{
			// Only the orange board is checked: with no orange board assigned this reports false
			// even right after ExSkin was set to true.
			return orangeBoard != null && orangeBoard.activeSelf;
		}
		set
		{
			SelectSkin(value);
		}
	}

	/// <summary>
	/// Both branches switch the two boards and recolour all four labels, so calling it with either
	/// value leaves no mix of skins.
	/// </summary>
	private void SelectSkin(bool tf)
	{
		if (tf)
		{
			if ((bool)orangeBoard)
			{
				orangeBoard.SetActive(value: true);
			}
			if ((bool)blueBoard)
			{
				blueBoard.SetActive(value: false);
			}
			if ((bool)dispEtcHeader)
			{
				dispEtcHeader.color = exHeadCol;
			}
			if ((bool)dispObtainHeader)
			{
				dispObtainHeader.color = exHeadCol;
			}
			if ((bool)dispEtcTime)
			{
				dispEtcTime.color = exTimeCol;
			}
			if ((bool)dispObtainTime)
			{
				dispObtainTime.color = exTimeCol;
			}
		}
		else
		{
			if ((bool)blueBoard)
			{
				blueBoard.SetActive(value: true);
			}
			if ((bool)orangeBoard)
			{
				orangeBoard.SetActive(value: false);
			}
			if ((bool)dispEtcHeader)
			{
				dispEtcHeader.color = nmHeadCol;
			}
			if ((bool)dispObtainHeader)
			{
				dispObtainHeader.color = nmHeadCol;
			}
			if ((bool)dispEtcTime)
			{
				dispEtcTime.color = nmTimeCol;
			}
			if ((bool)dispObtainTime)
			{
				dispObtainTime.color = nmTimeCol;
			}
		}
	}
}
