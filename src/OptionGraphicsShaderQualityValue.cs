using UnityEngine;

/// <summary>
/// Option用シェーダ品質値
/// </summary>
public class OptionGraphicsShaderQualityValue : MonoBehaviour
{
	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------

	public OptionContext.SHADER_QUALITY quality;
}
