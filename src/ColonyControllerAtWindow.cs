/*
 * Controls a window object. On low quality, Awake destroys the plate child and drops its
 * reference. SetActive shows or hides the whole window.
 */
using UnityEngine;

// 開いているウィンドウ

public class ColonyControllerAtWindow : MonoBehaviour
{
	[SerializeField] private Transform	m_PlateTransform;

	// 起動
	//------------------------------------------------------------
	private void Awake()
	{
		if (OptionContext.IsQualityLow) {
			Object.Destroy(m_PlateTransform.gameObject);
			m_PlateTransform = null;
		}
	}

	// 破棄
	//------------------------------------------------------------
	void OnDestroy()
	{
        // Only the reference is dropped here; the plate object itself is not destroyed in this
        // method.
        m_PlateTransform = null;
	}

	// ウィンドウのアクティヴ↔ノンアクティヴ
	//------------------------------------------------------------
	public void SetActive(bool tf)
	{
		gameObject.SetActive(tf);
	}
}
