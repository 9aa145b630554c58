/*
 * Slides a window in on creation and out on request with one TweenPosition, tracking the phase in
 * m_slideState. The tween reports completion by calling SlideInFinished or SlideOutFinished by
 * name on this object. Only a fully displayed window can start sliding out.
 */
using UnityEngine;

public class SlideWindowControl : MonoBehaviour {
	public TweenPosition m_tweener;

	private STATE m_slideState;
	private System.Action m_SlideOutFinishCallback;

	public enum STATE
	{
		kHIDDEN = 0,  // 隠れている
		kDISPLAY,     // 表示している
		kSLIDE_IN,    // スライド中(表示)
		kSLIDE_OUT,   // スライド中(HIDDEN)
	}

	void Awake ()
	{
		if (m_tweener != null) {
			m_tweener.eventReceiver = gameObject;
			// The method is named by string, so renaming SlideInFinished breaks the move to
			// kDISPLAY.
			m_tweener.callWhenFinished = "SlideInFinished";
			m_slideState = STATE.kSLIDE_IN;
		}
		else {
			m_slideState = STATE.kDISPLAY;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy ()
	{
	}

	public void RequestSlideOut(System.Action finishCallback)
	{
		// Requests in any other state, including mid slide-in, are ignored, and their callback is
		// never stored or called.
		if (m_slideState == STATE.kDISPLAY) {
			m_SlideOutFinishCallback = finishCallback;

			if (m_tweener != null) {
				Vector3 from = m_tweener.from;
				Vector3 to = m_tweener.to;

				// Swapping reverses the tween. For example, an in-slide from (0,-100) to (0,0)
				// becomes an out-slide from (0,0) to (0,-100), and the values stay swapped
				// afterwards.
				m_tweener.from = to;
				m_tweener.to = from;

				m_tweener.Reset();
				m_tweener.enabled = true;
				m_tweener.eventReceiver = gameObject;
				m_tweener.callWhenFinished = "SlideOutFinished";

				m_slideState = STATE.kSLIDE_OUT;
			}
			else {
				m_slideState = STATE.kHIDDEN;
				if (m_SlideOutFinishCallback != null) {
					m_SlideOutFinishCallback();
				}
			}
		}
	}

	void SlideInFinished()
	{
		m_slideState = STATE.kDISPLAY;
	}

	void SlideOutFinished ()
	{
		m_slideState = STATE.kHIDDEN;
		if (m_SlideOutFinishCallback != null) {
			m_SlideOutFinishCallback();
		}
	}
}
