/*
 * Waits for both skit 6 and the animation to finish, in either order. Then it changes to
 * "action_top_tutorial".
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialStageController : MonoBehaviour
{
	private bool m_FinishedSkit;

	private bool m_FinishedAnimation;

	private void Update()
	{
		if (m_FinishedSkit && m_FinishedAnimation)
		{
			SceneManager.ChangeScene("action_top_tutorial", SceneManager.Type.Object, false, new KeyValuePair<string, object>[0]);
			// Both flags reset so the scene change does not repeat each frame.
			m_FinishedSkit = false;
			m_FinishedAnimation = false;
		}
	}

	private void StartSkit()
	{
		TutorialManager.PlaySkit(6, delegate
		{
			m_FinishedSkit = true;
		});
	}

	private void FinishedAnimation()
	{
		m_FinishedAnimation = true;
	}
}
