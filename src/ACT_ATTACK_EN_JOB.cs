/// <summary>
/// Enemy attack jobs, read as Int16. COCO_ORK_001_A1_J1 is 0, the first row that
/// GetActAttackEnJobData falls back to. The table's size comes from its data (ActLoadData), so the
/// upper bound JOB_MAX is the largest Int16 and cuts no row.
/// </summary>
public enum ACT_ATTACK_EN_JOB : short
{
	COCO_ORK_001_A1_J1 = 0,
	JOB_MAX = short.MaxValue
}
