// Stand-in for CRIWARE Sofdec2 (CriManaPlayer) and the CRIWARE file system (CriFsBinder,
// CriFsUtility, CriFsBindRequest): a movie renderer, so a plain stand-in. Binding a CPK archive
// that exists as a file succeeds with a new bind id; a movie decodes nothing, passes READY and
// PLAYING and reaches its end state (PLAYEND) at once, unless it loops.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class CriFsBinder : IDisposable
{
	private static uint s_NextBindId = 0;

	internal static uint NewBindId()
	{
		return ++s_NextBindId;
	}

	public static void Unbind(uint bindId)
	{
	}

	public void Dispose()
	{
	}
}

public class CriFsBindRequest
{
	public uint bindId { get; private set; }
	public string error { get; private set; }

	internal CriFsBindRequest(uint bindId, string error)
	{
		this.bindId = bindId;
		this.error = error;
	}

	// The bind is done at once; the coroutine ends on its first step.
	public Coroutine WaitForDone(MonoBehaviour mb)
	{
		return mb.StartCoroutine(Done());
	}

	private IEnumerator Done()
	{
		yield break;
	}
}

public static class CriFsUtility
{
	public static CriFsBindRequest BindCpk(CriFsBinder binder, string path)
	{
		if (binder == null || string.IsNullOrEmpty(path) || !File.Exists(path))
		{
			return new CriFsBindRequest(0, "CPK file not found: " + path);
		}
		return new CriFsBindRequest(CriFsBinder.NewBindId(), null);
	}
}

public class CriManaPlayer : MonoBehaviour
{
	public enum Status
	{
		STOP,
		READY,
		PLAYING,
		PLAYEND,
	}

	public enum SetMode
	{
		NEW,
	}

	public bool playOnStart = false;
	public bool loop = false;

	public Status status { get; private set; }
	public string moviePath { get; private set; }

	public void SetFile(CriFsBinder binder, string moviePath, SetMode setMode)
	{
		this.moviePath = moviePath;
		status = Status.READY;
	}

	// One state a frame: READY, then PLAYING when it plays on start, then PLAYEND (a looping movie
	// stays PLAYING).
	private void Update()
	{
		if (status == Status.READY && playOnStart)
		{
			status = Status.PLAYING;
		}
		else if (status == Status.PLAYING && !loop)
		{
			status = Status.PLAYEND;
		}
	}
}
