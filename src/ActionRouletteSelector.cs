/*
 * Drives a drum-shaped selector of items. CreateMsRoulette places one image and one helper
 * transform per item on a circle under a root that Update rotates in step with the horizontal drag
 * panel. Every frame, Update turns the drum by the drag delta, wraps off-screen panel contents to
 * the far side, keeps each image at its helper's position, derives the selected index from the
 * drum angle and reports the selected data. When a drag or a Left or Right spring ends, onFinished
 * recentres the panel, snaps the drum to the selected index and re-lays the contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionRouletteSelector : MonoBehaviour
{
	//!< ms transforms pair.
	protected class TransformPair
	{
		public Transform MsTransform;
		public Transform MsImage;

		public TransformPair(Transform msTransform, Transform msImage)
		{
			MsTransform = msTransform;
			MsImage = msImage;
		}
	}

	public UIDraggablePanel	m_DraggablePanel;
	/// <summary>
	/// onFinished is hooked to this in Start, so every snap after a user drag goes through
	/// onFinished.
	/// </summary>
	public UICenterOnChild	m_CenterOnChild;

	private List<TransformPair>	m_Pair = new List<TransformPair>();
	/// <summary>
	/// Stays 1.0 until Start reads the collider width; the rotation and wrap math in Update divide
	/// by it.
	/// </summary>
	private float		m_DragPanelContentsSize = 1.0f;		//!< contents sizebox の横サイズ.
	private Transform	m_DrumrollRootTransform = null;
	/// <summary>
	/// Item count; Update does nothing while it is 0, which also guards the modulo on the selected
	/// index.
	/// </summary>
	private int			m_DisplayNum = 0;
	private float		m_OldLocalPositionX = 0;
	/// <summary>
	/// Whole content widths dragged so far; when it changes, Update wraps the contents, and
	/// onFinished resets it to 0.
	/// </summary>
	private int			m_MoveValue = 0;

	private SSvActMsData[]	m_MsDataArray = null;
	/// <summary>
	/// Index into both m_Pair and m_MsDataArray, which are filled in the same order.
	/// </summary>
	private int			m_SelectedIndex = 0;
	private SSvActMsData	m_SelectedMs = null;
	private System.Action<SSvActMsData>	m_SelectedAction = null;
	/// <summary>
	/// Called after each active Update, and once at once from CreateMsRoulette when the list is
	/// empty.
	/// </summary>
	private System.Action				m_UpdatePostAction = null;

	public int SelectedMsId { get { return (m_SelectedMs != null) ? m_SelectedMs.id : 0; } }
	public string SelectedMsName { get { return (m_SelectedMs != null) ? m_SelectedMs.name : string.Empty; } }
	public SSvActMsData SelectedMs { get { return m_SelectedMs; } }

	// 開始.
	void Start ()
	{
		// box collider 横幅サイズ取得.
		BoxCollider dragPanel = m_CenterOnChild.GetComponentInChildren<BoxCollider>();
		// The first BoxCollider under the center-on-child object sets the width of one content
		// slot.
		m_DragPanelContentsSize = dragPanel.size.x;

		// コールバックを設定.
		m_CenterOnChild.onFinished += this.onFinished;
	}

	// 更新.
	void Update ()
	{
		// ドラムロールの回転も、GUIカメラの動きに合わせて回転.
		if (m_DrumrollRootTransform != null && m_DisplayNum > 0)
		{
			// ドラムロールの回転も、GUIカメラの動きに合わせて回転.
			float totalWidth = (float)m_DisplayNum;
			// The delta since the last applied movement; m_OldLocalPositionX is updated only when
			// the drum actually turns.
			float move_gap = (m_DraggablePanel.transform.localPosition.x - m_OldLocalPositionX);
			if (move_gap != 0.0f)
			{
				// One content width of drag turns the drum by 360 divided by the item count; with
				// 6 items and width 200, a 100-unit drag turns it 30 degrees.
				float move = (move_gap * (360.0f / totalWidth)) / m_DragPanelContentsSize;
				m_DrumrollRootTransform.Rotate(0.0f, -move, 0.0f);
				m_OldLocalPositionX = m_DraggablePanel.transform.localPosition.x;
			}

			// 6掛け回転軸を固定するために位置移動.
			int move_value = (int)(m_DraggablePanel.transform.localPosition.x / m_DragPanelContentsSize);

			// 移動.
			if (m_MoveValue != move_value)
			{
				// 移動方向.
				System.Func<Vector3, float, float, Vector3> funcRight =
					(Vector3 p, float x, float v) =>
					{
						if (p.x < x) { p.x += v; }
						return p;
					};
				System.Func<Vector3, float, float, Vector3> funcLeft =
					(Vector3 p, float x, float v) =>
					{
						if (p.x > x) { p.x -= v; }
						return p;
					};
				// When the count decreases, items left of the clip centre move right; otherwise
				// items right of it move left.
				System.Func<Vector3, float, float, Vector3> func = (m_MoveValue > move_value) ? funcRight : funcLeft;

				// シーン上にある物体数.
				UIDragPanelContents[] roulette = m_CenterOnChild.GetComponentsInChildren<UIDragPanelContents>();
				if (roulette != null)
				{
					// パネルサイズ.
					Vector4 panelsize = m_DraggablePanel.panel.clipRange;

					// クリップ範囲取得.
					float max_x = panelsize.x;
					// The shift is the width of the whole strip, so an item jumps exactly one full
					// cycle and the order is kept.
					float gap_x = (float)(m_DragPanelContentsSize * roulette.Length);

					// 範囲内チェック.
					foreach (UIDragPanelContents obj in roulette)
					{
						// 範囲外だったらループ.
						if (!m_DraggablePanel.panel.IsVisible(obj.transform.position)) {
							// 移動.
							Vector3 pos = obj.transform.localPosition;
							// Only items the panel cannot see are moved, so the visible ones never
							// jump.
							obj.transform.localPosition = func(pos, max_x, gap_x);
						}
					}
				}

				// 値更新.
				m_MoveValue = move_value;
			}

			// panel image.
			Vector3 pos2 = default(Vector3);
			m_Pair.ForEach((TransformPair t)=> {

				pos2 = t.MsTransform.position;
				if (pos2.x < 0.0f)
				{
					// Each image takes its helper's world position, and is pushed 0.01 along z
					// depending on which side of x = 0 it lies.
					pos2.z -= 0.01f;
				}
				else if (pos2.x > 0.0f)
				{
					pos2.z += 0.01f;
				}
				t.MsImage.transform.position = pos2;
			});

			// 回転した角度.
			Vector3 euler = m_DrumrollRootTransform.localRotation.eulerAngles;

			// panel角度補正値.
			float gap = 360.0f / (totalWidth * 2.0f);
			// With 6 items, gap is 30: an angle of 45 gives 75/60 = 1.25, so index 1, and 350
			// gives 380/60 = 6.33, so 6 % 6 = 0; each item owns a sector centred on its angle.
			float normalization = (euler.y + gap) / (gap * 2.0f);
			int index = (int)normalization % m_DisplayNum;
			if (m_SelectedIndex != index)
			{
				// 今まで選択していたものを不選択に.
				m_SelectedIndex = index;	// 更新が先.
				for (int i = 0, l = m_Pair.Count; i < l; ++i)
				{
					if (i != m_SelectedIndex)
					{
						TransformPair pair = m_Pair[i];
						//通常状態だと、image actor をSetup()で TweenScaleで縮小しているので、
						//ここでサイズを戻す.
						TweenScale tf = pair.MsImage.GetComponent<TweenScale>();
						// Every item other than the new selection runs its scale tween backwards.
						tf.Play(false);//拡大縮小を、FALSE=>TRUEに.
					}
				}

				// 選択したものを選択状態に.
				TransformPair pair2 = m_Pair[m_SelectedIndex];
				//スタイル変更.フォーカスされたMSイメージの拡大を行う必要がある.
				TweenScale tf2 = pair2.MsImage.GetComponent<TweenScale>();
				// Only the newly selected image runs its scale tween forwards.
				tf2.Play(true);//拡大縮小を、FALSE=>TRUEに.
			}

			// 選択したMSを記録.
			if (m_MsDataArray != null)
			{
				SSvActMsData selected_ms = m_MsDataArray[m_SelectedIndex];
				if (m_SelectedAction != null)
				{
					// The selection callback fires on every active frame, not only when the index
					// changes.
					m_SelectedAction(selected_ms);
				}
				m_SelectedMs = selected_ms;
			}

			// 更新後処理.
			if (m_UpdatePostAction != null)
			{
				// 選択物の変わった後にコールバックされるので、selected_mstransformは常に最新.
				m_UpdatePostAction();
			}
		}
	}

	// MSルーレットを生成する.
	protected void CreateMsRoulette(SSvActMsData[] msList, GameObject object3d, System.Action<SSvActMsData> selectedAction, System.Action updatePostAction = null)
	{
		// ステータスを初期化.
		m_MsDataArray = msList;
		// The count comes from the array, and the same array is indexed by m_SelectedIndex in
		// Update.
		m_DisplayNum = msList.Length;
		m_SelectedAction = selectedAction;
		m_UpdatePostAction = updatePostAction;

		// 計算用transform 格納用オブジェクトを生成.
		GameObject drumroll_root = new GameObject("drumroll_root");
		drumroll_root.transform.parent = object3d.transform;
		// The root is a child of object3d; rotating it moves all the helper transforms at once.
		m_DrumrollRootTransform = drumroll_root.transform;

		// MS生成.
		float rotate = 0.0f;
		for (int i = 0, max = m_MsDataArray.Length; i < max; ++i)
		{
			// プレハブ名
			string object_name = string.Format("ac_l_{0:0000000}", m_MsDataArray[i].id);//ex:"ac_l_0000033"

			// イメージのprefab生成.
			GameObject image = null;
			// Each image prefab is named after its item id padded to seven digits.
			image = SystemFunction.Instantiate("Assets/Resources/Prefabs/ActionUI/MsImage/ms_image", (Transform)null, object_name);
			if (image != null)
			{
				ActionMsImage script = image.GetComponent<ActionMsImage>();
				if (script != null)
				{
					//通常状態だと、image actor をSetup()で TweenScaleで縮小して表示しているので、
					//ここでは拡大しないほうがいい.
					script.Initialize(object_name);

					//親に.
					image.transform.parent = object3d.transform;

					//スタイル変更.フォーカスされたMSイメージの拡大を行う必要がある.
					TweenScale tf = TweenScale.Begin(image, 0.2f, new Vector3(1.15f, 1.15f, 1.15f));
					// Only item 0 keeps its tween running toward 1.15, matching the initial
					// selected index of 0; the others are reset and disabled.
					if (i != 0)
					{
						//最初のTransformだけフォーカスとしてサイズあげて、次以降は単なる縮小.
						tf.Reset();
						tf.enabled = false;
					}
				}
			}

			GameObject transform = null;
			transform = new GameObject(object_name);

			// ドラムロールの表面の角度.
			float angle = (i * 360.0f / max + rotate) - 90.0f;
			float radius = 50.0f;

			float x = Mathf.Cos(angle * Mathf.PI / 180.0f) * radius;
			// The angle starts at -90, so with 4 items the helpers sit at -90, 0, 90 and 180
			// degrees, and item 0 lands at (0, 0, -50) on a radius of 50.
			float z = Mathf.Sin(angle * Mathf.PI / 180.0f) * radius;

			// 計算用にドラムロールのbox colliderの子供に設置.
			transform.transform.parent = m_DrumrollRootTransform;
			// The helpers only carry positions on the circle; Update copies their world positions
			// onto the images.
			transform.transform.localPosition = new Vector3(x, 0.0f, z);
			transform.transform.localRotation = Quaternion.identity;
			transform.transform.localScale = Vector3.one;

			// 添字も格納.
			m_Pair.Add(new TransformPair(transform.transform, image.transform));
		}

		// ルーレット全体を映すカメラは3D object用.
		NGUITools.SetLayer(object3d, LayerMask.NameToLayer("object"));

		// データが無い.
		if (m_DisplayNum == 0 && m_UpdatePostAction != null)
		{
			// 終了.
			m_UpdatePostAction();
		}
	}

	// ステータスを取得.
	public SSvActMsData GetMsData(int msId)
	{
		// Array.Find returns null when no entry has the id.
		return System.Array.Find(m_MsDataArray, (SSvActMsData t) => { return (t.id == msId); });
	}

	// ドラムロールをセット.
	public void SetMsData(SSvActMsData ms)
	{
		// 検索.
		for (int i = 0, l = m_MsDataArray.Length; i < l; ++i)
		{
			// セット.
			if (m_MsDataArray[i].id == ms.id)
			{
				// The first entry with the id is replaced and also becomes the selected item; if
				// none matches, nothing changes.
				m_MsDataArray[i] = ms;
				m_SelectedMs = ms;
				break;
			}
		}
	}

	// 左へ.
	public void Left()
	{
		// The panel springs toward a fixed x target, and onFinished runs when the spring ends,
		// which snaps the drum.
		SpringPanel spring = SpringPanel.Begin(m_DraggablePanel.gameObject, new Vector3(200.0f, 0.0f, 0.0f), 8);
		spring.onFinished = this.onFinished;
	}

	// 右へ.
	public void Right()
	{
		SpringPanel spring = SpringPanel.Begin(m_DraggablePanel.gameObject, new Vector3(-200.0f, 0.0f, 0.0f), 8);
		spring.onFinished = this.onFinished;
	}

	// panel drag 終了.
	private void onFinished()
	{
		// データが無い.
		if (m_DisplayNum <= 0)
		{
			return;
		}

		// GridPanelの戻し位置.
		UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
		Vector3 localScale = uiRoot.transform.localScale;
		// The panel is moved by its local x negated and scaled by the UIRoot scale; the tracking
		// values are zeroed below so the next Update starts its delta and wrap count from 0.
		Vector3 newPosition = new Vector3(-m_DraggablePanel.transform.localPosition.x * localScale.x, 0.0f, 0.0f);
		m_DraggablePanel.MoveAbsolute(newPosition);
		m_OldLocalPositionX = 0;
		m_MoveValue = 0;

		// ドラムロール角度補正.
		float totalWidth = (float)m_DisplayNum;
		float gap = 360.0f / (totalWidth * 2.0f);

		// ドラムロールの角度補正.
		float rotate_y = m_SelectedIndex * gap * 2.0f;
		// The drum is set to the exact sector centre of the selected item, for example 2 times 60
		// = 120 degrees for index 2 of 6.
		m_DrumrollRootTransform.rotation = Quaternion.AngleAxis(rotate_y, Vector3.up);

		// 子供たちに角度を補正させる.
		UIDragPanelContents[] obj = m_CenterOnChild.GetComponentsInChildren<UIDragPanelContents>();
		if (obj != null)
		{
			// The contents are spaced one width apart and centred; with 5 items of width 200 they
			// sit at -400, -200, 0, 200 and 400.
			float offset = -m_DragPanelContentsSize * 0.5f * (obj.Length-1);
			for (int i = 0, l = obj.Length; i < l; ++i)
			{
				UIDragPanelContents gridUnit = obj[i];
				Vector3 pos = gridUnit.transform.localPosition;
				pos.x = offset + m_DragPanelContentsSize * i;
				gridUnit.transform.localPosition = pos;
			}
		}
	}
}
