/*
 * Fills the battle situation screen from the response held by SituationMain. Start runs
 * LoadResponse once. It creates up to five ranking rows under m_Grid, names each one by its
 * zero-padded index, and then finds them again by that name to fill the left and right columns. In
 * quick mode both columns show personal rankings; otherwise the left column shows personal and the
 * right column alliance rankings. It then shows a two-side share slider with icons and points, or
 * passes four-nation data to SituationCalc. Update keeps the scroll arrows in step with the scroll
 * bar.
 */
using System;
using UnityEngine;

public class SituationAll : SingletonBase<SituationAll>
{
	public enum SideType
	{
		LEFT	= 0,
		RIGHT	= 1,
	}

	public enum RankType
	{
		PERSONAL	= 0,
		ALLIANCE	= 1,
	}
	
	[Serializable]
	public class NationInfo
	{
		public string	name;
		public int		nation_id;
		public UILabel	rankLabel;
		public UILabel	affairPer;
		public UILabel	affairPoint;
		public UITexture texIcon;

		/// <summary>
		/// LoadResponse recolours each of these: with 1 or 2 in quick mode, and with the nation id
		/// in the two-nation layout.
		/// </summary>
		public NationColored[]	ColNations;
		
	}

	[SerializeField]
	private Transform m_Grid;

	[SerializeField]
	private UILabel m_TotalPoint;
	[SerializeField]	
	private UISlider m_Slider;
	[SerializeField]
	private UIScrollBar m_ScrollBar;
	[SerializeField]
	private GameObject m_ObjCurUp;
	[SerializeField]
	private GameObject m_ObjCurDown;

	/// <summary>
	/// Quick mode and two-nation data turn on m_ObjType2Nation, and four-nation data turns on
	/// m_ObjType4Nation. With any other nation count outside quick mode, neither object is touched.
	/// </summary>
	[SerializeField]
	private GameObject m_ObjType2Nation;
	[SerializeField]
	private GameObject m_ObjType4Nation;

	/// <summary>
	/// LoadResponse reads indexes 0 (left) and 1 (right), so at least two entries must be assigned.
	/// </summary>
	[SerializeField]
	private NationInfo[]	m_NationInfo;

	[SerializeField]
	private SituationCalc m_SituationCalc;

	/// <summary>
	/// There are five keys to match the clamp of at most five rows, so labelRank[i] in the row loop
	/// stays in range.
	/// </summary>
	private readonly string[] labelRank = new string[]
	{
		"TACTICAL_REPORT_1ST",
		"TACTICAL_REPORT_2ND",
		"TACTICAL_REPORT_3RD",
		"TACTICAL_REPORT_4TH",
		"TACTICAL_REPORT_5TH"
	};

	private void Start()
	{
		LoadResponse();
	}

	private void Update()
	{
		updateScrollArrow();
	}

