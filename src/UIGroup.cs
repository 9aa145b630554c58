using UnityEngine;

/// <summary>
/// Marks a UI object made inside a UIManager group (BeginGroup..EndGroup). ClearGroup destroys
/// the objects of its group.
/// </summary>
public class UIGroup : MonoBehaviour
{
	/// <summary>
	/// グループ名.
	/// </summary>
	public string m_GroupName;
}
