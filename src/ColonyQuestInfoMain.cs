/*
 * Opens a skit player on the `overlay` layer and plays the quest-info skit from PlayerContext from
 * scene 0. When playback ends, it removes the `quest_info` scene and then invokes FinishedDelegate
 * if one is set. Destroy closes the player and clears the delegate, so a callback held from an
 * earlier run does not fire again.
 */
using UnityEngine;
using System;

public class ColonyQuestInfoMain : SingletonBase<ColonyQuestInfoMain>
{
	#region Accessor

	public Action FinishedDelegate{ get; set; }

	#endregion

	#region Field

	SkitPlayer m_Player;

	#endregion

	#region SingletonBase
	
	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		m_Player = SkitPlayer.Open("overlay");
		m_Player.DataModel = new SkitDataModel(PlayerContext.questInfo.skit);

		m_Player.PlaySceneAt(0, () =>
		             {
			SceneManager.RemoveScene("quest_info");
			
			if(FinishedDelegate != null)
			{
				FinishedDelegate();
			}
		});
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		if(m_Player != null)
		{
			m_Player.Close();
			m_Player = null;
		}
		
		FinishedDelegate = null;
	}
	#endregion
}
