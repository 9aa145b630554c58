/*
 * Shows one NPC row of the management list with its finder, pilot, HP bar, coordinates and icons,
 * and routes its two buttons to callbacks set by the list. Assigning a non-null npcInfo fills the
 * static text and icons at once, while Update refreshes the remaining time and the event marker
 * every frame. Start wires the buttons only if npcInfo is already set and otherwise disables both,
 * so the record has to arrive before Start.
 */
using UnityEngine;

public class FieldmapDialogNPCManagementItem : MonoBehaviour
{
	enum ENTRIES_MODE
	{
		NONE = -1,
		OPEN_SETTING,
		ENTRIES
	}

	public UIEventListener m_EventListener_ButtonEntries;
	public UIEventListener m_EventListener_ButtonCoordinates;

	public UIButton m_ButtonEntries;
	public UIButton m_ButtonCoordinates;
	public UILocalize m_LocalizeButtonEntries;
	public UILabel m_Text_FinderName;
	public UILabel m_Text_PilotName;
	public UILabel m_Text_HP;
	public UILabel m_Text_TimeLeave;
	public UILabel m_Text_Coordinates;
	public UITexture m_TexIconMobileSuit;
	public UITexture m_TexIconPilot;
	public UISlider m_SliderHP;
	public GameObject m_MarkerEvent;
	
	FieldDef.NPCDetail m_NpcInfo = null;
	public FieldDef.NPCDetail npcInfo
	{
		get { return m_NpcInfo; }
		set
		{
			m_NpcInfo = value;
			if(m_NpcInfo != null)
			{
				InitText();
				SetUITextures();
			}
		}
	}

	public System.Action<FieldDef.NPCDetail> RangeCallback;
	public System.Action<FieldDef.NPCDetail> EntriesCallback;
	public System.Action<FieldDef.Grid> CoordinateCallback;

	/// <summary>
	/// Public_range NPCs get the open-range action and every other public state gets the entries
	/// list. The result is NONE only when no record is set.
	/// </summary>
	private ENTRIES_MODE entriesMode
	{
		get
		{
			ENTRIES_MODE ret = ENTRIES_MODE.NONE;
			if(npcInfo != null)
			{
				if(npcInfo.publicType == FieldmapUtil.EnemyPublicState.Public_range)
					ret = ENTRIES_MODE.OPEN_SETTING;
				else
					ret = ENTRIES_MODE.ENTRIES;
			}
			return ret;
		}
	}

	// Use this for initialization
	void Start () 
	{
		if(npcInfo != null)
		{
			// The mode, the callbacks and npcInfo are read at click time, so later changes are
			// honoured. NONE matches no case and does nothing.
			m_EventListener_ButtonEntries.onClick += (GameObject go) =>
				{
					switch(entriesMode)
					{
					case ENTRIES_MODE.OPEN_SETTING:
						if(RangeCallback != null)
							RangeCallback.Invoke(npcInfo);
						break;
					case ENTRIES_MODE.ENTRIES:
						if(EntriesCallback != null)
							EntriesCallback.Invoke(npcInfo);
						break;
					}
				};
			m_EventListener_ButtonCoordinates.onClick += (GameObject go) =>
				{
					if(CoordinateCallback != null)
						CoordinateCallback.Invoke(npcInfo.grid);
				};
		}
		else
		{
			SystemFunction.DisableButton(m_ButtonEntries.gameObject);
			SystemFunction.DisableButton(m_ButtonCoordinates.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(npcInfo != null)
			UpdateText();
	}

	void InitText()
	{
		switch(entriesMode)
		{
		case ENTRIES_MODE.OPEN_SETTING:	m_LocalizeButtonEntries.key = "BATTLEFIELD_BUTTON_OPEN_RANGE";	break;
		case ENTRIES_MODE.ENTRIES:		m_LocalizeButtonEntries.key = "BATTLEFIELD_BUTTON_ENTRY_USERS";	break;
		}

		m_Text_FinderName.text = npcInfo.findUserName;
		m_Text_PilotName.text = npcInfo.npcName;
		m_Text_HP.text = npcInfo.HPText;
		m_Text_Coordinates.text = npcInfo.grid.ToString();

		// This is the fraction of HP left, so 300 of 1200 gives 0.25.
		m_SliderHP.sliderValue = (float)npcInfo.curHP / (float)npcInfo.maxHP;
	}

	private void SetUITextures()
	{
		SetUITexture(npcInfo.leaderMSID, m_TexIconMobileSuit);
		SetUITexture(npcInfo.leaderPilotID, m_TexIconPilot);
	}

	private void SetUITexture(int id, UITexture tex)
	{
		TextureLoader.SetFullPath(tex, FieldmapResources.TexturePath_PlayerIcon(id));
	}

	private void UpdateText()
	{
		m_Text_TimeLeave.text = TimeUtil.Time2String(npcInfo.timeRest, TimeUtil.TIME_TYPE.HHMMSS);
		// The marker shows for any nonzero event ID.
		m_MarkerEvent.SetActive(npcInfo.eventID != 0);
	}
}
