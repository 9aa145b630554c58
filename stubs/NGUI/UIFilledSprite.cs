// Stands in for NGUI 2.x UIFilledSprite (a UISprite drawn partly filled). It keeps the fill amount.
using UnityEngine;

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
