/*
 * Lays out the four-nation situation view from a BattleSituationViewResponse, and ignores
 * responses that do not have exactly four nations. Setup orders nation indexes with the player's
 * nation first and the others by rank. It fills each inspector entry's points and icon by NationId
 * and moves each panel to the slot for its place in that order. It then sets the percent bars side
 * by side, starting from m_TrsOrgBar's position and sharing its width.
 */
using System;
using UnityEngine;

public class SituationCalc : MonoBehaviour
{
	[Serializable]
	public class NationInfo
	{
		public string Name;
		public int NationId;
		public GameObject PercentBar;
		public UILabel AffairPer;
		public UILabel AffairPoint;
		public UITexture Texture;
		public GameObject Panel;
	}
	[SerializeField]
	private Transform[] m_TrsPanelPos;

	[SerializeField]
	private NationInfo[] m_NationInfo;

	[SerializeField]
	private Transform m_TrsOrgBar;

	[SerializeField]
	private UILabel m_TotalPoint;
	
	public void Setup(BattleSituationViewResponse res)
	{
		// answer holds each nation's rounded percent in idx order, and total is their sum, which
		// rounding can push off 100.
		long[] answer = new long[4];
		long total = 0L;

		if (res.situation_data.nation_data.Length != 4)
		{
			return;
		}

		int[] idx = new int[] { 0, 1, 2, 3 };
		{
			// 自勢力をインデックス0に持ってくる
			for (int i = 0; i < 4; i++)
			{
				if (res.situation_data.nation_data[i].id == PlayerContext.nationID)
				{
					// idx starts as the identity, so this swaps slot 0 with the player's slot: a
					// player at 2 gives {2, 1, 0, 3}.
					int temp = idx[i];
					idx[i] = 0;
					idx[0] = temp;
					break;
				}
			}

			// 勢力順位をバブル使ってソートする
			for (int i = 0; i < 3; i++)
			{
				// Only pairs (1,2) and (2,3) are compared, so the player stays at slot 0. Three
				// passes are enough to order the other three by ascending rank.
				for (int j = 1; j < 3; j++)
				{
					int n = j + 1;
					if (res.situation_data.nation_data[idx[j]].rank > res.situation_data.nation_data[idx[n]].rank)
					{
						int temp = idx[j];
						idx[j] = idx[n];
						idx[n] = temp;
					}
				}
			}

			if (res.situation_data.total_point > 0)
			{
				for (int i = 0; i < 4; i++)
				{
					answer[i] = Mathf.RoundToInt(100f * res.situation_data.nation_data[idx[i]].score / res.situation_data.total_point);
					total += answer[i];
				}
			}

			int index = 0;
			// Inspector entries are matched to response data by their own NationId, not by rank
			// order. An entry with no matching nation is left unchanged.
			foreach (var item in m_NationInfo)
			{
				if (idx.Length < index)
				{
					break;
				}

				var resItem = Array.Find(res.situation_data.nation_data, (SSvBattleSituationNationData t) => t.id == item.NationId);

				if (resItem == null)
				{
					continue;
				}

				item.AffairPoint.text = resItem.score.ToString();
				TextureLoader.Set(item.Texture, TextureUtil.Path.NATION_ICON, "em_ic_90000" + item.NationId + ".png");

				index++;
			}

			for (int i = 0; i < 4; ++i)
			{
				NationInfo res_ni = Array.Find(m_NationInfo, (NationInfo t) => t.NationId == res.situation_data.nation_data[idx[i]].id);

				if (res_ni == null)
				{
					continue;
				}

				// Slot i in m_TrsPanelPos receives the nation at sorted position i.
				res_ni.Panel.transform.localPosition = m_TrsPanelPos[i].localPosition;
			}

			m_TotalPoint.text = res.situation_data.total_point.ToString();
		}

		float curLeft;
		Vector3 pos;
		Vector3 localPosition = m_TrsOrgBar.transform.localPosition;
		curLeft = localPosition.x;

		if (res.situation_data.total_point > 0)
		{
			for (int i = 0; i < 4; ++i)
			{
				NationInfo res_ni = Array.Find(m_NationInfo, (NationInfo t) => t.NationId == res.situation_data.nation_data[idx[i]].id);

				if (res_ni == null)
				{
					continue;
				}

				res_ni.AffairPer.text = answer[i].ToString() + "%";

				pos = res_ni.PercentBar.transform.localPosition;
				pos.x = curLeft;
				res_ni.PercentBar.transform.localPosition = pos;
				Vector3 scale = res_ni.PercentBar.transform.localScale;
				// Dividing by total instead of 100 makes the bars fill m_TrsOrgBar exactly. For
				// example, percents 33, 33, 33 and 0 give total 99, so each of three bars takes a
				// third of the width.
				scale.x = answer[i] * m_TrsOrgBar.localScale.x / total;
				// A bar narrower than 0.1 is hidden and keeps its old scale, but curLeft still
				// advances by the computed width.
				if (scale.x < 0.1f)
				{
					res_ni.PercentBar.gameObject.SetActive(false);
				}
				else
				{
					res_ni.PercentBar.transform.localScale = scale;
				}

				curLeft += scale.x;
			}
		}
		else
		{
			for (int i = 0; i < 4; ++i)
			{
				NationInfo res_ni = Array.Find(m_NationInfo, (NationInfo t) => t.NationId == res.situation_data.nation_data[idx[i]].id);

				if (res_ni == null)
				{
					continue;
				}

				res_ni.AffairPer.text = "-%";

				pos = res_ni.PercentBar.transform.localPosition;
				pos.x = curLeft;
				res_ni.PercentBar.transform.localPosition = pos;
				Vector3 scale = res_ni.PercentBar.transform.localScale;
				// With no points, every nation gets a quarter of the width and a "-%" label.
				scale.x = 0.25f * m_TrsOrgBar.localScale.x;
				res_ni.PercentBar.transform.localScale = scale;
				curLeft += scale.x;
			}
		}
	}
}
