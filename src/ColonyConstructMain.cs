/*
 * Creates the construct window when the singleton wakes and asks SceneManager to remove
 * "colony_construct" once the window calls back. Destroying the singleton clears the window's UI
 * group.
 */
using UnityEngine;

public class ColonyConstructMain : SingletonBase<ColonyConstructMain>
{
	[SerializeField]
	private int m_PanelDepth;

	private ColonyWindowConstruct m_Window;

	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
	
	protected override void OnSingletonAwake()
	{
		// The window is created between BeginGroup and EndGroup so that
		// ClearGroup("construct_window") in OnSingletonDestroy can remove it by name.
		UIManager.BeginGroup("construct_window");

		this.m_Window = UIManager.Instantiate(
			ColonyDef.GetPath(ColonyDef.Path.WinUniqCnst) + "main.prefab",
			"ui", UIAnchor.Side.Center, null, null, m_PanelDepth
		).GetComponent<ColonyWindowConstruct>();
		this.m_Window.FinishedDelegate = Finished;

		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("construct_window");

		m_Window = null;
	}

	private void Finished()
	{
		SceneManager.RemoveScene("colony_construct");
	}
}
