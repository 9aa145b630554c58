/*
 * Highlights a colony floor area chosen for expansion, shows its opening conditions and asks the
 * server to open it. Reload finds the area's mesh, and Blink, run each frame through the Procedure
 * that Update executes, pulses its vertex colours between grey levels 128 and 255. Decide opens a
 * condition window whose callbacks lead to FinishedCondition, CancelCondition and
 * ExpansionCondition; ExpansionCondition sends the open request, stops blinking and places a
 * particle effect over the area. Drag and pinch gestures release the selection unless they touch
 * UI, a server request is in progress, or expansion has begun. On success a dialog leads to
 * FinishedResult, which releases the selection and hands the mesh to the controller.
 */
using UnityEngine;
using System;

public class ColonyExpansionMain : SingletonBase<ColonyExpansionMain>
{
	/// <summary>
	/// Called from ReleaseArea after the expansion scene is removed and before the main UI is shown
	/// again.
	/// </summary>
	public Action			EndDelegate;
	private ColonyWindowExpansionCondition	m_WindowCondition;
	private MeshFilter		m_MeshFilter;
	/// <summary>
	/// Buffer sized in Reload to the mesh's vertex colour count; SetColor overwrites every entry
	/// and assigns the whole array back.
	/// </summary>
	private Color32[]		m_Color32;
	/// <summary>
	/// Current grey level for Blink, clamped to the range 128 to 255.
	/// </summary>
	private int				m_Intensity;
	/// <summary>
	/// True while Blink is brightening, false while it is dimming.
	/// </summary>
	private bool			m_Pendulum;
	/// <summary>
	/// Set by CancelCondition; FinishedCondition reads it to choose between releasing the area and
	/// only closing the window.
	/// </summary>
	private bool			m_Cancel;
	private ParticleSystem		m_Effect;
	/// <summary>
	/// Set by Decide; while true, the gesture handlers return early, so drags and pinches no longer
	/// release the selection.
	/// </summary>
	private bool m_Expanding;

	#region Variable

	private Procedure		m_Proc;

	#endregion

	#region Property

	private ColonyController Controller
	{
		get { return SingletonBase<ColonyController>.Instance; }
	}

	private ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	#endregion

	#region Message

	/// <summary>
	/// Start must create the Procedure before Reload runs, because Reload assigns the blink step to
	/// m_Proc.Func.
	/// </summary>
	private void Start()
	{
		// インスタンス生成
		m_Proc = new Procedure();

		// リロード
		Reload();
	}

	private void Update()
	{
		// 処理を回す
		m_Proc.Execute();
	}

	private void OnEnable()
	{
		// ジェスチャー登録
		FingerGestures.OnDragMove += HandlerDrag;
		FingerGestures.OnTwoFingerDragMove += HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove += HandlerPinch;
	}

	private void OnDisable()
	{
		// ジェスチャー解除
		FingerGestures.OnDragMove -= HandlerDrag;
		FingerGestures.OnTwoFingerDragMove -= HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove -= HandlerPinch;
	}

	#endregion

	#region Publie Method

	public void Reload()
	{
		// 色変更
		if (m_MeshFilter != null) {
			SetColor (128, 128, 128);
		}

		// メッシュを取得
		m_MeshFilter = Controller.ColonyFloor.FindChild("area_" + string.Format("{0:D2}", Controller.ExpansionArea.id)).GetComponent<MeshFilter>();

		// 色を確保
		m_Color32 = new Color32[m_MeshFilter.mesh.colors32.Length];

		// 各値初期化
		m_Pendulum = true;
		// With the level at 255 and brightening, the first Blink clamps at 255 and switches to
		// dimming.
		m_Intensity = 255;

		// SE再生
		SeManager.PlaySE(SeManager.COLONY_SE.COLO_SE031_TERRITORY_AREA);

		// 強調表示
		m_Proc.Func = Blink;
	}

	/// <summary>
	/// 開放条件表示
	/// </summary>
	/// <param name="open">条件達成済みか判定</param>
	public void Decide(bool open)
	{
		// An existing window with this name means the condition window is already open, so no
		// second one is created.
		if(UIManager.IsExist("condition_window")) {
			return;
		}

		m_Expanding = true;

		// Creating the window inside this group lets FinishedCondition and OnSingletonDestroy
		// remove it with ClearGroup.
		UIManager.BeginGroup("expansion_condition");

		m_WindowCondition = UIManager.Instantiate (ColonyDef.GetPath(ColonyDef.Path.WinExp) + "condition_window.prefab", "ui").GetComponent<ColonyWindowExpansionCondition>();

		// ウィンドウ設定
		m_WindowCondition.Open = open;
		m_WindowCondition.FinishedDelegate = FinishedCondition;
		m_WindowCondition.CancelDelegate = CancelCondition;
		m_WindowCondition.ExpansionDelegate = ExpansionCondition;

		UIManager.EndGroup();
	}

