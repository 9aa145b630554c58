using UnityEngine;

/// <summary>
/// Marks the node that holds the UI objects one UIManager group (BeginGroup..EndGroup) put on one
/// camera. ClearGroup destroys these nodes, and with them their objects.
/// </summary>
public class UIGroup : MonoBehaviour
{
	/// <summary>
	/// グループ名.
	/// </summary>
	public string m_GroupName;
}
