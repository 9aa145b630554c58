using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// General helpers: hierarchy lookup by name, frame-rate independent easing factors and MD5.
/// (BattleScene.Utility is a separate class for the battle scene.)
/// </summary>
public static class Utility
{
	/// <summary>
	/// The frame rate the per-frame factors are written for.
	/// </summary>
	private const float BASE_FRAME_RATE = StaticManager.TARGET_FRAME_RATE;

	/// <summary>
	/// 子孫から名前でゲームオブジェクトを検索. Null when there is none.
	/// </summary>
	public static GameObject FindGameObject(GameObject parent, string name)
	{
		if (parent == null)
		{
			return null;
		}
		Transform trans = FindTransform(parent.transform, name);
		return (trans != null) ? trans.gameObject : null;
	}

	/// <summary>
	/// 子孫から名前でトランスフォームを検索 (nearest level first). Null when there is none.
	/// </summary>
	public static Transform FindTransform(Transform parent, string name)
	{
		// Direct children first, then their descendants.
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
			{
				return child;
			}
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform found = FindTransform(parent.GetChild(i), name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// 1フレームあたりの減衰率を経過時間に合わせる: factor is what one frame at the base frame
	/// rate multiplies by, so 0.9 keeps 90% per 1/30 second whatever the real frame time.
	/// </summary>
	public static float GetFactorAtFrame(float factor)
	{
		return Mathf.Pow(factor, Time.deltaTime * BASE_FRAME_RATE);
	}

	/// <summary>
	/// Lerpの補間率を経過時間に合わせる: rate is the share of the distance covered in one frame at
	/// the base frame rate.
	/// </summary>
	public static float GetLerpFactorAtFrame(float rate)
	{
		return 1.0f - GetFactorAtFrame(1.0f - rate);
	}

	/// <summary>
	/// 文字列(UTF-8)のMD5.
	/// </summary>
	public static byte[] GetMD5Value(string str)
	{
		return GetMD5Value(Encoding.UTF8.GetBytes(str));
	}

	/// <summary>
	/// バイト列のMD5.
	/// </summary>
	public static byte[] GetMD5Value(byte[] data)
	{
		using (MD5 md5 = MD5.Create())
		{
			return md5.ComputeHash(data);
		}
	}

	/// <summary>
	/// 文字列のMD5を小文字の16進文字列で.
	/// </summary>
	public static string GetMD5String(string str)
	{
		byte[] hash = GetMD5Value(str);
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}
}
