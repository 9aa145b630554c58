/*
 * Builds the overall end-of-war result screen from FinResultMain.Connector.BattleFinResult. Create
 * instantiates the prefab in the detail group, hides its main root and points the per-frame
 * Procedure at WaitLoad, and Update runs whichever step is current. Once the result data is
 * non-null, WaitLoad calls Init a single time, fires the creation callback and moves the procedure
 * on to Process. Init fills either the four-nation layout or the two-nation layout, depending on
 * how many nation results arrive, then shows the root and plays a sound.
 */
using UnityEngine;

public class FinResultTotal : SingletonBase<FinResultTotal>
{
	#region シリアライズ変数

	[SerializeField]
	private UITexture m_TexAreaImage;
	[SerializeField]
	private UILabel m_TxtChiefName;
	[SerializeField]
	private UILabel m_TxtComment;
	[SerializeField]
	private UIEventListener m_EveComment;
	/// <summary>
	/// Slots for the two-nation layout; Init fills at most the first two.
	/// </summary>
	[SerializeField]
	private Nations[] m_Nation;
	/// <summary>
	/// Slots for the four-nation layout; slot 0 gets the large chief face, and the other slots get
	/// the small face with their win/lose sprite scaled to m_VctMiniSize.
	/// </summary>
	[SerializeField]
	private Nations[] m_NationFinal;
	[SerializeField]
	private Vector3 m_VctMiniSize;
	[SerializeField]
	private GameObject m_MainRoot;

	/// <summary>
	/// Toggled opposite to m_ObjRightFinal so that only one of the two layouts is visible.
	/// </summary>
	[SerializeField]
	private GameObject[] m_ObjRight;
	[SerializeField]
	private GameObject[] m_ObjRightFinal;

	[System.Serializable]
	public class Nations
	{
		public string name;
		public UITexture TexChief;
		public UITexture TexIcon;
		public UILabel TxtNationName;
		public UILabel TxtScore;
		public UILabel TxtPoint;
		public UISprite SprWinLose;
		public UISprite SprBox;
		public NationColored[] ColNation;
	}

	#endregion

	#region 変数

	/// <summary>
	/// Creation callback; WaitLoad invokes it after Init and then clears it, so it fires once.
	/// </summary>
	private System.Action m_Delegate;

	/// <summary>
	/// Current per-frame step, run from Update; it goes from WaitLoad to Process.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	#endregion

	#region プロパティ

	#endregion

	#region メソッド

