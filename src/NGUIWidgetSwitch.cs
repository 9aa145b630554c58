/*
 * Switches a list of widgets between their enabled and disabled colors and turns a collider on or
 * off with them. SetActive stores the requested state in m_Masked before checking whether the
 * object is active in the hierarchy. OnEnable reapplies that stored state, so a request made while
 * hidden takes effect on the next enable. When enabling, a UIButtonColor on the collider also has
 * its default color updated to match.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("Velrenia/Common/NGUIWidgetSwitch")]
public class NGUIWidgetSwitch : MonoBehaviour
{
	/// <summary>
	/// None means SetActive has never been called, so OnEnable leaves the colors alone. On records
	/// a disabled request and Off records an enabled one.
	/// </summary>
	private enum Masked
	{
		None,
		On,
		Off,
	}

	/// <summary>
	/// マスクフラグ
	/// </summary>
	private Masked	m_Masked	= Masked.None;

	[System.Serializable]
	public class ColoredWidget
	{
		[SerializeField] private UIWidget	_widget;
		[SerializeField] private Color		_enabledColor;
		[SerializeField] private Color		_disabledColor;

		public UIWidget widget
		{
			get { return _widget; }
			// Seeds both colors only on the first assignment, when no widget was set yet.
			// enabledColor copies the widget's color, and disabledColor scales red, green and blue
			// by 0.25 while keeping alpha, so (1, 0.8, 0.4, 1) becomes (0.25, 0.2, 0.1, 1). Later
			// assignments keep the existing colors.
			set
			{
				if ( _widget != value )
				{
					if ( _widget == null )
					{
						enabledColor = value.color;
						Color temp = value.color;
						temp.r *= 0.25f;
						temp.g *= 0.25f;
						temp.b *= 0.25f;
						disabledColor = temp;
					}
					_widget = value;
				}
			}
		}

		public Color enabledColor
		{
			get { return _enabledColor; }
			set { _enabledColor = value; }
		}

		public Color disabledColor
		{
			get { return _disabledColor; }
			set { _disabledColor = value; }
		}
	}

	[SerializeField]
	private List<ColoredWidget>	m_Widgets	= new List<ColoredWidget>();

	[SerializeField]
	private BoxCollider			m_Collider;

	public List<ColoredWidget>	Widgets
	{
		get { return m_Widgets; }
		set { m_Widgets = value; }
	}

	public BoxCollider	Collider
	{
		get { return m_Collider; }
		set { m_Collider = value; }
	}
	/// <summary>
	/// 有効にされたときに呼ばれます
	/// </summary>
	private void OnEnable()
	{
		// Reapplies whatever SetActive last recorded, which covers calls made while the object was
		// inactive.
		if ( m_Masked == Masked.On )
		{
			SetActive(false);
		}
		else if ( m_Masked == Masked.Off )
		{
			SetActive(true);
		}
	}

	/// <summary>
	/// 無効にされたときに呼ばれます
	/// </summary>
	private void OnDisable()
	{
	}

	/// <summary>
	/// 状態の変更を行います
	/// </summary>
	public void SetActive( bool tf )
	{
		if ( tf == true )
		{
			m_Masked = Masked.Off;
		}
		else
		{
			m_Masked = Masked.On;
		}

		// The state was stored first, so an inactive object still picks it up later in OnEnable.
		if ( gameObject.activeInHierarchy == false )
		{
			return;
		}

		// 有効
		if ( tf == true )
		{
			foreach ( NGUIWidgetSwitch.ColoredWidget cw in m_Widgets )
			{
				if ( cw.widget == null )
				{
					continue;
				}
				cw.widget.color = cw.enabledColor;
			}
			if ( m_Collider != null )
			{
				m_Collider.enabled = true;
				// Only a UIButtonColor whose tweenTarget is one of the listed widgets gets its
				// defaultColor updated, so its tweens return to the enabled color. The first match
				// ends the search.
				UIButtonColor button = m_Collider.GetComponent<UIButtonColor>();
				if ( button != null )
				{
					foreach ( NGUIWidgetSwitch.ColoredWidget cw in m_Widgets )
					{
						if ( cw.widget == null )
						{
							continue;
						}
						if ( button.tweenTarget != cw.widget.gameObject )
						{
							continue;
						}
						button.defaultColor = cw.enabledColor;
						break;
					}
				}
			}
		}
		// 無効
		else
		{
			foreach ( NGUIWidgetSwitch.ColoredWidget cw in m_Widgets )
			{
				if ( cw.widget == null )
				{
					continue;
				}
				cw.widget.color = cw.disabledColor;
			}
			if ( m_Collider != null )
			{
				// When disabling, the button's defaultColor is left as it is; only the widget
				// colors and the collider change.
				m_Collider.enabled = false;
			}
		}
	}
}
