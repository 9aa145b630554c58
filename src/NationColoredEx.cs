/*
 * Adds overrides for the local user and the player's alliance on top of the nation colors. The new
 * overloads take user, alliance and war data, and fall back to the base nation lookup when no
 * override applies.
 */
using UnityEngine;

public class NationColoredEx : NationColored
{
	[SerializeField]
	private Color	m_Mine					= Color.gray;
	[SerializeField]
	private Color	m_MyAlliance			= Color.gray;

	private void Awake()
	{
	}

	void Start()
	{
	}

	void Update()
	{
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// 国に対応した色を取得します
	/// </summary>
	public Color GetColor( int userID, int allianceID, int nation, SSvWarInfo warInfo, int battleQuickSide )
	{
		// The checks run in priority order: the local user first, then a team side when
		// warInfo.battle_type is 5, then the player's alliance, and finally the nation.
		if ( userID == PlayerContext.userID )
		{
			return m_Mine;
		}
		if ( warInfo.battle_type == 5 )
		{
			FieldDef.TEAM_SIDE teamSide = FieldUtil.CalcTeamSide(warInfo.battle_quick_side, battleQuickSide);
			if ( teamSide != FieldDef.TEAM_SIDE.NONE )
			{
				// The side is cast to int and passed to the base lookup. It yields a team color
				// only when that int equals TEAM_BLUE or TEAM_RED, and Color.clear otherwise.
				return GetColor((int)teamSide);
			}
		}
		if ( allianceID == PlayerContext.resource.alliance_id )
		{
			return m_MyAlliance;
		}
		return GetColor(nation);
	}

	/// <summary>
	/// 国に対応した色を設定します
	/// </summary>
	public void SetColor( int userID, int allianceID, int nation, SSvWarInfo warInfo, int battleQuickSide )
	{
		UIWidget widget = this.GetComponent<UIWidget>();
		if ( widget == null )
		{
			return;
		}
		widget.color = GetColor(userID, allianceID, nation, warInfo, battleQuickSide);
	}
}
