/*
 * Shows a field-map cut-in that plays a sound and animation, then tears itself down and notifies
 * the caller. Open instantiates the cut-in prefab inside the UIManager group named by groupName,
 * attaches this component and runs Setup; the caller then calls Play. Setup caches the Animation
 * only when the prefab has a BattleSceneEffectCutin, and Play uses that cached reference to choose
 * its path. Without it, Play finishes at once; with it, the Playing coroutine waits for the
 * animation to end. In both cases OnFinished clears the group and then invokes PlayEndCallback.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// フィールドマップ用カットイン.
/// </summary>
public class FieldmapCutin : MonoBehaviour
{
    /// <summary>
    /// 演出部分.
    /// </summary>
    private BattleSceneEffectCutin m_CutScene;

    /// <summary>
    /// メイン.
    /// </summary>
    private Animation m_MainAnim;

    /// <summary>
    /// 再生終了時のコールバック.
    /// </summary>
    public System.Action PlayEndCallback { get; set; }

    public static readonly string groupName = "fieldmap_cutin";

    /// <summary>
	/// カットイン.
	/// </summary>
	/// <param name="msgMobileSuitID">MS ID.</param>
	/// <param name="msgPilotID">キャラクタID.</param>
	/// <param name="msgPilotComment">メッセージ.</param>
	/// <param name="layer">レイヤー.</param>
	public static FieldmapCutin Open(int msgMobileSuitID, int msgPilotID, string msgPilotComment, string layer = "ui_fore")
    {
        FieldmapCutin component = null;

        // グループ開始
        UIManager.BeginGroup(FieldmapCutin.groupName);

        // カットインのアセットをロード、取得
		GameObject data = UIManager.Instantiate("Assets/Resources/Prefabs/Fieldmap/cutin_npc.prefab", layer);

		// InstantiateGameObject取得できた.
		if(null != data)
		{
            // コンポーネント取得して初期化
            component = data.AddComponent<FieldmapCutin>();
            // AddComponent creates a new instance, so Setup reads the components the prefab
            // already carries.
            component.Setup(msgMobileSuitID, msgPilotID, msgPilotComment);
		}
        
        // グループ終了
        UIManager.EndGroup();
        // Null when instantiation fails; EndGroup still runs, so the group is always closed.
        return component;
    }

    /// <summary>
    /// カットインのセットアップ.
    /// </summary>
    /// <param name="msId">MS ID.</param>
    /// <param name="charaId">キャラクタID.</param>
    /// <param name="message">メッセージ.</param>
    public void Setup(int msId, int charaId, string message)
    {
        // A zero or negative character id falls back to the player's nationID.
        if(0 >= charaId)
        {
            charaId = PlayerContext.nationID;
        }

        this.m_CutScene = this.GetComponent<BattleSceneEffectCutin>();

        if(null != this.m_CutScene)
        {
            // The D9 format pads ids to nine digits, so msId 123 becomes "bs_ms_000000123".
            this.m_CutScene.Initialize(TextureUtil.Path.BATTLE_MS, string.Format("bs_ms_{0:D9}", msId), TextureUtil.Path.BATTLE_PL, string.Format("bs_pl_{0:D9}", charaId), message);

            // The animation is cached only when the cut-scene component exists; otherwise Play
            // skips straight to OnFinished.
            this.m_MainAnim = this.GetComponent<Animation>();
        }
    }

    /// <summary>
	/// 再生
	/// </summary>
	public void Play()
	{
		SeManager.PlaySE (90);

        if (null != this.m_MainAnim)
		{
			this.m_MainAnim.Play ();
			StartCoroutine (this.Playing ());
		}
		else
		{
			// 演出がない場合はそのまま終了処理へ 
			this.OnFinished ();
		}
	}

	/// <summary>
	/// 再生中
	/// </summary>
	private IEnumerator Playing ()
	{
		// Checked once per frame, so OnFinished runs on the first frame the animation is no longer
		// playing.
		while (this.m_MainAnim.isPlaying)
		{
			yield return null;
		}

		this.OnFinished ();
	}

    /// <summary>
    /// 再生終了
    /// </summary>
    private void OnFinished ()
    {
        // グループ破棄
        UIManager.ClearGroup(FieldmapCutin.groupName);

        // The group is cleared before the callback runs.
        if (null != this.PlayEndCallback)
        {
            this.PlayEndCallback();
        }
    }
}
