/*
 * Fills one ranking row from a ranking entry. Setup shows the left or right half for the given
 * side, writes the entry's name and score into that half, and loads a nation icon named from
 * nation_id. The rank type picks the button's click handler. The entry id is stored as the button
 * parameter, and the handlers read it back to open the profile or alliance scene.
 */
using UnityEngine;

public class SituationList : MonoBehaviour {

	public GameObject m_Left;
	public GameObject m_Right;
	public UILabel m_Rank;
	public UILabel m_PersonName;
	public UILabel m_AllianceName;
	public UILabel m_PersonPoint;
	public UILabel m_AlliancePoint;

	public UIEventListener m_BtnPerson;
	public UIEventListener m_BtnAlliance;
	public UITexture m_TexPersonal;
	public UITexture m_TexAlliance;

    public void Setup(SSvBattleSituationRanking list, SituationAll.SideType side, SituationAll.RankType type)
    {

        // Only the half matching side is activated; the other half's active state is left as it
        // was, so one row set up once per side shows both halves.
        if (side == SituationAll.SideType.LEFT)
        {
			this.m_Left.SetActive (true);

			if (m_TexPersonal != null) {
				TextureLoader.Set(m_TexPersonal, TextureUtil.Path.NATION_ICON, "em_ic_90000" + list.nation_id.ToString() + ".png");
			}

			this.m_PersonName.text = list.name;
			this.m_PersonPoint.text = list.score.ToString();

			// The handler is chosen by rank type, not by side; a type outside these two cases
			// leaves onClick unchanged.
			switch(type)
			{
			case SituationAll.RankType.PERSONAL:
				this.m_BtnPerson.onClick = OnPersonClick;
				break;
			case SituationAll.RankType.ALLIANCE:
				this.m_BtnPerson.onClick = OnAllianceClick;
				break;
			}
			this.m_BtnPerson.parameter = list.id;
        }
        else if (side == SituationAll.SideType.RIGHT)
        {
			this.m_Right.SetActive (true);

			if (m_TexAlliance != null) {
				TextureLoader.Set(m_TexAlliance, TextureUtil.Path.NATION_ICON, "em_ic_90000" + list.nation_id.ToString() + ".png");
			}
			
			this.m_AllianceName.text = list.name;
			this.m_AlliancePoint.text = list.score.ToString();

			switch(type)
			{
			case SituationAll.RankType.PERSONAL:
				this.m_BtnAlliance.onClick = OnPersonClick;
				break;
			case SituationAll.RankType.ALLIANCE:
				this.m_BtnAlliance.onClick = OnAllianceClick;
				break;
			}
			this.m_BtnAlliance.parameter = list.id;
        }
    }

	private void OnPersonClick(GameObject go)
	{
		SystemFunction.DisableEvents(this.gameObject);
		// go is the clicked button; its UIEventListener parameter is the id that Setup stored,
		// passed on as user_id.
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new System.Collections.Generic.KeyValuePair<string, object>("user_id", go.GetComponent<UIEventListener>().parameter));
	}

	private void OnAllianceClick(GameObject go)
	{
		SystemFunction.DisableEvents(this.gameObject);
		// Same path as OnPersonClick, but the stored id is passed as alliance_id to the alliance
		// scene.
		SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new System.Collections.Generic.KeyValuePair<string, object>("alliance_id", go.GetComponent<UIEventListener>().parameter));
	}
}
