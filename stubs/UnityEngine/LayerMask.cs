// Stand-in for the Unity engine (UnityEngine.LayerMask): a bit mask of the 32 layers. Unity's
// built-in layers keep their numbers; the project's layer table (set in the editor, not in the
// repository) is not known, so each other name gets the next free user layer (8 to 31) the first
// time it is asked for, and keeps it for the rest of the run.

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_layerNames = CreateNames();
		static readonly object s_guard = new object();

		private static string[] CreateNames()
		{
			string[] names = new string[32];
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			return names;
		}

		// Only the editor gives a mask its layers, so every mask here is empty.
		public static implicit operator int(LayerMask mask) { return 0; }

		// -1 for an empty name or when all user layers are taken, as Unity gives for an unknown one.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			lock (s_guard)
			{
				for (int i = 0; i < s_layerNames.Length; i++)
				{
					if (s_layerNames[i] == layerName) return i;
				}
				for (int i = 8; i < s_layerNames.Length; i++)
				{
					if (s_layerNames[i] == null)
					{
						s_layerNames[i] = layerName;
						return i;
					}
				}
			}
			return -1;
		}

		// An unnamed layer or a number outside 0..31 gives "", as in Unity.
		public static string LayerToName(int layer)
		{
			if (layer < 0 || layer >= s_layerNames.Length)
			{
				return string.Empty;
			}
			lock (s_guard)
			{
				return s_layerNames[layer] ?? string.Empty;
			}
		}
	}
}
