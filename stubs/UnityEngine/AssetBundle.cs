// Stand-in for the Unity engine (UnityEngine.AssetBundle): a bundle opened from a stored file. In
// this build a download list entry is stored as the file itself, so a data file (as Resources
// counts them) opens as a bundle whose main asset is a TextAsset of its bytes; anything else has
// no asset the engine here could read.
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public Object mainAsset { get; private set; }

		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			AssetBundle bundle = new AssetBundle();
			bundle.name = Path.GetFileNameWithoutExtension(path);
			if (Resources.IsDataFile(path)) bundle.mainAsset = new TextAsset(bundle.name, File.ReadAllBytes(path));
			return bundle;
		}
	}
}
