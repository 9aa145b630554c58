/*
 * Captures the screen into a texture. Capture discards the previous texture and starts a coroutine
 * that, at the end of the frame, copies the whole screen into a new RGB24 texture and then sets
 * IsComplete.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// スクリーンキャプチャ.
/// </summary>
public class ScreenCapture : SingletonBase<ScreenCapture>
{
	private Texture2D m_Texture;
	private bool m_Complete = false;

	/// <summary>
	/// キャプチャ完了フラグプロパティ.
	/// </summary>
	public bool IsComplete { get {
		return m_Complete;
	} }

	/// <summary>
	/// キャプチャ開始.
	/// </summary>
	public void Capture()
	{
		Clear();
		StartCoroutine(Execute());
	}
	
	/// <summary>
	/// キャプチャ情報の削除.
	/// </summary>
	public void Clear()
	{
		m_Complete = false;
		Destroy(m_Texture);
		m_Texture = null;
	}

	/// <summary>
	/// キャプチャを実行するコルーチン.
	/// </summary>
	private IEnumerator Execute()
	{
		// Waiting for the end of the frame lets ReadPixels copy the finished frame.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;

		m_Texture = new Texture2D(width, height, TextureFormat.RGB24, false);
		if(m_Texture != null) {
			// 画面データ取得
			m_Texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);

			// テクスチャを適用
			m_Texture.Apply();

			m_Complete = true;
		}
	}
};
