/*
 * Public fields for one player entry. ms stays null until it is assigned an
 * SSvActRegulationPlayerMsData.
 */
using UnityEngine;

public class SSvActRegulationPlayerData
{
	public int	player_no;
	public int	world_id;
	public int	user_id;
	public string	user_name;
	public int	play_count;
	public int	pilot_level;
	public int	nation_id;
	public SSvActRegulationPlayerMsData		ms = null;
}
