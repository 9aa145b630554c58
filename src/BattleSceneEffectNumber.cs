/// <summary>
/// Shows a non-negative integer as a row of digit sprites, with the ones digit in the first array
/// slot, and keeps the raw value for Get.
/// </summary>
public class BattleSceneEffectNumber : UnityEngine.MonoBehaviour
{
	public UISprite[] m_NumberArray;

	private int m_Value;

	public int Get()
	{
		return m_Value;
	}

	public void Set(int value)
	{
		set(value, "blk");
	}

	public void Set(bool damage, int value)
	{
		// A negative amount flips damage to healing or back, so -50 with damage true shows 50 in
		// green.
		if (value < 0)
		{
			damage = !damage;
			value = UnityEngine.Mathf.Abs(value);
		}
		string color = (!damage) ? "grn" : "red";
		set(value, color);
	}

	public void Clear()
	{
	}

	private void set(int value, string color)
	{
		m_Value = value;
		string text = value.ToString();
		int num = UnityEngine.Mathf.Min(text.Length, m_NumberArray.Length);
		int i;
		for (i = 0; i < num; i++)
		{
			m_NumberArray[i].gameObject.SetActive(true);
			int index = num - i - 1;
			int num2 = int.Parse(text[index].ToString());
			m_NumberArray[i].spriteName = string.Format("btl_font_number{0}_{1}", num2, color);
		}
		for (; i < m_NumberArray.Length; i++)
		{
			m_NumberArray[i].gameObject.SetActive(false);
		}
	}
}
