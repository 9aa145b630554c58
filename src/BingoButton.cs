/*
 * Write-only properties forward caption text and the visibility of the clear and effect sprites.
 * Effect reads false when no effect sprite is assigned.
 */
using UnityEngine;

public class BingoButton : MonoBehaviour
{
	public UILabel		TextCaption;
	public GameObject	ClearSprite;
	public GameObject	EffectSprite;

	public string Text
	{
		set { TextCaption.text = value; }
	}

	public bool Clear
	{
		set { ClearSprite.SetActive(value); }
	}

	public bool Effect
	{
		get { return EffectSprite != null && EffectSprite.activeSelf; }
		set { EffectSprite.SetActive(value); }
	}
}
