/// <summary>
/// Holds fixed build identifiers as static strings; BundleInfo returns BUILD_REVISION and
/// BUILD_BRANCH from here.
/// </summary>
public class BuildTime
{
	public static readonly string BUILD_TIME = "2014/11/27 03:13:36";	///<	ビルド時刻
	public static readonly string BUILD_VERSION = "2.0.0";	///<	ビルドバージョン
	public static readonly string BUILD_REVISION = "29493";	///<	ビルドリビジョン番号
	public static readonly string BUILD_BRANCH = "branches/rom_ver200";	///<	ビルドしたブランチ
}
