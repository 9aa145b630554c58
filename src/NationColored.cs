/*
 * Maps a nation id or one of two team constants to a color set in the inspector and applies it to
 * the UIWidget on the same object. Awake applies the player's own nation color when
 * m_AutoSettingOwnColor is set.
 */
using UnityEngine;

public class NationColored : MonoBehaviour
{
	/// <summary>
	/// The team values 1 and 2 share the switch in GetColor with the nation ids, so they must stay
	/// distinct from them.
	/// </summary>
	public class TeamColor
	{
		public const int TEAM_BLUE		= 1;
		public const int TEAM_RED		= 2;
	}

	[SerializeField]
	private bool	m_AutoSettingOwnColor	= false;

	[SerializeField]
	private Color	m_Blue					= Color.gray;
	[SerializeField]
	private Color	m_Green					= Color.gray;
	[SerializeField]
	private Color	m_Aqua					= Color.gray;
	[SerializeField]
	private Color	m_Purple				= Color.gray;

	[SerializeField]
	private Color	m_TeamBlue				= Color.blue;
	[SerializeField]
	private Color	m_TeamRed				= Color.red;

	private void Awake()
	{
		if ( m_AutoSettingOwnColor == true )
		{
			SetColor(PlayerContext.nationID);
		}
	}

	/// <summary>
	/// 国に対応した色を取得します
	/// </summary>
	public Color GetColor( int nation )
	{
		switch ( nation )
		{
		case 1010: return m_Blue;
		case 1020: return m_Green;
		case 1030: return m_Aqua;
		case 1040: return m_Purple;
		case TeamColor.TEAM_BLUE: return m_TeamBlue;
		case TeamColor.TEAM_RED: return m_TeamRed;
		}
		// Any unlisted value yields Color.clear, which is fully transparent, rather than a
		// fallback color.
		return Color.clear;
	}

	/// <summary>
	/// 国に対応した色を設定します
	/// </summary>
	public void SetColor( int nation )
	{
		UIWidget widget = this.GetComponent<UIWidget>();
		if ( widget == null )
		{
			// Without a UIWidget on this object, the color request is silently ignored.
			return;
		}
		widget.color = GetColor(nation);
	}
}
