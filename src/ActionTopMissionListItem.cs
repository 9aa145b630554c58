/*
 * Draws one mission entry: rank or recommended level by event flag, stage, cost, texts, optional
 * remaining time, a plate chosen by rarity and a stage image.
 */
using UnityEngine;

public class ActionTopMissionListItem : ActionTopListItem
{
	public UITexture m_Image;
	public UISprite m_Background;
	public UILabel m_RankLabel;
	public UILabel m_LevelLabel;
	public UILabel m_StageLabel;
	public UILabel m_EnergyLabel;
	public UILabel m_PurposeLabel;
	public UILabel m_ConditionLabel;
	public UILabel m_TimeLabel;
	public GameObject m_Limit;

	// 更新する.
	void Update()
	{
		// While the limit block is shown, the remaining-time text is refreshed every frame.
		if ((Mission != null) && m_Limit.activeInHierarchy)
		{
			m_TimeLabel.text = Mission.RemainTimeString;
			if (!Mission.Active)
			{
			}
		}
	}

	protected override void Setup(ActionDataModel.MissionData mission)
	{
		// The rank is padded to two digits, so 3 shows as 03.
		m_RankLabel.text = Localization.Localize("ACT_ROOM_DIRECTIVE_RANK").Replace("[VALUE_01]", mission.Rank.ToString("00"));
		m_LevelLabel.text = Localization.Localize("ACT_ROOM_RECOMMEND_LEVEL_VALUE_3").Replace("[VALUE_01]", mission.LevelMin.ToString()).Replace("[VALUE_02]", mission.LevelMax.ToString());
		m_StageLabel.text = mission.StageName;
		m_EnergyLabel.text = mission.TicketNum.ToString();
		m_PurposeLabel.text = mission.Purpose;
		m_ConditionLabel.text = mission.DefeatConditions;
		m_RankLabel.gameObject.SetActive(!mission.IsEvent);
		// Only one of rank and level is visible: rank for normal missions, recommended level for
		// event missions.
		m_LevelLabel.gameObject.SetActive(mission.IsEvent);
		if (mission.IsTimeLimit)
		{
			m_Limit.SetActive(true);
			m_TimeLabel.text = mission.RemainTimeString;
		}
		else
		{
			m_Limit.SetActive(false);
		}
		// Rare missions use plate b and others plate a; MakePixelPerfect then resizes the sprite
		// to that image.
		m_Background.spriteName = getMainPlateSpriteName(mission.IsRare);
		m_Background.MakePixelPerfect();

		// テクスチャ読み込み.
		string fileName = string.Format("map_mission_{0:00}.png", mission.StageId);
		TextureLoader.Set(m_Image, TextureUtil.Path.ACTION_MAP_MISSION, fileName);
	}

	// レア度を参照して背景プレートのスプライト名を取得
	private string getMainPlateSpriteName(bool rare)
	{
		if (rare == true)
		{
			return "slc_item_plate_room_make_b";
		}
		return "slc_item_plate_room_make_a";
	}
}
