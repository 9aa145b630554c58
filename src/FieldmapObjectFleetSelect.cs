/*
 * Fleet selection marker that moves to a grid cell through the base class, then sets its sprite
 * depth to 2000 on every call, whether or not the cell changed.
 */
using UnityEngine;

public class FieldmapObjectFleetSelect : FieldmapObjectChipBase {

	void Awake() {
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnDestroy() {
	}
	
	/// <summary>
	/// 指定座標へオブジェクトを移動させる
	/// </summary>
	public override void SetGridCoordinate(int areaCol, int areaRow)
	{
		base.SetGridCoordinate(areaCol, areaRow);
		
		// Depth調整
		m_UISprite.depth = 2000;
	}
}
