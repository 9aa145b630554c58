/*
 * On Awake, looks up the camera for the named UI layer and hands it to both the viewport and the
 * anchor.
 */
using UnityEngine;

public class AuxRoot2d : MonoBehaviour
{
	public UIViewport viewport;
	public UIAnchor anchor;

	public Transform container;
	public string uiLayerName;

	private void Awake()
	{
		Camera camera = UIManager.GetCamera(uiLayerName);
		viewport.sourceCamera = camera;
		anchor.uiCamera = camera;
	}
}
