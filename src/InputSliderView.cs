/*
 * Keeps one integer in step between an optional slider and an optional text input. Setup fixes the
 * range and format, then sends the start value through OnSubmit, which clamps it and moves the
 * slider. A slider drag maps back into the range and rewrites the field.
 */
using UnityEngine;

[AddComponentMenu("Velrenia/Common/InputSliderView")]
public class InputSliderView : MonoBehaviour {
	public UISlider slider;
	public UIInput field;

	private int nowValue;
	private int maxValue;
	private int minValue;
	private string toStrFormat;

	public int Value {
		get { return nowValue; }
	}

	public int MaxValue {
		get { return maxValue; }
	}

	private void OnEnable() {
		if( slider != null ) {
			slider.onValueChange += OnSliderChange;
		}
		if( field != null ) {
			field.onSubmit = OnSubmit;
		}
	}

	/// <summary>
	/// Start is raised to min here. It is clamped to max only inside OnSubmit, which runs only when
	/// both the field and its label are assigned.
	/// </summary>
	public void Setup( int start, int max, int min = 0, string format = "" ) {
		nowValue = start < min ? min : start;
		maxValue = max;
		minValue = min;
		toStrFormat = format;

		if( field != null && field.label != null ) {
			string str = nowValue.ToString( toStrFormat );
			field.label.text = str;
			OnSubmit( str );
		}
	}

	private void OnSliderChange( float val ) {
		// Maps the 0..1 slider value onto the range and truncates it. With min 0, max 10 and val
		// 0.55, (int)5.5 gives 5.
		nowValue = Mathf.Clamp( (int)( val * ( maxValue - minValue ) ) + minValue, minValue, maxValue );
		if( field != null ) {
			string str = nowValue.ToString( toStrFormat );
			field.text = str;
			field.defaultText = str;
		}
	}

	private void OnSubmit( string text ) {
		int val = 0;
		if( int.TryParse( text, out val ) ) {
			int num = Mathf.Clamp( val, minValue, maxValue );
			if( slider != null ) {
				// Avoids dividing by zero when max equals min and the range is empty.
				if( maxValue == minValue ) {
					slider.sliderValue = 0f;
				} else {
					slider.sliderValue = ( num - minValue ) / (float)( maxValue - minValue );
				}
			}
			nowValue = num;
			if( field != null ) {
				string str = nowValue.ToString( toStrFormat );
				field.text = str;
				field.defaultText = str;
			}
		} else {
			if( field != null ) {
				field.text = field.defaultText;
			}
		}
	}
}
