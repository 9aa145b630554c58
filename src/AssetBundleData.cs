using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アセットバンドルのデータ管理. StartSequence reads the download list (ABD) from the asset server
/// the server named; Load gives an asset from an opened bundle; AddUnload marks bundles that
/// UnloadExec then closes.
///
/// The list is text: the first line is the version "major.minor.revision", then one line per
/// asset with five tab-separated fields: asset path, category, tags (comma-separated), size in
/// bytes and the MD5 of the file (hex).
/// </summary>
public class AssetBundleData : MonoBehaviour
{
	/// <summary>
	/// リストの書式エラー: the list's version and the field count of the line that failed.
	/// </summary>
	public class ParseDownloadDataException : Exception
	{
		public int dlMajorVer;
		public int dlMinorVer;
		public int splitCount;

		public ParseDownloadDataException(int dlMajorVer, int dlMinorVer, int splitCount, string message) : base(message)
		{
			this.dlMajorVer = dlMajorVer;
			this.dlMinorVer = dlMinorVer;
			this.splitCount = splitCount;
		}
	}

	/// <summary>
	/// リストのバージョンがアプリと合わない: the app must be updated from the store.
	/// </summary>
	public class VersionMismatchException : Exception
	{
		public VersionMismatchException(string message) : base(message)
		{
		}
	}

	private const int FIELD_NUM = 5;

	private static AssetBundleData s_Instance;

	/// <summary>
	/// 削除待ちのデータ.
	/// </summary>
	private static List<DownloadData> s_UnloadList = new List<DownloadData>();

	public static AssetBundleData Instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("AssetBundleData");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<AssetBundleData>();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// リストを空に.
	/// </summary>
	public void Clear()
	{
		StopCoroutine("ReadDownloadText");
		ABD.Clear();
	}

	/// <summary>
	/// リストの読み込み開始. complete or error comes on a later frame.
	/// </summary>
	public void StartSequence(Action complete, Action<Exception> error)
	{
		StartCoroutine("ReadDownloadText", new object[] { complete, error });
	}

	private IEnumerator ReadDownloadText(object[] args)
	{
		Action complete = (Action)args[0];
		Action<Exception> error = (Action<Exception>)args[1];

		WWW www = new WWW(ABD.PATCH_SERVER_URL + ABD.DOWNLOAD_TEXT_FILE);
		yield return www;

		Exception exception = null;
		if (string.IsNullOrEmpty(www.error) == false)
		{
			exception = new Exception(ABD.PATCH_SERVER_URL + ABD.DOWNLOAD_TEXT_FILE + ": " + www.error);
		}
		else
		{
			try
			{
				Parse(www.text);
			}
			catch (ParseDownloadDataException e)
			{
				ABD.Clear();
				exception = e;
			}
		}
		www.Dispose();

		if (exception == null)
		{
			if (complete != null)
			{
				complete();
			}
		}
		else if (error != null)
		{
			error(exception);
		}
	}

	private static void Parse(string text)
	{
		ABD.Clear();
		string[] lines = text.Replace("\r", string.Empty).Split('\n');
		string[] ver = lines[0].Trim().Split('.');
		if (ver.Length != 3
			|| int.TryParse(ver[0], out ABD.MajorVer) == false
			|| int.TryParse(ver[1], out ABD.MinorVer) == false
			|| int.TryParse(ver[2], out ABD.RevisionVer) == false)
		{
			throw new ParseDownloadDataException(ABD.MajorVer, ABD.MinorVer, ver.Length, "bad version line: " + lines[0]);
		}
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length == 0)
			{
				continue;
			}
			string[] fields = lines[i].Split('\t');
			DownloadData data = new DownloadData();
			if (fields.Length != FIELD_NUM || long.TryParse(fields[3], out data.size) == false)
			{
				throw new ParseDownloadDataException(ABD.MajorVer, ABD.MinorVer, fields.Length, "bad line " + (i + 1) + ": " + lines[i]);
			}
			data.path = fields[0];
			data.category = fields[1];
			data.tags = (fields[2].Length > 0) ? fields[2].Split(',') : new string[0];
			data.hash = fields[4];
			ABD.Add(data);
		}
	}

	/// <summary>
	/// アセットを取得: only from a bundle that is downloaded and loaded (IsReadyToUse).
	/// </summary>
	public static UnityEngine.Object Load(string file)
	{
		DownloadData data = ABD.GetDataFullPath(file);
		if (data == null || data.IsReadyToUse == false)
		{
			return null;
		}
		AssetBundle bundle = AssetBundle.CreateFromFile(data.FilePath);
		return (bundle != null) ? bundle.mainAsset : null;
	}

	/// <summary>
	/// 削除対象に追加.
	/// </summary>
	public static void AddUnload(DownloadData data)
	{
		if (data != null && s_UnloadList.Contains(data) == false)
		{
			s_UnloadList.Add(data);
		}
	}

	/// <summary>
	/// 削除対象を削除.
	/// </summary>
	public static void UnloadExec(bool unloadAllLoadedObjects)
	{
		foreach (DownloadData data in s_UnloadList)
		{
			data.Unload();
		}
		s_UnloadList.Clear();
	}

	/// <summary>
	/// パスのバンドルを削除.
	/// </summary>
	public static void Unload(string path, bool unloadAllLoadedObjects)
	{
		DownloadData data = ABD.GetDataFullPath(path);
		if (data != null)
		{
			data.Unload();
		}
	}

	/// <summary>
	/// 全バンドルを削除.
	/// </summary>
	public static void UnloadAll()
	{
		foreach (DownloadData data in ABD.Data)
		{
			data.Unload();
		}
		s_UnloadList.Clear();
	}
}
