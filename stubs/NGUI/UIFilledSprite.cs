// Stands in for NGUI 2.x UIFilledSprite (a UISprite drawn partly filled). It keeps the fill amount.
using UnityEngine;

public class UIFilledSprite : UISprite
{
	float m_fill = 1f;

	public float fillAmount
	{
		get { return m_fill; }
		set { m_fill = Mathf.Clamp01(value); }
	}
}
