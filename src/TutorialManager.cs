/*
 * Tracks tutorial progress as one static integer step, Sequence, where 0 means off and 1 through
 * 14 name the steps in order. Setting the step keeps SceneManager.IsTutorial and the back-key lock
 * in sync, and StartScene routes to the scene for the current step. The guide window and the
 * pointing finger are each a single shared static object that is reused while it exists. They are
 * removed either at once or by a fade whose TweenAlpha callback reaches this singleton's
 * GameObject. Each frame, Update answers Escape during the tutorial with one warning dialog and
 * counts down the finger's lifetime.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : SingletonBase<TutorialManager> {

	/// <summary>
	/// Direction the finger points; CreateFinger turns each value into a z rotation and a sign on
	/// the x or y scale.
	/// </summary>
	public enum FingerDir {
		Up,
		Right,
		UpRight,
		DownRight,
		Down,
		Left,
		UpLeft,
		DownLeft,
	}

	// レイヤー名
	public static class AnchorPath {
		public const string overlay = "overlay";
	}

	/// <summary>
	/// Invoked at the end of ClearSequence, after the player context fields have been reset.
	/// </summary>
	public static System.Action onClearSequence;

	/// <summary>
	/// Seconds left before the finger is removed; Update counts it down only while it is positive,
	/// so zero or negative means no timeout.
	/// </summary>
	private static float s_FingerTimer = -1.0f;

	private static int s_Sequence = 0;
	public static int Sequence {
		get {
			return s_Sequence;
		}
		set {
			s_Sequence = value;
			// Any non-zero step marks the scene manager as in tutorial and locks the back key;
			// setting 0 unlocks it.
			SceneManager.IsTutorial = IsTutorial;

			if(IsTutorial) {
				StaticManager.BackKeyLock = true;
			}
			else {
				StaticManager.BackKeyLock = false;
			}
		}
	}

	public static bool IsTutorial {
		get {
			// 0 is the no-tutorial value; each property below matches exactly one non-zero step.
			return Sequence != 0;
		}
	}

	private static bool s_Replay = false;
	public static bool IsReplay {
		get {
			return s_Replay;
		}
		set {
			s_Replay = value;
		}
	}

	public static bool IsPrologue {
		get {
			// NextSequence walks the steps in the order these properties are listed.
			return Sequence == 1;
		}
	}

	public static bool IsBattleWatch {
		get {
			return Sequence == 2;
		}
	}

	public static bool IsActionStart {
		get {
			return Sequence == 3;
		}
	}

	public static bool IsActionEnd {
		get {
			return Sequence == 4;
		}
	}

	public static bool IsGashaStart {
		get {
			return Sequence == 5;
		}
	}

	public static bool IsGashaEnd {
		get {
			return Sequence == 6;
		}
	}

	public static bool IsUnitSet {
		get {
			return Sequence == 7;
		}
	}

	public static bool IsBattleJoin {
		get {
			return Sequence == 8;
		}
	}

	public static bool IsBattleSortie {
		get {
			return Sequence == 9;
		}
	}

	public static bool IsColonyHarvest {
		get {
			return Sequence == 10;
		}
	}

	public static bool IsColonyBuildRepair {
		get {
			return Sequence == 11;
		}
	}

	public static bool IsColonyEnd {
		get {
			return Sequence == 12;
		}
	}

	public static bool IsUnitRepair {
		get {
			return Sequence == 13;
		}
	}

	public static bool IsFinish {
		get {
			return Sequence == 14;
		}
	}

	void Start() {
	}
	
	void Update() {
		// s_Dialog stays set until ClosedDialog clears it, so repeated presses while the warning
		// is open do not stack dialogs.
		if(Input.GetKeyUp(KeyCode.Escape) && IsTutorial && s_Dialog == null) {
			s_Dialog = SimpleDialog.Open(Localization.instance.Get("TUTORIAL_BACKKEY_ERROR_MESSAGE"),
										 "system", null, ClosedDialog).GetComponent<DialogBase>();
		}

		// 指示アニメーション再生時間
		if(s_FingerTimer > 0.0f) {
			s_FingerTimer -= Time.deltaTime;
			if(s_FingerTimer <= 0.0f) {
				// タイマー終了で指示アニメーションを削除
				RemoveFinger();
				// Returns the timer to the no-timeout value after the finger has been removed.
				s_FingerTimer = -1.0f;
			}
		}
	}

	// スキット再生
	public static void PlaySkit(int phase) {
		PlaySkit(phase, null);
	}
	/// <summary>
	/// Plays the tutorial skit scene for this phase on the overlay layer. When it finishes, the
	/// player closes, the phase is reported to onFinish, and the exit control is deleted.
	/// </summary>
	public static void PlaySkit(int phase, System.Action<int> onFinish) {
		var player = SkitPlayer.Open("overlay");
		player.DataModel = new SkitDataModel(PlayerContext.tutorialSkit);
		player.PlayScene(
			PlayerContext.GetSkitID(phase),
			() => {
				player.Close();
				if(onFinish != null) {
					onFinish(phase);
				}
				TutorialExitController.Delete();
			});

		// In replay mode an exit control is also shown; it closes the player and ends the tutorial
		// instead of waiting for the skit.
		if(IsReplay) {
			TutorialExitController.Create("overlay", () => {
				player.Close();
				TutorialExitController.Delete();
				End();
			});
		}
	}

	// ガイドの作成
	public static GameObject CreateGuide(string layer,
										 UIAnchor.Side side,
										 string message) {
		return CreateGuide(layer, side, message, 0);
	}
	/// <summary>
	/// The guide window is created only when none exists, so layer, side and depth take effect only
	/// on first creation; the message is replaced on every call.
	/// </summary>
	public static GameObject CreateGuide(string layer,
										 UIAnchor.Side side,
										 string message,
										 int depth) {
		// オブジェクト作成
		if(s_GuideObject == null) {
			s_GuideObject =
				UIManager.Instantiate("Assets/Resources/Prefabs/Tutorial/guide_window.prefab",
									  layer, side, null, null, depth);
		}

		// 配置補正
		Vector3 guideSize = s_GuideObject.transform.localPosition;
		switch(side) {
			case UIAnchor.Side.BottomLeft:
				guideSize.x = Mathf.Abs(guideSize.x);
				guideSize.y = Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.Left:
				guideSize.x = Mathf.Abs(guideSize.x);
				guideSize.y = 0.0f;
				break;
			case UIAnchor.Side.TopLeft:
				guideSize.x = Mathf.Abs(guideSize.x);
				guideSize.y = -Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.Top:
				guideSize.x = 0.0f;
				guideSize.y = -Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.TopRight:
				guideSize.x = -Mathf.Abs(guideSize.x);
				guideSize.y = -Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.Right:
				guideSize.x = -Mathf.Abs(guideSize.x);
				guideSize.y = 0.0f;
				break;
			case UIAnchor.Side.BottomRight:
				guideSize.x = -Mathf.Abs(guideSize.x);
				guideSize.y = Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.Bottom:
				guideSize.x = 0.0f;
				guideSize.y = Mathf.Abs(guideSize.y);
				break;
			case UIAnchor.Side.Center:
				guideSize.x = 0.0f;
				guideSize.y = 0.0f;
				break;
		}
		s_GuideObject.transform.localPosition = guideSize;

		// メッセージ設定
		s_GuideObject.transform.FindChild("txt_message").GetComponent<UILabel>().text = message;

		return s_GuideObject;
	}

	// ガイドの削除
	public static void RemoveGuide() {
		// The reference is cleared at once while the window fades, so a new guide can be created
		// during the fade. FinishedGuideAnimation on the singleton then removes the faded object.
		if(s_GuideObject != null) {
			TweenAlpha tween = s_GuideObject.GetComponent<TweenAlpha>();
			tween.eventReceiver = Instance.gameObject;
			tween.callWhenFinished = "FinishedGuideAnimation";
			// Plays the window's own TweenAlpha backwards.
			tween.Play(false);
			s_GuideObject = null;
		}
	}
	// ガイドの削除(演出なし)
	public static void RemoveGuideImmediate() {
		// Removes the guide without a fade; OnSingletonDestroy relies on this.
		if(s_GuideObject != null) {
			UIManager.RemoveUIObject(s_GuideObject);
			s_GuideObject = null;
		}
	}

	// 指示の作成
	public static GameObject CreateFinger(string layer,
										  TutorialManager.FingerDir dir,
										  Vector2 ofs) {
		// The shorter overloads supply no reference, depth 0, animation on, and time -1, which
		// leaves the finger in place until it is removed.
		return CreateFinger(layer, dir, ofs, null);
	}
	public static GameObject CreateFinger(string layer,
										  TutorialManager.FingerDir dir,
										  Vector2 ofs,
										  Transform reference) {
		return CreateFinger(layer, dir, ofs, reference, 0);
	}
	public static GameObject CreateFinger(string layer,
										  TutorialManager.FingerDir dir,
										  Vector2 ofs,
										  Transform reference,
										  int depth) {
		return CreateFinger(layer, dir, ofs, reference, depth, true);
	}
	public static GameObject CreateFinger(string layer,
										  TutorialManager.FingerDir dir,
										  Vector2 ofs,
										  Transform reference,
										  int depth,
										  bool anim) {
		return CreateFinger(layer, dir, ofs, reference, depth, anim, -1.0f);
	}
	public static GameObject CreateFinger(string layer,
										  TutorialManager.FingerDir dir,
										  Vector2 ofs,
										  Transform reference,
										  int depth,
										  bool anim,
										  float time) {
		// オブジェクト作成
		if(s_FingerObject == null) {
			// Only one finger exists at a time. Its first local position is stored as the base
			// used whenever no reference is given.
			s_FingerObject =
				UIManager.Instantiate("Assets/Resources/Prefabs/Tutorial/finger.prefab",
									  layer, UIAnchor.Side.Center, null, null, depth);
			s_FingerBasePos = s_FingerObject.transform.localPosition;
		}

		// 配置補正
		Vector3 angles = s_FingerObject.transform.localEulerAngles;
		Vector3 scale = s_FingerObject.transform.localScale;
		// Down flips y instead of rotating 180 degrees, and the left-hand directions mirror x and
		// rotate the other way: UpLeft is 45 degrees with x mirrored, while UpRight is 315 degrees
		// unmirrored.
		switch(dir) {
			case TutorialManager.FingerDir.Up:
				angles.z = 0.0f;
				scale.x = Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.Right:
				angles.z = 270.0f;
				scale.x = Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.UpRight:
				angles.z = 315.0f;
				scale.x = Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.DownRight:
				angles.z = 225.0f;
				scale.x = Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.Down:
				angles.z = 0.0f;
				scale.x = Mathf.Abs(scale.x);
				scale.y = -Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.Left:
				angles.z = 90.0f;
				scale.x = -Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.UpLeft:
				angles.z = 45.0f;
				scale.x = -Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
			case TutorialManager.FingerDir.DownLeft:
				angles.z = 135.0f;
				scale.x = -Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				break;
		}
		s_FingerObject.transform.localEulerAngles = angles;
		s_FingerObject.transform.localScale = scale;

		// 参照座標
		if(reference != null) {
			s_FingerObject.transform.position = reference.position;
		}
		else {
			s_FingerObject.transform.localPosition = s_FingerBasePos;
		}
		Vector3 fingerPos = s_FingerObject.transform.localPosition;
		fingerPos.x += ofs.x;
		fingerPos.y += ofs.y;
		s_FingerObject.transform.localPosition = fingerPos;

		if(anim) {
			// 移動アニメーション開始
			s_FingerObject.transform.FindChild("spr_icon")
								    .GetComponent<TweenPosition>().Play(true);
		}

		// 実行時間設定
		s_FingerTimer = time;

		return s_FingerObject;
	}

	// 指示の削除
	public static void RemoveFinger() {
		if(s_FingerObject != null) {
			// Fades the icon child to alpha 0 over 0.5 seconds and clears the reference at once.
			TweenAlpha tween = TweenAlpha.Begin(s_FingerObject.transform.FindChild("spr_icon").gameObject, 0.5f, 0.0f);
			tween.eventReceiver = Instance.gameObject;
			tween.callWhenFinished = "FinishedFingerAnimation";
			s_FingerObject = null;
		}
	}
	public static void RemoveFingerImmediate() {
		// 指示の削除(演出なし)
		if(s_FingerObject != null) {
			// Removes the finger without a fade; OnSingletonDestroy also calls this.
			UIManager.RemoveUIObject(s_FingerObject);
			s_FingerObject = null;
		}
	}

	public static void NextSequence() {
		// Goes through the setter, so the scene manager and the back-key lock follow the new step.
		Sequence++;
	}
	public static void ClearSequence() {
		// Resetting to 0 through the setter also unlocks the back key.
		Sequence = 0;
		IsReplay = false;
		PlayerContext.tutorialSkit = null;
		PlayerContext.tutorialSkitTable = null;
		// Tutorial war info is replaced with a fresh empty object rather than nulled.
		PlayerContext.warInfo = new SSvWarInfo();
		PlayerContext.resource = null;
		if(onClearSequence != null) {
			onClearSequence();
		}
	}
	public static void End() {
		// Hands off to the tutorial_finalizer scene.
		SceneManager.ChangeScene("tutorial_finalizer", SceneManager.Type.Object, false, 0.5f, false);
	}

	// シーン遷移
	public static void StartScene() {
		// Battle steps go to fieldmap with FieldUtil args 0, 2 or 3. Steps 3, 10, 11, 12 and 14 go
		// to colony with tutorial_type 0 to 4 in that order. Steps 5 and 6 both open gacha.
		if(IsTutorial) {
			if(IsPrologue) {
				SceneManager.ChangeScene("prologue", SceneManager.Type.Object, true, null);
			}
			else if(IsBattleWatch || IsBattleJoin || IsBattleSortie) {
				// One of the three branches below always replaces -1, since this block runs only
				// for those three steps.
				int argsNum = -1;
				if(IsBattleWatch)	   { argsNum = 0; }
				else if(IsBattleJoin)  { argsNum = 2; }
				else if(IsBattleSortie){ argsNum = 3; }

				SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, false, 0.5f, true, true, FieldUtil.GetSceneArgs(argsNum));
			}
			else if(IsActionStart || IsColonyHarvest || IsColonyBuildRepair || IsColonyEnd || IsFinish) {
				var args = new KeyValuePair<string, object>();
				if(IsActionStart)		{ args = new KeyValuePair<string, object>("tutorial_type", 0); }
				else if(IsColonyHarvest){ args = new KeyValuePair<string, object>("tutorial_type", 1); }
				else if(IsColonyBuildRepair){ args = new KeyValuePair<string, object>("tutorial_type", 2); }
				else if(IsColonyEnd)	{ args = new KeyValuePair<string, object>("tutorial_type", 3); }
				else if(IsFinish)		{ args = new KeyValuePair<string, object>("tutorial_type", 4); }

				SceneManager.ChangeScene("colony", SceneManager.Type.Object, false, 0.5f, true, true, args);
			}
			else if(IsActionEnd) {
				SceneManager.ChangeScene("action_result", SceneManager.Type.Object, false, 0.5f, true, true);
			}
			else if(IsGashaStart || IsGashaEnd) {
				SceneManager.ChangeScene("gacha", SceneManager.Type.Object, false, 0.5f, true, true);
			}
			else if(IsUnitSet) {
				SceneManager.ChangeScene("tutorial_unit_compose", SceneManager.Type.Object, false, 0.5f, true, true);
			}
			else if(IsUnitRepair) {
				SceneManager.ChangeScene("tutorial_repair", SceneManager.Type.Object, false, 0.5f, true, true);
			}
		}
		else {
			// Outside the tutorial, the login bonus scene is shown once when flagged, and the flag
			// is cleared first; otherwise colony opens.
			if(PlayerContext.isLoginBonus) {
				PlayerContext.isLoginBonus = false;
				SceneManager.ChangeScene("login_bonus", SceneManager.Type.Object, false, 0.5f, false);
			}
			else {
				SceneManager.ChangeScene("colony", SceneManager.Type.Object, true, 0.5f, true, true);
			}
		}

		// Runs on every path, loading the purchase setup scene additively only if it is not
		// already present.
		if(!SceneManager.IsExistScene("in_app_purchase_init")) {
			SceneManager.LoadAdditive("in_app_purchase_init");
		}
	}

	public static void ChangeUnitCompose() {
		// Only steps 7 and 13 have a target scene; any other step does nothing.
		if(IsUnitSet) {
			SceneManager.ChangeScene("tutorial_unit_compose", SceneManager.Type.Object, false);
		}
		else if(IsUnitRepair) {
			SceneManager.ChangeScene("tutorial_repair", SceneManager.Type.Object, false);
		}
	}

	#region private methods

	protected override void OnSingletonAwake () {
	}

	protected override void OnSingletonDestroy () {
		// Removes both shared objects without fades, so neither outlives the singleton.
		RemoveGuideImmediate();
		RemoveFingerImmediate();
	}

	// チュートリアル中にホームボタンを押した時の警告ダイアログ用コールバック
	private void ClosedDialog() {
		// Lets Update open the warning again on the next Escape.
		s_Dialog = null;
	}

	/// <summary>
	/// Receives the guide's tween from RemoveGuide, which names this method as the finish callback.
	/// </summary>
	private void FinishedGuideAnimation(UITweener tween) {
		UIManager.RemoveUIObject(tween.gameObject);
	}

	private void FinishedFingerAnimation(UITweener tween) {
		// The fade runs on the spr_icon child, so its parent is the finger root that must be
		// removed.
		UIManager.RemoveUIObject(tween.transform.parent.gameObject);
	}

	#endregion

	#region private variables

	/// <summary>
	/// Each holds the single shared instance; null means none is showing.
	/// </summary>
	private static GameObject s_GuideObject = null;
	private static GameObject s_FingerObject = null;
	/// <summary>
	/// The finger's prefab position, restored whenever CreateFinger has no reference.
	/// </summary>
	private static Vector3 s_FingerBasePos = Vector3.zero;
	/// <summary>
	/// The open back-key warning, or null when none is open.
	/// </summary>
	private static DialogBase s_Dialog = null;

	#endregion

}
