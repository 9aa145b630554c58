/// <summary>
/// Shows a stat buff or debuff as a stat label sprite plus a number, green for the Add and IconAdd
/// kinds and red for every other kind. Initialize picks the sprites, while Start caches the prop
/// animation and, for a debuff, mirrors its vertical offset so the popup moves the other way.
/// </summary>
public class BattleSceneEffectParameter : UnityEngine.MonoBehaviour
{
	public UISprite m_Type;

	public UISprite[] m_NumberArray;

	private bool m_Plus;

	private BattleScenePropAnimation m_Animation;

	private void Start()
	{
		m_Animation = GetComponent<BattleScenePropAnimation>();
		invertY();
	}

	public void Initialize(BattleSceneScript.BuffData data)
	{
		switch (data.Kind)
		{
		case BattleSceneScript.BuffKind.Add:
		case BattleSceneScript.BuffKind.IconAdd:
			m_Plus = true;
			break;
		default:
			m_Plus = false;
			invertY();
			break;
		}
		string empty = string.Empty;
		switch (data.Type)
		{
		case BattleSceneScript.BuffType.ParamAttackShortRange:
			empty = "fgt";
			break;
		case BattleSceneScript.BuffType.ParamAttackLongRange:
			empty = "sht";
			break;
		case BattleSceneScript.BuffType.ParamDefense:
			empty = "def";
			break;
		case BattleSceneScript.BuffType.ParamIntelligence:
			empty = "int";
			break;
		case BattleSceneScript.BuffType.ParamAgility:
			empty = "agi";
			break;
		case BattleSceneScript.BuffType.ParamSiege:
			empty = "sie";
			break;
		default:
			empty = "sie";
			break;
		}
		string text = (!m_Plus) ? "red" : "grn";
		m_Type.spriteName = string.Format("btl_font_{0}_{1}", empty, text);
		string arg = (!m_Plus) ? "red" : "grn";
		// The value is divided by 1000 and printed as a float, so 1500 becomes "1.5" and fills
		// slots 0 to 2 as 5, dot, 1, reading the string from right to left.
		float num = (float)UnityEngine.Mathf.Abs(data.Value) / 1000f;
		string text2 = num.ToString();
		int num2 = UnityEngine.Mathf.Min(text2.Length, m_NumberArray.Length);
		int i;
		for (i = 0; i < num2; i++)
		{
			m_NumberArray[i].gameObject.SetActive(true);
			int index = num2 - i - 1;
			if (text2[index] == '.')
			{
				m_NumberArray[i].spriteName = "btl_font_number_" + arg;
				continue;
			}
			m_NumberArray[i].spriteName = "btl_font_number" + text2[index] + "_" + arg;
		}
		for (; i < m_NumberArray.Length; i++)
		{
			m_NumberArray[i].gameObject.SetActive(false);
		}
	}

	private void invertY()
	{
		// Does nothing until Start has cached the animation, so when Initialize runs before Start
		// the flip happens once, from Start.
		if ((bool)m_Animation && !m_Plus)
		{
			BattleScenePropAnimation battleScenePropAnimation = m_Animation;
			battleScenePropAnimation.OffsetY *= -1f;
			m_Animation.Restart();
		}
	}
}
