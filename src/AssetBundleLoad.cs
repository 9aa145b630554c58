using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アセットバンドルのロード. Queue stored assets with AddLoad, then LoadStart opens them one per
/// frame and calls back with whether all of them could be opened. Made on first use and kept
/// across scenes.
/// </summary>
public class AssetBundleLoad : MonoBehaviour
{
	/// <summary>
	/// キューの1件.
	/// </summary>
	private class Request
	{
		public DownloadData data;
		public Action<DownloadData> completion;
	}

	private static AssetBundleLoad s_Instance;

	private List<Request> m_Queue = new List<Request>();
	private int m_CurrentCount;		// ロードした数
	private bool m_Loading;
	private bool m_Indicator;		// 通信中表示

	public static AssetBundleLoad Instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("AssetBundleLoad");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<AssetBundleLoad>();
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// ロードする総数.
	/// </summary>
	public int TotalCount
	{
		get { return m_Queue.Count; }
	}

	public int GetCurrentCount()
	{
		return m_CurrentCount;
	}

	/// <summary>
	/// ロード中のファイルの進捗: each file opens within its frame.
	/// </summary>
	public float GetProgress()
	{
		return 0.0f;
	}

	/// <summary>
	/// ロードに追加. Data the list does not have (null) and data already open are skipped.
	/// </summary>
	public void AddLoad(DownloadData data)
	{
		AddLoad(data, null);
	}

	public void AddLoad(string path, Action<DownloadData> completion)
	{
		AddLoad(ABD.GetDataFullPath(path), completion);
	}

	private void AddLoad(DownloadData data, Action<DownloadData> completion)
	{
		if (data == null || data.IsReadyToUse)
		{
			return;
		}
		Request request = new Request();
		request.data = data;
		request.completion = completion;
		m_Queue.Add(request);
	}

	public bool LoadStart()
	{
		return LoadStart(null, false, false);
	}

	public bool LoadStart(Action<bool> callback, bool indicator)
	{
		return LoadStart(callback, indicator, false);
	}

	/// <summary>
	/// ロード開始. False (and no callback) when nothing is queued or a load is running; the new
	/// requests then join the running one. The callback comes on a later frame. indicator shows the
	/// activity indicator until then; single has no meaning here (see README).
	/// </summary>
	public bool LoadStart(Action<bool> callback, bool indicator, bool single)
	{
		if (m_Queue.Count == 0 || m_Loading)
		{
			return false;
		}
		m_Loading = true;
		m_CurrentCount = 0;
		m_Indicator = indicator;
		if (m_Indicator)
		{
			SystemFunction.ShowIndicator(true);
		}
		StartCoroutine("Load", callback);
		return true;
	}

	/// <summary>
	/// 中止: the queue is emptied and no callback comes.
	/// </summary>
	public void Abort()
	{
		StopCoroutine("Load");
		m_Queue.Clear();
		m_CurrentCount = 0;
		EndLoad();
	}

	private void EndLoad()
	{
		if (m_Loading && m_Indicator)
		{
			SystemFunction.ShowIndicator(false);
		}
		m_Loading = false;
	}

	private IEnumerator Load(Action<bool> callback)
	{
		bool success = true;
		while (m_CurrentCount < m_Queue.Count)
		{
			yield return null;

			Request req = m_Queue[m_CurrentCount];
			req.data.CheckState();
			req.data.Load();
			if (req.data.IsReadyToUse == false)
			{
				success = false;
			}
			if (req.completion != null)
			{
				req.completion(req.data);
			}
			m_CurrentCount++;
		}

		m_Queue.Clear();
		EndLoad();
		if (callback != null)
		{
			callback(success);
		}
	}
}
