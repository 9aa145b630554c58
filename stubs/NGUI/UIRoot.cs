// Stands in for NGUI 2.x UIRoot: the top of a UI tree, which lays the UI out for a screen height.
// Nothing sets its settings here, so it follows the screen's own height, kept within a lowest and a
// highest height, and scales by the ratio of that height to the screen's.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	const int LowestHeight = 320;
	const int HighestHeight = 1536;

	/// <summary>The height the UI is laid out for: the screen's, within the lowest and highest.</summary>
	public int activeHeight
	{
		get { return Mathf.Clamp(Screen.height, LowestHeight, HighestHeight); }
	}

	/// <summary>UI units per pixel of a screen of that height.</summary>
	public float GetPixelSizeAdjustment(int height)
	{
		height = Mathf.Max(1, height);
		return (float)Mathf.Clamp(height, LowestHeight, HighestHeight) / height;
	}

	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }
}
