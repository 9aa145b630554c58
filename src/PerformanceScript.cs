/*
 * Maintains an on-screen frame-rate readout that refreshes every half second. Start records the
 * starting time. Each Update counts a frame, and once the interval elapses the readout shows the
 * average rate and the count restarts. Both display flags start false, so no text object exists
 * until a caller sets FPSDisplayFlag or ProfileDisplayFlag. OnDisable clears both flags, which
 * destroys any text objects created.
 */
using UnityEngine;


public class PerformanceScript : MonoBehaviour
{
	bool m_bFPSDisplayFlag;
	bool m_bProfileDisplayFlag;
	/// <summary>
	/// Public, so it can be assigned from outside. When it is set, that object is used as is and no
	/// new one is created.
	/// </summary>
	public GUIText m_cFPS = null;
	GUIText m_cProfile = null;

	double	m_dLastInterval;
	int		m_iFrame;
	double updateInterval = 0.5;
	public bool FPSDisplayFlag {
		get { return m_bFPSDisplayFlag; }
		// Setting a flag to false destroys its object at once; setting it true defers creation to
		// the next interval.
		set {
			m_bFPSDisplayFlag = value;
			if (m_cFPS && !value) {
				DestroyImmediate(m_cFPS.gameObject);
				m_cFPS = null;
			}
		}
	}

	public bool ProfileDisplayFlag {
		get { return m_bProfileDisplayFlag; }
		set {
			m_bProfileDisplayFlag = value;
			if (m_cProfile && !value) {
				DestroyImmediate(m_cProfile.gameObject);
				m_cProfile = null;
			}
		}
	}

	void OnDisable() {
		FPSDisplayFlag = false;
		ProfileDisplayFlag = false;
	}
	
	// Use this for initialization
	void Start () {
		// Anchors the first interval at startup time, so the first readout covers only frames
		// counted since Start.
		m_dLastInterval = Time.realtimeSinceStartup;
		m_iFrame = 0;
	}
	
	// Update is called once per frame
	void Update () {
		ProfileUpdate();
	}
	
	void ProfileUpdate() {
		m_iFrame++;
		
		double	time = Time.realtimeSinceStartup;
		
		if(time > m_dLastInterval + updateInterval)
		{
			//  Displays "fps" counter
			if(FPSDisplayFlag && !m_cFPS)
			{
				GameObject go = new GameObject("FPS Display");
				go.AddComponent("GUIText");
				go.hideFlags = HideFlags.HideAndDontSave;
				go.transform.position = Vector3.zero;
				// The anchor and pixel offset are applied only to text objects created here.
				m_cFPS = go.guiText;
				m_cFPS.anchor = TextAnchor.UpperLeft;
				m_cFPS.pixelOffset = new Vector2(5.0f, 16.0f);
			}
			
			if(m_cFPS) {
				// With 31 frames over 0.52 s this shows about "59.62FPS".
				float	fps = (float)(m_iFrame/(time - m_dLastInterval));
				m_cFPS.text = fps.ToString("f2") + "FPS  ";
				m_cFPS.text += "Heap=";
				m_cFPS.text += "  ";
				m_cFPS.text += "Mono=";
			}
			
			//  Displays "profile" counter
			if(ProfileDisplayFlag && !m_cProfile)
			{
				GameObject go = new GameObject("Profile Display");
				go.AddComponent("GUIText");
				go.hideFlags = HideFlags.HideAndDontSave;
				go.transform.position = Vector3.zero;
				m_cProfile = go.guiText;
				m_cProfile.anchor = TextAnchor.UpperLeft;
				m_cProfile.pixelOffset = new Vector2(240.0f, 240.0f);
			}
			
			// Frames count from the last refresh, so the FPS figure is the rate over one interval.
			m_iFrame = 0;
			
			m_dLastInterval = time;
		}
	}
}
