/*
 * A drum list entry holding its label text, with null-safe access, and its index in the list.
 */
using UnityEngine;

public class DrumSelectItem : MonoBehaviour
{
	public UILabel label;

	public string Label {
		get {
			return label != null ? label.text : null;
		}
		set {
			if(label != null) {
				label.text = value;
			}
		}
	}

	public int Index { get; set; }
}
