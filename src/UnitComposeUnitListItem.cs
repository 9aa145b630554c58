/*
 * Renders one row of the unit list: colours and labels follow the unit's active and view state,
 * and a row of small card images shows either the suit in each slot or the pilot riding it. Set
 * fills the row from an SSvUnit and then calls Switching, which can also be called alone to change
 * which card type the row shows. A blocking wall object disables the row, and a click passes the
 * unit's index to onClickEdit.
 */
using System;
using UnityEngine;

public class UnitComposeUnitListItem : MonoBehaviour
{
	[Serializable]
	public class Card
	{
		public UITexture texture;

		public UISprite background;

		private int id;

		/// <summary>
		/// id 0 shows the background placeholder. Otherwise type 0, 1 or 2 picks the suit, pilot or
		/// supporter texture; for example type 1 with id 305 loads "pl_s_305.png" from CARD_S_PL.
		/// </summary>
		public void Set(int type, int id)
		{
			this.id = id;
			if (this.id == 0)
			{
				((Component)background).gameObject.SetActive(true);
				((Component)texture).gameObject.SetActive(false);
				return;
			}
			TextureUtil.Path pathId = TextureUtil.Path.CARD_S_MS;
			string arg = "ms";
			if (type == 1)
			{
				pathId = TextureUtil.Path.CARD_S_PL;
				arg = "pl";
			}
			else if (type == 2)
			{
				pathId = TextureUtil.Path.CARD_S_SP;
				arg = "sp";
			}
			TextureLoader.Set(texture, pathId, string.Format("{0}_s_{1}.png", arg, this.id), delegate
			{
				// Reads the id field when loading finishes rather than when it began, so a later
				// Set(…, 0) made while loading is still in progress leaves the placeholder
				// showing.
				if (this.id != 0)
				{
					((Component)texture).gameObject.SetActive(true);
					((Component)background).gameObject.SetActive(false);
				}
				else
				{
					((Component)background).gameObject.SetActive(true);
					((Component)texture).gameObject.SetActive(false);
				}
			});
		}
	}

	[SerializeField]
	private UnitStateColored m_ColoredPlate;

	[SerializeField]
	private UnitStateColored m_ColoredFrame;

	[SerializeField]
	private UnitStateColored m_ColoredEditPlate;

	[SerializeField]
	private UnitStateColored m_ColoredSeigeLabel;

	[SerializeField]
	private UnitStateColored m_ColoredSeigeValue;

	[SerializeField]
	private UnitStateColored m_ColoredAgilityLabel;

	[SerializeField]
	private UnitStateColored m_ColoredAgilityValue;

	[SerializeField]
	private UnitStateColored m_ColoredInfoLine;

	[SerializeField]
	private UnitStateColored m_ColoredNumberFrame;

	[SerializeField]
	private UnitStateColored m_ColoredStateValue;

	[SerializeField]
	private UnitStateColored m_ColoredStatePlate;

	[SerializeField]
	private UnitStateColored m_ColoredCardFrame;

	[SerializeField]
	private UISprite m_SpriteState;

	[SerializeField]
	private UILabel m_LabelState;

	[SerializeField]
	private UILabel m_LabelUnitNumber;

	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private Card m_Support;

	[SerializeField]
	private Card[] m_Cards;

	[SerializeField]
	private UILabel m_LabelSeige;

	[SerializeField]
	private UILabel m_LabelAgility;

	[SerializeField]
	private GameObject m_ViewObject;

	[SerializeField]
	private GameObject m_WallObject;

	public Action<int> onClickEdit { get; set; }

	public SSvUnit Unit { get; private set; }

	/// <summary>
	/// The row counts as enabled exactly when the wall object is hidden.
	/// </summary>
	public bool IsEnabled
	{
		get
		{
			return !m_WallObject.activeSelf;
		}
		set
		{
			if (value)
			{
				m_WallObject.SetActive(false);
			}
			else
			{
				m_WallObject.SetActive(true);
			}
		}
	}

	private void Awake()
	{
		GetComponent<UIEventListener>().onClick = OnClickEdit;
	}

	public void Set(UnitComposeDataModel data_model, SSvUnit unit, int type)
	{
		Unit = unit;
		if (unit != null)
		{
			m_ColoredPlate.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredFrame.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredEditPlate.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredSeigeLabel.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredSeigeValue.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredAgilityLabel.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredAgilityValue.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredInfoLine.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredNumberFrame.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredStateValue.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredStatePlate.SetColor(unit.is_active != 0, unit.view_state);
			m_ColoredCardFrame.SetColor(unit.is_active != 0, unit.view_state);
			m_LabelState.text = CommonDef.GetUnitListState(unit.is_active != 0, unit.view_state);
			// unit_idx is zero-based, so index 4 shows as "05".
			m_LabelUnitNumber.text = $"{unit.unit_idx + 1:D2}";
			m_LabelName.text = unit.unit_name;
			// Siege and agility arrive scaled by 1000; integer division truncates, so 12345 shows
			// as "12".
			m_LabelSeige.text = (unit.unit_siege_m1000 / 1000).ToString();
			m_LabelAgility.text = (unit.unit_agility_m1000 / 1000).ToString();
			// With no supporter, m_Support keeps whatever it showed before.
			if (unit.supporter != null)
			{
				m_Support.Set(2, unit.supporter.sid);
			}
			if (unit.view_flag != 0)
			{
				m_ViewObject.SetActive(true);
			}
			else
			{
				m_ViewObject.SetActive(false);
			}
			Switching(data_model, type);
		}
	}

	/// <summary>
	/// Needs Unit to be set. Type 0 shows suits and type 1 shows pilots; any other type leaves the
	/// cards unchanged.
	/// </summary>
	public void Switching(UnitComposeDataModel data_model, int type)
	{
		if (Unit.monster_list == null)
		{
			return;
		}
		if (type == 0)
		{
			for (int i = 0; i < m_Cards.Length; i++)
			{
				// Matches only a ref whose posmask equals exactly that slot's single bit, unlike
				// GetMSRefInUnit's bit test.
				SSvMobileSuitRef sSvMobileSuitRef = Array.Find(Unit.monster_list, (SSvMobileSuitRef t) => t.posmask == 1 << i);
				if (sSvMobileSuitRef != null)
				{
					m_Cards[i].Set(0, sSvMobileSuitRef.mid);
				}
				else
				{
					m_Cards[i].Set(0, 0);
				}
			}
		}
		else if (type == 1)
		{
			for (int j = 0; j < m_Cards.Length; j++)
			{
				SSvMobileSuitRef sSvMobileSuitRef2 = Array.Find(Unit.monster_list, (SSvMobileSuitRef t) => t.posmask == 1 << j);
				if (sSvMobileSuitRef2 != null)
				{
					Tuple<int, SSvMobileSuit> mSById = data_model.GetMSById(sSvMobileSuitRef2.uid);
					if (mSById != null && mSById.Item2 != null)
					{
						int val = mSById.Item2.ride_pid;
						if (val == 0)
						{
							// A suit with no pilot (ride_pid 0) shows the card named by
							// PlayerContext.nationID instead.
							val = PlayerContext.nationID;
						}
						m_Cards[j].Set(1, val);
					}
					else
					{
						m_Cards[j].Set(1, 0);
					}
				}
				else
				{
					m_Cards[j].Set(1, 0);
				}
			}
		}
	}

	private void OnClickEdit(GameObject go)
	{
		if (IsEnabled && onClickEdit != null)
		{
			// Sends the unit's zero-based index, not the row position.
			onClickEdit(Unit.unit_idx);
		}
	}
}
