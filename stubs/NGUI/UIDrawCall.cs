// Stands in for NGUI 2.x UIDrawCall: only its Clipping enum is used (by UIPanel.clipping).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None,
		AlphaClip,
		SoftClip,
	}
}
