/// <summary>
/// Motion clip ids, read as Int16: the index of CActMotionName.s_act_motion_name_tbl. NONE (-1) is no
/// clip; CModelMotion.SetMotion returns on it before the table is read.
/// </summary>
public enum ACT_MOT_ID : short
{
	NONE = -1
}
