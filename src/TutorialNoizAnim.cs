/*
 * Creates the noiz prefab on the "ui_back" layer, inside the "tutorial_noiz" group. onFinished
 * calls onAnimFinished and then destroys its own GameObject.
 */
using System;
using UnityEngine;

public class TutorialNoizAnim : MonoBehaviour
{
	public Action onAnimFinished;

	public static TutorialNoizAnim Create()
	{
		TutorialNoizAnim result = null;
		UIManager.BeginGroup("tutorial_noiz");
		GameObject gameObject = UIManager.Instantiate("Assets/Resources/Prefabs/Cutin/Noiz/noiz.prefab", "ui_back");
		result = gameObject.GetComponent<TutorialNoizAnim>();
		UIManager.EndGroup();
		return result;
	}

	private void onFinished()
	{
		if (onAnimFinished != null)
		{
			onAnimFinished();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
