using UnityEngine;

/// <summary>
/// Base for single-sprite markers that sit on one grid chip.
/// </summary>
public class FieldmapObjectChipBase : MonoBehaviour
{
	public UISprite m_UISprite;

	/// <summary>
	///   Visibility property handles timing issues observed in legacy methods
	///     where gameObject.SetActive(false) was called in Start and thus never executed Update again.
	///   Timing also affects whether m_UISprite.MakePixelPerfect executes for
	///     first FieldMap load.
	///   Thus, discard SetActive whend not necessary.
	/// </summary>
	public bool visible
	{
		set
		{
			gameObject.SetActive(value);
		}
		get
		{
			return gameObject.activeSelf;
		}
	}
	
	private int m_gridCol;
	private int m_gridRow;
	
	void Awake()
	{
		// -9999 is a sentinel that no real chip will match, so the first SetGridCoordinate always
		// places the marker.
		m_gridCol = -9999;
		m_gridRow = -9999;
	}
	
	void Start()
	{
		// It is reset again in Start, which undoes any coordinate set between Awake and Start, so
		// the next call repositions.
		m_gridCol = -9999;
		m_gridRow = -9999;
		
		m_UISprite.MakePixelPerfect();
	}
	
	public void InitParent(Transform parent)
	{
		this.transform.parent = parent;
	}
	
	public virtual void SetGridCoordinate(int areaCol, int areaRow)
	{
		// The transform is only written when the chip actually changes.
		if ( m_gridCol != areaCol || m_gridRow != areaRow )
		{
			m_gridCol = areaCol;
			m_gridRow = areaRow;
			
			// 基準位置の設定
			Vector3 posOffset =
				  FieldDef.chipOffsetCol * m_gridCol 
				+ FieldDef.chipOffsetRow * m_gridRow;
			this.transform.localPosition = posOffset;
		}
	}
}
