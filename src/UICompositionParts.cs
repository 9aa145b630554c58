/*
 * Holds a part's layout size and centre offset, which UICompositionBase reads when placing it.
 */
using UnityEngine;

/// <summary>
/// 配置パーツ
/// </summary>
public class UICompositionParts : MonoBehaviour
{
	public Vector2 m_Center = new Vector2();
	public Vector2 m_Size = new Vector2();
}
