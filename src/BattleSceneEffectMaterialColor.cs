/*
 * Sets a shader color property on every renderer under this object, using a material instance for
 * particle renderers and a property block for others.
 */
using UnityEngine;

public class BattleSceneEffectMaterialColor : MonoBehaviour
{
	public void SetBeamColor(Color color)
	{
		setColor("_BeamColor", color);
	}

	public void SetColor(Color color)
	{
		setColor("_Color", color);
	}
	
	private void setColor(string name, Color color)
	{
		Renderer[] array = GetComponentsInChildren<Renderer>();
		int nameId = Shader.PropertyToID(name);
		foreach (Renderer renderer in array)
		{
			if (renderer.particleSystem != null)
			{
				renderer.material.SetColor(name, color);
			}
			else
			{
				// A fresh block replaces any property block already on the renderer.
				MaterialPropertyBlock mpb = new MaterialPropertyBlock();
				mpb.AddColor(nameId, color);
				renderer.SetPropertyBlock(mpb);
			}
		}
	}
}
