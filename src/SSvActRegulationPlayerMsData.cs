/*
 * Public integer stats for one entry, plus skill_list, an array of
 * SSvActRegulationPlayerMsSkillData that stays null until assigned. There are no methods.
 */
using UnityEngine;

public class SSvActRegulationPlayerMsData
{
	public int	id;
	public int	level;
	public int	hp;
	public int	sp;
	public int	sp_rcv;
	public int	attack_physics;
	public int	attack_beam;
	public int	defense_physics;
	public int	defense_beam;
	public int	speed;
	public int	hit;
	public int	dodge;
	public int	critical;
	public int	endurance;
	public int	stagger_attack;
	public int	stagger_defense;
	public SSvActRegulationPlayerMsSkillData[]		skill_list = null;
}
