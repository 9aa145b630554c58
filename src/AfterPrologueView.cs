/*
 * Collects the child Animations once, then checks each frame whether any is still playing; IsEnd
 * turns true, and the Procedure stops, on the first frame none is.
 */
using UnityEngine;

public class AfterPrologueView : MonoBehaviour {

	private Animation[] m_Animations;
	private bool m_IsEnd;

	public bool IsEnd {
		get { return m_IsEnd; }
	}

	private Procedure m_Proc = new Procedure();

	void Start () {
		m_Proc.Func = Init;
	}
	
	void Update () {
		m_Proc.Execute ();
	}

	private void Init() {

		m_Animations = GetComponentsInChildren<Animation>();

		if (m_Animations == null) {
			m_IsEnd = true;
			m_Proc.Func = null;
			return;
		}

		m_IsEnd = false;
		m_Proc.Func = Process;
	}

	private void Process() {

		bool end = false;
		foreach (var anmation in m_Animations) {
			if (anmation.isPlaying) {
				end = true;
				break;
			}
		}

		// With an empty animation array nothing is playing, so the first pass ends at once.
		m_IsEnd = end == false;

		if (m_IsEnd) {
			m_Proc.Func = null;
			return;
		}
	}
}
