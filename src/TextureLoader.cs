/*
 * Loads a texture through AssetManager onto a UITexture. Every Set overload reaches _Set. _Set
 * attaches an AssetProxy to the texture's object and gives it a callback that assigns the loaded
 * Texture2D and then runs the caller's delegate. It then starts the load.
 */
using UnityEngine;

/// <summary>
/// UITextureのTexture使い回し防止用クラス
/// </summary>
public class TextureLoader
{
	public static void Set(UITexture tex, TextureUtil.Path path, string filename)
	{
		Set(tex, path, filename, null);
	}

	public static void Set(UITexture tex, TextureUtil.Path path, string filename, System.Action dlgt)
	{
		var filepath = TextureUtil.GetPath(path) + filename;
		_Set(tex, filepath, dlgt);
	}

	public static void SetFullPath(UITexture tex, string filepath)
	{
		SetFullPath(tex, filepath, null);
	}

	public static void SetFullPath(UITexture tex, string filepath, System.Action dlgt)
	{
		_Set(tex, filepath, dlgt);
	}

	private static void _Set(UITexture tex, string filepath, System.Action dlgt)
	{
		var proxy = tex.gameObject.GetComponent<AssetProxy>();
		if(proxy == null) proxy = tex.gameObject.AddComponent<AssetProxy>();

		proxy.dlgt = (_object, _proxy) =>
		{
			tex.enabled = false;
			// A loaded object that is not a Texture2D becomes null here.
			tex.mainTexture = _object as Texture2D;
			tex.enabled = true;
			if(dlgt != null) dlgt();
		};

		AssetManager.Load(filepath, proxy);
	}
}
