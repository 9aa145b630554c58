/*
 * Holds three integers, floor, rank and num, as public fields with no logic.
 */
using UnityEngine;

public class SSvActTreasureBox
{
	public int	floor;
	public int	rank;
	public int	num;
}
