/*
 * Shows one mission's room settings. Initialize fills the mission texts and stage image and seeds
 * the level limit and password. The lock and group choices are read live from checkboxes, while
 * level and password are kept in private fields that the setters mirror into labels.
 */
using UnityEngine;

public class ActionRoomView : MonoBehaviour
{
	/// <summary>
	/// Four labels, one per decimal digit from thousands down to ones; two instances exist, and
	/// SetPassword keeps them identical.
	/// </summary>
	[System.Serializable]
	public class PasswordLabel
	{
		public UILabel		Password1000;
		public UILabel		Password0100;
		public UILabel		Password0010;
		public UILabel		Password0001;
	}

	public enum Group
	{
		All,
		Nation,
		Alliance,
	}

	public UITexture		m_StageImage;
	public UILabel		m_VictoryConditions;
	public UILabel		m_DefeatConditions;
	public UILabel		m_DifficultyRank;
	public UILabel		m_DifficultyLevel;
	public UILabel		m_NeedSortieEnergy;
	public UILabel		m_LevelLimit;
	public PasswordLabel	m_PasswordOff;
	public PasswordLabel	m_PasswordOn;
	public UICheckbox		m_CheckLockOn;
	public UICheckbox		m_CheckGroupNation;
	public UICheckbox		m_CheckGroupAlliance;

	private int			m_RoomLevelLimit;
	/// <summary>
	/// This field, not the labels, is the value GetPassword returns.
	/// </summary>
	private int			m_RoomPassword;

	// 初期化.
	public void Initialize(ActionDataModel.MissionData mission, int levelLimit, int password)
	{
		// ラベルセット.
		m_VictoryConditions.text = mission.VictoryConditions;
		m_DefeatConditions.text = mission.DefeatConditions;
		if (mission.IsEvent)
		{
			// Event missions and normal missions use different texts, but both put Rank into
			// [VALUE_01].
			m_DifficultyRank.text = Localization.Localize("ACT_ROOM_DIRECTIVE_EVENT").Replace("[VALUE_01]", mission.Rank.ToString());
		}
		else
		{
			m_DifficultyRank.text = Localization.Localize("ACT_ROOM_DIRECTIVE_RANK").Replace("[VALUE_01]", mission.Rank.ToString());
		}
		// The minimum level fills [VALUE_01] and the maximum fills [VALUE_02].
		m_DifficultyLevel.text = Localization.Localize("ACT_ROOM_RECOMMEND_LEVEL_VALUE_2").Replace("[VALUE_01]", mission.LevelMin.ToString()).Replace("[VALUE_02]", mission.LevelMax.ToString());
		m_NeedSortieEnergy.text = mission.TicketNum.ToString();
		SetLevelLimit(levelLimit);
		SetPassword(password);

		// ステージ画像セット.
		string fileName = string.Format("map_detail_{0:00}.png", mission.StageId);
		// StageId is padded to two digits, so stage 7 loads map_detail_07.png.
		TextureLoader.Set(m_StageImage, TextureUtil.Path.ACTION_MAP_DETAIL, fileName);
	}

	// 施錠中か.
	public bool IsLock()
	{
		// ラジオボタン参照.
		if (m_CheckLockOn.isChecked)
		{
			return true;
		}
		return false;
	}

	// どこまで参加OKか.
	public Group GetGroup()
	{
		// ラジオボタン参照.
		if (m_CheckGroupAlliance.isChecked)
		{
			// Alliance is checked first, so if both group boxes are on, Alliance wins; with
			// neither on the result is All.
			return Group.Alliance;
		}
		else if (m_CheckGroupNation.isChecked)
		{
			return Group.Nation;
		}
		return Group.All;
	}

	// レベル制限を取得.
	public int GetLevelLimit()
	{
		return m_RoomLevelLimit;
	}

	// レベル制限を設定.
	public void SetLevelLimit(int levelLimit)
	{
		m_RoomLevelLimit = levelLimit;
		m_LevelLimit.text = m_RoomLevelLimit.ToString();
	}

	// パスワードの取得.
	public int GetPassword()
	{
		return m_RoomPassword;
	}

	// パスワードの設定.
	public void SetPassword(int password)
	{
		m_RoomPassword = password;

		// 数字を表示.
		int a = (m_RoomPassword / 1000) % 10;
		// Each digit is found by integer division and then mod 10; for 4827 this gives 4, 8, 2, 7,
		// and a value above 9999 such as 12345 shows only its last four digits, 2, 3, 4, 5.
		int b = (m_RoomPassword / 100) % 10;
		int c = (m_RoomPassword / 10) % 10;
		int d = (m_RoomPassword / 1) % 10;

		// パスワードセット.
		m_PasswordOff.Password1000.text = a.ToString();
		m_PasswordOff.Password0100.text = b.ToString();
		m_PasswordOff.Password0010.text = c.ToString();
		m_PasswordOff.Password0001.text = d.ToString();

		// パスワードセット.
		m_PasswordOn.Password1000.text = m_PasswordOff.Password1000.text;
		// The "on" set copies the "off" texts, so both always show the same digits.
		m_PasswordOn.Password0100.text = m_PasswordOff.Password0100.text;
		m_PasswordOn.Password0010.text = m_PasswordOff.Password0010.text;
		m_PasswordOn.Password0001.text = m_PasswordOff.Password0001.text;
	}
}
