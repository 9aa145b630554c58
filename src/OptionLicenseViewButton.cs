using UnityEngine;

/// <summary>
/// Option用のUIです
/// </summary>
public class OptionLicenseViewButton : MonoBehaviour
{
	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------

	public OptionLicenseView.DISP_TYPE mType;
}
