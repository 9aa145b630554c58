/*
 * Runs a per-frame Procedure. Init instantiates the after-prologue view inside the
 * "after_prologue" UI group, then WaitEnd polls the view's IsEnd flag and calls
 * TutorialManager.StartScene once it is set.
 */
using UnityEngine;

public class AfterPrologueMain : SingletonBase<AfterPrologueMain> {

	private AfterPrologueView m_View;

	private Procedure m_Proc = new Procedure();

	void Start () {
		m_Proc.Func = Init;
	}
	
	// Update is called once per frame
	void Update () {
		m_Proc.Execute ();
	}

	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup("after_prologue");
	}

	private void Init() {

		UIManager.BeginGroup ("after_prologue");
		m_View = UIManager.Instantiate ("Assets/Resources/Prefabs/Prologue/after_prologue.prefab", "ui").GetComponent<AfterPrologueView> ();
		UIManager.EndGroup ();

		m_Proc.Func = WaitEnd;
	}

	private void WaitEnd() {
		if (m_View.IsEnd) {
			TutorialManager.StartScene();
			// Clearing the step stops the polling, so the tutorial scene is started once.
			m_Proc.Func = null;
		}
	}
}
