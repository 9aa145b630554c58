/// <summary>
/// Swaps the texture on funnel beam materials to match a beam color. ReplaceTexture(FunnelBeam)
/// maps the color to a short code, and replaceTexture applies the matching funnel texture to each
/// child renderer whose material carries the beam material name.
/// </summary>
public class BattleSceneEffectTextureReplace : UnityEngine.MonoBehaviour
{
	public enum FunnelBody
	{
		NewGundam,
		Elmeth,
		Zeong,
		Qubeley,
		Sazabi,
		StrikeFreedom,
		Providence,
		Legend,
		Geymalk
	}

	public enum FunnelBeam
	{
		Pink,
		Yellow,
		Green,
		Blue
	}

	public enum FunnelMove
	{
		Pink,
		Yellow,
		Green,
		Blue
	}

	public void ReplaceTexture(FunnelBody type)
	{
	}

	public void ReplaceTexture(FunnelBeam type)
	{
		string empty = string.Empty;
		switch (type)
		{
		case FunnelBeam.Pink:
			empty = "pin";
			break;
		case FunnelBeam.Yellow:
			empty = "yel";
			break;
		case FunnelBeam.Green:
			empty = "gre";
			break;
		case FunnelBeam.Blue:
			empty = "blu";
			break;
		default:
			empty = "non";
			break;
		}
		replaceTexture("ef_skl_beam (Instance)", "ef_blg_funnelbeam_" + empty);
	}

	public void ReplaceTexture(FunnelMove type)
	{
	}

	private void replaceTexture(string materialName, string textureName)
	{
		UnityEngine.Renderer[] componentsInChildren = GetComponentsInChildren<UnityEngine.Renderer>();
		foreach (UnityEngine.Renderer renderer in componentsInChildren)
		{
			// Reading renderer.material gives each renderer its own material instance, which is
			// why the name compared against ends in " (Instance)".
			if (renderer.material.name == materialName)
			{
				renderer.material.mainTexture = (ResourceLoader.Load("Assets/Resources/Textures/BattleScene/Effect/Funnel/" + textureName + ".tga") as UnityEngine.Texture2D);
			}
		}
	}
}
