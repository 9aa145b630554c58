using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シンプルダイアログ。
/// タイトル表示料込みのシンプルダイアログ
/// 使用例：ConfirmDialog
/// </summary>
public class DialogBase : MonoBehaviour
{

	/// <summary>
	/// ダイアログ作成時のオプション
	/// </summary>
	[Flags]
	public enum Option
	{
		None			= 0,

		/// <summary>
		/// ウィンドウ裏の黒壁を表示しない
		/// </summary>
		NoWall			= 1,

		NoSoundOpen		= 2,	// オープン時のSE
		NoSoundClose	= 4,	// クローズ時のSE
	}

	/// <summary>
	/// The single clip that both opens and closes the dialog. Open plays it forward from the start,
	/// and Close plays it backward from the end.
	/// </summary>
	private const string ANIMATION_NAME = "window_open";

	/// <summary> コライダーの奥行き距離 </summary>
	protected const float COLLIDER_DEPTH_DISTANCE = -7.0f;

	// Inspector

	/// <summary>
	/// ウィンドゥ裏の黒壁に張り付いているスプライトのRef
	/// </summary>
	[SerializeField]
	private UISprite m_SpriteWall = null;

	/// <summary> ウィンドウの裏の黒壁 </summary>
	[SerializeField]
	private GameObject m_WallObject = null;

	/// <summary>
	/// 「×」ボタン
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventClose = null;

	/// <summary>
	/// メッセージのラベル
	/// </summary>
	[SerializeField]
	private UILabel m_LabelMessage = null;

	// member
	private bool m_ClearDepth = false;					// 奥行きをクリア
	/// <summary>
	/// This is the Unity layer index resolved from the layer name. It is the key into both static
	/// dictionaries, so Set must assign it before ClearDepth can release anything.
	/// </summary>
	private int m_Layer;
	/// <summary>
	/// Stays true until Closing finishes normally. OnDestroy uses it to fire the closed delegate
	/// when the dialog is destroyed any other way.
	/// </summary>
	private bool m_Crash = true;						// システム的に強制的に壊された

	/// <summary>
	/// アニメーション格納
	/// </summary>
	private Animation m_Anim;

	/// <summary>
	/// アニメーションステート
	/// </summary>
	private AnimationState m_AnimState;

	protected System.Action m_OpenedDelegate = null;
	protected System.Action m_ClosedDelegate = null;

	protected System.Action m_CloseButtonDelegate = null;

	protected Option m_Option = Option.None;

    /// <summary>
    /// Holds the step that runs every frame. Null means the dialog is idle, and Open, Close and
    /// click handling all test that.
    /// </summary>
    private Procedure m_Proc = new Procedure();

	// staticメンバ

	/// <summary>
	/// 現在描画中のカメラで奥行きがなるべく被らないように管理するための辞書(Keyはレイヤー番号)
	/// </summary>
	private static Dictionary<int, int> m_DepthDic = new Dictionary<int, int>();

	/// <summary> レイヤーごとの表示中ダイアログ </summary>
	private static Dictionary<int, List<GameObject>> m_DialogDic = new Dictionary<int, List<GameObject>>();


	// プロパティ
	/// <summary>
	/// アニメーションが再生中か?
	/// </summary>
	public bool IsPlayAnim
	{
		get { return m_Anim.IsPlaying(ANIMATION_NAME); }
	}

	/// <summary>
	/// 何らかの処理中か
	/// </summary>
	public bool IsPlaying
	{
        get { return m_Proc.Func != null; }
	}

	/// <summary>
	/// <para> ロックされているか </para>
	/// </summary>
	protected bool m_Locked = false;
	public bool Locked
	{
		get { return m_Locked; }
		set { m_Locked = value; }
	}

	//
	// 関数
	//
	protected virtual void Awake()
	{

		// Paired with the Pop in OnDestroy.
		StaticManager.Push(gameObject);

		if (!OptionContext.IsQualityHigh)
		{
			// 描画負荷軽減のために、低品質を選択している時のみ黒い壁を消す
			if ((m_SpriteWall != null)) m_SpriteWall.enabled = false;
		}
		m_Anim = GetComponentInChildren<Animation>();
		// With auto-play the clip is already running after load, so Opening waits for it to end
		// and then fires the opened delegate.
		if (m_Anim.playAutomatically)
		{
			// ロード後に開くので
			m_Proc.Func = Opening;
		}

		// アニメーションステート
		m_AnimState = m_Anim[ANIMATION_NAME];
	}

	protected virtual void Start() { }
	
	protected virtual void Update()
	{
		m_Proc.Execute();
	}

