// Stands in for NGUI 2.x UISlider: keeps its value (0..1); a change
// fills or scales the foreground, calls onValueChange and sends functionName to eventReceiver.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}

	public delegate void OnValueChange(float val);

	public Transform foreground;
	public Transform thumb;
	public Direction direction = Direction.Horizontal;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public OnValueChange onValueChange;

	[SerializeField] float rawValue = 1f;

	bool mInitDone = false;
	Vector2 mSize = Vector2.zero;

	public float sliderValue
	{
		get { return rawValue; }
		set { Set(value, false); }
	}

	void Init()
	{
		mInitDone = true;
		if (foreground != null) mSize = foreground.localScale;
	}

	void Set(float input, bool force)
	{
		if (!mInitDone) Init();
		float val = Mathf.Clamp01(input);
		if (val < 0.001f) val = 0f;
		float prev = sliderValue;
		rawValue = val;
		float next = sliderValue;

		if (force || prev != next)
		{
			if (foreground != null)
			{
				UIFilledSprite filled = foreground.GetComponent<UIFilledSprite>();
				if (filled != null)
				{
					filled.fillAmount = next;
				}
				else
				{
					Vector3 scale = new Vector3(mSize.x, mSize.y, foreground.localScale.z);
					if (direction == Direction.Horizontal) scale.x = mSize.x * next;
					else scale.y = mSize.y * next;
					foreground.localScale = scale;
				}
			}

			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, next, SendMessageOptions.DontRequireReceiver);
			}
			if (onValueChange != null) onValueChange(next);
		}
	}

	/// <summary>Applies the value again and reports it, changed or not.</summary>
	public void ForceUpdate()
	{
		Set(rawValue, true);
	}
}
