// Stands in for NGUI 2.x UIRoot: the top of a UI hierarchy, which sizes the UI for the screen
// height. It answers the height the UI is laid out for and the pixel size adjustment.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// Inspector settings (NGUI's defaults): automatic keeps the screen's own height within
	// [minimumHeight, maximumHeight]; otherwise the UI is laid out for manualHeight.
	[SerializeField] bool automatic = true;
	[SerializeField] int manualHeight = 720;
	[SerializeField] int minimumHeight = 320;
	[SerializeField] int maximumHeight = 1536;

	/// <summary>The screen height the UI is laid out for.</summary>
	public int activeHeight
	{
		get
		{
			int height = Mathf.Max(2, Screen.height);
			if (!automatic) return manualHeight;
			if (height < minimumHeight) return minimumHeight;
			if (height > maximumHeight) return maximumHeight;
			return height;
		}
	}

	/// <summary>UI units per screen pixel at the screen height.</summary>
	public float GetPixelSizeAdjustment(int height)
	{
		height = Mathf.Max(2, height);
		if (!automatic) return (float)manualHeight / height;
		if (height < minimumHeight) return (float)minimumHeight / height;
		if (height > maximumHeight) return (float)maximumHeight / height;
		return 1f;
	}

	/// <summary>GetPixelSizeAdjustment at the current screen height.</summary>
	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }
}