	protected virtual void OnDestroy()
	{
		StaticManager.Pop(gameObject);

		// The closed delegate fires exactly once. Closing clears m_Crash before Destroy, so this
		// branch only runs for a destroy that did not go through Close.
		if (m_Crash && m_ClosedDelegate != null)
		{
			m_ClosedDelegate();
		}
		// ClearDepth is guarded by m_ClearDepth, so a Close followed by this destroy releases the
		// depth only once.
		ClearDepth();
	}

	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public static GameObject Open(string message, string layer)
	{
		return Open(message, layer, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public static GameObject Open(string message, string layer, System.Action openedDelegate)
	{
		return Open(message, layer, openedDelegate, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, null);
	}
	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <remarks> 低負荷モード時は、壁は勝手に消える </remarks>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <param name="closeButtonDelegate">閉じるボタンのクリックイベント</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, Option.None);
	}

	/// <summary>
	/// ダイアログを生成
	/// </summary>
	/// <param name="message">表示テキスト</param>
	/// <param name="layer">レイヤー</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <param name="closeButtonDelegate">閉じるボタンのクリックイベント</param>
	/// <param name="opt">オプション指定（オプションを指定した場合はビットマスクで指定してください)</param>
	/// <returns>生成したゲームオブジェクト</returns>
	public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, Option opt)
	{

		// The depth is reserved before instantiating, so the panel and its colliders are built
		// with the same value.
		int depth = CurrentDepth(layer);
		// ダイアログのインスタンスを生成
		GameObject base_dlg = UIManager.Instantiate (
			"Assets/Resources/Prefabs/System/dialog_base.prefab", 
			layer, 
			UIAnchor.Side.Center,
			null,
			null,
			depth
		);

		if (base_dlg != null)
		{
			// 前後関係を守るため、既存のUIを貫通してコライダーを作成。
			// その作成した表示UIのコライダーを調整
			SetColliderCenterZ(base_dlg, depth);

			// ダイアログの初期化設定
			base_dlg.GetComponent<DialogBase>().Set (
				message, 
				openedDelegate, 
				closedDelegate,
				closeButtonDelegate,
				opt,
				layer
			);
		}

		return base_dlg;

	}

	/// <summary>
	/// 開く
	/// </summary>
	public virtual void Open()
	{
        // Ignored while opening or closing is still in progress.
        if (m_Proc.Func != null)
		{
			return;
		}

		// Reopening after a close re-arms the closed callback on destroy.
		m_Crash = true;

		m_AnimState.speed = 1.0f;
		m_AnimState.time = 0.0f;
		m_Anim.Play(ANIMATION_NAME);

		// se
		if ((m_Option & Option.NoSoundOpen) == 0x00)
		{
			SeManager.PlaySE(88);
		}

        // 開く
		m_Proc.Func = Opening;
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public virtual void Close()
	{
        if (m_Proc.Func != null)
		{
			return;
		}

		// Reverse playback from the clip end runs the open animation backwards.
		m_AnimState.speed = -1.0f;
		m_AnimState.time = m_AnimState.length;
		m_Anim.Play(ANIMATION_NAME);

		// se
		if ((m_Option & Option.NoSoundClose) == 0x00)
		{
			SeManager.PlaySE(81);
		}

		OnClose();
		// The depth is released as soon as closing starts, so a dialog opened during the close
		// animation can take it.
		ClearDepth();

        // 閉じる
		m_Proc.Func = Closing;
	}

	/// <summary>
	/// ダイアログの設定
	/// </summary>
	/// <param name="message">表示テキスト</param>
	/// <param name="openedDelegate">オープン時のデリゲート</param>
	/// <param name="closedDelegate">クローズ時のデリゲート</param>
	/// <param name="closeButtonDelegate">閉じるボタンのクリックイベント</param>
	/// <param name="opt">オプション指定</param>
	/// <param name="layer">レイヤー</param>
	protected void Set(
		string message,
		System.Action openedDelegate,
		System.Action closedDelegate,
		System.Action closeButtonDelegate,
		Option opt,
		string layer
	)
	{

		// 準備登録
		m_Layer = LayerMask.NameToLayer(layer);
		// オプション
		m_Option = opt;

		// Wall
		if ((m_Option & Option.NoWall) != 0x00)
		{
			// 壁を消す
			m_WallObject.SetActive(false);
		}

		// 「×」ボタン押で次
		m_EventClose.onClick += OnClickClose;

		// テキストを設定する
		m_LabelMessage.text = message;
		m_OpenedDelegate = openedDelegate;
		m_ClosedDelegate = closedDelegate;
		m_CloseButtonDelegate = closeButtonDelegate;

		// se
		if ((m_Option & Option.NoSoundOpen) == 0x00)
		{
			SeManager.PlaySE(88);
		}

		// Lists are created lazily per layer. The null check also covers an entry that was stored
		// as null.
		if (!m_DialogDic.ContainsKey(m_Layer))
		{
			m_DialogDic.Add(m_Layer, new List<GameObject>());
		}

		if (m_DialogDic[m_Layer] == null)
		{
			m_DialogDic[m_Layer] = new List<GameObject>();
		}

		m_DialogDic[m_Layer].Add(gameObject);
	}

	/// <summary>
	/// 現在の深さを取得して、次の深さを設定する関数
	/// </summary>
	/// <param name="layer">レイヤー</param>
	protected static int CurrentDepth(string layer)
	{
		// This is a per-layer counter. The first call for a layer returns 0 and stores 1. Later
		// calls return the counter, increment it, and then skip past depths still held by open
		// dialogs.
		int l = LayerMask.NameToLayer(layer);
		int ret = 0;
		// 現在の領域内で、一番深いパネルの深さを取得する
		if (m_DepthDic.ContainsKey(l))
		{
			ret = m_DepthDic[l];
			m_DepthDic[l] = ret + 1;
			
			// リストから本当に再利用できるパネルの深さを取得する
			// ※ Open(v) Open(x) Close(x) Close(v)みたいに問題を防ぐため
			if (m_DialogDic.ContainsKey(l) && m_DialogDic[l] != null)
			{
				int i = 0;
				while (i < m_DialogDic[l].Count)
				{
					UIPanel p = null;
					GameObject go = m_DialogDic[l][i];
					if (go != null)
					{
						p = UIPanel.Find(go.transform, false);
					}

					// Restarting at i = 0 is needed because the bumped depth may match a dialog
					// earlier in the list. Example: open v at 0 and x at 1, then close v, and the
					// counter falls to 1. The next Open gets 1, finds x there, and returns 2.
					if (p != null && p.depth == ret)
					{
						i = 0;
						++ret;
					}
					else
					{
						++i;
					}
				}
			}
		}
		else
		{
			// 辞書に無かったら、0を返す
			m_DepthDic.Add(l, 1);
		}

		return ret;
	}

	/// <summary>
	/// コライダーの奥行き補正
	/// </summary>
	/// <param name="go">対象のオブジェクト</param>
	/// <param name="depth">深さ</param>
	protected static void SetColliderCenterZ(GameObject go, int depth)
    {
        foreach (var col in go.GetComponentsInChildren<BoxCollider>(true))
        {
            Vector3 pos = col.center;
            // Each depth step moves the collider 7 units toward the camera. Example: depth 3
            // shifts center z by -21.
            pos.z += COLLIDER_DEPTH_DISTANCE * depth;
            col.center = pos;
        }
    }

	/// <summary>
	/// 奥行き情報を削除する
	/// </summary>
	private void ClearDepth()
	{
		if (!m_ClearDepth)
		{
			if (m_DepthDic.ContainsKey(m_Layer))
			{
				m_DepthDic[m_Layer]--;
			}

			if (m_DialogDic.ContainsKey(m_Layer) && 
				m_DialogDic[m_Layer] != null &&
				m_DialogDic[m_Layer].Contains(gameObject)
			)
			{
				m_DialogDic[m_Layer].Remove(gameObject);
			}

			m_ClearDepth = true;
		}
	}

	protected virtual void OnClose()
	{
	}

	/// <summary>
	/// ダイアログ表示アニメーション終了時のメソッド
	/// </summary>
	private void Opening()
	{
		if (IsPlayAnim)
		{
			return;
		}

		// オープン時のデリゲートが設定されていたら呼ぶ
		if (m_OpenedDelegate != null)
		{
			m_OpenedDelegate();
		}

		m_Proc.Func = null;	// 処理終了
	}

	/// <summary>
	/// ダイアログ非表示アニメーション終了時のメソッド
	/// </summary>
	private void Closing()
	{
		if (IsPlayAnim)
		{
			return;
		}

		// クローズ時のデリゲートが設定されていたら呼ぶ
		if (m_ClosedDelegate != null)
		{
			m_ClosedDelegate();
		}

		// Must be cleared before Destroy so OnDestroy does not call the closed delegate a second
		// time.
		m_Crash = false;

		// 削除
		Destroy(gameObject);

		m_Proc.Func = null; // 処理終了
	}

	/// <summary>
	/// 閉じるボタンが押された時の処理
	/// </summary>
	/// <param name="go">EventSenderのゲームオブジェクト</param>
	protected virtual void OnClickClose(GameObject go)
	{
		// Clicks during an animation are dropped. Close starts before the close-button delegate
		// runs.
		if (IsPlaying) { return; }

		// 閉じる
		Close();

		// 「×」ボタンのイベント発火
		if (m_CloseButtonDelegate != null)
		{
			m_CloseButtonDelegate();
		}
	}

	/// <summary>
	/// エラー表示画面を表示中に戻る操作をした場合などのイベントを処理する
	/// </summary>
	private void SendMessageBack()
	{
		// A locked dialog ignores back-style closing. The sender passed is the × button when it
		// exists, otherwise null.
		if (m_Locked){ return; } // ロック中は操作できない

		if (m_EventClose != null)
		{
			OnClickClose(m_EventClose.gameObject);
		}
		else
		{
			OnClickClose(null);
		}
	}
}
