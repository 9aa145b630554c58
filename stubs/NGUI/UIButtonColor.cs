// Stands in for NGUI 2.x UIButtonColor: the colour of a button's target widget, which UIButton
// tweens over duration to show its state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public float duration = 0.2f;

	protected Color mColor;
	protected bool mStarted = false;

	/// <summary>The colour the target shows in its normal state.</summary>
	public Color defaultColor
	{
		get
		{
			Init();
			return mColor;
		}
		set
		{
			Init();
			mColor = value;
		}
	}

	protected void Init()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		mColor = widget != null ? widget.color : Color.white;
	}

	void Start()
	{
		Init();
	}
}
