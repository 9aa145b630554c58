using UnityEngine;

public class SupporterSkillDetailView : MonoBehaviour {
	/// <summary>
	/// コマンド名
	/// </summary>
	public UILabel m_CommandName;
	
	/// <summary>
	/// コマンド解説
	/// </summary>
	public UILabel m_CommandDescription;
	
	/// <summary>
	/// 発動率
	/// </summary>
	public UILabel m_CommandRate;
	
	public void Initialize(SSvSupporterSkill skill) {
		var matchData = DataContext.GetSupporterSkillBaseData(skill.id);

		// コマンド名の設定
		m_CommandName.text = matchData.name;
		
		// コマンド解説の設定
		m_CommandDescription.text = matchData.desc;
		
		// 発動率の設定
		m_CommandRate.text = (skill.rate + "%").ToString();
	}
}
