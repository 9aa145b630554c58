/*
 * Builds the social map scene: a coroutine started on singleton awake creates the map UI panel, a
 * 3D background chosen by the "disp_type" scene argument, and a 3D camera. It then initializes the
 * map, waits until the connect-complete flag is set, and reads the server response to refresh the
 * map. Colony and default modes read a SocialMapResponse and may play a skit. Alliance mode reads
 * a SocialMapAllianceResponse and, when no skit is present, may open an operator dialog instead.
 * The data model, the map reference and the flag are shared by the coroutine, the response
 * handlers and the destroy cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SocialMapMain : SingletonBase<SocialMapMain>
{
	/// <summary>
	/// Keys for the saved left and right filter conditions of the colony and alliance maps; this
	/// class only declares them.
	/// </summary>
	public static readonly string filterConditionSaveKeyColonyLeft = "social_map_filter_condition_colony_l";

	public static readonly string filterConditionSaveKeyColonyRight = "social_map_filter_condition_colony_r";

	public static readonly string filterConditionSaveKeyAllianceLeft = "social_map_filter_condition_alliance_l";

	public static readonly string filterConditionSaveKeyAllianceRight = "social_map_filter_condition_alliance_r";

	/// <summary>
	/// Set only by SendCompleteConnect and never reset here; buildScene polls it once per frame
	/// before reading any response.
	/// </summary>
	private bool						m_CompletedConnect;
	private SocialMapMap				m_Map;
	private SocialMapDataModel			m_DataModel;

	public bool CompletedConnect
	{
		get { return m_CompletedConnect; }
	}

	public SocialMapMap SocialMap
	{
		get { return m_Map; }
	}

	protected override void OnSingletonAwake()
	{
		StartCoroutine(buildScene());
	}

	/// <summary>
	/// Both UI groups are cleared, but the data model is aborted and released only while it is
	/// still connecting; a finished model stays referenced.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("social_map");
		UIManager.ClearGroup("social_map_colony");

		if(m_DataModel != null)
		{
			if(m_DataModel.IsConnecting)
			{
				m_DataModel.Abort();
				m_DataModel = null;
			}
		}
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	private void SendCompleteConnect()
	{
		// Setting the flag releases whichever wait loop in buildScene is running, on its next
		// frame.
		m_CompletedConnect = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendMessageBack()
	{
		// Leaves the social map by returning to the previous scene.
		SceneManager.BackScene();
	}

	IEnumerator buildScene()
	{
		GameObject			object3d = null;
		Camera 				camera3d = null;

		UIManager.BeginGroup("social_map");
		{
			GameObject		go;
			go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/SocialMap/Map/panel_main", "ui", "panel_main");
			m_Map = go.GetComponent<SocialMapMap>();
		}
		
		// Parenting to this singleton's transform ties the 3D background's lifetime to the scene
		// object.
		object3d = new GameObject("object_3d");
		object3d.transform.parent = transform;

		object dispType;
		// When "disp_type" is absent or args is null, no background prefabs are created, though
		// object3d still exists and the later default branch still runs.
		if(SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("disp_type", out dispType))
		{
			if((int)dispType == (int)SocialMapMap.SocialMapType.Alliance)
			{
				//ライン
				SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/radar_line_alliance", object3d.transform);
				//宇宙
				SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/cosmic_space_alliance", object3d.transform);
			}
			else
			{
				//ライン
				SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/radar_line", object3d.transform);
				//宇宙
				SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/cosmic_space", object3d.transform);
			}
		}

		// Runs after both background prefabs are parented, so they and object3d get the "object"
		// layer; the camera created next is not under object3d and is not changed.
		NGUITools.SetLayer(object3d, LayerMask.NameToLayer("object"));
		
		{
			GameObject		go;
			go = SystemFunction.Instantiate("Assets/Resources/Prefabs/SocialMap/Map/camera_3d", transform);
			camera3d = go.GetComponentInChildren<Camera>();
		}

		UIManager.EndGroup();

		// データ取得(接続)
		if(SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.TryGetValue("disp_type", out dispType))
		{
			if((int)dispType == (int)SocialMapMap.SocialMapType.Colony)
			{
				// A response holding only the local player's icon and id lets the model and map be
				// initialized before any server data is read.
				SocialMapResponse	response	= new SocialMapResponse();
				response.player					= new SSvSocialMapUser();
				response.player.user_icon_id	= PlayerContext.resource.user_icon_id;
				response.player.user_id			= PlayerContext.userID;
				response.player.user_name		= string.Empty;

				m_DataModel = new SocialMapDataModel(response);
				if(m_Map != null && object3d != null && camera3d != null)
				{
					m_Map.Initialize(m_DataModel, object3d.transform, camera3d);
				}

				// There is no timeout: if the flag is never set, the coroutine waits until the
				// object is destroyed.
				while(m_CompletedConnect == false)
				{
					yield return null;
				}

				// The local response is passed in, but createMap rebuilds the model from
				// ConnectManager's stored response instead.
				createMap(response, object3d, camera3d);
			}
			else if((int)dispType == (int)SocialMapMap.SocialMapType.Alliance)
			{
				if(m_Map != null && object3d != null && camera3d != null)
				{
					m_Map.Initialize(m_DataModel, object3d.transform, camera3d);
				}

				while(m_CompletedConnect == false)
				{
					yield return null;
				}

				createMapAlliance(object3d, camera3d);
			}
			else
			{
				SocialMapResponse	response	= new SocialMapResponse();
				response.player					= new SSvSocialMapUser();
				response.player.user_icon_id	= PlayerContext.resource.user_icon_id;
				response.player.user_id			= PlayerContext.userID;
				response.player.user_name		= string.Empty;

				m_DataModel = new SocialMapDataModel(response);
				if(m_Map != null && object3d != null && camera3d != null)
				{
					m_Map.Initialize(m_DataModel, object3d.transform, camera3d);
				}

				while(m_CompletedConnect == false)
				{
					yield return null;
				}

				createMap(response, object3d, camera3d);

			}
		}
		else
		{
			SocialMapResponse	response	= new SocialMapResponse();
			response.player					= new SSvSocialMapUser();
			response.player.user_icon_id	= PlayerContext.resource.user_icon_id;
			response.player.user_id			= PlayerContext.userID;
			response.player.user_name		= string.Empty;

			m_DataModel = new SocialMapDataModel(response);
			if(m_Map != null && object3d != null && camera3d != null)
			{
				m_Map.Initialize(m_DataModel, object3d.transform, camera3d);
			}

			while(m_CompletedConnect == false)
			{
				yield return null;
			}

			createMap(response, object3d, camera3d);
		}

		yield break;
	}

	private void createMap(SocialMapResponse response, GameObject object3d, Camera camera3d)
	{
		// On a null response nothing changes, and the map keeps the state Initialize gave it.
		response = ConnectManager.Response<SocialMapResponse>();
		if(response != null)
		{
			m_DataModel = new SocialMapDataModel(response);
			if(m_Map != null && object3d != null && camera3d != null)
			{
				m_Map.Update(m_DataModel);
			}
			PlaySkit(response.skit);
		}
		else
		{
			//エラー
		}
	}

	private void createMapAlliance(GameObject object3d, Camera camera3d)
	{
		SocialMapAllianceResponse	responseAlliance = ConnectManager.Response<SocialMapAllianceResponse>();

		if (responseAlliance != null)
		{
			m_DataModel = new SocialMapDataModel(responseAlliance);

			//スキット再生
			if (responseAlliance.skit != null && responseAlliance.skit.skit_list != null && responseAlliance.skit.skit_list.Length > 0)
			{
				if (m_Map != null && object3d != null && camera3d != null)
				{
					m_Map.Update(m_DataModel);
				}
				PlaySkit(responseAlliance.skit);
			}
			//スキット再生不要時のみオペレータ時表示判定
			else
			{
				object value;
				//通知のタップによる表示のみオペレータポップアップ表示
				if (responseAlliance.disp_push == (int)SocialMapConst.DispPush.SHOW &&
					!SceneManager.CurrentScene.args.TryGetValue("co_filter_l", out value) &&
					!SceneManager.CurrentScene.args.TryGetValue("co_filter_r", out value) &&
					!SceneManager.CurrentScene.args.TryGetValue("al_filter_l", out value) &&
					!SceneManager.CurrentScene.args.TryGetValue("al_filter_r", out value))
				{
					// メニュー展開中のUI操作を禁止する
					UIManager.BeginGroup("social_operator_dialog");

					// 背景のボタン押下でメニューを閉じる
					UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "overlay", UIAnchor.Side.Center);

					UIManager.EndGroup();
					
					SocialMapSolicitationOperatorDialog.Open(
						responseAlliance.push_message,
						"overlay",
						null,
						() =>
						{
							// Closing the dialog redraws the map from the current model and then
							// removes the translucent wall.
							if (m_Map != null && object3d != null && camera3d != null)
							{
								m_Map.Update(m_DataModel);
							}
							UIManager.ClearGroup("social_operator_dialog");
						},
						null,
						()=>
						{
							SeManager.PlaySE(SEID.JQ_DATA_BATTLE);

							// Left index 3 and right index 2 are used for both the labels and the
							// request, so the shown filter matches the data the model fetches; the
							// map redraws in the callback passed to Update.
							m_Map.m_LblFilterL.text = Localization.instance.Get(m_Map.FILTERS_STR_ALLIANCE_L[3]);
							m_Map.m_LblFilterR.text = Localization.instance.Get(m_Map.FILTERS_STR_ALLIANCE_R[2]);
							System.Action	onSuccess = () => {};
							m_DataModel.Update(3, 2, () => m_Map.Update(m_DataModel), onSuccess, SocialMapMap.SocialMapType.Alliance);
						},
						()=>
						{
							SeManager.PlaySE(SEID.JQ_DATA_BATTLE);
							
							// Same as the other choice, but with left index 2 and right index 2.
							m_Map.m_LblFilterL.text = Localization.instance.Get(m_Map.FILTERS_STR_ALLIANCE_L[2]);
							m_Map.m_LblFilterR.text = Localization.instance.Get(m_Map.FILTERS_STR_ALLIANCE_R[2]);
							System.Action	onSuccess = () => {};
							m_DataModel.Update(2, 2, () => m_Map.Update(m_DataModel), onSuccess, SocialMapMap.SocialMapType.Alliance);
						},
						null,
						DataContext.GetNationBaseData(PlayerContext.nationID).navi_chara_id_btl,
						responseAlliance.push_title
					);
				}
				else if (m_Map != null && object3d != null && camera3d != null)
				{
					m_Map.Update(m_DataModel);
				}
			}
				
		}
		else
		{
			//エラー
		}
	}

    /// <summary>
    /// Only the first entry of skit_list is played, and an empty or missing list does nothing.
    /// </summary>
    private void PlaySkit(SSvSkit skit)
    {
		if(skit != null && skit.skit_list != null && skit.skit_list.Length > 0)
		{
			SSvSkitScript script = skit.skit_list[0];

			System.Action c = () =>
            {
				SystemFunction.EnableEvents(gameObject, true);
            };

			// The return value is the script id, so events on this object are disabled until the
			// skit finishes unless the id is 0. For example, id 5 disables them, and the finish
			// callback enables them again; with id 0 they are never disabled.
			int ret = PlaySkit(script.id, skit, c);
			if (ret != 0)
				SystemFunction.DisableEvents(gameObject, true);
		}
	}

	private int PlaySkit(int skitID, SSvSkit skit, System.Action onFinish)
	{
		// スキットプレイヤーを生成
		var player = SkitPlayer.Open("overlay", skit);

		// シナリオスキットを読み込み
		player.PlayScene(skitID, 
		() =>
		{                
			// The player is closed before onFinish runs, so the re-enabled events do not reach a
			// still-open skit overlay.
			player.Close();
			// 実行：スキットを見終わった後の処理
			if (onFinish != null) { onFinish(); }
		});

		// The id passed in is returned unchanged rather than a result of PlayScene.
		return skitID;
	}
}
