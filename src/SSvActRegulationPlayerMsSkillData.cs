/*
 * Plain record of one skill's id, name and integer attributes, with public fields and no behavior.
 */
using UnityEngine;

public class SSvActRegulationPlayerMsSkillData
{
	public int	id;
	public string	name;
	public int	level;
	public int	effect_level;
	public int	use_sp;
	public int	count;
	public int	num_type;
	public int	effect;
	public int	range_in;
	public int	range_out;
	public int	active;
	public int	type;
	public int	attack_power;
}
