// Stand-in for CRIWARE ADX2 (CriAtom, CriAtomCueSheet, CriAtomExCategory, CriAtomSource): a sound
// middleware, so a plain stand-in. It keeps the cue sheets that are added and a source's cue sheet;
// no sound is played, so volumes, mutes and cues go nowhere.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomCueSheet
{
	public string name;
	public string acbFile;
	public string awbFile;
}

public static class CriAtom
{
	private static readonly Dictionary<string, CriAtomCueSheet> s_sheets = new Dictionary<string, CriAtomCueSheet>();

	public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile)
	{
		CriAtomCueSheet sheet = new CriAtomCueSheet();
		sheet.name = name;
		sheet.acbFile = acbFile;
		sheet.awbFile = awbFile;
		s_sheets[name] = sheet;
		return sheet;
	}

	public static CriAtomCueSheet GetCueSheet(string name)
	{
		CriAtomCueSheet sheet;
		return s_sheets.TryGetValue(name, out sheet) ? sheet : null;
	}

	public static void RemoveCueSheet(string name)
	{
		s_sheets.Remove(name);
	}
}

public static class CriAtomExCategory
{
	public static void SetVolume(string name, float volume)
	{
	}

	public static void Mute(string name, bool mute)
	{
	}
}

public class CriAtomSource : MonoBehaviour
{
	public string cueSheet = "";

	public void Play(int cueId)
	{
	}

	public void Stop()
	{
	}
}

public static class CriWareInitializer
{
	// The stand-in library needs no set-up, so it reports itself ready; it still plays nothing.
	public static bool IsInitialized()
	{
		return true;
	}
}
