/*
 * Drives one entry of the unlock list. Init connects drag input and the detail button, and Set
 * shows the count and the new badge and moves a building model under this item.
 */
using UnityEngine;

public class ColonyWindowBldgLevelupBaseItem : MonoBehaviour
{
	[SerializeField] private UIDragCamera				m_DragCamera		= null;
	[SerializeField] private UILabel					m_LabelPlus			= null;
	[SerializeField] private Transform					m_BldgTransfrom		= null;
	[SerializeField] private UISprite					m_SpriteNew			= null;
	[SerializeField] private UIEventListener			m_EventDetail		= null;

	private System.Action<int>							m_OnClickDetail		= null;
		
	public Transform BldgTransform
	{
		get { return m_BldgTransfrom; }
	}

	public void Init(UIDraggableCamera camera)
	{
		m_DragCamera.draggableCamera = camera;
		m_EventDetail.onClick = OnClickDetail;
	}

	public void Set(SSvTownTileBaseData bldg, Transform bldg_trs, bool unlock, int num, System.Action<int> detail_dlgt)
	{
		// For example, num 2 shows "x2".
		m_LabelPlus.text = "x" + num;
		m_OnClickDetail = detail_dlgt;

		Vector3 cacheP = bldg_trs.localPosition;
		Quaternion cacheR = bldg_trs.localRotation;
		Vector3 cacheS = bldg_trs.localScale;
		// The local values are cached and restored because assigning parent keeps the world
		// transform.
		bldg_trs.parent = m_BldgTransfrom;
		bldg_trs.localPosition = cacheP;
		bldg_trs.localRotation = cacheR;
		bldg_trs.localScale = cacheS;

		if (unlock)
		{
			m_SpriteNew.gameObject.SetActive(true);
		}
		else
		{
			m_SpriteNew.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The clicked object's name must parse as an integer, which is passed on as the list index;
	/// any other name is ignored.
	/// </summary>
	private void OnClickDetail(GameObject go)
	{
		if (m_OnClickDetail != null)
		{
			int id = 0;
			if (int.TryParse(go.name, out id))
			{
				m_OnClickDetail(id);
			}
		}
	}
}
