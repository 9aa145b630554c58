/// <summary>
/// APPEAR and DIE pairs run from 0 to 17, with each APPEAR even; NONE is -1 and MAX is 18.
/// </summary>
public enum ACT_CAM_MOT_ID
{
	NONE = -1,
	MS_ADZ_APPEAR,
	MS_ADZ_DIE,
	MS_APS_APPEAR,
	MS_APS_DIE,
	MS_BGZ_APPEAR,
	MS_BGZ_DIE,
	MS_DST_APPEAR,
	MS_DST_DIE,
	MS_GP2_APPEAR,
	MS_GP2_DIE,
	MS_PRV_APPEAR,
	MS_PRV_DIE,
	MS_PSY_APPEAR,
	MS_PSY_DIE,
	MS_TNX_APPEAR,
	MS_TNX_DIE,
	MS_WZE_APPEAR,
	MS_WZE_DIE,
	MAX
}