	private void Start()
	{
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	public static void Create(System.Action callback)
	{
		if (Instance == null)
		{
			// The prefab is created inside the detail group, so it goes away when that group is
			// cleared.
			int groupID = UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
			var parent = UIManager.Instantiate(
				"Assets/Resources/Prefabs/Report/ui_fin_result_report_total.prefab",
				"ui",
				UIAnchor.Side.Center,
				FinResultManager.Center);
			UIManager.EndGroup();

			// The lines below dereference Instance, so they expect the instantiated prefab to have
			// supplied the singleton; the root stays hidden until Init has filled it.
			Instance.m_MainRoot.SetActive(false);

			Instance.m_Delegate = callback;

			BgCommon.title.text = Localization.instance.Get("WAR_REPORT_BUTTON_END_OF_WAR_REPORT");
			Instance.m_Proc.Func = Instance.WaitLoad;
		}
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
	}

	/// <summary>ロード待ち</summary>
	private void WaitLoad()
	{
		// Polled every frame; nothing happens until the result response has arrived.
		if (FinResultMain.Connector.BattleFinResult != null)
		{
			Init();

			if(m_Delegate != null)
			{
				m_Delegate();
				m_Delegate = null;
			}

			m_Proc.Func = Process;
		}
	}

	/// <summary>初期化</summary>
	private void Init()
	{
		// 勝利国のIDを持つデータを探す
		int win_team = 0;
		// win_team counts the entries before the one whose key equals total_win_nation_id, e.g.
		// keys {3, 5} with winner 5 give 1; with no match it ends equal to Length.
		foreach(var nation in FinResultMain.Connector.BattleFinResult.nation_result)
		{
			if(nation.key == FinResultMain.Connector.BattleFinResult.total_win_nation_id) break;
			win_team++;
		}

		// 勝利チームがいないとき（引き分け）自分のチームを探す
		if (win_team >= FinResultMain.Connector.BattleFinResult.nation_result.Length)
		{
			win_team = 0;
			foreach (var nation in FinResultMain.Connector.BattleFinResult.nation_result)
			{
				if (nation.key == PlayerContext.nationID) break;
				win_team++;
			}
		}
		
		// それでも見つからないとき最後を選択
		if (win_team >= FinResultMain.Connector.BattleFinResult.nation_result.Length)
		{
			// Clamping keeps win_team a valid position, e.g. two results with no match for either
			// search give 1.
			win_team = FinResultMain.Connector.BattleFinResult.nation_result.Length - 1;
		}
		
		// チーフ名表示
		var nation_data = DataContext.GetNationFaceBaseData(FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[win_team]].face_id);
		m_TxtChiefName.text = nation_data.name;
		m_TxtComment.text = FinResultMain.Connector.BattleFinResult.nation_result[FinResultManager.idx[win_team]].comment;
		// Tapping the comment only detaches this handler and disables its collider, so it responds
		// to one tap.
		m_EveComment.onClick = OnClickComment;

		// 通常と降伏の表示の切り替え
		if (FinResultMain.Connector.BattleFinResult.nation_result.Length == 4)
		{
			// 降伏
			foreach (var root in m_ObjRight)
				root.SetActive(false);

			foreach (var root in m_ObjRightFinal)
				root.SetActive(true);

			// データ格納
			int idx = 0;
			// The swap puts the player's nation in slot 0: a player at position 2 gives {2, 1, 0,
			// 3}, and if no key matches the order stays {0, 1, 2, 3}.
			int[] idx_final = { 0, 1, 2, 3 };
			foreach (var nation in FinResultMain.Connector.BattleFinResult.nation_result)
			{
				
				if(nation.key == PlayerContext.nationID)
				{
					int tmp = idx_final[idx];
					idx_final[idx] = 0;
					idx_final[0] = tmp;
					break;
				}
				idx++;
			}
			// Bounded by both four and the slot count, so a shorter m_NationFinal array is not
			// overrun.
			for(int k = 0; k < Mathf.Min(4, m_NationFinal.Length); k++)
			{
				foreach(var t in m_NationFinal[k].ColNation)
					t.SetColor(FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].key);

				m_NationFinal[k].TxtNationName.text = DataContext.GetNationBaseData(FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].key, FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].nation_detail_id).name;
				m_NationFinal[k].SprWinLose.spriteName =
					FinResultMain.Connector.BattleFinResult.total_win_nation_id == FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].key ? "spr_win" : "spr_lose";

				// Only the winner's plate sprite is changed; the other plates keep the prefab's
				// sprite.
				if (FinResultMain.Connector.BattleFinResult.total_win_nation_id == FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].key)
					m_NationFinal[k].SprBox.spriteName = "spr_plate_chief_a";

				if (k == 0)
				{
					m_NationFinal[k].SprWinLose.MakePixelPerfect();
					// The large face is cl_pic_fc plus ".png" under CHARA_FC, while the small
					// faces below use cl_pic_fc plus "s.png" under CHARA_FCS.
					TextureLoader.Set(m_NationFinal[k].TexChief, TextureUtil.Path.CHARA_FC, DataContext.GetNationFaceBaseData(FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].face_id).cl_pic_fc + ".png");
				}
				else
				{
					m_NationFinal[k].SprWinLose.transform.localScale = m_VctMiniSize;
					TextureLoader.Set(m_NationFinal[k].TexChief, TextureUtil.Path.CHARA_FCS, DataContext.GetNationFaceBaseData(FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].face_id).cl_pic_fc + "s.png");
				}

				// The icon file name is "em_ic_90000" followed by the nation key, e.g. key 3 gives
				// em_ic_900003.png.
				TextureLoader.Set(m_NationFinal[k].TexIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].key + ".png");

				// The battle count is wins + losses + draws, e.g. 5, 2 and 1 give 8 for
				// [VALUE_01].
				int score = FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_win + FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_lose + FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_even;

				m_NationFinal[k].TxtScore.text = Localization.instance.Get("WAR_RESULT_RESULT_SCORE")
					.Replace("[VALUE_01]", score.ToString())
					.Replace("[VALUE_02]", FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_win.ToString())
					.Replace("[VALUE_03]", FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_lose.ToString())
					.Replace("[VALUE_04]", FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_even.ToString());

				// The "#,0" format adds group separators under the current culture, e.g. 12345
				// becomes 12,345.
				m_NationFinal[k].TxtPoint.text = Localization.instance.Get("WAR_RESULT_RESULT_POINT").Replace("[VALUE_01]",
					FinResultMain.Connector.BattleFinResult.nation_result[idx_final[k]].total_defeat_score.ToString("#,0"));
			}
		}
		else
		{
			// 通常
			foreach (var root in m_ObjRightFinal)
				root.SetActive(false);

			foreach (var root in m_ObjRight)
				root.SetActive(true);

			// データ格納
			int[] idx;
			// The player's nation goes to slot 0: a player at index 1 gives {1, 0}, and any other
			// case, including a player who matches neither result, gives {0, 1}.
			if (FinResultMain.Connector.BattleFinResult.nation_result[1].key == PlayerContext.nationID)
				idx = new[] {1, 0};
			else
				idx = new[] {0, 1};

			for (int k = 0; k < Mathf.Min(2, m_Nation.Length); k++)
			{
				foreach (var t in m_Nation[k].ColNation)
					t.SetColor(FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].key);

				m_Nation[k].TxtNationName.text = DataContext.GetNationBaseData(FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].key, FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].nation_detail_id).name;
				m_Nation[k].SprWinLose.spriteName =
					FinResultMain.Connector.BattleFinResult.total_win_nation_id == FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].key ? "spr_win" : "spr_lose";
				m_Nation[k].SprWinLose.MakePixelPerfect();
				TextureLoader.Set(m_Nation[k].TexIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].key + ".png");
			
				// battle_area_type 0 takes the ground enum's name for battle_area, and 1 takes the
				// space enum's name; any other type leaves m_TexAreaImage unchanged. The same
				// image is set on each pass of the loop.
				if (FinResultMain.Connector.BattleFinResult.battle_area_type == 0)
				{
					TextureLoader.Set(
						m_TexAreaImage,
						TextureUtil.Path.WAR_AREA,
						System.Enum.GetName(typeof(FinResultMain.TexNameGround), FinResultMain.Connector.BattleFinResult.battle_area) + ".png");
				}
				else if (FinResultMain.Connector.BattleFinResult.battle_area_type == 1)
				{
					TextureLoader.Set(
						m_TexAreaImage,
						TextureUtil.Path.WAR_AREA,
						System.Enum.GetName(typeof(FinResultMain.TexNameSpace), FinResultMain.Connector.BattleFinResult.battle_area) + ".png");
				}

				TextureLoader.Set(m_Nation[k].TexChief, TextureUtil.Path.CHARA_FC, DataContext.GetNationFaceBaseData(FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].face_id).cl_pic_fc + ".png");

				int score = FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_win + FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_lose + FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_even;

				m_Nation[k].TxtScore.text = Localization.instance.Get("WAR_RESULT_RESULT_SCORE")
					.Replace("[VALUE_01]", score.ToString())
					.Replace("[VALUE_02]", FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_win.ToString())
					.Replace("[VALUE_03]", FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_lose.ToString())
					.Replace("[VALUE_04]", FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_even.ToString());

				m_Nation[k].TxtPoint.text = Localization.instance.Get("WAR_RESULT_RESULT_POINT").Replace("[VALUE_01]",
					FinResultMain.Connector.BattleFinResult.nation_result[idx[k]].total_defeat_score.ToString("#,0"));
			}
		}

		// 表示開始
		m_MainRoot.SetActive(true);

		SeManager.PlaySE(SeManager.Cue.SE_7130);
	}

	/// <summary>メイン処理</summary>
	private void Process()
	{
	}

	/// <summary>オートで勝手に行ってしまうときの処理</summary>
	private void AutoDisable()
	{
		// ダブルタップ防止
		m_EveComment.onClick = null;
		// Like OnClickComment, this removes the handler and collider, then turns on every disabled
		// TweenAlpha and TweenPosition in tween group 1 on the comment object.
		m_EveComment.collider.enabled = false;

		foreach (var t in m_EveComment.GetComponents<TweenAlpha>())
		{
			if (t.tweenGroup == 1)
				if (!t.enabled)
					t.enabled = true;
		}

		foreach (var t in m_EveComment.GetComponents<TweenPosition>())
		{
			if (t.tweenGroup == 1)
				if (!t.enabled)
					t.enabled = true;
		}
	}
	#endregion

	#region コールバック

	private void OnClickComment(GameObject go)
	{
		m_EveComment.onClick = null;
		m_EveComment.collider.enabled = false;
	}

	#endregion
}
