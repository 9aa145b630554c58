/*
 * Fills the nation view with one column per nation, bounded by both m_Nation and the response,
 * ordered by SituationManager.idx. For each column it colors the nation elements, creates five
 * ranking rows, and fills their left halves with personal ranks and their right halves with
 * alliance ranks. It then resets the scroll panel and shows the chief's face and name, the nation
 * name, score, share and slider. Each nation's icon is also set in its neighbors' side icons. The
 * four-nation and two-side layouts differ in the extra right-hand objects, in how shares are
 * computed, and in how neighbors are linked. It runs once, from Start.
 */
using System;
using UnityEngine;

public class SituationNation : SingletonBase<SituationNation>
{
    [Serializable]
    public class Nation
    {
        public string name;
        public Transform grid;
        public UILabel point;
        public UILabel nation;
        public UILabel affair;
        public UILabel chiefName;
        public UISlider slider;
        public UITexture icon_left;
        public UITexture icon_main;
        public UITexture icon_right;
        public UITexture texChief;
        public NationColored[] ColNations;
    }

    [SerializeField]
    private Nation[] m_Nation;
    [SerializeField]
    private GameObject[] m_ObjRightFinal;
    private void Start()
    {
        LoadResponse();
    }

    private void Update()
    {

    }

    private void LoadResponse()
    {
        int j;
        // Share in percent per display slot; it stays 0 when total_point is 0, and then "-%" is
        // shown instead.
        long[] parsent = new long[4];
        // The whole view is left unfilled when Response is missing or personal_rank is null.
        if (SingletonBase<SituationMain>.Instance.Response != null &&
            SingletonBase<SituationMain>.Instance.Response.situation_data.personal_rank != null)
        {
            // The four-nation layout is used only when both the response and m_Nation have at
            // least four entries.
            int count = Mathf.Min(SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data.Length, m_Nation.Length);
            if (count == 4)
            {
                foreach (GameObject objFinal in m_ObjRightFinal)
                {
                    objFinal.SetActive(true);
                }

                if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Each of the four shares is rounded separately, so they need not add up
                        // to 100. For example, scores 1, 1, 1 and 0 with total_point 3 give 33,
                        // 33, 33 and 0.
                        parsent[i] = (int)Mathf.RoundToInt(100f * SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[i]].score / SingletonBase<SituationMain>.Instance.Response.situation_data.total_point);
                    }
                }
            }
            else
            {
                foreach (GameObject objFinal in m_ObjRightFinal)
                {
                    objFinal.SetActive(false);
                }
                if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
                {
                    // Two-side case: integer division truncates the first share, and the second is
                    // the remainder. For example, a score of 2 out of 3 gives 66 and 34.
                    parsent[0] = 100 * SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[0]].score / SingletonBase<SituationMain>.Instance.Response.situation_data.total_point;
                    parsent[1] = 100 - parsent[0];
                }
            }

            for (int k = 0; k < count; k++)
            {
                foreach (NationColored nat in m_Nation[k].ColNations)
                {
                    nat.SetColor(SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[k]].id);
                }

                for (j = 0; j < 5; j++)
                {
                    // Five rows are created, named "0000000000" to "0000000004"; the loops below
                    // find rows by these names.
                    UIManager.Instantiate("Assets/Resources/Prefabs/Situation/list_nation_ranking.prefab", "ui", UIAnchor.Side.Center, m_Nation[k].grid, j.ToString("D10"));
                }

                j = 0;
                SSvBattleSituationNationData nationData = SingletonBase<SituationMain>.Instance.Response.situation_data.nation_data[SituationManager.idx[k]];
                foreach (SSvBattleSituationRanking data in nationData.personal_rank)
                {
                    // Row j gets the j-th personal rank in its left half; the alliance loop then
                    // starts again at row 0 and fills the right halves of the same rows.
                    m_Nation[k].grid.FindChild(j++.ToString("D10")).GetComponent<SituationList>().Setup(data, SituationAll.SideType.LEFT, SituationAll.RankType.PERSONAL);
                }
                j = 0;
                foreach (SSvBattleSituationRanking data in nationData.alliance_rank)
                {
                    m_Nation[k].grid.FindChild(j++.ToString("D10")).GetComponent<SituationList>().Setup(data, SituationAll.SideType.RIGHT, SituationAll.RankType.ALLIANCE);
                }

                // The grid is repositioned only after all rows exist; then the scroll panel is
                // reset to relative position (0,0).
                m_Nation[k].grid.GetComponent<UIGrid>().Reposition();
                m_Nation[k].grid.parent.GetComponent<UIDraggablePanel>().relativePositionOnReset = new Vector2(0.0f, 0.0f);
                m_Nation[k].grid.parent.GetComponent<UIDraggablePanel>().ResetPosition();
                m_Nation[k].chiefName.text = DataContext.GetNationFaceBaseData(nationData.nation_face_id).name;
                string texpath = "Assets/Application/Prefabs/Charas/FC/" + DataContext.GetNationFaceBaseData(nationData.nation_face_id).cl_pic_fc + ".prefab";
                // The face prefab is instantiated only to add its local offset to texChief's
                // position and copy its scale, and is destroyed right after. The texture itself is
                // loaded separately from the CHARA_FC path.
                GameObject instGO = Instantiate(ResourceLoader.Load(texpath)) as GameObject;
                m_Nation[k].texChief.transform.localPosition += instGO.transform.localPosition;
                m_Nation[k].texChief.transform.localScale = instGO.transform.localScale;
                Destroy(instGO);
                TextureLoader.Set(m_Nation[k].texChief, TextureUtil.Path.CHARA_FC, DataContext.GetNationFaceBaseData(nationData.nation_face_id).cl_pic_fc + ".png");
                m_Nation[k].nation.text = DataContext.GetNationBaseData(nationData.id, nationData.nation_detail_id).name;
                m_Nation[k].point.text = nationData.score.ToString();

                if (SingletonBase<SituationMain>.Instance.Response.situation_data.total_point > 0)
                {
                    m_Nation[k].affair.text = parsent[k].ToString() + "%";
                    // The slider uses the exact ratio score / total_point, not the rounded share
                    // shown in the label.
                    m_Nation[k].slider.sliderValue = (float)((float)nationData.score / (float)SingletonBase<SituationMain>.Instance.Response.situation_data.total_point);
                }
                else
                {
                    m_Nation[k].affair.text = "-%";
                    m_Nation[k].slider.sliderValue = 0;
                }

                // Four-nation case: column k's nation also becomes the left icon of column k+1 and
                // the right icon of column k-1. The end columns feed only their one neighbor.
                if (count == 4)
                {
                    TextureLoader.Set(m_Nation[k].icon_main, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    if (k == 0)
                    {
                        TextureLoader.Set(m_Nation[k + 1].icon_left, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    }
                    else if (k == 3)
					{
						TextureLoader.Set(m_Nation[k - 1].icon_right, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    }
                    else
                    {
						TextureLoader.Set(m_Nation[k + 1].icon_left, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
						TextureLoader.Set(m_Nation[k - 1].icon_right, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    }
                }
                else
                {
					TextureLoader.Set(m_Nation[k].icon_main, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    // Two-side case: column 0's nation becomes column 1's left icon, and column
                    // 1's nation becomes column 0's right icon.
                    if (k == 0)
                    {
						TextureLoader.Set(m_Nation[(k + 1) % 2].icon_left, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    }
                    if (k == 1)
                    {
						TextureLoader.Set(m_Nation[(k + 1) % 2].icon_right, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationData.id.ToString() + ".png");
                    }
                }
            }
        }
    }
}
