/*
 * Swaps materials once at Start on the renderers of this object and its children, chosen by the
 * outline option, then disables itself. For each pair, every renderer whose shared material has
 * the same name as searchMaterial gets one shared new copy of materials[1] when the outline option
 * is on, or of materials[0] when it is off.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// OutlineOption用　機体、兵器以外で変更するものはこちらを使用する。
/// Low, High を入力する代わりに、その場で切り分けてくれます。（構造はMaterialChangerと変わっていません。）
/// </summary>
[AddComponentMenu("Velrenia/System/MaterialChangerOutline")]
public class MaterialChangerOutline : MonoBehaviour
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
		
		enabled = false;
	}
	
	private void ChangeMaterial()
	{
		int n = 0;
		if (OptionContext.modelOutline == true)
		{
			n = 1;
		}
		
		foreach (var changerObj in m_ChangerObjects)
		{
			// A pair whose array has no entry at the chosen index, or a null there, is left
			// unchanged.
			if (n >= changerObj.materials.Length || changerObj.materials[n] == null)
			{
				continue;
			}
			// 置き換え後のマテリアル
			Material changeMat = changerObj.materials[n];
			
			List<Renderer> list = new List<Renderer>();
			Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
			foreach (var renderer in renderers)
			{
				Material mat = renderer.sharedMaterial;
				if (mat.name == changerObj.searchMaterial.name)
				{
					list.Add(renderer);
				}
			}
			
			Material mainMat = new Material(changeMat);
			mainMat.name += "(replaced)";
			foreach (var renderer in list)
			{
				renderer.sharedMaterial = mainMat;
			}
		}
	}
}
