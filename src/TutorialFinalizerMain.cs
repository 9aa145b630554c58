/*
 * On awake, it records the replay flag and clears the tutorial finger, guide and sequence, plus
 * the SimMain mask if one exists. Once SceneManager reports done, Update changes scene to "colony"
 * when replaying or to "login_bonus" otherwise.
 */
using System.Collections.Generic;

public class TutorialFinalizerMain : SingletonBase<TutorialFinalizerMain>
{
	private bool m_Replay;

	private bool m_ChangeScene;

	private void Start()
	{
	}

	private void Update()
	{
		if (!m_ChangeScene && SceneManager.IsDone)
		{
			if (m_Replay)
			{
				SceneManager.ChangeScene("colony", SceneManager.Type.Object, true, 0.5f, true, true, false, false, new KeyValuePair<string, object>[0]);
			}
			else
			{
				SceneManager.ChangeScene("login_bonus", SceneManager.Type.Object, false, 0.5f, false, false, false, false, new KeyValuePair<string, object>[0]);
			}
			// Update keeps running after the change, so this flag limits the scene change to a
			// single call.
			m_ChangeScene = true;
		}
	}

	protected override void OnSingletonAwake()
	{
		m_Replay = TutorialManager.IsReplay;
		TutorialManager.RemoveFinger();
		TutorialManager.RemoveGuide();
		TutorialManager.ClearSequence();
		// The mask is cleared only when a SimMain instance exists.
		if (SingletonBase<SimMain>.Instance != null)
		{
			SingletonBase<SimMain>.Instance.UnsetMask(-1L);
		}
	}

	protected override void OnSingletonDestroy()
	{
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	private void SendMessageBack()
	{
	}
}
