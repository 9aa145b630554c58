/*
 * Material Changer
 * 
 * Setup
 * 1. Attach this script to target GameObject which has Renderer(MeshRenderer).
 * 2  Define Material pairs as "Search Objects" and "Unique Quality Objects".
 *  目標
 *   Quality = Lowの場合は素材1に情報を渡す
 *         = Highの場合は素材2に情報を渡す
*/

using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Velrenia/System/MaterialChanger")]
public class MaterialChanger : MonoBehaviour
{
	[System.Serializable]
	public class ChangerObjects
	{
		public Material searchMaterial;
		public Material[] materials;
	}

	public ChangerObjects[] m_ChangerObjects;

	void Start()
	{
		ChangeMaterial();

		// The swap happens once at start, so the component is switched off afterwards.
		enabled = false;
	}

	private void ChangeMaterial()
	{
		// Negative quality values are clamped to 0 and use the first entry.
		int quality = Mathf.Max(0, (int)OptionContext.shaderQuality);

		foreach (var changerObj in m_ChangerObjects)
		{
			// A quality index past the array or a null entry skips this pair and leaves its
			// renderers unchanged.
			if (quality >= changerObj.materials.Length || changerObj.materials[quality] == null)
			{
				continue;
			}
			// 置き換え後のマテリアル
			Material changeMat = changerObj.materials[quality];

			List<Renderer> list = new List<Renderer>();
			Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
			foreach (var renderer in renderers)
			{
				Material mat = renderer.sharedMaterial;
				// Matched by reference, so a renderer already holding a copy of the search
				// material does not match.
				if (mat == changerObj.searchMaterial)
				{
					list.Add(renderer);
				}
			}

			// One copy per pair is shared by every matched renderer. The source asset is never
			// modified.
			Material mainMat = new Material(changeMat);
			mainMat.name += "(replaced)";
			foreach (var renderer in list)
			{
				renderer.sharedMaterial = mainMat;
			}
		}
	}
}
