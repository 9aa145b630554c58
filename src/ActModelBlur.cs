/*
 * Holds blur settings set in the inspector for a model, and on Awake caps the blur count at three,
 * or turns blur off at low quality.
 */
using UnityEngine;

[AddComponentMenu("Velrenia/System/ModelBlur")]
public class ActModelBlur : MonoBehaviour {

	public int	m_BlurNum;
	public Color m_BlurColor = new Color (0.0f, 0.0f, 0.0f);
	public Color m_BlurHiColor = new Color (0.0f, 0.0f, 0.0f);
	public Color m_BlurOutColor = new Color (0.0f, 0.0f, 0.0f);
	public bool m_EnableColorTimer = false;
	public float m_ColorTime = 10.0f;

	void Awake(){
		if (m_BlurNum > 3) {
			m_BlurNum = 3;
		}
		// This runs after the cap, so low quality always wins: a count of 5 becomes 3, then 0.
		if (OptionContext.IsQualityLow) {
			m_BlurNum = 0;
		}
	}

	void OnDestroy () {
	
	}
	
}