	private void LoadResponse()
	{
		// A null Response, or one with no rankings, leaves the screen empty.
		if (SingletonBase<SituationMain>.Instance.Response == null || (SingletonBase<SituationMain>.Instance.Response.situation_data.personal_rank == null && SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank == null))
		{
			return;
		}
		if (SingletonBase<SituationMain>.Instance.Response != null)
		{
			// Row count is 5 when player_side is 0. Otherwise it is the length of
			// quick_rank[SituationManager.idx[0]].personal_rank, raised to at least 1, and the
			// clamp keeps it within 1..5. For example, 8 entries give 5 rows and 0 entries give 1.
			int num = (SingletonBase<SituationMain>.Instance.Response.situation_data.player_side == 0) ? 5 : Mathf.Max(SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[SituationManager.idx[0]].personal_rank.Length, 1);
			num = Mathf.Clamp(num, 1, 5);
			for (int i = 0; i < num; i++)
			{
                // Each row's name is its index padded to ten digits, so 3 becomes "0000000003".
                // Every later lookup rebuilds this exact string, so the format must stay the same
                // in all places.
                GameObject gameObject = UIManager.Instantiate("Assets/Resources/Prefabs/Situation/list_situation.prefab", "ui", UIAnchor.Side.Center, m_Grid, string.Format("{0:D10}", i));
				gameObject.GetComponent<SituationList>().m_Rank.text = Localization.instance.Get(labelRank[i]);
			}
			m_NationInfo[0].rankLabel.text = Localization.instance.Get("TACTICAL_REPORT_TOP_PLAYER");
			// Quick mode puts the player's side on the left and another side on the right, both as
			// personal rankings.
			if (SituationMain.isQuick)
			{
				m_NationInfo[1].rankLabel.text = Localization.instance.Get("TACTICAL_REPORT_TOP_PLAYER");
				int num2 = 0;
				// If no entry matches the side, its ranking is treated as empty.
				SSvBattleSituationRankingQuick sSvBattleSituationRankingQuick = Array.Find(SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank, (SSvBattleSituationRankingQuick t) => t.side == SingletonBase<SituationMain>.Instance.Response.situation_data.player_side);
				SSvBattleSituationRanking[] personal_rank = (sSvBattleSituationRankingQuick != null) ? sSvBattleSituationRankingQuick.personal_rank : new SSvBattleSituationRanking[0];
				foreach (SSvBattleSituationRanking data in personal_rank)
				{
					// Entries beyond the row count are skipped; the later guarded pass also
					// stops at the last row.
					if (num2 >= num)
					{
						break;
					}
					m_Grid.FindChild(string.Format("{0:D10}", num2++)).GetComponent<SituationList>().Setup(data, SideType.LEFT, RankType.PERSONAL);
				}
				num2 = 0;
				// t.side != player_side takes the first entry belonging to any other side.
				sSvBattleSituationRankingQuick = Array.Find(SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank, (SSvBattleSituationRankingQuick t) => t.side != SingletonBase<SituationMain>.Instance.Response.situation_data.player_side);
				SSvBattleSituationRanking[] personal_rank2 = (sSvBattleSituationRankingQuick != null) ? sSvBattleSituationRankingQuick.personal_rank : new SSvBattleSituationRanking[0];
				foreach (SSvBattleSituationRanking data2 in personal_rank2)
				{
					if (num2 >= num)
					{
						break;
					}
					m_Grid.FindChild(string.Format("{0:D10}", num2++)).GetComponent<SituationList>().Setup(data2, SideType.RIGHT, RankType.PERSONAL);
				}
				// This pass rewrites the rows already set by the two loops above. It reaches each
				// row by name and ends at the first name that has no child instead of throwing.
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank != null && SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank.Length > 0)
				{
					sSvBattleSituationRankingQuick = Array.Find(SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank, (SSvBattleSituationRankingQuick t) => t.side == SingletonBase<SituationMain>.Instance.Response.situation_data.player_side);
					if (sSvBattleSituationRankingQuick != null)
					{
						num2 = 0;
						SSvBattleSituationRanking[] personal_rank3 = sSvBattleSituationRankingQuick.personal_rank;
						foreach (SSvBattleSituationRanking data3 in personal_rank3)
						{
							Transform transform = m_Grid.FindChild(string.Format("{0:D10}", num2++));
							if (transform != null)
							{
								transform.GetComponent<SituationList>().Setup(data3, SideType.LEFT, RankType.PERSONAL);
								continue;
							}
							break;
						}
					}
					sSvBattleSituationRankingQuick = Array.Find(SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank, (SSvBattleSituationRankingQuick t) => t.side != SingletonBase<SituationMain>.Instance.Response.situation_data.player_side);
					if (sSvBattleSituationRankingQuick != null)
					{
						num2 = 0;
						SSvBattleSituationRanking[] personal_rank4 = sSvBattleSituationRankingQuick.personal_rank;
						foreach (SSvBattleSituationRanking data4 in personal_rank4)
						{
							Transform transform2 = m_Grid.FindChild(string.Format("{0:D10}", num2++));
							if (transform2 != null)
							{
								transform2.GetComponent<SituationList>().Setup(data4, SideType.RIGHT, RankType.PERSONAL);
								continue;
							}
							break;
						}
					}
				}
			}
			else
			{
				// Outside quick mode, each column starts at row 0 and follows its array's order.
				m_NationInfo[1].rankLabel.text = Localization.instance.Get("TACTICAL_REPORT_TOP_ALLIANCE");
				int num2 = 0;
				SSvBattleSituationRanking[] personal_rank = SingletonBase<SituationMain>.Instance.Response.situation_data.personal_rank;
				foreach (SSvBattleSituationRanking data in personal_rank)
				{
					m_Grid.FindChild(string.Format("{0:D10}", num2++)).GetComponent<SituationList>().Setup(data, SideType.LEFT, RankType.PERSONAL);
				}
				num2 = 0;
				personal_rank = SingletonBase<SituationMain>.Instance.Response.situation_data.alliance_rank;
				foreach (SSvBattleSituationRanking data2 in personal_rank)
				{
					m_Grid.FindChild(string.Format("{0:D10}", num2++)).GetComponent<SituationList>().Setup(data2, SideType.RIGHT, RankType.ALLIANCE);
				}
			}
			// Reposition lays out the new rows, and the draggable panel is reset to relative
			// position (0, 0) so that scrolling starts from that end.
			m_Grid.GetComponent<UIGrid>().Reposition();
			m_Grid.parent.GetComponent<UIDraggablePanel>().relativePositionOnReset = new Vector2(0f, 0f);
			m_Grid.parent.GetComponent<UIDraggablePanel>().ResetPosition();
			if (SituationMain.isQuick)
			{
				m_ObjType2Nation.SetActive(true);
				m_ObjType4Nation.SetActive(false);
				long[] array = new long[2];
				// The left share is rounded from the score of idx[0], and the right share is 100
				// minus it, so the two labels always add up to 100. For example, score 2 of total
				// 3 gives 67% and 33%. With total_point 0 both stay 0 and the slider block below
				// is skipped.
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
				{
					array[0] = Mathf.RoundToInt(100f * SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[SituationManager.idx[0]].score / SingletonBase<SituationMain>.Instance.Response.situation_data.total_point);
					array[1] = 100 - array[0];
				}
				for (int j = 0; j < 2; j++)
				{
					// Quick mode icons are fixed per slot: j = 0 loads tm_ic_100000001.png and j =
					// 1 loads tm_ic_100000002.png.
					TextureLoader.Set(m_NationInfo[j].texIcon, TextureUtil.Path.TEAM_ICON, "tm_ic_10000000" + (j + 1) + ".png");
					m_NationInfo[j].affairPoint.text = SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[SituationManager.idx[j]].score.ToString();
					if (m_NationInfo[j].ColNations != null)
					{
						NationColored[] colNations = m_NationInfo[j].ColNations;
						foreach (NationColored nationColored in colNations)
						{
							// The colour is 1 when this entry's side equals player_side, and 2
							// otherwise.
							nationColored.SetColor((SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[SituationManager.idx[j]].side == SingletonBase<SituationMain>.Instance.Response.situation_data.player_side) ? 1 : 2);
						}
					}
				}
				m_TotalPoint.text = SingletonBase<SituationMain>.Instance.Response.situation_data.total_point.ToString();
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
				{
					// x keeps the foreground width from before ForceUpdate applies the new value.
					// The right label is later centred between the new fill end and that width.
					float x = m_Slider.foreground.localScale.x;
					m_Slider.sliderValue = (float)SingletonBase<SituationMain>.Instance.Response.situation_data.quick_rank[SituationManager.idx[0]].score / (float)SingletonBase<SituationMain>.Instance.Response.situation_data.total_point;
					m_Slider.ForceUpdate();
					m_NationInfo[0].affairPer.text = array[0] + "%";
					m_NationInfo[1].affairPer.text = array[1] + "%";
					Vector3 localPosition = m_Slider.transform.localPosition;
					// At 3% or less, the left label moves to the fill's end and takes a left
					// pivot, so it extends outward from the narrow fill. Otherwise it sits at the
					// fill's midpoint.
					if (array[0] <= 3)
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x;
						m_NationInfo[0].affairPer.pivot = UIWidget.Pivot.Left;
					}
					else
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x / 2f;
					}
					m_NationInfo[0].affairPer.transform.localPosition = localPosition;
					// When the left share is 97% or more, the right share is 3% or less. Its label
					// is then pinned at the fill end with a right pivot instead of being centred
					// in the remaining width.
					if (array[0] >= 97)
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x;
						m_NationInfo[1].affairPer.pivot = UIWidget.Pivot.Right;
					}
					else
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x + (x - m_Slider.foreground.localScale.x) / 2f;
					}
					m_NationInfo[1].affairPer.transform.localPosition = localPosition;
				}
			}
			else if (SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data.Length == 4)
			{
				m_ObjType2Nation.SetActive(false);
				m_ObjType4Nation.SetActive(true);
				// For four nations, all layout, percentages and bar sizes are left to
				// SituationCalc.Setup.
				m_SituationCalc.Setup(SingletonBase<SituationMain>.Instance.Response);
			}
			else if (SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data.Length == 2)
			{
				m_ObjType2Nation.SetActive(true);
				m_ObjType4Nation.SetActive(false);
				long[] array2 = new long[2];
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
				{
					// This is the same split as in quick mode, but the scores come from
					// nation_data.
					array2[0] = Mathf.RoundToInt(100f * SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[0]].score / SingletonBase<SituationMain>.Instance.Response.situation_data.total_point);
					array2[1] = 100 - array2[0];
				}
				for (int k = 0; k < 2; k++)
				{
					// The icon name is built from the nation id, so id 3 gives em_ic_900003.png.
					TextureLoader.Set(m_NationInfo[k].texIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[k]].id + ".png");
					m_NationInfo[k].affairPoint.text = SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[k]].score.ToString();
					if (m_NationInfo[k].ColNations != null)
					{
						NationColored[] colNations = m_NationInfo[k].ColNations;
						foreach (NationColored nationColored in colNations)
						{
							// Here the colour is the nation id itself instead of the 1/2 side code
							// used in quick mode.
							nationColored.SetColor(SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[k]].id);
						}
					}
				}
				m_TotalPoint.text = SingletonBase<SituationMain>.Instance.Response.situation_data.total_point.ToString();
				if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
				{
					float x = m_Slider.foreground.localScale.x;
					m_Slider.sliderValue = (float)SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[0]].score / (float)SingletonBase<SituationMain>.Instance.Response.situation_data.total_point;
					m_Slider.ForceUpdate();
					m_NationInfo[0].affairPer.text = array2[0] + "%";
					m_NationInfo[1].affairPer.text = array2[1] + "%";
					Vector3 localPosition = m_Slider.transform.localPosition;
					// Label placement follows the same 3% and 97% rules as the quick-mode block
					// above.
					if (array2[0] <= 3)
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x;
						m_NationInfo[0].affairPer.pivot = UIWidget.Pivot.Left;
					}
					else
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x / 2f;
					}
					m_NationInfo[0].affairPer.transform.localPosition = localPosition;
					if (array2[0] >= 97)
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x;
						m_NationInfo[1].affairPer.pivot = UIWidget.Pivot.Right;
					}
					else
					{
						localPosition.x = m_Slider.transform.localPosition.x + m_Slider.foreground.localScale.x + (x - m_Slider.foreground.localScale.x) / 2f;
					}
					m_NationInfo[1].affairPer.transform.localPosition = localPosition;
				}
			}
		}
	}

	private void updateScrollArrow()
	{
		// Arrows show only while the bar is visible and the content overflows (barSize under
		// 0.98). The down arrow shows while the value is below 1, and the up arrow while it is
		// above 0.
		if (m_ScrollBar.alpha > 0f && m_ScrollBar.barSize < 0.98f)
		{
			float scrollValue = m_ScrollBar.scrollValue;
			m_ObjCurDown.SetActive(scrollValue < 1f);
			m_ObjCurUp.SetActive(0f < scrollValue);
		}
		else
		{
			m_ObjCurUp.SetActive(false);
			m_ObjCurDown.SetActive(false);
		}
	}
}
