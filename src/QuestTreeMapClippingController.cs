/*
 * Sizes the clip area of the scroll panel on this object so it covers the screen at the root's
 * active height, saves that first range, and scales it when the map zooms. Init must run before
 * OnZoomed, because OnZoomed reads the panel and the saved range that Init fills in. Later Init
 * calls only restore the saved range.
 */
using UnityEngine;

public class QuestTreeMapClippingController : MonoBehaviour
{
	private UIRoot uiRoot;
	private NGUIScrollPanel nguiScrollPanel;
	private UIPanel clippingMapUIPanel;

	Vector4 initialClippingRange;
	bool isFirstSetting = false;

	void Awake () {
		
	}
	
	void Start () {
	}

	void Update () {
	}

	void OnDestroy()
	{
	}

	#region publicFunctions
	public void Init()
	{
		if(isFirstSetting == false)
		{
			uiRoot = NGUITools.FindInParents<UIRoot>(gameObject);
			nguiScrollPanel = gameObject.GetComponent<NGUIScrollPanel>();

			clippingMapUIPanel = nguiScrollPanel.ScrollPanel;
			var resetCenter = new Vector2(clippingMapUIPanel.clipRange.x, clippingMapUIPanel.clipRange.y);
			float activeHeight = uiRoot.activeHeight;
			// Screen.width times pixelSizeAdjustment gives the screen width in UI units, so the
			// clip covers the full width at any aspect ratio.
			float activeWidth = Screen.width * uiRoot.pixelSizeAdjustment;
			clippingMapUIPanel.clipRange = new Vector4(resetCenter.x, resetCenter.y, activeWidth, activeHeight);
			initialClippingRange = clippingMapUIPanel.clipRange;
			isFirstSetting = true;

			var map = nguiScrollPanel.Grid;
			var localPosition = map.transform.localPosition;
			// Moves the grid left by half the clip width, then right by one cell, so the first
			// column starts one cell in from the left edge; for example, width 1136 and cellWidth
			// 200 give x = -368.
			map.transform.localPosition = new Vector3(-activeWidth / 2 + map.cellWidth, localPosition.y, localPosition.z);
		}

		ChangeClipRange(clippingMapUIPanel, initialClippingRange);
	}

	public void OnZoomed(float ratio)
	{
		// Keeps the current center so the view does not jump. The size comes from the initial
		// range, not the current one, so repeated zooms do not compound.
		var resetCenter = new Vector2(clippingMapUIPanel.clipRange.x, clippingMapUIPanel.clipRange.y);
		var initalsize = new Vector2(initialClippingRange.z, initialClippingRange.w);
		FitClipRange(clippingMapUIPanel, resetCenter, initalsize, ratio);
	}

	private void FitClipRange(UIPanel uiPanel, Vector4 range, float zoomRatio)
	{
		var center = new Vector2(range.x, range.y);
		var size = new Vector2(range.z, range.w);
		FitClipRange(uiPanel, center, size, zoomRatio);
	}

	private void FitClipRange(UIPanel uiPanel, Vector2 center, Vector2 size, float zoomRatio)
	{
		// Divides the size by the zoom ratio, so ratio 2 turns a 1136x640 range into 568x320.
		float ratio = 1f / zoomRatio;
		uiPanel.clipRange = new Vector4(center.x, center.y
										, ratio * size.x
										, ratio * size.y);
	}

	private void ChangeClipRange(UIPanel uiPanel, Vector4 range)
	{
		uiPanel.clipRange = range;
	}
	#endregion
}
