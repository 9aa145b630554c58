/*
 * Overlays a frame-rate readout in a GUIText that it creates on demand. Start disables the
 * component and destroys its GameObject straight away. Because Update is skipped once enabled is
 * false, the profile loop does not run. Disabling also fires OnDisable, which turns both display
 * flags off and destroys any text objects. ChangeMemory is a static helper that other code can
 * call on its own.
 */
using UnityEngine;

public class PerformanceChecker : MonoBehaviour
{	
	bool m_bFPSDisplayFlag = true;
	bool m_bProfileDisplayFlag;
	GUIText m_cFPS = null;
	GUIText m_cProfile = null;

	/// <summary>
	/// Starts at 0, so the first interval is measured from application start.
	/// </summary>
	double	m_dLastInterval = 0;
	int		m_iFrame = 0;

	double updateInterval = 0.5;
    	
	public bool FPSDisplayFlag {
		get { return m_bFPSDisplayFlag; }
		// Turning a flag off destroys its text object immediately. Turning it on creates nothing
		// until the next interval in ProfileUpdate.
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

	void OnDisable()
	{
		FPSDisplayFlag = false;
		ProfileDisplayFlag = false;
	}


	// Use this for initialization
	void Start ()
	{
		enabled = false;
		Destroy(gameObject);
		return;
	}
	
	// Update is called once per frame
	void Update ()
	{
		ProfileUpdate();
	}
	
	/// <summary>
	/// The thresholds use strict greater-than. 1536 gives "1.50KByte", while exactly 1024 stays
	/// "1024Byte". The "F" format gives two decimals in the current culture.
	/// </summary>
	public static string ChangeMemory(uint size)
	{
		string	retStr = string.Empty;

		if(size > 1024*1024*1024)		retStr = retStr + ((float)size/(1024*1024*1024)).ToString("F") + "GByte";
		else if(size > 1024*1024)		retStr = retStr + ((float)size/(1024*1024)).ToString("F") + "MByte";
		else if(size > 1024)			retStr = retStr + ((float)size/(1024)).ToString("F") + "KByte";
		else							retStr = retStr + size + "Byte";

		return retStr;
	}

	void ProfileUpdate()
	{
		m_iFrame++;

		double	time = Time.realtimeSinceStartup;

		// Nothing updates until more than updateInterval seconds have passed since the last
		// refresh.
		if(time > m_dLastInterval + updateInterval)
		{
			//  Displays "fps" counter
			if(FPSDisplayFlag && !m_cFPS)
			{
				GameObject go = new GameObject("FPS Display");
				go.AddComponent("GUIText");
				// HideAndDontSave keeps the created object out of the hierarchy and scene saves,
				// so only the setters or OnDisable remove it.
				go.hideFlags = HideFlags.HideAndDontSave;
				go.transform.position = Vector3.zero;
				go.layer = gameObject.layer;
				m_cFPS = go.guiText;
				m_cFPS.anchor = TextAnchor.UpperLeft;
				m_cFPS.pixelOffset = new Vector2(5.0f, 16.0f);
			}
			
			if(m_cFPS)
			{
				// Frames divided by elapsed seconds; for example, 30 frames over 0.5 s shows
				// "60.00FPS".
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
				go.layer = gameObject.layer;
				m_cProfile = go.guiText;
				m_cProfile.anchor = TextAnchor.UpperLeft;
				m_cProfile.pixelOffset = new Vector2(240.0f, 240.0f);
			}
				
			if(m_cProfile)
			{
				// The frame counter is cleared only when a profile text exists.
				m_iFrame = 0;
			}

			m_dLastInterval = time;
		}
	}

	public static void PrintMemoryPerformance(string text)
	{
	}
}
