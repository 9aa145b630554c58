/// <summary>
/// Enemy attack jobs, read as Int16. COCO_ORK_001_A1_J1 is 0, the first row that
/// GetActAttackEnJobData falls back to; JOB_MAX is the upper bound.
/// </summary>
public enum ACT_ATTACK_EN_JOB : short
{
	COCO_ORK_001_A1_J1 = 0,
	JOB_MAX
}
