// Stand-in for CRIWARE ADX2 (CriAtom, CriAtomCueSheet, CriAtomExCategory, CriAtomSource): a sound
// middleware, so a plain stand-in. It keeps the cue sheets, category volumes and mutes, and the
// cue sheet and cue that are set; no sound is played.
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
	private static readonly Dictionary<string, CriAtomCueSheet> s_CueSheets = new Dictionary<string, CriAtomCueSheet>();

	public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile)
	{
		CriAtomCueSheet sheet = new CriAtomCueSheet();
		sheet.name = name;
		sheet.acbFile = acbFile;
		sheet.awbFile = awbFile;
		s_CueSheets[name] = sheet;
		return sheet;
	}

	public static CriAtomCueSheet GetCueSheet(string name)
	{
		CriAtomCueSheet sheet;
		return s_CueSheets.TryGetValue(name, out sheet) ? sheet : null;
	}

	public static void RemoveCueSheet(string name)
	{
		s_CueSheets.Remove(name);
	}
}

public static class CriAtomExCategory
{
	private static readonly Dictionary<string, float> s_Volumes = new Dictionary<string, float>();
	private static readonly Dictionary<string, bool> s_Mutes = new Dictionary<string, bool>();

	public static void SetVolume(string name, float volume)
	{
		s_Volumes[name] = volume;
	}

	public static void Mute(string name, bool mute)
	{
		s_Mutes[name] = mute;
	}

}

public class CriAtomSource : MonoBehaviour
{
	public string cueSheet = "";

	// The last cue asked for, for a test to read; nothing sounds.
	public int lastCueId = -1;

	public void Play(int cueId)
	{
		lastCueId = cueId;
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
