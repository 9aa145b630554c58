/*
 * Loads an asset by path, either from Unity's Resources folder or through AssetBundleData, can
 * clone it, and maps the same path to where its data lives. Paths starting with
 * "Assets/Resources/" are rewritten to the folder-relative, extension-less form that
 * Resources.Load expects. Since NeedDownloadData returns true, any other path is treated as an
 * asset bundle path.
 */
using UnityEngine;
using System.IO;

public class ResourceLoader
{
	private const string resourcePath_ = "Assets/Resources/";

	/// <summary>
	/// アセットバンドルを使用しているかどうか
	/// </summary>
	public static bool NeedDownloadData
	{
		get
		{
			return true;	// アセットバンドルを使用する
		}
	}

	/// <summary> リソースがアセットバンドルになっているかどうか.</summary>
	public static bool IsAssetBundle(string file)
	{
		return (file.StartsWith(resourcePath_) == false ) && NeedDownloadData;
	}

	/// <summary>
	/// リソースをロードします.
	/// 
	/// Resources.Loadは以下からロードする場合パスが必要
	/// Assets/Resources
	/// </summary>
	/// <param name="file">探したいアセットへのパス</param>
	public static Object Load(string file)
	{
		Object ret;

		if (file.StartsWith(resourcePath_))
		{
			// Resourcesフォルダからロード
			string dir = Path.GetDirectoryName( file );
			// Example: "Assets/Resources/UI/Button.prefab" has directory "Assets/Resources/UI",
			// which is longer than the 17-character prefix, so path is "UI" and load_path is
			// "UI/Button". A file directly inside the folder yields just "Button".
			string path = dir != null && dir.Length > resourcePath_.Length ?
				dir.Substring( resourcePath_.Length ) : string.Empty;
			string name = Path.GetFileNameWithoutExtension( file );
			string load_path = path.Length > 0 ? path + "/" + name : name;
			ret = Resources.Load( load_path, typeof( Object ) );
		}
		else if (NeedDownloadData == false)
		{
			ret = Resources.LoadAssetAtPath(file, typeof(Object));
		}
		else
		{
			ret = AssetBundleData.Load( file );
		}

		return ret;

	}

	/// <summary>
	/// ゲームオブジェクトをインスタンス化します.
	/// </summary>
	/// <param name="file">ロードするゲームオブジェクトへのパス</param>
	public static Object Instantiate(string file)
	{
		Object ret = Load( file );
		// When Load finds nothing, this returns null instead of passing a missing asset to
		// Object.Instantiate.
		if (ret == null)
		{
			return null;
		}
		return Object.Instantiate( ret );
	}

	/// <summary>
	/// 実際のデータがあるファイルパスを取得
	/// </summary>
	/// <param name="path">The path.</param>
	/// <returns>実際のロードパス</returns>
	public static string GetRawFilePath(string path)
	{
		string filePath = string.Empty;

		if (path.StartsWith(resourcePath_))
		{
			// Resourcesフォルダからロード
			string dir = Path.GetDirectoryName( path );
			string subpath = dir != null && dir.Length > resourcePath_.Length ?
				dir.Substring( resourcePath_.Length ) : string.Empty;
			string name = Path.GetFileNameWithoutExtension( path );
			filePath = subpath.Length > 0 ? subpath + "/" + name : name;
		}
		else
		{
			if (NeedDownloadData == false)
			{
				filePath = Application.dataPath + "/../" + path;
			}
			else
			{
				// Outside the Resources folder the path is appended unchanged to
				// ABD.GetFileLoadPath(), keeping its extension, unlike the Resources branch.
				filePath = ABD.GetFileLoadPath() + path;
			}
		}

		return filePath;
	}
}
