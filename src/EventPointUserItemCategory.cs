/*
 * Unity component that shows a category caption and a point caption in two inspector-assigned
 * labels.
 */
using UnityEngine;

public class EventPointUserItemCategory : MonoBehaviour {
	[SerializeField]
	private UILabel m_TxtCategoryLabel;
	[SerializeField]
	private UILabel m_TxtPointLabel;

	/// <summary>
	/// Expects both serialized labels to be assigned before this is called.
	/// </summary>
	public void	Setup(string category_label, string point_label)
	{
		m_TxtCategoryLabel.text = category_label;
		m_TxtPointLabel.text = point_label;
	}
}
