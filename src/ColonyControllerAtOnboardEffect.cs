/*
 * Holds a tile X, tile Y and tile ID set in the Inspector and exposes them read-only.
 */
using UnityEngine;

// オンボードエフェクトのデータ

public class ColonyControllerAtOnboardEffect : MonoBehaviour
{
	[SerializeField] private int m_TileX;
	[SerializeField] private int m_TileY;
	[SerializeField] private int m_TileID;

	public int TileX { get { return m_TileX; } }
	public int TileY { get { return m_TileY; } }
	public int TileID { get { return m_TileID; } }
}
