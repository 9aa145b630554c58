using System;
using System.IO;

/// <summary>
/// One asset of the download list (ABD): its asset path, category and tags, and the size and MD5
/// of its file on the asset server. The file is fetched from ABD.PATCH_SERVER_URL + path and stored
/// at ABD.GetFileLoadPath() + path.
/// </summary>
public class DownloadData
{
	public string path;		// アセットのパス
	public string category;	// カテゴリ
	public string[] tags;	// タグ
	public long size;		// ファイルサイズ
	public string hash;		// MD5 (lower-case hex)

	private bool m_Exists;		// 最新のファイルが保存されている
	private bool m_Loaded;		// ロード済み

	/// <summary>
	/// 最新のファイルが保存済み (as of the last CheckState).
	/// </summary>
	public bool Exists
	{
		get { return m_Exists; }
	}

	/// <summary>
	/// ダウンロードが必要.
	/// </summary>
	public bool NeedDownload
	{
		get { return !m_Exists; }
	}

	/// <summary>
	/// ロード済みで使える.
	/// </summary>
	public bool IsReadyToUse
	{
		get { return m_Loaded; }
	}

	/// <summary>
	/// 保存先のファイル.
	/// </summary>
	public string FilePath
	{
		get { return ABD.GetFileLoadPath() + path; }
	}

	/// <summary>
	/// 保存状態を確認: the stored file counts only with the listed size and MD5.
	/// </summary>
	public void CheckState()
	{
		FileInfo info = new FileInfo(FilePath);
		m_Exists = info.Exists && info.Length == size
			&& string.Compare(BitConverter.ToString(Utility.GetMD5Value(File.ReadAllBytes(FilePath))).Replace("-", ""), hash, StringComparison.OrdinalIgnoreCase) == 0;
	}

	/// <summary>
	/// ロード (the stored file is opened for use).
	/// </summary>
	public void Load()
	{
		m_Loaded = m_Exists;
	}

	/// <summary>
	/// アンロード.
	/// </summary>
	public void Unload()
	{
		m_Loaded = false;
	}
}
