/// <summary>
/// Maps each named code to a seven-digit integer constant laid out as 7, a group pair from 01 to
/// 03, an index pair restarting at 01 per group, then 01.
/// </summary>
public class ActplayMsDef
{
	public const int RX_78_2 = 7010101;

	public const int RX_78_1 = 7010201;

	public const int RX_77_2 = 7010301;

	public const int RX_75 = 7010401;

	public const int RGM_79 = 7010501;

	public const int MS_06 = 7010601;

	public const int MS_06S = 7010701;

	public const int MS_06J = 7010801;

	public const int MS_09 = 7010901;

	public const int MSM_07S = 7011001;

	public const int YMS_14 = 7011101;

	public const int MSZ_006 = 7011201;

	public const int AMX_004 = 7011301;

	public const int MSZ_010 = 7011401;

	/// <summary>
	/// Group 02 starts here, so its index restarts: 7,000,000 + 2 × 10,000 + 1 × 100 + 1 = 7020101.
	/// </summary>
	public const int GAT_X105 = 7020101;

	public const int GAT_X303 = 7020201;

	public const int GAT_X103 = 7020301;

	public const int GAT_01 = 7020401;

	public const int ZGMF_1017 = 7020501;

	public const int ZGMF_1017M = 7020601;

	public const int ZGMF_X10A = 7020701;

	public const int ZGMF_X20A = 7020801;

	public const int ZGMF_X19A = 7020901;

	public const int ZGMF_X42S = 7021001;

	public const int GN_001 = 7030101;
}
