using UnityEngine;

public class ActStageSet : MonoBehaviour
{
	public ACT_MISSION m_mission_id;
	/// <summary>
	/// Floor index into the mission. Debug character swaps clamp it to the mission's floor count.
	/// </summary>
	public int m_kaisou = 0;

	public int[] m_floor_idx;
	public int[] m_placement_idx;

	// Use this for initialization
	public void Start()
	{
	}
	
	// Update is called once per frame
	public void Update()
	{
	}
}
