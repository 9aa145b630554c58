/*
 * Holds the filter id that a filter list row stands for.
 */
using UnityEngine;

public class SocialMapFilterListItem : MonoBehaviour
{
	public int m_FilterId = 0;
	public int FilterId
	{
		get { return m_FilterId; }
		set { m_FilterId = value; }
	}
}
