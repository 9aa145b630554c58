using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// アセットバンドルのダウンロード. Queue the assets with AddDownload*, then DownloadStart fetches
/// them one after another from the asset server the server named (ABD.PATCH_SERVER_URL + asset
/// path), stores them under ABD.GetFileLoadPath() and calls back once with null, or with the
/// first error. Made on first use and kept across scenes.
/// </summary>
public class AssetBundleDownload : MonoBehaviour
{
	/// <summary>
	/// キューの1件.
	/// </summary>
	private class Request
	{
		public DownloadData data;
		public bool load;						// ダウンロード後にロードする
		public Action<DownloadData> completion;	// 完了時 (whether it worked or not)
	}

	private static AssetBundleDownload s_Instance;

	private List<Request> m_Queue = new List<Request>();
	private int m_CurrentCount;		// 完了数
	private WWW m_WWW;				// ダウンロード中
	private bool m_Downloading;

	public static AssetBundleDownload Instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("AssetBundleDownload");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<AssetBundleDownload>();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// ダウンロード中か.
	/// </summary>
	public bool IsDownload
	{
		get { return m_Downloading; }
	}

	/// <summary>
	/// ダウンロードするデータがあるか.
	/// </summary>
	public bool IsDownloadData
	{
		get { return m_Queue.Count > 0; }
	}

	/// <summary>
	/// ダウンロードする総数.
	/// </summary>
	public int TotalCount
	{
		get { return m_Queue.Count; }
	}

	/// <summary>
	/// ダウンロードした数.
	/// </summary>
	public int GetCurrentCount()
	{
		return m_CurrentCount;
	}

	/// <summary>
	/// ダウンロード中のファイルの進捗 (0..1).
	/// </summary>
	public float GetProgress()
	{
		return (m_WWW != null) ? m_WWW.progress : 0.0f;
	}

	/// <summary>
	/// ダウンロードに追加. False when the stored file is up to date, so nothing was queued.
	/// </summary>
	public bool AddDownload(DownloadData data, bool load = false, Action<DownloadData> completion = null)
	{
		if (data == null)
		{
			return false;
		}
		data.CheckState();
		if (data.NeedDownload == false)
		{
			return false;
		}
		foreach (Request req in m_Queue)
		{
			if (req.data == data)
			{
				req.load |= load;
				req.completion += completion;
				return true;
			}
		}
		Request request = new Request();
		request.data = data;
		request.load = load;
		request.completion = completion;
		m_Queue.Add(request);
		return true;
	}

	public bool AddDownload(string path)
	{
		return AddDownload(ABD.GetDataFullPath(path));
	}

	public void AddDownload(List<DownloadData> list)
	{
		foreach (DownloadData data in list)
		{
			AddDownload(data);
		}
	}

	/// <summary>
	/// カテゴリのデータを追加.
	/// </summary>
	public void AddDownloadCategory(string category)
	{
		AddDownload(ABD.CategoryDictionary[category]);
	}

	/// <summary>
	/// タグのデータを追加.
	/// </summary>
	public void AddDownloadTag(string tag)
	{
		AddDownload(ABD.TagDictionary[tag]);
	}

	public bool DownloadStart(Action<Exception> callback)
	{
		return DownloadStart(callback, false, false, false);
	}

	public bool DownloadStart(Action<Exception> callback, bool indicator, bool single)
	{
		return DownloadStart(callback, indicator, single, false);
	}

	/// <summary>
	/// ダウンロード開始. False (and no callback) when nothing is queued. The callback comes on a
	/// later frame.
	/// </summary>
	public bool DownloadStart(Action<Exception> callback, bool indicator, bool single, bool retry)
	{
		if (m_Queue.Count == 0 || m_Downloading)
		{
			return false;
		}
		m_Downloading = true;
		m_CurrentCount = 0;
		StartCoroutine("Download", callback);
		return true;
	}

	/// <summary>
	/// 中止: the queue is emptied and no callback comes.
	/// </summary>
	public void Abort()
	{
		StopCoroutine("Download");
		if (m_WWW != null)
		{
			m_WWW.Dispose();
			m_WWW = null;
		}
		m_Queue.Clear();
		m_CurrentCount = 0;
		m_Downloading = false;
	}

	private IEnumerator Download(Action<Exception> callback)
	{
		Exception error = null;
		while (m_CurrentCount < m_Queue.Count)
		{
			Request req = m_Queue[m_CurrentCount];
			m_WWW = new WWW(ABD.PATCH_SERVER_URL + req.data.path);
			yield return m_WWW;

			if (string.IsNullOrEmpty(m_WWW.error) == false)
			{
				error = new AssetBundleDownloadException(AssetBundleDownloadException.ERRORCODE.NETWORK, req.data.path + ": " + m_WWW.error);
			}
			else if (m_WWW.bytes.Length != req.data.size)
			{
				error = new AssetBundleDownloadException(AssetBundleDownloadException.ERRORCODE.FILEEOF, req.data.path + ": " + m_WWW.bytes.Length + " of " + req.data.size + " bytes");
			}
			else
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(req.data.FilePath));
					File.WriteAllBytes(req.data.FilePath, m_WWW.bytes);
				}
				catch (IOException e)
				{
					error = new AssetBundleDownloadException(AssetBundleDownloadException.ERRORCODE.FILEIO, req.data.path + ": " + e.Message);
				}
			}
			m_WWW.Dispose();
			m_WWW = null;

			if (error == null)
			{
				req.data.CheckState();
				if (req.data.Exists == false)
				{
					error = new AssetBundleDownloadException(AssetBundleDownloadException.ERRORCODE.NETWORK, req.data.path + ": MD5 does not match");
				}
				else if (req.load)
				{
					req.data.Load();
				}
			}
			if (req.completion != null)
			{
				req.completion(req.data);
			}
			if (error != null)
			{
				break;
			}
			m_CurrentCount++;
		}

		m_Queue.Clear();
		m_Downloading = false;
		if (callback != null)
		{
			callback(error);
		}
	}
}
