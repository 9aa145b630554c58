/*
 * Drives one marker on the social map that stands for either a player or an alliance. One of the
 * two Initialize overloads fills its labels, plate sprites, icons and touch handlers, and picks
 * which sub-tree is shown. The Plate value chosen there then decides every sprite name, both for
 * the frame pieces and for the radar point. Each frame, Update shows or hides m_Root by the
 * marker's distance from the map centre. It does this only while the shared SocialMapMap reports a
 * drag or inertia, or while the update flag is set. The drag and click handlers switch
 * m_isOpenableSocialWindow, so a drag over the marker is not taken as a request to open the social
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ソーシャルマップ居住地.
/// </summary>
public class SocialMapColony : MonoBehaviour
{
	/// <summary> 居住地から羅列した家をスクロールさせるとき、羅列した家が見えなくなるまでの横軸幅. </summary>
	private const float	c_ColonyWidth = 380f;

	/// <summary>
	/// 用途別プレートID.
	/// </summary>
	public enum Plate
	{
		Myself,
		Alliance,
		EnemyNation,
		FriendNation,
		MyAlliance,
		OtherAccliance,
	};

	/// <summary> 上部プレートラベル（スティール：プレイヤー名）. </summary>
	public UILabel			m_LabelPlayerTop			= null;
	/// <summary> 下部プレートラベル（スティール：拠点名）. </summary>
	public UILabel			m_LabelPlayerBottom			= null;
	/// <summary> 上部プレートラベル（同盟：同盟名）. </summary>
	public UILabel			m_LabelAllianceTop			= null;
	/// <summary> 下部プレートラベル（同盟：同盟長名）. </summary>
	public UILabel			m_LabelAllianceBottom		= null;

	/// <summary> 噂アイコンスプライト. </summary>
	public UISprite			m_FeedIcon					= null;

	public UISprite			m_UpperPlate				= null;
	public UISprite			m_LowerPlate				= null;
	public UISprite			m_Line						= null;

	public UISprite			m_UpperPlateAlliance		= null;
	public UISprite			m_LowerPlateAlliance		= null;
	public UISprite			m_LineAlliance				= null;

	/// <summary> プレイヤーアイコンテクスチャ. </summary>
	public UITexture		m_UiTexture					= null;

	/// <summary> プレート制御トランスフォーム. </summary>
	public Transform		m_PlateTransform			= null;

	/// <summary> 訪問済み時のアイコン. </summary>
	public GameObject		m_VisitIcon					= null;

	/// <summary> 展開/収縮アニメーション. </summary>
	public Animation		m_Animation					= null;

	/// <summary> タッチイベントリスナー. </summary>
	public UIEventListener	m_EventListener				= null;

	/// <summary> 親になる部分（スクロールの可視制御用） </summary>
	public GameObject		m_Root						= null;

	/// <summary> 加勢ボタン </summary>
	public GameObject		m_AppealButton				= null;

	public GameObject		m_PlayerRoot				= null;
	public GameObject		m_AllianceRoot				= null;

	public GameObject		m_MeshRoot					= null;
	public UILabel			m_LabelAppeal				= null;

	/// <summary> メッシュ. </summary>
	public SocialMapMesh	m_MeshInstance				= null;

	// 他スクリーンスクロール操作中でもソーシャルウインドウが
	// 開けないようにする機能用のフラグ
	[HideInInspector]
	public bool	m_isOpenableSocialWindow = true;

	private SSvSocialMapUser			m_User		= null;
	private Plate						m_Plate		= Plate.EnemyNation;
	/// <summary>
	/// Taken from SocialMapMain in Initialize. Update and SetPlateScale both read it, so neither
	/// works before Initialize has been called.
	/// </summary>
	private SocialMapMap				m_Map		= null;
	/// <summary>
	/// Set by ResetUpdate or the forceUpdate setter. While it is true, Update recomputes visibility
	/// even when the map is neither dragged nor coasting.
	/// </summary>
	private bool						m_Update	= false;
	private SSvSocialMapAlliance		m_Alliance	= null;

	/// <summary>
	/// プレイヤーを参照する.
	/// </summary>
	public SSvSocialMapUser User
	{
		get
		{
			return m_User;
		}
	}

	/// <summary>
	/// 同盟情報を参照する.
	/// </summary>
	public SSvSocialMapAlliance Alliance
	{
		get
		{
			return m_Alliance;
		}
	}

	/// <summary>
	/// Exposes the same flag that ResetUpdate sets. Setting it to false stops Update from
	/// refreshing visibility while the map is idle.
	/// </summary>
	public bool forceUpdate
	{
		get
		{
			return m_Update;
		}
		set
		{
			m_Update = value;
		}
	}

	/// <summary>
	/// 更新処理.
	/// </summary>
	void Update()
	{
		// Before Initialize, m_Map is null, so a marker that has not been initialised does nothing
		// each frame.
		if(m_Map == null)
		{
			return;
		}

		if( m_Map.isDrag  ||  m_Map.isAccel  ||  m_Update == true )	// if Scrolling
		{
			// The distance is the map-centre offset plus this marker's position scaled by the
			// colony root's x scale. The threshold is the unscaled screen width plus the 380
			// margin at that scale. For example, at scale 1 on a 1080-wide screen the threshold is
			// 1460, so a marker 1500 away is hidden and one 1400 away is shown.
			if( (m_Map.m_ColonyMapCenterRootTransform.localPosition + transform.localPosition * m_Map.m_ColonyMapColonyRootTransform.localScale.x).magnitude
				< ( Screen.width + c_ColonyWidth * m_Map.m_ColonyMapColonyRootTransform.localScale.x) )
			{
				// The activeSelf checks skip SetActive whenever the state already matches.
				if(!m_Root.activeSelf)
				{
					m_Root.SetActive(true);
				}
			}
			else
			{
				if(m_Root.activeSelf)
				{
					m_Root.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 破棄.
	/// </summary>
	void OnDestroy()
	{
		// The mesh instance is destroyed together with the marker.
		Destroy(m_MeshInstance.gameObject);
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize(SSvSocialMapUser user, Plate plate, UIEventListener.VoidDelegate onClickColony)
	{
		m_User	= user;
		m_Plate	= plate;
		m_Map	= SocialMapMain.Instance.SocialMap;

		// meshを設定する.
		m_MeshInstance.Type		= SocialMapMesh.TYPE.COLONY;
		m_MeshInstance.PolyNumX	= 1;
		m_MeshInstance.PolyNumY	= 1;
		m_MeshInstance.ScrollScale = 0f;

		m_MeshInstance.SetScaleDefault();

		m_AppealButton.SetActive(false);

		// Player markers show only the player sub-tree; the alliance overload does the reverse.
		m_PlayerRoot.SetActive(true);
		m_AllianceRoot.SetActive(false);

		// ラベルに文字列を設定する.
		m_LabelPlayerTop.text		= user.user_name;	// プレイヤー名
		m_LabelPlayerBottom.text	= user.base_name;	// 拠点名

		// 噂アイコン
		m_FeedIcon.spriteName = FeedIcon.GetSpriteName( (user.feed != null) ? user.feed.category : 0 );

		// 噂アイコンが無い場合は非表示にしておく
		if( user.feed == null )
		{
			// When feed is null, category 0 was passed above and the icon is then hidden.
			m_FeedIcon.gameObject.SetActive( false );
		}

		// スプライト文字列取得
		m_UpperPlate.spriteName = getUpperPlateSpriteName(plate);
		m_LowerPlate.spriteName = getLowerPlateSpriteName(plate);
		m_Line.spriteName		= getLineSpriteName(plate);

		// プレイヤーアイコン
		string textureName = string.Format("ic{0:000000000}.png", user.user_icon_id);

		// The icon id is zero-padded to nine digits, so id 123 gives ic000000123.png.
		TextureLoader.Set(m_UiTexture, TextureUtil.Path.PLAYER_ICON, textureName);

		// 訪問アイコンの表示制御
		// マイコロニーの場合は制御しない
		if(plate == Plate.Myself)
		{
			m_VisitIcon.SetActive(false);
		}
		else
		{
			// Any non-zero is_already_visit shows the visited icon. The player's own marker is
			// excluded above and never shows it.
			m_VisitIcon.SetActive(user.is_already_visit != 0);
		}

		// タッチイベントリスナーを設定しなおす.
		m_EventListener.onClick -= onClickColony;
		// Removing before adding means that calling Initialize again with an equal handler leaves
		// only a single subscription.
		m_EventListener.onClick += onClickColony;

		// A drag over the marker blocks opening the social window until the next click on it,
		// which sets the flag back to true.
		UIEventListener.VectorDelegate		onDrag	= delegate( GameObject go, Vector2 delta )
		{
			SetOpenable(false);
		};
		m_EventListener.onDrag -= onDrag;
		m_EventListener.onDrag += onDrag;

		UIEventListener.VoidDelegate		onClick	= delegate( GameObject go )
		{
			SetOpenable(true);
		};
		m_EventListener.onClick -= onClick;
		m_EventListener.onClick += onClick;
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize(SSvSocialMapAlliance alliance, Plate plate, UIEventListener.VoidDelegate onClickColony)
	{
		m_Alliance	= alliance;
		m_Plate		= plate;
		m_Map		= SocialMapMain.Instance.SocialMap;

		// meshを設定する.
		m_MeshInstance.Type		= SocialMapMesh.TYPE.ALLIANCE;
		m_MeshInstance.PolyNumX	= 1;
		m_MeshInstance.PolyNumY	= 1;
		m_MeshInstance.ScrollScale = 0f;

		m_MeshInstance.SetScaleDefault();

		//加勢ボタン.
		if (alliance.appeal == 0)
		{
			// 出力しない.
			m_AppealButton.SetActive(false);
		}
		else if (alliance.appeal == 1)
		{
			// Values 1 and 2 both show the button and differ only in its localized label. A value
			// of 0, or any other value, hides it.
			m_AppealButton.SetActive(true);
			// ボタンの名前を変更.
			m_LabelAppeal.text = Localization.instance.Get("SOCIAL_BUTTON_ALLIANCE_SOLICITATION");
		}
		else if (alliance.appeal == 2)
		{
			m_AppealButton.SetActive(true);
			// ボタンの名前を変更.
			m_LabelAppeal.text = Localization.instance.Get("SOCIAL_BUTTON_ALLIANCE_JOIN");
		}
		else
		{
			// 出力しない.
			m_AppealButton.SetActive(false);
		}

		if (m_AppealButton != null)
		{
			var ev = m_AppealButton.GetComponent<UIEventListener>();
			// Clicks on the button go to onClickAppeal, which opens the alliance scene for any
			// alliance other than the player's own.
			ev.onClick += onClickAppeal;
		}

		m_PlayerRoot.SetActive(false);
		m_AllianceRoot.SetActive(true);

		// ラベルに文字列を設定する.
		m_LabelAllianceTop.text		= alliance.alliance_name;	// 同盟名
		m_LabelAllianceBottom.text	= alliance.user_name;		// 同盟長名

		// 噂アイコンの表示制御
		m_FeedIcon.gameObject.SetActive(false);

		// スプライト文字列取得
		m_UpperPlateAlliance.spriteName = getUpperPlateSpriteName(plate);
		m_LowerPlateAlliance.spriteName = getLowerPlateSpriteName(plate);
		m_LineAlliance.spriteName = getLineSpriteName(plate);

		// 訪問アイコンの表示制御
		m_VisitIcon.SetActive(false);

		// タッチイベントリスナーを設定しなおす.
		m_EventListener.onClick -= onClickColony;
		m_EventListener.onClick += onClickColony;

		UIEventListener.VectorDelegate		onDrag	= delegate( GameObject go, Vector2 delta )
		{
			SetOpenable(false);
		};
		m_EventListener.onDrag -= onDrag;
		m_EventListener.onDrag += onDrag;

		UIEventListener.VoidDelegate		onClick	= delegate( GameObject go )
		{
			SetOpenable(true);
		};
		m_EventListener.onClick -= onClick;
		m_EventListener.onClick += onClick;
	}

	/// <summary>
	/// レーダー上に表示する点の画像名を取得する
	/// </summary>
	public string GetRadarPointSpriteName()
	{
		// Follows the same plate order as the frame sprites, numbered 01 to 06. A value outside
		// the enum returns an empty string.
		switch(m_Plate)
		{
		case Plate.Myself:			return "spr_point01";
		case Plate.Alliance:		return "spr_point02";
		case Plate.EnemyNation:		return "spr_point03";
		case Plate.FriendNation:	return "spr_point04";
		case Plate.MyAlliance:		return "spr_point05";
		case Plate.OtherAccliance:	return "spr_point06";
		}

		return string.Empty;
	}

	/// <summary>
	/// プレートのスケールを設定する.
	/// </summary>
	public void SetPlateScale(Vector3 scale)
	{
		// Position is reset to the map's shared PlatePosition on every call, so only the scale
		// comes from the caller.
		m_PlateTransform.localPosition	= m_Map.PlatePosition;
		m_PlateTransform.localScale		= scale;
	}

	/// <summary>
	/// 一定以上スティールされた居住地かを設定する.
	/// </summary>
	public void SetDisplay(bool all)
	{
		// Passing true plays the clip forward; passing false plays it backward.
		playAnimation(all == false);
	}

	/// <summary>
	/// 更新フラグをセットする.
	/// </summary>
	public void ResetUpdate()
	{
		// Makes Update recompute visibility on later frames even without a drag or inertia. In
		// this class only the forceUpdate setter clears the flag again.
		m_Update = true;
	}

	/// <summary>
	/// 用途別プレートを取得する.
	/// </summary>
	static public Plate GetPlate(SSvSocialMapUser myself, SSvSocialMapUser other)
	{
		// 同じユーザーID
		if(myself.user_id == other.user_id)
		{
			// The checks run from most to least specific: same user, then same alliance, then same
			// nation, and the first match wins. So an alliance member from another nation gets
			// Alliance, not EnemyNation.
			return Plate.Myself;
		}

		// 同じ同盟ID
		if(myself.alliance_id == other.alliance_id)
		{
			return Plate.Alliance;
		}

		// 同じ国籍
		if(myself.nation_id == other.nation_id)
		{
			return Plate.FriendNation;
		}

		return Plate.EnemyNation;
	}
	
	/// <summary>
	/// 用途別プレートを取得する.
	/// </summary>
	static public Plate GetPlate(SSvSocialMapAlliance myself, SSvSocialMapAlliance other)
	{
		// 同じ同盟ID
		if(myself.alliance_id == other.alliance_id)
		{
			return Plate.MyAlliance;
		}

		// Any alliance other than the player's own gets OtherAccliance.
		return Plate.OtherAccliance;
	}

	/// <summary>
	/// アニメーション再生.
	/// </summary>
	void playAnimation(bool reverse)
	{
		// Only the Animation's default clip is driven.
		string			animeName	= m_Animation.clip.name;
		AnimationState	animeState	= m_Animation[animeName];
		
		// A clip that is already playing is never restarted. Only the sign of its speed is flipped
		// below, so it turns around from its current time.
		bool			setTime		= !m_Animation.isPlaying;

		if(reverse)
		{
			if(animeState.speed < 0.0f)
			{
				// A stopped clip whose last run went backward already rests at its start, so it is
				// not replayed.
				setTime = false;
			}

			if(setTime)
			{
				// Starting from the end lets the backward run cover the whole clip.
				animeState.time = animeState.length;
			}

			animeState.speed = -1;
		}
		else
		{
			if(animeState.speed > 0.0f)
			{
				setTime = false;
			}

			if(setTime)
			{
				animeState.time = 0;
			}

			animeState.speed = 1;
		}

		if(setTime == true)
		{
			// Play runs only when the clip is stopped and its speed points the other way. For
			// example, after a forward run ends, SetDisplay(false) sets time to length and speed
			// to -1, then plays. Calling it again once stopped does nothing.
			m_Animation.Play(animeName);
		}
	}

	/// <summary>
	/// The frame pieces share a base name from getPlateSpriteName plus the suffix _a, _b or _c. For
	/// example, Plate.Alliance gives spr_frame02_a for the upper plate, and an unknown plate yields
	/// only the suffix.
	/// </summary>
	string getUpperPlateSpriteName(Plate plate)
	{
		return getPlateSpriteName(plate) + "_a";
	}

	string getLowerPlateSpriteName(Plate plate)
	{
		return getPlateSpriteName(plate) + "_b";
	}

	string getLineSpriteName(Plate plate)
	{
		return getPlateSpriteName(plate) + "_c";
	}

	/// <summary>
	/// プレートのスプライト名を取得する.
	/// </summary>
	string getPlateSpriteName(Plate plate)
	{
		switch(plate)
		{
		case Plate.Myself:			return "spr_frame01";
		case Plate.Alliance:		return "spr_frame02";
		case Plate.EnemyNation:		return "spr_frame03";
		case Plate.FriendNation:	return "spr_frame04";
		case Plate.MyAlliance:		return "spr_frame05";
		case Plate.OtherAccliance:	return "spr_frame06";
		}

		return string.Empty;
	}

	/// <summary>
	/// ソーシャルウインドウを開ける状態かのフラグを更新する
	/// </summary>
	private void SetOpenable(bool openable)
	{
		m_isOpenableSocialWindow = openable;
	}

	/// <summary>
	/// 加勢クリック.
	/// </summary>
	private void onClickAppeal(GameObject go)
	{
		//自分の同盟なら遷移しない。
		if (Alliance.user_id == PlayerContext.userID)
		{
			// Compares the alliance record's user_id with the current player's id; when they
			// match, no scene change happens.
			return;
		}
		// 同盟画面へ
		SceneManager.ChangeScene(
			"alliance"
			, SceneManager.Type.Object
			, true
			, new KeyValuePair<string, object>("alliance_id", m_Alliance.alliance_id));
	}
}
