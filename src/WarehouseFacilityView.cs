/*
 * One facility entry in the warehouse list, showing an icon model, name, category and level, with
 * listeners for its build and detail buttons. Setup can be called again on the same view to show
 * another facility.
 */
using UnityEngine;

/// <summary>
/// Unity ensures a UIDragCamera component exists on the same GameObject.
/// </summary>
[RequireComponent(typeof(UIDragCamera))]
public class WarehouseFacilityView : MonoBehaviour
{
	[SerializeField] private Transform placeHolder;
	[SerializeField] private UILabel dispName;
	[SerializeField] private UILabel dispCategory;
	[SerializeField] private UILabel dispLv;

	private GameObject iconModel;
	/// <summary>
	/// -1 means no list position has been assigned yet.
	/// </summary>
	private int index = -1;

	/// <summary>建てるボタンがタップされたら.</summary>
	public UIEventListener buildEvent;
	/// <summary>詳細ボタンがタップされたら.</summary>
	public UIEventListener detailEvent;

	public int Index
	{
		get { return index; }
		set { index = value; }
	}

	public void Setup(GameObject prefab, string name, string category, int level)
	{
		// Destroying the previous model first keeps at most one icon under placeHolder when the
		// view is reused.
		if (iconModel != null)
		{
			Destroy(iconModel);
			iconModel = null;
		}
		if (prefab != null)
		{
			iconModel = SystemFunction.Instantiate(prefab, placeHolder, null);
		}

		dispName.text = name;
		dispCategory.text = category;
		dispLv.text = level.ToString();
	}
}
