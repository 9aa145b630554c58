/*
 * Confirmation sign above a building, offset by 24 times the footprint height, with OK and cancel
 * buttons.
 */
using UnityEngine;

public class ColonyBldgSignConfirm : ColonyBldgSign
{
	public void SetTarget(Transform target, Camera object_camera, Camera ui_camera, SSvTownTileBaseData bldg)
	{
		Set(target, object_camera, ui_camera, new Vector3(0.0f, 0.0f, 0.0f), bldg, new Vector2(0.0f, 24.0f));
	}

	/// <summary>
	/// Handlers are added with +=, so a second call subscribes them again. In tutorial mode the
	/// cancel button is switched off and cancel is never attached.
	/// </summary>
	public void SetDelegate(UIEventListener.VoidDelegate ok, UIEventListener.VoidDelegate cancel)
	{
		transform.FindChild("btn_ok").GetComponent<UIEventListener>().onClick += ok;

		if (TutorialManager.IsTutorial)
		{
			transform.FindChild("btn_cancel").GetComponent<NGUIWidgetSwitch>().SetActive(false);
		}
		else
		{
			transform.FindChild("btn_cancel").GetComponent<UIEventListener>().onClick += cancel;
		}
	}
}