	/// <summary>
	/// エリア開放成立処理
	/// </summary>
	public void OpenedArea()
	{
		// FinishedResult is the dialog's callback, so the selection is released and the area
		// opened only after the player closes this message.
		OperatorDialog.Open(
			Localization.Localize("COLONY_AREA_EXPANSION_COMPLETE_MESSAGE"),
			"ui",
			null,
			FinishedResult,
			null,
			null,
			DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_gov, // gov
			Localization.Localize("COLONY_AREA_EXPANSION_COMPLETE_TITLE"));
	}

	/// <summary>
	/// エリア選択解除
	/// </summary>
	public void Release()
	{
		// 色を解除
		SetColor(128, 128, 128);
		
		// 選択エリア解除
		ReleaseArea();
	}

	#endregion

	#region Singleton

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// Removes the condition window group, stops and destroys any remaining effect object, and
		// drops the references.
		UIManager.ClearGroup("expansion_condition");
		m_WindowCondition = null;
		m_Color32 = null;
		m_MeshFilter = null;
		if(m_Effect != null) {
			m_Effect.Stop();
			Destroy(m_Effect.gameObject);
		}
		m_Effect = null;
	}

	#endregion

	#region Private Method

	/// <summary>
	/// エリア選択解除
	/// </summary>
	private void ReleaseArea()
	{
		// Clears the controller's selection only if the controller still exists; the scene is then
		// removed, EndDelegate runs and the main UI is restored.
		if(Controller != null) {
			Controller.ReleaseSelectArea();
		}

		// シーン除去
		SceneManager.RemoveScene("colony_expansion");

		// 終了処理があれば通知
		if(EndDelegate != null) {
			EndDelegate();
		}
		
		// UI表示
		if(SingletonBase<ColonyBase>.Instance != null) {
			SingletonBase<ColonyBase>.Instance.ShowMainUI();
		}
	}

	/// <summary>
	/// 色の設定
	/// </summary>
	/// <param name="r">色R</param>
	/// <param name="g">色G</param>
	/// <param name="b">色B</param>
	private void SetColor(byte r, byte g, byte b)
	{
		// Unity's Mesh.colors32 getter returns a copy, so the filled buffer has to be assigned
		// back for the new colours to show; alpha is always forced to 255.
		var mesh = m_MeshFilter.mesh;

		for(int i=0; i<m_Color32.Length; i++) {
			m_Color32[i].r = r;
			m_Color32[i].g = g;
			m_Color32[i].b = b;
			m_Color32[i].a = 255;
		}
		mesh.colors32 = m_Color32;
	}

	/// <summary>
	/// 条件終了
	/// </summary>
	private void FinishedCondition()
	{
		// エリア解放キャンセル
		if(m_Cancel) {
			// After a cancel, the colour is reset and the whole selection is released; otherwise
			// only the window closes and the area stays selected.
			Release();
		}
		else {
			UIManager.ClearGroup("expansion_condition");
		}
	}

	/// <summary>
	/// キャンセル
	/// </summary>
	private void CancelCondition()
	{
		m_Cancel = true;
	}

	/// <summary>
	/// 開放する
	/// </summary>
	private void ExpansionCondition()
	{
		// エリア開放申請
		Connector.RequestOpenArea(Controller.ExpansionArea.id, (bool success) =>
		                                                        {
			// A successful request shows the completion dialog; a failed one resets the colour and
			// releases the selection.
			if(success) {
				// 成立処理
				OpenedArea();
			}
			else {
				// 失敗したので解除
				Release();
			}
		});
		
		// 解放エフェクト生成
		SetColor(128, 128, 128);
		// The effect is parented to the colony floor; the blink step is cleared after it is placed
		// so the grey set just above stays.
		m_Effect = (Instantiate(ResourceLoader.Load(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_expansion_area_loop.prefab")) as GameObject).GetComponent<ParticleSystem>();
		m_Effect.transform.parent = Controller.ColonyFloor;
		
		// Only the first rectangle in the area list positions and sizes the effect.
		int w = Controller.ExpansionArea.area[0].w;
		int h = Controller.ExpansionArea.area[0].h;
		int x = Controller.ExpansionArea.area[0].x;
		int y = Controller.ExpansionArea.area[0].y;

		// The centre is shifted back by half the size on each axis, so a width of 4 moves it 2
		// units on x.
		m_Effect.transform.position = new Vector3(Controller.GetWorldPosX((int)x) - (float)w*0.5f, 0.0f, Controller.GetWorldPosY((int)y) - (float)h*0.5f);
		m_Effect.transform.localScale = new Vector3((float)w, (float)h, 1.0f);
		// Emission scales with the tile count, so a 4 by 3 area emits 12 times the prefab's base
		// rate.
		m_Effect.emissionRate *= w * h;

		// キャンセル
		m_Proc.Func = null;
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	private void FinishedResult()
	{
		// エリア選択解除
		ReleaseArea();

		// The selection is released before the controller opens the area with the mesh kept from
		// Reload.
		if(Controller != null) {
			// 開放する
			Controller.OpenExpansionArea(m_MeshFilter);
		}

		if(m_Effect != null) {
			// The effect is stopped and its reference cleared here, so OnSingletonDestroy will not
			// destroy it later.
			m_Effect.Stop();
			m_Effect = null;
		}
	}

	/// <summary>
	/// ドラッグハンドラ
	/// </summary>
	/// <param name="inTouchPos2D">タッチ座標</param>
	/// <param name="inDelta2D">移動量</param>
	private void HandlerDrag(Vector2 inTouchPos2D, Vector2 inDelta2D)
	{
		// UIに触れているか判定
		if (UIManager.IsHit(ref inTouchPos2D)) {
			// ロジック外でUIに弾かれたので終了
			return;
		}

		// 通信中は中断
		if(ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			// Gestures made while a server request is in progress are ignored, so the selection
			// cannot be released mid-request.
			return;
		}

		// Once the condition window has been opened, gestures no longer release the selection.
		if (m_Expanding) {
			return;
		}

		// 選択解除
		Release();
	}

	/// <summary>
	/// ドラッグハンドラ
	/// 2本指
	/// </summary>
	/// <param name="inTouchPos2D">タッチ座標</param>
	/// <param name="inDelta2D">移動量</param>
	private void HandlerTwoFingerDrag(Vector2 inTouchPos2D, Vector2 inDelta2D)
	{
		// UIに触れているか判定
		if (UIManager.IsHit(ref inTouchPos2D)) {
			// ロジック外でUIに弾かれたので終了
			return;
		}

		// 通信中は中断
		if(ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		if (m_Expanding) {
			return;
		}

		// 選択解除
		Release();
	}

	/// <summary>
	/// ピンチハンドラ
	/// </summary>
	/// <param name="inTouchPos01">タッチ座標1</param>
	/// <param name="inTouchPos02">タッチ座標2</param>
	private void HandlerPinch(Vector2 inTouchPos01, Vector2 inTouchPos02, float delta)
	{
		// UIに触れているか判定
		if (UIManager.IsHit(ref inTouchPos01)) {
			// ロジック外でUIに弾かれたので終了
			return;
		}
		
		// A pinch is ignored if either finger touches UI.
		if (UIManager.IsHit(ref inTouchPos02))
		{
			// ロジック外でUIに弾かれたので終了
			return;
		}
		
		// 通信中は中断
		if(ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			return;
		}

		if (m_Expanding) {
			return;
		}

		// 選択解除
		Release();
	}

	#endregion

	#region Processing

	/// <summary>
	/// 処理：強調表示
	/// </summary>
	private void Blink()
	{
		// The level moves by 4 each frame, taking about 32 frames to go from 255 down to 128 (255
		// minus 4 times 32 is 127, clamped to 128) and about the same to rise again.
		if(m_Pendulum) {
			m_Intensity += 4;
			if(m_Intensity >= 255) {
				m_Intensity = 255;
				m_Pendulum = false;
			}
		}
		else {
			m_Intensity -= 4;
			if(m_Intensity <= 128) {
				m_Intensity = 128;
				m_Pendulum = true;
			}
		}

		SetColor((byte)m_Intensity, (byte)m_Intensity, (byte)m_Intensity);	
	}
	
	#endregion
}
