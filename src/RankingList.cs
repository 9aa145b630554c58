/*
 * Drives one row of the ranking list, filled either from a personal entry or an alliance entry.
 * Setup writes the name, rank and score labels and the icon, and colours the name button red for
 * the player's own row or alliance and green otherwise. In friend mode it swaps the nation icon
 * for a team icon and shows a friend button whose handler and parameter depend on the friend
 * request state. Click handlers disable this row's events and then change scene, reading back the
 * parameter that Setup stored on the clicked listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingList : MonoBehaviour {
	public UILabel m_Number;
	public UILabel m_TotalPoint;
	public UILabel m_AttackPoint;
	public UILabel m_DefensePoint;
	public UILabel m_DefeadPoint;
	public UITexture m_Nation;
	
	public UIEventListener m_NameButton;
	public GameObject m_Panel;
		
	public UIEventListener m_BtnFriend;
	public UILabel m_TxtFriend;
	public GameObject m_IconFriend;
	
	/// <summary>
	/// Set by whichever Setup ran last; OnClickName uses it to choose between the profile and
	/// alliance scenes.
	/// </summary>
	private bool m_isPersonal;
	
	public void Setup(SSvRankingPersonal res)
	{
		// Non-friend mode: the nation icon and total score are shown and the friend button is
		// hidden, unless the row is the player's own.
		Setup(res, 0, false, false);
	}
	
	public void Setup(SSvRankingPersonal res, int join_side, bool friend, bool enable_flg)
	{
		m_isPersonal = true;
		
		m_Panel.SetActive(true);
		
		m_NameButton.GetComponentInChildren<UILabel>().text = res.user_name;
		
		m_NameButton.parameter = res.user_key;
		m_NameButton.onClick = OnClickName;
		
		m_TotalPoint.text = res.total_score.ToString();
		m_Number.text = res.rank.ToString();
		m_AttackPoint.text = res.attack_score.ToString();
		m_DefensePoint.text = res.defense_score.ToString();
		m_DefeadPoint.text = res.defeat_score.ToString();
		
		if (friend) {
			// Team 1 means the same side as join_side, otherwise team 2; for example team_num 2
			// gives "tm_ic_100000002.png".
			int team_num = ((join_side == res.side) ? 1 : 2);
			TextureLoader.Set(m_Nation, TextureUtil.Path.TEAM_ICON, "tm_ic_10000000" + team_num + ".png");
		} else {
			// The nation key is appended as is; nation_key 3 gives "em_ic_900003.png".
			TextureLoader.Set(m_Nation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.nation_key + ".png");
		}
		
		if(res.user_key == PlayerContext.userID)
		{
			m_NameButton.GetComponentInChildren<UISprite>().spriteName = "btn_l_red";
			
			// The total score is hidden in friend mode for every row, including the player's own.
			m_TotalPoint.gameObject.SetActive(!friend);
			m_BtnFriend.gameObject.SetActive(false);
			
			if(!friend) m_TotalPoint.text = res.total_score.ToString();
		}
		else
		{
			m_NameButton.GetComponentInChildren<UISprite>().spriteName = "btn_l_green";
			
			m_TotalPoint.gameObject.SetActive(!friend);
			
			if (friend) {
				
				// When friend is true but enable_flg is false, the friend button's visibility is
				// not touched and keeps whatever state the reused row had before.
				if (enable_flg) {
					
					m_BtnFriend.gameObject.SetActive(true);
				
					switch(res.frield_req_state) {
					// State 0 stores user_key as the parameter because OnClickFriend_Apply casts
					// it to int. States 1 to 3 store account_id as a string because their handlers
					// cast to string, so a parameter and its handler must be changed together. Any
					// other value leaves the button's handler and text as they were.
					case 0:
						m_IconFriend.SetActive(true);
						m_TxtFriend.text = string.Empty;
						m_BtnFriend.parameter = res.user_key;
						m_BtnFriend.onClick = OnClickFriend_Apply;
						break;
					case 1:
						m_IconFriend.SetActive(false);
						m_BtnFriend.parameter = res.account_id.ToString();
						m_BtnFriend.onClick = OnClickFriend_AppliedFromMe;
						m_TxtFriend.text = Localization.Localize("PROFILE_APPLIED_FROM_ME");
						break;
					case 2:
						m_IconFriend.SetActive(false);
						m_BtnFriend.parameter = res.account_id.ToString();
						m_BtnFriend.onClick = OnClickFriend_AppliedFromOther;
						m_TxtFriend.text = Localization.Localize("PROFILE_APPLIED_FROM_OTHER");
						break;
					case 3:
						m_IconFriend.SetActive(false);
						m_BtnFriend.parameter = res.account_id.ToString();
						m_BtnFriend.onClick = OnClickFriend_Friends;
						m_TxtFriend.text = Localization.Localize("PROFILE_FRIEND");
						break;
					}
				}
			} else {
				m_BtnFriend.gameObject.SetActive(false);
				m_TotalPoint.text = res.total_score.ToString();
			}
		}
		
		SetRankingNumber(res.rank);
	}
	
	public void Setup(SSvRankingAlliance res)
	{
		m_isPersonal = false;
		
		m_Panel.SetActive(true);
		
		m_NameButton.GetComponentInChildren<UILabel>().text = res.name;
		
		// The alliance key goes into the same parameter slot that holds user_key for personal
		// rows; OnClickName passes it on as alliance_id.
		m_NameButton.parameter = res.key;
		m_NameButton.onClick = OnClickName;
		
		m_TotalPoint.text = res.total_score.ToString();
		m_Number.text = res.rank.ToString();				
		m_TotalPoint.text = res.total_score.ToString();	
		m_AttackPoint.text = res.attack_score.ToString();
		m_DefensePoint.text = res.defense_score.ToString();
		m_DefeadPoint.text = res.defeat_score.ToString();
		
		TextureLoader.Set(m_Nation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.nation_key + ".png");
		
		// The player's own alliance is marked with the red button style, matching the own-user
		// check in the personal Setup.
		if (res.key == PlayerContext.resource.alliance_id) {
			m_NameButton.GetComponentInChildren<UISprite>().spriteName = "btn_l_red";
		} else {
			m_NameButton.GetComponentInChildren<UISprite>().spriteName = "btn_l_green";
		}
		
		if (res.nation_key == PlayerContext.nationID)  {
			if (SituationMain.Instance != null || RankingMain.Instance != null) {
				TextureLoader.Set(m_Nation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.nation_key + ".png");
			}
		} else {				
			if (SituationMain.Instance != null || RankingMain.Instance != null) {
				TextureLoader.Set(m_Nation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.nation_key + ".png");
			}
		}
		
		SetRankingNumber(res.rank);
	}
	
	private void OnClickName(GameObject go)
	{
		// Events on the whole row are disabled before the scene changes, so repeated clicks do not
		// start a second scene change.
		SystemFunction.DisableEvents(gameObject);
	
		if (m_isPersonal) {
			object user_id = go.GetComponent<UIEventListener>().parameter;
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("user_id", user_id) });
		} else {
			object alliance_id = go.GetComponent<UIEventListener>().parameter;
			SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object>[] { new KeyValuePair<string, object>("alliance_id", alliance_id) });
		}
	}
	
	private void SetRankingNumber(int rank)
	{
		// Keeps the current z scale; only x and y are replaced.
		Vector3 vec = m_Number.transform.localScale;
	
		// Sizes the rank text by its digit count: rank 7 has 1 digit and gives 32, rank 1234 has 4
		// digits and gives 24, and 9 or more digits fall to 14. A negative rank counts its minus
		// sign, so -5 is treated as 2 digits.
		switch(rank.ToString().Length) {
		case 1: vec.x = 32; vec.y = 32; break;
		case 2: vec.x = 28; vec.y = 28; break;
		case 3: vec.x = 24; vec.y = 24; break;
		case 4: vec.x = 24; vec.y = 24; break;
		case 5: vec.x = 24; vec.y = 24; break;
		case 6: vec.x = 20; vec.y = 20; break;
		case 7: vec.x = 18; vec.y = 18; break;
		case 8: vec.x = 16; vec.y = 16; break;
		default:vec.x = 14; vec.y = 14; break;
		}		
		
		m_Number.transform.localScale = vec;
	}
	
	// 申請する
	private void OnClickFriend_Apply(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
					
		KeyValuePair<string, object>[] par = new KeyValuePair<string, object>[]
		{
			new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Apply),
			new KeyValuePair<string, object>("apply_user_id", (int)go.GetComponent<UIEventListener>().parameter),
		};
		
		SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, par);
	}
	
	// 申請中
	private void OnClickFriend_AppliedFromMe(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
			
		KeyValuePair<string, object>[] par = new KeyValuePair<string, object>[]
		{
			new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Apply),
			new KeyValuePair<string, object>("focus_account_id", (string)go.GetComponent<UIEventListener>().parameter),
		};
		
		SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, par);
	}
	
	// 申請元
	private void OnClickFriend_AppliedFromOther(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
			
		KeyValuePair<string, object>[] par = new KeyValuePair<string, object>[]
		{
			new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Notifications),
			new KeyValuePair<string, object>("focus_account_id", (string)go.GetComponent<UIEventListener>().parameter),
		};
		
		SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, par);
	}
	
	// お友達
	private void OnClickFriend_Friends(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
		KeyValuePair<string, object>[] par = new KeyValuePair<string, object>[]
		{
			new KeyValuePair<string, object>("friend_tab", FriendDef.FriendTab.Friends),
			new KeyValuePair<string, object>("focus_account_id", (string)go.GetComponent<UIEventListener>().parameter),
		};
		SceneManager.ChangeScene("friend", SceneManager.Type.Object, true, par);
	}
}
