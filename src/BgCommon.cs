/*
 * Sets up the shared background panel. Create reuses the existing BgCommon singleton or
 * instantiates the prefab into the ui_back layer. It then hides the m_ObjHiden objects on low
 * quality, sizes the button plate for one to four buttons, loads the nation icon and sets the
 * title. The static properties give other screens the title, icon and button transforms of the
 * single instance.
 */
using UnityEngine;

public class BgCommon : SingletonBase<BgCommon>
{
	public enum ButtonNumDef
	{
		ONE = 1,
		TWO,
		THREE,
		FOUR
	}

	/// <summary>
	/// Objects that Create turns off when OptionContext.IsQualityLow is true.
	/// </summary>
	[SerializeField]
	private GameObject[] m_ObjHiden;

	[SerializeField]
	private UILabel m_TxtTitle;

	[SerializeField]
	private Transform m_TrsButtonPlate;

	[SerializeField]
	private Transform m_TrsButtonGradation;

	[SerializeField]
	private Transform m_TrsButton1st;

	[SerializeField]
	private Transform m_TrsButton2nd;

	[SerializeField]
	private Transform m_TrsButton3rd;

	[SerializeField]
	private Transform m_TrsButton4th;

	[SerializeField]
	private UITexture m_TextureBgIcon;

	/// <summary>
	/// Unity serializes these public fields, so the widths can be tuned per prefab; ButtonNum
	/// writes them to the plate's x scale and the gradation's y scale.
	/// </summary>
	public float m_1btnWidth = 473f;

	public float m_2btnWidth = 607f;

	public float m_3btnWidth = 767f;

	public float m_4btnWidth = 933f;

	public static UILabel title
	{
		get
		{
			return BgCommon.Instance.m_TxtTitle;
		}
	}

	public static Transform Trs1stBtn
	{
		get
		{
			return BgCommon.Instance.m_TrsButton1st;
		}
	}

	public static Transform Trs2ndBtn
	{
		get
		{
			return BgCommon.Instance.m_TrsButton2nd;
		}
	}

	public static Transform Trs3rdBtn
	{
		get
		{
			return BgCommon.Instance.m_TrsButton3rd;
		}
	}

	public static Transform Trs4thBtn
	{
		get
		{
			return BgCommon.Instance.m_TrsButton4th;
		}
	}

	public static UITexture TextureBgIcon
	{
		get
		{
			return BgCommon.Instance.m_TextureBgIcon;
		}
	}

	/// <summary>
	/// Copies both current scales, replaces one axis in each, and writes both back; a value outside
	/// ONE to FOUR leaves both scales unchanged.
	/// </summary>
	public static void ButtonNum(ButtonNumDef num)
	{
		Vector3 localScale = BgCommon.Instance.m_TrsButtonPlate.localScale;
		Vector3 localScale2 = BgCommon.Instance.m_TrsButtonGradation.localScale;
		switch (num)
		{
		case ButtonNumDef.ONE:
			localScale.x = BgCommon.Instance.m_1btnWidth;
			localScale2.y = BgCommon.Instance.m_1btnWidth;
			break;
		case ButtonNumDef.TWO:
			localScale.x = BgCommon.Instance.m_2btnWidth;
			localScale2.y = BgCommon.Instance.m_2btnWidth;
			break;
		case ButtonNumDef.THREE:
			localScale.x = BgCommon.Instance.m_3btnWidth;
			localScale2.y = BgCommon.Instance.m_3btnWidth;
			break;
		case ButtonNumDef.FOUR:
			localScale.x = BgCommon.Instance.m_4btnWidth;
			localScale2.y = BgCommon.Instance.m_4btnWidth;
			break;
		}
		BgCommon.Instance.m_TrsButtonPlate.localScale = localScale;
		BgCommon.Instance.m_TrsButtonGradation.localScale = localScale2;
	}

	/// <summary>
	/// The overloads chain down with defaults: three buttons, no title, the bg_common prefab and
	/// buttonOption true.
	/// </summary>
	public static GameObject Create()
	{
		return BgCommon.Create(ButtonNumDef.THREE);
	}

	public static GameObject Create(ButtonNumDef num)
	{
		return BgCommon.Create(num, null);
	}

	public static GameObject Create(ButtonNumDef num, string title)
	{
		return BgCommon.Create("Assets/Resources/Prefabs/Common/bg_common.prefab", num, title, true);
	}

	public static GameObject Create(string path, ButtonNumDef num, string title = null, bool buttonOption = true)
	{
		GameObject gameObject;
		// A second call returns the existing instance's object, so path is used only the first
		// time.
		if (BgCommon.Instance != null)
		{
			gameObject = BgCommon.Instance.gameObject;
		}
		else
		{
			gameObject = UIManager.InstantiatePanel(path, "ui_back");
		}
		if (OptionContext.IsQualityLow)
		{
			GameObject[] objHiden = BgCommon.Instance.m_ObjHiden;
			for (int i = 0; i < objHiden.Length; i++)
			{
				GameObject gameObject2 = objHiden[i];
				gameObject2.SetActive(false);
			}
		}
		// With buttonOption false, the plate keeps its prefab widths.
		if (buttonOption)
		{
			BgCommon.ButtonNum(num);
		}
		if (BgCommon.TextureBgIcon != null)
		{
			// The file name is "l90000" followed by the nation id, so nation 3 gives l900003.png.
			TextureLoader.Set(BgCommon.TextureBgIcon, TextureUtil.Path.NATION_L_ICON, "l90000" + PlayerContext.nationID + ".png");
		}
		// A null title keeps the label's current text; an empty string clears it.
		if (title != null)
		{
			BgCommon component = gameObject.GetComponent<BgCommon>();
			component.m_TxtTitle.text = title;
		}
		return gameObject;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
	}
}
