/*
 * Spawns the raid event button under a given parent and shows a badge with a stack count on it.
 */
using UnityEngine;

public class PassiveRaidEventIcon : MonoBehaviour
{
	[SerializeField]
	private GameObject m_StatusObject;

	[SerializeField]
	private UILabel m_LabelNum;

	private int m_StackNum;

	private void OnDestroy()
	{
		m_StatusObject = null;
		m_LabelNum = null;
	}

	public static GameObject Create(int stack_num, Transform root)
	{
		GameObject gameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_12_passive_event_raid.prefab", root);
		gameObject.GetComponent<PassiveRaidEventIcon>().Set(stack_num);
		return gameObject;
	}

	public void Set(int stack_num)
	{
		m_StackNum = stack_num;
		// The badge shows only for a positive count; 0 or less hides it.
		if (0 < m_StackNum)
		{
			m_StatusObject.SetActive(true);
			m_LabelNum.text = m_StackNum.ToString();
		}
		else
		{
			m_StatusObject.SetActive(false);
		}
	}
}
