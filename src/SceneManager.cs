/*
 * Drives the game's screen changes as a singleton component. A scene is either a prefab loaded
 * from Resources under Prefabs/Scenes/ or a Unity level loaded asynchronously, and each kind has a
 * standalone and an additive form. ChangeScene and BackScene only record the target in shared
 * static state and set the first step on m_Proc. Update then calls m_Proc.Execute every frame, and
 * each step hands over to the next: fade out, remove, release resources, wait for asset bundles,
 * load, then fade in and notify. When Func ends as null, IsDone reports true. A scene left with
 * its stack flag set is pushed onto m_SceneStack for BackScene, and the loaded scene receives
 * progress messages through SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// シーンマネージャ.
/// </summary>
public class SceneManager : SingletonBase<SceneManager>
{
	/// <summary>
	/// シーンタイプ列挙.
	/// </summary>
	public enum Type {
		/// <summary>
		/// Object and AdditiveObject name a prefab under PATH that Load or LoadAdditive
		/// instantiates at once. Level and AdditiveLevel name a Unity level that loads
		/// asynchronously and is finished in Update.
		/// </summary>
		Object,		// 単体シーン.
		AdditiveObject,	// 加算シーン.
		Level,		// Levelシーン.
		AdditiveLevel,	// 加算Levelシーン.
	}
	/// <summary>
	/// シーンクラス.
	/// </summary>
	[System.Serializable]
	public class Scene {
		/// <summary>
		/// Describes one scene, both as a transition target and as an entry of the back stack.
		/// CheckScene treats two of them as equal when name, type and args match.
		/// </summary>
		public Scene(string scene, Type type, bool stack,
					 params KeyValuePair<string, object>[] args) {
			name = scene;
			this.type = type;
			this.stack = stack;

			// args is only filled when at least one pair is passed; otherwise it stays null. A
			// duplicate key makes Dictionary.Add throw, so the constructor fails.
			if(args != null && args.Length > 0) {
				this.args = new Dictionary<string, object>();
				foreach(KeyValuePair<string, object> keyvalue in args) {
					this.args.Add(keyvalue.Key, keyvalue.Value);
				}
			}
		}
		public string name;
		public Type type;
		/// <summary>
		/// When true, leaving this scene pushes it onto m_SceneStack in WaitChangeScene. BackScene
		/// clears it on the scene being left so that going back does not push that scene again.
		/// </summary>
		public bool stack;
		public Dictionary<string, object> args;
	}

	/// <summary>
	/// フェード時間デフォルト値.
	/// </summary>
	public const float CHANGE_SCENE_FADE_DEFAULT_TIME = 0.5f;
	/// <summary>
	/// シーン読み込み元のパス.
	/// </summary>
	private const string PATH = "Prefabs/Scenes/";
	/// <summary>
	/// シーン記憶可能数.
	/// </summary>
	private const int SCENE_STACK_NUM = 1024;

	/// <summary>
	/// Loaded from Start only when no object tagged "scene" exists yet.
	/// </summary>
	[SerializeField]
	private Scene m_BootScene;
	/// <summary>
	/// Parent of all additive scenes; RemoveAllAdditiveScene destroys its children.
	/// </summary>
	[SerializeField]
	private GameObject m_AdditiveSceneObject;
	/// <summary>
	/// Root object of the standalone scene. It is the receiver of the SendMessage notifications and
	/// the object that Remove destroys.
	/// </summary>
	private static GameObject m_SceneObject;
	/// <summary>
	/// Non-null while a level load is pending, and WaitChangeScene waits until Update clears it.
	/// Prefab loads never set it, so they pass straight through.
	/// </summary>
	private static AsyncOperation m_AsyncOperationScene;
	private static AsyncOperation m_AsyncOperationResource;
	/// <summary>
	/// Tells Update whether the finished level load was additive, which chooses where the new
	/// tagged object is parented.
	/// </summary>
	private static bool m_Additive;
	private static Scene m_NextScene;
	/// <summary>
	/// Remove clears m_CurrentScene. m_LastScene keeps the scene shown before a transition until
	/// WaitChangeScene replaces it: the removal step unloads that scene's asset bundles, and the
	/// loading step copies it into m_PrevScene.
	/// </summary>
	private static Scene m_CurrentScene;
	private static Scene m_LastScene;
	private static Scene m_PrevScene;
	/// <summary>
	/// m_Fadein and m_FadeTime are kept for the fade-in that WaitChangeScene starts after loading.
	/// </summary>
	private static bool m_Fadein;
	private static float m_FadeTime = CHANGE_SCENE_FADE_DEFAULT_TIME;
	/// <summary>
	/// Set by ChangeScene, also from a pending low memory warning, and reset in UnloadResource.
	/// When true, RemovedScene routes through resource unloading.
	/// </summary>
	private static bool m_Release;
	/// <summary>
	/// Makes the transition drop all additive scenes, rebuild UIManager, skip the "waiting" overlay
	/// and clear the back stack once loaded.
	/// </summary>
	private static bool m_Initialize;
	/// <summary>
	/// The three notifications still owed to the new scene. Wait sends each one once and ends the
	/// transition when all three are false. The connect and asset bundle flags take the return
	/// values of ConnectManager.Request and AssetBundleManager.Load.
	/// </summary>
	private static bool m_NotifyFadein;
	private static bool m_NotifyConnect;
	private static bool m_NotifyAssetBundle;
	/// <summary>
	/// True while the indicator that WaitChangeScene shows for a pending connection is up; Wait
	/// hides it.
	/// </summary>
	private static bool m_ConnectWaitIndicator = false;
	//チュートリアル中はシーン記録をしない.
	private static bool m_Tutorial = false;
	//ログインしているかどうか.trueならログイン状態でそれ以外はログアウト状態.
	private static bool m_Login = false;

	/// <summary>
	/// Func holds the current transition step. Each step assigns the next one, and null means idle.
	/// </summary>
	private static Procedure m_Proc = new Procedure();
	/// <summary>
	/// Index 0 is the most recent scene; StackScene inserts there, and PopScene and PeekScene read
	/// from there.
	/// </summary>
	private static List<Scene> m_SceneStack = new List<Scene>();
	/// <summary>
	/// シーンが加算されるゲームオブジェクトプロパティ.
	/// </summary>
	private static GameObject AdditiveSceneObject { get {
			// Returns null before the singleton exists. Callers use .transform on the result
			// directly, so they need the instance.
			if(SceneManager.Instance != null) {
				return SceneManager.Instance.m_AdditiveSceneObject;
			}
				return null;
		} }
	/// <summary>
	/// シーンアニメーション終了フラグプロパティ.
	/// </summary>
	public static bool IsDone { get {
		// BackScene refuses to run while this is false.
		return m_Proc.Func == null;
	} }
	/// <summary>
	/// 遷移予定のシーンプロパティ.
	/// </summary>
	public static Scene NextScene { get { return m_NextScene; } }
	/// <summary>
	/// 直前のシーンプロパティ.
	/// </summary>
	public static Scene PrevScene { get { return m_PrevScene; } }
	/// <summary>
	/// 現在のシーンプロパティ.
	/// </summary>
	public static Scene CurrentScene { get { return m_CurrentScene; } }
	/// <summary>
	/// 戻ることができるシーンがあるかどうかプロパティ.
	/// </summary>
	public static bool IsBackScene { get {
		return m_SceneStack.Count > 0;
	} }
	/// <summary>
	/// チュートリアル中かどうかプロパティ.
	/// </summary>
	public static bool IsTutorial {
		get { return m_Tutorial; }
		set { m_Tutorial = value; }
	}

	/// <summary>
	/// ログインしているかどうかプロパティ.
	/// </summary>
	/// <value>true:ログイン状態、false:ログアウト状態.</value>
	public static bool IsLogin {
		get { return m_Login; }
		set { m_Login = value; }
	}

	/// <summary>
	/// A property with a side effect: each read removes and returns the newest entry, or returns
	/// null when the stack is empty.
	/// </summary>
	private static Scene PopScene { get {
		if(m_SceneStack.Count <= 0) return null;

		Scene scene = m_SceneStack[0];
		m_SceneStack.RemoveAt(0);
		return scene;
	} }
	private static Scene PeekScene { get {
		if(m_SceneStack.Count <= 0) return null;
		return m_SceneStack[0];
	} }

	/// <summary>
	/// コンポーネント始動.
	/// </summary>
	private void Start() {
		// An object already tagged "scene" in the opening Unity scene is adopted instead of
		// loading m_BootScene.
		GameObject obj = GameObject.FindGameObjectWithTag("scene");
		if(obj == null) {
			// 起動シーンの親になる.
			ChangeSceneType(m_BootScene.name, m_BootScene.type);
			m_LastScene = m_BootScene;
			m_CurrentScene = m_LastScene;
		} else {
			// 起動シーンが見つかった.
			m_SceneObject = obj;
			m_SceneObject.transform.parent = this.transform;
		}
	}
	/// <summary>
	/// コンポーネント更新.
	/// </summary>
	private void Update() {
		// 非同期シーンロードが完了していたら.
		if(m_AsyncOperationScene != null && m_AsyncOperationScene.isDone) {
			// Level loads finish here: the new level's root is found by the "scene" tag and
			// parented either under m_AdditiveSceneObject or under this manager.
			if(m_Additive) {
				// [加算]ロードシーンを見つけて親になる.
				GameObject res = GameObject.FindGameObjectWithTag("scene");
				if(res != null) {
					res.transform.parent = m_AdditiveSceneObject.transform;
					m_Additive = false;
				}
			} else {
				// [単体]シーンを探す.
				GameObject[] res = GameObject.FindGameObjectsWithTag("scene");
				// Each tagged object without a parent is adopted. If several are found,
				// m_SceneObject ends up as the last one.
				foreach(GameObject scene in res) {
					// 親を持たないシーンを見つけたら.
					if(scene.transform.parent != null) continue;
					// シーンの親を登録.
					m_SceneObject = scene;
					m_SceneObject.transform.parent = this.transform;
				}
			}
			// Clearing the operation releases WaitChangeScene, which waits for exactly this null.
			m_AsyncOperationScene = null;
		}

		// Runs after the load check, so a step sees a level load that finished in the same frame.
		m_Proc.Execute();
	}

	/// <summary>
	/// シーンを読み込む.
	/// </summary>
	/// <param name="scene">シーン名.</param>
	public static GameObject Load(string scene) {
		// 現在のシーンを削除.
		Remove();

		// Remove runs first, so only one standalone scene exists at a time. For example, "colony"
		// loads the Resources path "Prefabs/Scenes/colony", and the instance is renamed "colony"
		// so that name lookups in RemoveScene, IsExistScene and GetSceneObject find it.
		m_SceneObject = (UnityEngine.Object.Instantiate(Resources.Load(PATH + scene)) as GameObject);
		m_SceneObject.name = scene;
		m_SceneObject.transform.parent = SceneManager.Instance.transform;

		return m_SceneObject;
	}
	/// <summary>
	/// 追加シーンを読み込む.
	/// </summary>
	/// <param name="scene">シーン名.</param>
	public static GameObject LoadAdditive(string scene) {
		GameObject obj = (UnityEngine.Object.Instantiate(Resources.Load(PATH + scene)) as GameObject);
		obj.name = scene;
		// Additive prefabs leave m_SceneObject untouched and are found later by name under
		// AdditiveSceneObject.
		obj.transform.parent = AdditiveSceneObject.transform;

		return obj;
	}
	/// <summary>
	/// 指定したLevelファイルを読み込む.
	/// </summary>
	/// <param name="level">シーン名.</param>
	public static void LoadLevel(string level) {
		// 現在のシーンを削除.
		Remove();

		// Levelを非同期で読み込む.
		m_Additive = false;
		// Only starts the load. Update adopts the loaded root and clears m_AsyncOperationScene
		// once it is done.
		m_AsyncOperationScene = Application.LoadLevelAsync(level);
	}
	/// <summary>
	/// 指定したLevelファイルを追加読み込みする.
	/// </summary>
	/// <param name="level">シーン名.</param>
	public static void LoadLevelAdditive(string level) {
		// 現在のシーンを削除.
		Remove();

		// Levelを非同期で加算読み込みする.
		m_Additive = true;
		// An additive level load still destroys the current standalone scene first; Update parents
		// the result under m_AdditiveSceneObject.
		m_AsyncOperationScene = Application.LoadLevelAdditiveAsync(level);
	}
	/// <summary>
	/// 指定したLevelファイルを読み込む.
	/// </summary>
	/// <param name="level">シーン番号.</param>
	public static void LoadLevel(int level) {
		// 現在のシーンを削除.
		Remove();

		// Levelを非同期で読み込む.
		m_Additive = false;
		m_AsyncOperationScene = Application.LoadLevelAsync(level);
	}
	/// <summary>
	/// 指定したLevelファイルを追加読み込みする.
	/// </summary>
	/// <param name="level">シーン番号.</param>
	public static void LoadLevelAdditive(int level) {
		// 現在のシーンを削除.
		Remove();

		// Levelを非同期で加算読み込みする.
		m_Additive = true;
		m_AsyncOperationScene = Application.LoadLevelAdditiveAsync(level);
	}

	/// <summary>
	/// 現在シーンを削除.
	/// </summary>
	public static void Remove() {
		// Clears only the standalone scene; additive scenes under AdditiveSceneObject are left
		// alone.
		if(m_SceneObject != null) {
			GameObject.Destroy(m_SceneObject);
			m_SceneObject = null;
			m_CurrentScene = null;
		}
	}
	/// <summary>
	/// 指定したシーンを削減.
	/// </summary>
	/// <param name="scene">シーン名</param>
	public static void RemoveScene(string scene) {
		// A name may match both the standalone scene and an additive child, and in that case both
		// are destroyed.
		if(m_SceneObject != null && string.Compare(m_SceneObject.name, scene) == 0) {
			GameObject.Destroy(m_SceneObject);
			m_SceneObject = null;
			m_CurrentScene = null;
		}

		// 加算シーンを削除.
		GameObject obj = Utility.FindGameObject(AdditiveSceneObject, scene);
		if(obj != null) {
			GameObject.Destroy(obj);
			obj = null;
		}
	}
	/// <summary>
	/// 全加算シーンを削減.
	/// </summary>
	public static void RemoveAllAdditiveScene() {
		// Unity's Destroy takes effect at the end of the frame, so destroying children while
		// iterating the transform does not disturb the loop.
		foreach(Transform child in AdditiveSceneObject.transform) {
			GameObject.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// 指定したシーンが存在する.
	/// </summary>
	/// <param name="scene">シーン名</param>
	public static bool IsExistScene(string scene) {
		if(m_SceneObject != null && string.Compare(m_SceneObject.name, scene) == 0) {
			return true;
		}

		// 加算シーンを検索.
		GameObject obj = Utility.FindGameObject(AdditiveSceneObject, scene);
		if(obj != null) {
			return true;
		}

		return false;
	}
	/// <summary>
	/// 指定したシーンオブジェクトを取得する.
	/// </summary>
	/// <returns>取得したシーンオブジェクト.違ったらnull.</returns>
	/// <param name="scene">シーン名</param>
	public static GameObject GetSceneObject(string scene) {
		if(m_SceneObject != null && string.Compare(m_SceneObject.name, scene) == 0) {
			return m_SceneObject;
		}

		// 加算シーンを検索.
		GameObject obj = Utility.FindGameObject(AdditiveSceneObject, scene);
		return obj;
	}

	/// <summary>
	/// 指定したシーンに切り替える (単体シーン).
	/// </summary>
	/// <param name="scene">シーン名.</param>
	public static bool ChangeScene(string scene) {
		// Each shorter overload fills in defaults and forwards the call: stack true, fade time 0.5
		// s, fade-in true, release false, initialize false and fade-out true.
		return ChangeScene(scene, Type.Object);
	}
	/// <summary>
	/// 指定したシーンに切り替える (シーン記録あり).
	/// </summary>
	/// <param name="scene">シーン名.</param>
	public static bool ChangeScene(string scene, Type type) {
		return ChangeScene(scene, type, true);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <param name="scene">シーン名.</param>
	public static bool ChangeScene(string scene, Type type, bool stack,
								   params KeyValuePair<string, object>[] args) {
		return ChangeScene(scene, type, stack, SceneManager.CHANGE_SCENE_FADE_DEFAULT_TIME, args);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <returns><c>true</c>, if scene was changed, <c>false</c> otherwise.</returns>
	/// <param name="scene">Scene.</param>
	/// <param name="args">Arguments.</param>
	public static bool ChangeScene(string scene, Type type, bool stack, float fade_time,
								   params KeyValuePair<string, object>[] args) {
		return ChangeScene(scene, type, stack, fade_time, true, args);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <returns><c>true</c>, if scene was changed, <c>false</c> otherwise.</returns>
	/// <param name="scene">Scene.</param>
	/// <param name="fade_time">Fade_time.</param>
	/// <param name="args">Arguments.</param>
	public static bool ChangeScene(string scene, Type type, bool stack, float fade_time, bool fadein,
								   params KeyValuePair<string, object>[] args) {
		return ChangeScene(scene, type, stack, fade_time, fadein, false, args);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <returns><c>true</c>, if scene was changed, <c>false</c> otherwise.</returns>
	/// <param name="scene">シーン名</param>
	/// <param name="fade_time">フェードアウト時間</param>
	/// <param name="args">シーンへ送る任意データ配列.</param>
	public static bool ChangeScene(string scene, Type type, bool stack, float fade_time, bool fadein, bool release,
								   params KeyValuePair<string, object>[] args) {
		return ChangeScene(scene, type, stack, fade_time, fadein, release, false, args);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <returns><c>true</c>, if scene was changed, <c>false</c> otherwise.</returns>
	/// <param name="scene">シーン名</param>
	/// <param name="fade_time">フェードアウト時間</param>
	/// <param name="args">シーンへ送る任意データ配列.</param>
	public static bool ChangeScene(string scene, Type type, bool stack, float fade_time, bool fadein, bool release, bool initialize,
								   params KeyValuePair<string, object>[] args) {
		return ChangeScene(scene, type, stack, fade_time, fadein, release, initialize, true, args);
	}
	/// <summary>
	/// 指定したシーンに切り替える.
	/// </summary>
	/// <returns><c>true</c>, if scene was changed, <c>false</c> otherwise.</returns>
	/// <param name="scene">シーン名</param>
	/// <param name="fade_time">フェードアウト時間</param>
	/// <param name="args">シーンへ送る任意データ配列.</param>
	public static bool ChangeScene(string scene, Type type, bool stack, float fade_time,
								   bool fadein, bool release, bool initialize, bool fadeout,
								   params KeyValuePair<string, object>[] args) {
		// Prefab types are checked before any state changes. Characters other than letters, digits
		// and underscore are stripped, so "shop-top" becomes "shoptop", and false is returned if
		// no resource exists at PATH plus that name. Level types are not checked.
		if(type == Type.Object || type == Type.AdditiveObject) {
			// Prefabと認識されるシーンの場合、ファイル存在チェックをしておく.
			scene = new Regex("[^0-9A-Za-z_]").Replace(scene, string.Empty);
			if(Resources.Load(PATH + scene) == null) {
				return false;
			}
		}

		// チュートリアル中はシーン記録を行わない.
		if(IsTutorial == true) {
			stack = false;
		}

		// Nothing blocks a call while another transition is running: it replaces m_NextScene and
		// restarts the chain from its first step.
		m_NextScene = new Scene(scene, type, stack, args);
		m_FadeTime = fade_time;
		m_Fadein = fadein;
		m_NotifyFadein = fadein;
		// Both managers are asked to start work for the target now, so requests and downloads run
		// during the fade. Their return values decide whether the scene is notified later.
		m_NotifyConnect = ConnectManager.Request(m_NextScene.name, m_NextScene.args);
		m_NotifyAssetBundle = AssetBundleManager.Load(m_NextScene.name, m_NextScene.args);
		// A pending low memory warning forces a resource release and is consumed here.
		m_Release = release || StaticManager.LowMemoryWarning;
		StaticManager.LowMemoryWarning = false;
		m_Initialize = initialize;

		// Without a fade-out, the chain starts at the private parameterless RemoveScene step and
		// skips WaitFadeout and its SendCompleteFadeout message.
		if(fadeout) {
			Fade.Start(Color.black, fade_time);
			m_Proc.Func = WaitFadeout;
		} else {
			m_Proc.Func = RemoveScene;
		}

		return true;
	}
	/// <summary>
	/// 過去にいたシーンに戻る.
	/// </summary>
	public static void BackScene() {
		BackScene(CHANGE_SCENE_FADE_DEFAULT_TIME);
	}
	/// <summary>
	/// 過去にいたシーンに戻る.
	/// </summary>
	/// <param name="fade_time">フェードアウト時間</param>
	public static void BackScene(float fade_time) {
		BackScene(fade_time, true);
	}
	/// <summary>
	/// 過去にいたシーンに戻る.
	/// </summary>
	public static void BackScene(float fade_time, bool fadein) {
		// Ignored while the stack is empty or while a transition is running.
		if(IsBackScene == false) return;
		if(IsDone == false) return;

		Scene scene = PeekScene;
		// Going back to "title" asks for confirmation first. The dialog's OK leads to ReturnTitle,
		// which does not pop the stack but clears it on arrival because it initializes.
		if(scene != null && string.Compare(scene.name, "title") == 0) {
			// タイトルに戻る前に確認する.
			string body = Localization.instance.Get("MAIN_RETURN_TITLE_MSG");
			ConfirmDialog.Open(body, "system", null, null, null, OnClickTitleOk);
		} else {
			// Entries equal to the current scene are discarded and the next one is tried. For
			// example, a stack of [A, B] while on A goes back to B. If the stack runs empty, the
			// recursive call returns without doing anything.
			if(CheckScene(scene, m_CurrentScene) == true) {
				m_SceneStack.RemoveAt(0);
				BackScene(fade_time, fadein);
				return;
			}

			// Clearing stack on the scene being left keeps WaitChangeScene from pushing it, so
			// going back does not grow the stack.
			m_LastScene.stack = false;
			// Unlike ChangeScene, this always fades out, reuses the popped scene's own stack flag
			// and args, and sets neither m_Release nor m_Initialize.
			m_NextScene = PopScene;
			m_FadeTime = fade_time;
			m_Fadein = fadein;
			Fade.Start(Color.black, fade_time);
			m_NotifyFadein = fadein;
			m_NotifyConnect = ConnectManager.Request(m_NextScene.name, m_NextScene.args);
			m_NotifyAssetBundle = AssetBundleManager.Load(m_NextScene.name, m_NextScene.args);
			m_Proc.Func = WaitFadeout;
		}
	}

	/// <summary>
	/// 再ダウンロードシーンに遷移.
	/// </summary>
	public static void ReDownload() {
		// リソース中断
		AssetBundleManager.Abort();
		// Pending work is aborted before ChangeScene, whose own Request and Load calls then start
		// the work for the target. The transition both releases resources and initializes, so
		// additive scenes are dropped, the UI is rebuilt and the stack is cleared.
		ConnectManager.Abort();

		// 再ダウンロードシーン遷移
		ChangeScene("re_download", Type.Object, true, CHANGE_SCENE_FADE_DEFAULT_TIME, true, true, true);

		// 課金の初期化シーンが存在する場合は削除する.
		if(SceneManager.IsExistScene("in_app_purchase_init") == true) {
			// Removed now rather than at the transition's removal step.
			SceneManager.RemoveScene("in_app_purchase_init");
		}

		// チャット機能無効化.
		SingletonBase<ChatManager>.Instance.Enable = false;

		//ログアウト状態にする.
		m_Login = false;
	}

	/// <summary>
	/// ロゴ画面へ帰る.
	/// </summary>
	public static void ReturnLogo()
	{
		// 全リソース中断
		AssetBundleManager.Abort();
		// Same sequence as ReDownload, with "logo" as the target.
		ConnectManager.Abort();

		// ロゴシーン遷移.
		ChangeScene("logo", Type.Object, true, CHANGE_SCENE_FADE_DEFAULT_TIME, true, true, true);

		// 課金の初期化シーンが存在する場合は削除する.
		if(SceneManager.IsExistScene("in_app_purchase_init") == true) {
			SceneManager.RemoveScene("in_app_purchase_init");
		}

		// チャット機能無効化.
		SingletonBase<ChatManager>.Instance.Enable = false;

		//ログアウト状態にする.
		m_Login = false;
	}

	/// <summary>
	/// タイトルに帰る.
	/// </summary>
	public static void ReturnTitle() {
		// リソース中断
		AssetBundleManager.Abort();
		// Same sequence as ReDownload, with "title" as the target.
		ConnectManager.Abort();

		// タイトル戻りシーン遷移
		ChangeScene("title", Type.Object, true, CHANGE_SCENE_FADE_DEFAULT_TIME, true, true, true);

		// 課金の初期化シーンが存在する場合は削除する.
		if(SceneManager.IsExistScene("in_app_purchase_init") == true) {
			SceneManager.RemoveScene("in_app_purchase_init");
		}

		// チャット機能無効化.
		SingletonBase<ChatManager>.Instance.Enable = false;

		//ログアウト状態にする.
		m_Login = false;
	}
	
	/// <summary>
	/// 育成画面に遷移.
	/// </summary>
	public static void ReturnColony()
	{
		//ログイン状態でない場合は戻れないようにする.
		if(m_Login == false)	return;
		// Blocked while logged out; ReDownload, ReturnLogo and ReturnTitle set the logged-out
		// state.
		SceneManager.ChangeScene("colony", Type.Object, true);
	}
	/// <summary>
	/// シーン削除通知ハンドラをセット.
	/// </summary>
	/// <param name="dlgt">通知デリゲート.</param>
	public static void SetRemovedSceneDelegate(System.Action dlgt) {
		// Handlers are combined, so adding the same one twice makes it run twice. RemovedScene
		// calls them after the old scene and UI are cleared.
		m_RemovedSceneDelegate += dlgt;
	}
	/// <summary>
	/// シーン削除通知ハンドラを削除.
	/// </summary>
	/// <param name="dlgt">通知デリゲート.</param>
	public static void RemoveRemovedSceneDelegate(System.Action dlgt) {
		m_RemovedSceneDelegate -= dlgt;
	}
	/// <summary>
	/// シーンロード通知ハンドラをセット.
	/// </summary>
	/// <param name="dlgt">通知デリゲート.</param>
	public static void SetLoadedSceneDelegate(System.Action dlgt) {
		// WaitChangeScene calls these once the new scene is loaded and handed to
		// StaticManager.Add.
		m_LoadedSceneDelegate += dlgt;
	}
	/// <summary>
	/// シーンロード通知ハンドラを削除.
	/// </summary>
	/// <param name="dlgt">通知デリゲート.</param>
	public static void RemoveLoadedSceneDelegate(System.Action dlgt) {
		m_LoadedSceneDelegate -= dlgt;
	}
	
	/// <summary>
	/// 記録したシーンをクリア.
	/// </summary>
	public static void ClearStackScene() {
		// An initializing transition also calls this when it finishes.
		m_SceneStack.Clear();
	}

	/// <summary>
	/// 現在表示中のシーンの名称比較.
	/// </summary>
	public static bool IsCurrentScene(string scene)
	{
		if( m_CurrentScene == null )	return false;
		if( string.Compare(m_CurrentScene.name, scene) != 0 ) return false;
		return true;
	}

	/// <summary>
	/// 次のシーンの名称比較.
	/// </summary>
	public static bool IsNextScene(string scene)
	{
		if( m_NextScene == null )	return false;
		if( string.Compare(m_NextScene.name, scene) != 0 ) return false;
		return true;
	}

	/// <summary>
	/// 前に表示していたシーンの名称比較.
	/// </summary>
	public static bool IsPrevScene(string scene)
	{
		if( m_PrevScene == null )	return false;
		if( string.Compare(m_PrevScene.name, scene) != 0 ) return false;
		return true;
	}
	
	/// <summary>
	/// シーンの戻りを設定.
	/// </summary>
	public static void SetCurrentStack(bool tf)
	{
		// Needs a current scene: m_CurrentScene is null after Remove until the next scene is
		// loaded, and this line would then throw.
		m_CurrentScene.stack = tf;
	}

	/// <summary>
	/// ゲームオブジェクトの初期化コールバック.
	/// </summary>
	protected override void OnSingletonAwake() {
	}
	/// <summary>
	/// ゲームオブジェクトの削除コールバック.
	/// </summary>
	protected override void OnSingletonDestroy() {
	}
	/// <summary>
	/// シーンの切り替え.
	/// </summary>
	/// <param name="name">切り替え先</param>
	/// <param name="type">切り替え方法</param>
	private static void ChangeSceneType(string name, Type type) {
		// There is no default case, so an undefined Type value loads nothing.
		switch(type) {
		case Type.Object:
			Load(name);
			break;
		case Type.AdditiveObject:
			LoadAdditive(name);
			break;
		case Type.Level:
			LoadLevel(name);
			break;
		case Type.AdditiveLevel:
			LoadLevelAdditive(name);
			break;
		}
	}
	/// <summary>
	/// シーンを記録.
	/// </summary>
	/// <param name="scene">シーン</param>
	private static void StackScene(Scene scene) {
		// Only the newest entry is compared, so a duplicate can still sit deeper in the stack. At
		// 1024 entries, the oldest one at the end is dropped before the insert.
		if(PeekScene != null && CheckScene(PeekScene, scene) == true) return;

		if(m_SceneStack.Count >= SCENE_STACK_NUM) {
			m_SceneStack.RemoveAt(m_SceneStack.Count - 1);
		}
		m_SceneStack.Insert(0, scene);
	}
	/// <summary>
	/// シーンを比較する.
	/// </summary>
	/// <param name="a">A.</param>
	/// <param name="b">B.</param>
	private static bool CheckScene(Scene a, Scene b) {
		if(string.Compare(a.name, b.name) != 0) return false;	// 名前.
		if(a.type != b.type) return false;						// 切り替え方法.
		if(ObjectUtils.IsEqualDictionary<string, object>(a.args, b.args) == false) return false;	// 引数.
		return true;
	}
	/// <summary>
	/// タイトルに戻るダイアログでOKが押されたときの処理.
	/// </summary>
	private static void OnClickTitleOk() {
		ReturnTitle();
	}

	/// <summary>
	/// First step, used only when fading out. It polls Fade each frame; once the fade is done, it
	/// moves to removal and sends SendCompleteFadeout to the old scene, which need not have a
	/// receiver.
	/// </summary>
	private static void WaitFadeout() {
		if(Fade.IsDone) {
			m_Proc.Func = RemoveScene;

			if(m_SceneObject != null) {
				m_SceneObject.SendMessage("SendCompleteFadeout", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	private static void RemoveScene() {
		// StaticManager.Pop must get the object before Remove nulls m_SceneObject; swapping these
		// lines would pass null.
		StaticManager.Pop(m_SceneObject);
		Remove();
		if(m_LastScene != null) {
			// Bundles of the scene being left are unloaded after ChangeScene has already requested
			// the target's bundles.
			AssetBundleManager.Unload(m_LastScene.name, m_LastScene.args);
		}

		// Initializeがtrueであれば加算シーンを全て削減.
		if(m_Initialize) {
			RemoveAllAdditiveScene();
		}

		m_Proc.Func = RemovedScene;
	}
	private static System.Action m_RemovedSceneDelegate = null;
	/// <summary>
	/// Runs in the frame after RemoveScene, so objects destroyed there are gone before the handlers
	/// run.
	/// </summary>
	private static void RemovedScene() {
		// UIを全て削除.
		UIManager.Clear();

		// UIマネージャ再構築.
		if(m_Initialize) {
			SingletonBase<UIManager>.Instance.Termination();
		}

		// デリゲートコールバック.
		if(m_RemovedSceneDelegate != null) {
			m_RemovedSceneDelegate();
		}

		// リソース解放.
		if(m_Release) {
			// The next step depends on the state: resource unloading first if requested; otherwise
			// straight to loading when asset bundles are ready; otherwise a "waiting" overlay
			// (skipped when initializing) and then WaitAssetBundle.
			m_Proc.Func = UnloadResource;
		} else if(AssetBundleManager.IsDone == true) {
			m_Proc.Func = ChangeScene;
		} else {
			if(m_Initialize == false) {
				LoadAdditive("waiting");
			}

			m_Proc.Func = WaitAssetBundle;
		}
	}
	private static void UnloadResource() {
		// アセットを解放
		AssetManager.Purge();

		// UnloadUnusedAssets runs asynchronously, and WaitUnloadResource polls its operation.
		m_AsyncOperationResource = Resources.UnloadUnusedAssets();
		m_Release = false;
		m_Proc.Func = WaitUnloadResource;
	}
	private static void WaitUnloadResource() {
		if(m_AsyncOperationResource.isDone == false) return;

		// 解放したリソースをガベージコレクトで削除.
		System.GC.Collect();
		// Same branch as the one at the end of RemovedScene.
		if(AssetBundleManager.IsDone == true) {
			// ビルド直後に呼ぶと起動しないときがある.
			m_Proc.Func = ChangeScene;
		} else {
			if(m_Initialize == false) {
				LoadAdditive("waiting");
			}

			m_Proc.Func = WaitAssetBundle;
		}
	}
	private static void WaitAssetBundle() {
		// Polled each frame. The "waiting" overlay added earlier is then removed by name through
		// RemoveScene(string).
		if(AssetBundleManager.IsDone == false) return;

		if(m_Initialize == false) {
			RemoveScene("waiting");
		}

		m_Proc.Func = ChangeScene;
	}
	/// <summary>
	/// Loading step. The removal step has already nulled m_SceneObject, so the Remove inside Load
	/// or LoadLevel finds nothing and keeps the m_CurrentScene assigned here.
	/// </summary>
	private static void ChangeScene() {
		if(m_Initialize) {
			SingletonBase<UIManager>.Instance.Initialize();
		}

		BgmManager.StartScene(m_NextScene.name);

		// m_LastScene is still the scene just left, so it becomes m_PrevScene.
		m_PrevScene = m_LastScene;
		m_CurrentScene = m_NextScene;
		ChangeSceneType(m_NextScene.name, m_NextScene.type);
		m_Proc.FuncExec = WaitChangeScene;
	}
	private static void WaitChangeScene() {
		// For prefab scenes the load is synchronous and this passes on the first call. For levels
		// it waits until Update has adopted the root and cleared the operation.
		if(m_AsyncOperationScene == null) {
			// For example, on A with stack true, changing to B pushes A, while changing to A again
			// with the same type and args pushes nothing.
			if(m_LastScene != null && m_LastScene.stack == true && CheckScene(m_NextScene, m_LastScene) == false) {
				StackScene(m_LastScene);
			}

			StaticManager.Add(m_SceneObject);
			if(m_LoadedSceneDelegate != null) {
				m_LoadedSceneDelegate();
			}

			// From here the new scene is the last scene for the next transition, and NextScene
			// returns null.
			m_LastScene = m_NextScene;
			m_NextScene = null;

			if(m_Fadein) {
				Fade.Start(Color.clear, m_FadeTime);
			}
			m_Proc.Func = Wait;

			// The indicator appears only if the request is still running, the scene wants that
			// notification, and the indicator is not already shown.
			if(ConnectManager.IsDone == false && m_NotifyConnect == true && m_ConnectWaitIndicator == false) {
				SystemFunction.ShowIndicator(true);
				m_ConnectWaitIndicator = true;
			}

			// An initializing transition ends with an empty back stack, even if the scene just
			// left was pushed above.
			if(m_Initialize) {
				ClearStackScene();
				m_Initialize = false;
			}
		}
	}
	/// <summary>
	/// Final step, polled each frame. Each notification is sent once, as soon as its condition
	/// holds. For example, a finished fade with the request still running sends SendCompleteFadein
	/// now and the connect message in a later frame.
	/// </summary>
	private static void Wait() {
		if(Fade.IsDone && m_NotifyFadein) {
			m_NotifyFadein = false;
			if(m_SceneObject != null) {
				m_SceneObject.SendMessage("SendCompleteFadein", SendMessageOptions.DontRequireReceiver);
			}
		}
		if(ConnectManager.IsDone && m_NotifyConnect) {
			m_NotifyConnect = false;
			if(m_SceneObject != null) {
				// IsSuccess picks between SendCompleteConnect and SendFailedConnect; the indicator
				// is hidden either way.
				if(ConnectManager.IsSuccess) {
					m_SceneObject.SendMessage("SendCompleteConnect", SendMessageOptions.DontRequireReceiver);
				}
				else {
					m_SceneObject.SendMessage("SendFailedConnect", SendMessageOptions.DontRequireReceiver);
				}
			}

			if(m_ConnectWaitIndicator) {
				SystemFunction.ShowIndicator(false);
				m_ConnectWaitIndicator = false;
			}
		}
		if(AssetBundleManager.IsDone && m_NotifyAssetBundle) {
			m_NotifyAssetBundle = false;
			if(m_SceneObject != null) {
				m_SceneObject.SendMessage("SendCompleteAssetBundle", SendMessageOptions.DontRequireReceiver);
			}
		}

		// Func becomes null only once all three notifications are sent, which makes IsDone true
		// and allows BackScene again.
		if(m_NotifyFadein == false &&
		   m_NotifyConnect == false &&
		   m_NotifyAssetBundle == false) {
   		    m_Proc.Func = null;
		}
	}
	private static System.Action m_LoadedSceneDelegate = null;
};
