/*
 * Writes capital, metal and oil amounts into three labels with the N0 format, which adds group
 * separators (1234567 shows as 1,234,567 under an English culture).
 */
using UnityEngine;

public class SimResource : MonoBehaviour
{
	[SerializeField]
	private UILabel m_LabelCapital;
	[SerializeField]
	private UILabel m_LabelMetal;
	[SerializeField]
	private UILabel m_LabelOil;

	public void Set(SSvResourceInfo resource)
	{
		// A null resource leaves all three labels as they were.
		if (resource == null)
		{
			return;
		}
		Set(resource.coin, resource.iron, resource.oil);
	}

	public void Set(int capital, int metal, int oil)
	{
		m_LabelCapital.text = string.Format("{0:N0}", capital);
		m_LabelMetal.text = string.Format("{0:N0}", metal);
		m_LabelOil.text = string.Format("{0:N0}", oil);
	}
}
