using UnityEngine;

/// <summary>
/// Option用のon/offの生値
/// </summary>
public class OptionOnOffValue : MonoBehaviour
{
	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------

	public bool		isOn;
}
