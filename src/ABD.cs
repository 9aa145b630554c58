using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アセットバンドルのダウンロードリスト (AssetBundleData reads it from the asset server the server
/// named, NetworkContext.assetURL): every DownloadData, found by asset path, by directory, by
/// category and by tag, and the list's version.
/// </summary>
public static class ABD
{
	/// <summary>
	/// A DownloadData list for each key; a key the list does not name gives an empty list.
	/// </summary>
	public class DataDictionary : Dictionary<string, List<DownloadData>>
	{
		public new List<DownloadData> this[string key]
		{
			get
			{
				List<DownloadData> list;
				if (TryGetValue(key, out list))
				{
					return list;
				}
				return new List<DownloadData>();
			}
		}

		public void Add(string key, DownloadData data)
		{
			List<DownloadData> list;
			if (TryGetValue(key, out list) == false)
			{
				list = new List<DownloadData>();
				base[key] = list;
			}
			list.Add(data);
		}
	}

	/// <summary>
	/// ダウンロードリストのファイル名 (on the asset server).
	/// </summary>
	public const string DOWNLOAD_TEXT_FILE = "download_data.txt";

	/// <summary>
	/// アセットサーバー: the address the server gave.
	/// </summary>
	public static string PATCH_SERVER_URL
	{
		get { return NetworkContext.assetURL; }
	}

	/// <summary>
	/// リストのバージョン.
	/// </summary>
	public static int MajorVer;
	public static int MinorVer;
	public static int RevisionVer;

	public static List<DownloadData> Data = new List<DownloadData>();
	public static DataDictionary DirectoryDictionary = new DataDictionary();
	public static DataDictionary CategoryDictionary = new DataDictionary();
	public static DataDictionary TagDictionary = new DataDictionary();
	private static Dictionary<string, DownloadData> s_PathDictionary = new Dictionary<string, DownloadData>();

	/// <summary>
	/// パスのデータ. Null when the list does not have it.
	/// </summary>
	public static DownloadData GetDataFullPath(string path)
	{
		DownloadData data;
		if (path != null && s_PathDictionary.TryGetValue(path, out data))
		{
			return data;
		}
		return null;
	}

	/// <summary>
	/// ダウンロードしたファイルの保存先 (ends with '/'; a file is stored under its asset path).
	/// </summary>
	public static string GetFileLoadPath()
	{
		return Application.persistentDataPath + "/AssetBundle/";
	}

	/// <summary>
	/// リストを空に.
	/// </summary>
	public static void Clear()
	{
		MajorVer = 0;
		MinorVer = 0;
		RevisionVer = 0;
		Data.Clear();
		DirectoryDictionary.Clear();
		CategoryDictionary.Clear();
		TagDictionary.Clear();
		s_PathDictionary.Clear();
	}

	/// <summary>
	/// リストに追加.
	/// </summary>
	public static void Add(DownloadData data)
	{
		Data.Add(data);
		s_PathDictionary[data.path] = data;
		int slash = data.path.LastIndexOf('/');
		DirectoryDictionary.Add((slash >= 0) ? data.path.Substring(0, slash) : string.Empty, data);
		CategoryDictionary.Add(data.category, data);
		foreach (string tag in data.tags)
		{
			TagDictionary.Add(tag, data);
		}
	}
}
