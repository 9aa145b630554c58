/*
 * Advances the tutorial sequence when the colony animation ends, then opens the colony scene in
 * normal tutorial mode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// チュートリアル内のコロニー開拓画面のアニメーションコントローラです。
/// </summary>
public class TutorialColonyAnimController : MonoBehaviour {

	/// <summary>
	/// アニメーション終了時の処理
	/// </summary>
	void onFinished() {
		// 通常チュートリアルに移行し、町へ飛ばす
		TutorialManager.NextSequence();
		SceneManager.ChangeScene("colony", SceneManager.Type.Object, false, 1.0f, new KeyValuePair<string, object>("tutorial_type", TutorialColonyManager.TutorialType.NormalTutorial));
	}
}
