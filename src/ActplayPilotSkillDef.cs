/*
 * Declares 150 public integer constants in fifteen blocks of ten, in which every name in a block
 * ends in _01 to _10 and all ten share one value, the seven digits in the name. Block values rise
 * by one, from 9010101 to 9010115. A value therefore identifies its block but never its two-digit
 * suffix, so code that compares these constants sees the ten members of a block as equal.
 */
using UnityEngine;

public class ActplayPilotSkillDef
{
	/// <summary>
	/// All ten names in this block equal 9010101, so PILOT_SKILL_9010101_03 ==
	/// PILOT_SKILL_9010101_07 evaluates to true.
	/// </summary>
	public const int PILOT_SKILL_9010101_01 = 9010101;
	public const int PILOT_SKILL_9010101_02 = 9010101;
	public const int PILOT_SKILL_9010101_03 = 9010101;
	public const int PILOT_SKILL_9010101_04 = 9010101;
	public const int PILOT_SKILL_9010101_05 = 9010101;
	public const int PILOT_SKILL_9010101_06 = 9010101;
	public const int PILOT_SKILL_9010101_07 = 9010101;
	public const int PILOT_SKILL_9010101_08 = 9010101;
	public const int PILOT_SKILL_9010101_09 = 9010101;
	public const int PILOT_SKILL_9010101_10 = 9010101;
	/// <summary>
	/// This block is 9010102, one above the previous block. Subtracting 9010101 from any value
	/// gives a zero-based block index, here 1, running up to 14.
	/// </summary>
	public const int PILOT_SKILL_9010102_01 = 9010102;
	public const int PILOT_SKILL_9010102_02 = 9010102;
	public const int PILOT_SKILL_9010102_03 = 9010102;
	public const int PILOT_SKILL_9010102_04 = 9010102;
	public const int PILOT_SKILL_9010102_05 = 9010102;
	public const int PILOT_SKILL_9010102_06 = 9010102;
	public const int PILOT_SKILL_9010102_07 = 9010102;
	public const int PILOT_SKILL_9010102_08 = 9010102;
	public const int PILOT_SKILL_9010102_09 = 9010102;
	public const int PILOT_SKILL_9010102_10 = 9010102;
	/// <summary>
	/// This block is 9010103. Because the ten names share one value, a switch that uses two of them
	/// as case labels fails to compile with a duplicate case.
	/// </summary>
	public const int PILOT_SKILL_9010103_01 = 9010103;
	public const int PILOT_SKILL_9010103_02 = 9010103;
	public const int PILOT_SKILL_9010103_03 = 9010103;
	public const int PILOT_SKILL_9010103_04 = 9010103;
	public const int PILOT_SKILL_9010103_05 = 9010103;
	public const int PILOT_SKILL_9010103_06 = 9010103;
	public const int PILOT_SKILL_9010103_07 = 9010103;
	public const int PILOT_SKILL_9010103_08 = 9010103;
	public const int PILOT_SKILL_9010103_09 = 9010103;
	public const int PILOT_SKILL_9010103_10 = 9010103;
	/// <summary>
	/// This block is 9010104. If two names from this block are added as Dictionary keys with Add,
	/// the second call throws ArgumentException because the keys are equal.
	/// </summary>
	public const int PILOT_SKILL_9010104_01 = 9010104;
	public const int PILOT_SKILL_9010104_02 = 9010104;
	public const int PILOT_SKILL_9010104_03 = 9010104;
	public const int PILOT_SKILL_9010104_04 = 9010104;
	public const int PILOT_SKILL_9010104_05 = 9010104;
	public const int PILOT_SKILL_9010104_06 = 9010104;
	public const int PILOT_SKILL_9010104_07 = 9010104;
	public const int PILOT_SKILL_9010104_08 = 9010104;
	public const int PILOT_SKILL_9010104_09 = 9010104;
	public const int PILOT_SKILL_9010104_10 = 9010104;
	/// <summary>
	/// This block is 9010105. In a HashSet&lt;int&gt; the ten names of this block collapse to the
	/// single element 9010105.
	/// </summary>
	public const int PILOT_SKILL_9010105_01 = 9010105;
	public const int PILOT_SKILL_9010105_02 = 9010105;
	public const int PILOT_SKILL_9010105_03 = 9010105;
	public const int PILOT_SKILL_9010105_04 = 9010105;
	public const int PILOT_SKILL_9010105_05 = 9010105;
	public const int PILOT_SKILL_9010105_06 = 9010105;
	public const int PILOT_SKILL_9010105_07 = 9010105;
	public const int PILOT_SKILL_9010105_08 = 9010105;
	public const int PILOT_SKILL_9010105_09 = 9010105;
	public const int PILOT_SKILL_9010105_10 = 9010105;
	/// <summary>
	/// This block is 9010106. As const fields, these values are copied into calling code at compile
	/// time, so callers must be rebuilt to see a changed value.
	/// </summary>
	public const int PILOT_SKILL_9010106_01 = 9010106;
	public const int PILOT_SKILL_9010106_02 = 9010106;
	public const int PILOT_SKILL_9010106_03 = 9010106;
	public const int PILOT_SKILL_9010106_04 = 9010106;
	public const int PILOT_SKILL_9010106_05 = 9010106;
	public const int PILOT_SKILL_9010106_06 = 9010106;
	public const int PILOT_SKILL_9010106_07 = 9010106;
	public const int PILOT_SKILL_9010106_08 = 9010106;
	public const int PILOT_SKILL_9010106_09 = 9010106;
	public const int PILOT_SKILL_9010106_10 = 9010106;
	/// <summary>
	/// This block is 9010107. A stored value cannot be mapped back to its suffix, because the
	/// values carry no trace of _01 to _10.
	/// </summary>
	public const int PILOT_SKILL_9010107_01 = 9010107;
	public const int PILOT_SKILL_9010107_02 = 9010107;
	public const int PILOT_SKILL_9010107_03 = 9010107;
	public const int PILOT_SKILL_9010107_04 = 9010107;
	public const int PILOT_SKILL_9010107_05 = 9010107;
	public const int PILOT_SKILL_9010107_06 = 9010107;
	public const int PILOT_SKILL_9010107_07 = 9010107;
	public const int PILOT_SKILL_9010107_08 = 9010107;
	public const int PILOT_SKILL_9010107_09 = 9010107;
	public const int PILOT_SKILL_9010107_10 = 9010107;
	/// <summary>
	/// This block is 9010108, with block index 9010108 − 9010101 = 7, the eighth block.
	/// </summary>
	public const int PILOT_SKILL_9010108_01 = 9010108;
	public const int PILOT_SKILL_9010108_02 = 9010108;
	public const int PILOT_SKILL_9010108_03 = 9010108;
	public const int PILOT_SKILL_9010108_04 = 9010108;
	public const int PILOT_SKILL_9010108_05 = 9010108;
	public const int PILOT_SKILL_9010108_06 = 9010108;
	public const int PILOT_SKILL_9010108_07 = 9010108;
	public const int PILOT_SKILL_9010108_08 = 9010108;
	public const int PILOT_SKILL_9010108_09 = 9010108;
	public const int PILOT_SKILL_9010108_10 = 9010108;
	/// <summary>
	/// This block is 9010109. With every value at or below 9010115, about 238 of them can be summed
	/// before an int overflows.
	/// </summary>
	public const int PILOT_SKILL_9010109_01 = 9010109;
	public const int PILOT_SKILL_9010109_02 = 9010109;
	public const int PILOT_SKILL_9010109_03 = 9010109;
	public const int PILOT_SKILL_9010109_04 = 9010109;
	public const int PILOT_SKILL_9010109_05 = 9010109;
	public const int PILOT_SKILL_9010109_06 = 9010109;
	public const int PILOT_SKILL_9010109_07 = 9010109;
	public const int PILOT_SKILL_9010109_08 = 9010109;
	public const int PILOT_SKILL_9010109_09 = 9010109;
	public const int PILOT_SKILL_9010109_10 = 9010109;
	/// <summary>
	/// This block is 9010110. As in every block, the value is the name with its prefix and
	/// two-digit suffix dropped.
	/// </summary>
	public const int PILOT_SKILL_9010110_01 = 9010110;
	public const int PILOT_SKILL_9010110_02 = 9010110;
	public const int PILOT_SKILL_9010110_03 = 9010110;
	public const int PILOT_SKILL_9010110_04 = 9010110;
	public const int PILOT_SKILL_9010110_05 = 9010110;
	public const int PILOT_SKILL_9010110_06 = 9010110;
	public const int PILOT_SKILL_9010110_07 = 9010110;
	public const int PILOT_SKILL_9010110_08 = 9010110;
	public const int PILOT_SKILL_9010110_09 = 9010110;
	public const int PILOT_SKILL_9010110_10 = 9010110;
	/// <summary>
	/// This block is 9010111, block index 10. Ten names in each of fifteen blocks give 150
	/// constants but only fifteen distinct values.
	/// </summary>
	public const int PILOT_SKILL_9010111_01 = 9010111;
	public const int PILOT_SKILL_9010111_02 = 9010111;
	public const int PILOT_SKILL_9010111_03 = 9010111;
	public const int PILOT_SKILL_9010111_04 = 9010111;
	public const int PILOT_SKILL_9010111_05 = 9010111;
	public const int PILOT_SKILL_9010111_06 = 9010111;
	public const int PILOT_SKILL_9010111_07 = 9010111;
	public const int PILOT_SKILL_9010111_08 = 9010111;
	public const int PILOT_SKILL_9010111_09 = 9010111;
	public const int PILOT_SKILL_9010111_10 = 9010111;
	/// <summary>
	/// This block is 9010112. A lookup table indexed by value minus 9010101 needs fifteen slots, 0
	/// to 14, and this block lands in slot 11.
	/// </summary>
	public const int PILOT_SKILL_9010112_01 = 9010112;
	public const int PILOT_SKILL_9010112_02 = 9010112;
	public const int PILOT_SKILL_9010112_03 = 9010112;
	public const int PILOT_SKILL_9010112_04 = 9010112;
	public const int PILOT_SKILL_9010112_05 = 9010112;
	public const int PILOT_SKILL_9010112_06 = 9010112;
	public const int PILOT_SKILL_9010112_07 = 9010112;
	public const int PILOT_SKILL_9010112_08 = 9010112;
	public const int PILOT_SKILL_9010112_09 = 9010112;
	public const int PILOT_SKILL_9010112_10 = 9010112;
	/// <summary>
	/// This block is 9010113, block index 12. Being public const, these values can be used in
	/// attributes and in other constant expressions.
	/// </summary>
	public const int PILOT_SKILL_9010113_01 = 9010113;
	public const int PILOT_SKILL_9010113_02 = 9010113;
	public const int PILOT_SKILL_9010113_03 = 9010113;
	public const int PILOT_SKILL_9010113_04 = 9010113;
	public const int PILOT_SKILL_9010113_05 = 9010113;
	public const int PILOT_SKILL_9010113_06 = 9010113;
	public const int PILOT_SKILL_9010113_07 = 9010113;
	public const int PILOT_SKILL_9010113_08 = 9010113;
	public const int PILOT_SKILL_9010113_09 = 9010113;
	public const int PILOT_SKILL_9010113_10 = 9010113;
	/// <summary>
	/// This block is 9010114. A stored or logged value shows 9010114 whichever of the ten names set
	/// it.
	/// </summary>
	public const int PILOT_SKILL_9010114_01 = 9010114;
	public const int PILOT_SKILL_9010114_02 = 9010114;
	public const int PILOT_SKILL_9010114_03 = 9010114;
	public const int PILOT_SKILL_9010114_04 = 9010114;
	public const int PILOT_SKILL_9010114_05 = 9010114;
	public const int PILOT_SKILL_9010114_06 = 9010114;
	public const int PILOT_SKILL_9010114_07 = 9010114;
	public const int PILOT_SKILL_9010114_08 = 9010114;
	public const int PILOT_SKILL_9010114_09 = 9010114;
	public const int PILOT_SKILL_9010114_10 = 9010114;
	/// <summary>
	/// This block is 9010115, the highest value and block index 14. No constant in the class is
	/// above it or below 9010101.
	/// </summary>
	public const int PILOT_SKILL_9010115_01 = 9010115;
	public const int PILOT_SKILL_9010115_02 = 9010115;
	public const int PILOT_SKILL_9010115_03 = 9010115;
	public const int PILOT_SKILL_9010115_04 = 9010115;
	public const int PILOT_SKILL_9010115_05 = 9010115;
	public const int PILOT_SKILL_9010115_06 = 9010115;
	public const int PILOT_SKILL_9010115_07 = 9010115;
	public const int PILOT_SKILL_9010115_08 = 9010115;
	public const int PILOT_SKILL_9010115_09 = 9010115;
	public const int PILOT_SKILL_9010115_10 = 9010115;
}
