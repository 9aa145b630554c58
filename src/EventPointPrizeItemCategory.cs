/*
 * Row header that shows a category label; a null label leaves the text unchanged.
 */
using UnityEngine;

public class EventPointPrizeItemCategory : MonoBehaviour
{
	[SerializeField]
	private UILabel m_TxtLabel;

	public void Setup(string label)
	{
		if (label != null)
		{
			m_TxtLabel.text = label;
		}
	}
}
