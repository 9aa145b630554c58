/*
 * Swaps shaders once at start. For each group, the shader at the index of the current
 * shader-quality option is applied to copies of the materials used by the renderers of the group's
 * objects and their children. The component then disables itself.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Velrenia/System/ShaderChanger")]
public class ShaderChanger : MonoBehaviour
{
	[System.Serializable]
	public class ChangerObjects {
		public GameObject[]	gameObjects;
		public Shader[]		shaders;
	}

	/// <summary>
	/// 入れ替え対象となるオブジェクト.
	/// </summary>
	public ShaderChanger.ChangerObjects[] m_ChangerObjects;

	void Start ()
	{
		ChangeShader();
		
		enabled = false;
	}
	
	/// <summary>
	/// 入れ替え対象オブジェクトのシェーダーを入れ替える.
	/// </summary>
	void ChangeShader()
	{
		// Negative quality values clamp to 0. Groups with too few shaders, or with a null entry at
		// that index, are left unchanged.
		int shaderQuality = Mathf.Max(0, (int)OptionContext.shaderQuality);

		foreach( ShaderChanger.ChangerObjects changerObj in m_ChangerObjects )
		{
			if( shaderQuality >= changerObj.shaders.Length ) {
				continue;
			}
			if( changerObj.shaders[shaderQuality] == null ) {
				continue;
			}

			Shader nextShader = changerObj.shaders[shaderQuality];

			// 入れ替え対象のマテリアルを集める
			Dictionary<Material, List<Renderer> > materialList = new Dictionary<Material, List<Renderer> >();
			foreach(GameObject obj in changerObj.gameObjects)
			{
				Renderer[] rendererList = obj.GetComponentsInChildren<Renderer>();
				foreach(Renderer r in rendererList)
				{
					var mat = r.sharedMaterial;
					if(mat == null)
					{
						continue;
					}
					if(materialList.ContainsKey(mat) == false)
					{
						materialList[mat] = new List<Renderer>();
					}
					materialList[mat].Add(r);
				}
			}

			// 材質を入れ替え
			foreach(Material mat in materialList.Keys)
			{
				var renderList = materialList[mat];
				var newMat = new Material(mat);
				newMat.shader = nextShader;
				newMat.name += "(replaced)";
				foreach(Renderer r in  renderList)
				{
					r.sharedMaterial = newMat;
				}
			}
		}
	}
};
