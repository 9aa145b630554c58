/// <summary>
/// Holds one shared static table of main-camera motion clip names, looked up by index.
/// </summary>
public class CActCamMotionName
{
	/// <summary>
	/// Entries come in pairs for each code, appear then die, so index 2n is an appear clip and 2n+1
	/// is its matching die clip.
	/// </summary>
	public static string[] s_act_cam_motion_name_tbl = new string[]
	{
		"ActMainCamera@ms_adz_appear",
		"ActMainCamera@ms_adz_die",
		"ActMainCamera@ms_aps_appear",
		"ActMainCamera@ms_aps_die",
		"ActMainCamera@ms_bgz_appear",
		"ActMainCamera@ms_bgz_die",
		"ActMainCamera@ms_dst_appear",
		"ActMainCamera@ms_dst_die",
		"ActMainCamera@ms_gp2_appear",
		"ActMainCamera@ms_gp2_die",
		"ActMainCamera@ms_prv_appear",
		"ActMainCamera@ms_prv_die",
		"ActMainCamera@ms_psy_appear",
		"ActMainCamera@ms_psy_die",
		"ActMainCamera@ms_tnx_appear",
		"ActMainCamera@ms_tnx_die",
		"ActMainCamera@ms_wze_appear",
		"ActMainCamera@ms_wze_die",
	};
}
