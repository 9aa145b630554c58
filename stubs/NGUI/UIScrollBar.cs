// Stands in for NGUI 2.x UIScrollBar: keeps its scroll value and bar size (0..1) and calls onChange
// when either changes.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);
	public delegate void OnDragFinished();

	[SerializeField] UISprite mBG;
	[SerializeField] UISprite mFG;
	[SerializeField] float mScroll = 0f;
	[SerializeField] float mSize = 1f;

	public OnScrollBarChange onChange;
	public OnDragFinished onDragFinished;

	public UISprite foreground { get { return mFG; } set { mFG = value; } }

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mScroll != val)
			{
				mScroll = val;
				if (onChange != null) onChange(this);
			}
		}
	}

	public float barSize
	{
		get { return mSize; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mSize != val)
			{
				mSize = val;
				if (onChange != null) onChange(this);
			}
		}
	}

	/// <summary>Alpha of the bar's sprites.</summary>
	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			if (mBG != null) return mBG.alpha;
			return 0f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
		}
	}

	/// <summary>Reports the current value to onChange.</summary>
	public void ForceUpdate()
	{
		if (onChange != null) onChange(this);
	}
}
