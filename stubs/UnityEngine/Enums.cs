// Stand-in for the Unity engine: its small enums (SendMessageOptions, HideFlags).
using System;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	[Flags]
	public enum HideFlags
	{
		DontSave = 52,
		HideAndDontSave = 61,
	}
}
