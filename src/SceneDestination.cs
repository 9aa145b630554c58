/*
 * Maps numeric destination codes to scene changes. Change looks the code up in a fixed switch and
 * calls the matching protected virtual method. Each of those methods passes a scene name, plus any
 * key-value arguments, to Destination. Destination skips the change when that scene is already
 * current and otherwise asks SceneManager to switch. The bool from SceneManager, or false, flows
 * back to the caller of Change, and a subclass can override a single method to redirect one code.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// シーン遷移先
/// </summary>
public class SceneDestination
{
	public System.Action onSceneDest;

    public SceneDestination()
    {
	}

	/// <summary>
	/// Returns whether a scene change was started. Code 100 returns false because None does
	/// nothing. Several codes share a scene and differ only in their arguments: 113, 128 and 132
	/// all open "warehouse", with no tab, the facility tab and the card tab.
	/// </summary>
	public bool Change(int dest)
	{
		switch(dest)
		{
		case 100: return None();
		case 101: return Colony();
		case 102: return ActionTop();
		case 103: return Gacha();
		case 104: return Shop();
		case 105: return Profile();
		case 106: return SocialMap();
		case 107: return Alliance();
		case 108: return Friend();
		case 109: return Board();
		case 110: return Mail();
		case 111: return Report();
		case 112: return Ranking();
		case 113: return Warehouse();
		case 114: return Presentbox();
		case 115: return Unit();
		case 116: return Synthesis();
		case 117: return QuestField();
		case 118: return DailyField();
		case 119: return WarField();
		case 120: return QuestMap();
		case 121: return Colosseum();
		case 122: return Exchange();
		case 123: return EventRaid();
		case 124: return SynthesisGrowMS();
		case 125: return SynthesisLearnMS();
		case 126: return SynthesisGrowPL();
		case 127: return SynthesisGrowSP();
		case 128: return WarehouseFacility();
		case 129: return UnitMS();
		case 130: return UnitPL();
		case 131: return UnitSP();
		case 132: return WarehouseCard();
		case 133: return WarSelect();
		case 134: return ColosseumExam();
		case 135: return EventRadiAlliance();
		case 136: return Collection();
		case 137: return BattleQuick();
		case 138: return SocialMapAlliance();
		}
		// Any code outside 100 to 138, such as 99 or 139, ends here without a scene call.
		return false;
	}

	/// <summary>
	/// 無し
	/// </summary>
	protected virtual bool None()
	{
		return false;
	}

	/// <summary>
	/// 住居へ遷移
	/// </summary>
	protected virtual bool Colony()
	{
		return Destination("colony");
	}

	/// <summary>
	/// 行動トップへ遷移
	/// </summary>
	protected virtual bool ActionTop()
	{
		return Destination("action_top_room");
	}

	/// <summary>
	/// ガチャ画面へ遷移
	/// </summary>
	protected virtual bool Gacha()
	{
		return Destination("gacha");
	}

	/// <summary>
	/// C&Pショップへ遷移
	/// </summary>
	protected virtual bool Shop()
	{
		return Destination("cpshop");
	}

	/// <summary>
	/// プロフィール画面へ遷移
	/// </summary>
	protected virtual bool Profile()
	{
		// Opens the current player's own profile, passing PlayerContext.userID under the "user_id"
		// key.
		return Destination("profile", new KeyValuePair<string, object>("user_id", PlayerContext.userID));
	}

	/// <summary>
	/// ソーシャルマップ画面へ遷移
	/// </summary>
	protected virtual bool SocialMap()
	{
		return Destination("social_map");
	}
	
	/// <summary>
	/// 同盟本拠地画面へ遷移
	/// </summary>
	protected virtual bool Alliance()
	{
		// Passes the player's alliance_id from PlayerContext.resource under the "alliance_id" key.
		return Destination("alliance", new KeyValuePair<string, object>("alliance_id", PlayerContext.resource.alliance_id));
	}
	
	/// <summary>
	/// フレンド画面へ遷移
	/// </summary>
	protected virtual bool Friend()
	{
		return Destination("friend");
	}
	
	/// <summary>
	/// 掲示板へ遷移
	/// </summary>
	protected virtual bool Board()
	{
		return Destination("board");
	}

	/// <summary>
	/// メールボックスへ遷移
	/// </summary>
	protected virtual bool Mail()
	{
		return Destination("mail");
	}
	
	/// <summary>
	/// きろくへ遷移
	/// </summary>
	protected virtual bool Report()
	{
		return Destination("report");
	}
	
	/// <summary>
	/// ランキングへ遷移
	/// </summary>
	protected virtual bool Ranking()
	{
		return Destination("ranking");
	}
	
	/// <summary>
	/// 倉庫へ遷移
	/// </summary>
	protected virtual bool Warehouse()
	{
		return Destination("warehouse");
	}
	
	/// <summary>
	/// プレゼントボックスへ遷移
	/// </summary>
	protected virtual bool Presentbox()
	{
		return Destination("presentbox");
	}
	
	/// <summary>
	/// ユニット編成へ遷移
	/// </summary>
	protected virtual bool Unit()
	{
		return Destination("unit_compose");
	}

	/// <summary>
	/// ユニット合成へ遷移
	/// </summary>
	protected virtual bool Synthesis()
	{
		return Destination("synthesis");
	}

	/// <summary>
	/// クエスト（フィールド）へ遷移
	/// </summary>
	protected virtual bool QuestField()
	{
		return Destination("quest");
	}

	/// <summary>
	/// デイリー（フィールド）へ遷移
	/// </summary>
	protected virtual bool DailyField()
	{
		// 行動中ならバトルフィールドを呼ぶ
		if( CommonDef.IsJoinedDailyWar )
		{
			// Only the daily war flag is checked here. When it is set, the field map gets
			// FieldUtil.GetSceneArgs(-1) as its arguments.
			return Destination("fieldmap", FieldUtil.GetSceneArgs(-1));
		}

		// アクション中でないなら戦場探索画面を呼ぶ
		return Destination("war_selection");
	}

	/// <summary>
	/// 戦争（フィールド）へ遷移
	/// </summary>
	protected virtual bool WarField()
	{
		// 行動中ならバトルフィールドを呼ぶ
		if( (CommonDef.IsJoinedFullScaleWar || CommonDef.IsJoinedLimitedWar) )
		{
			// Only joined full-scale and limited wars send code 119 to the field map, while code 118
			// checks the daily war.
			return Destination("fieldmap", FieldUtil.GetSceneArgs(-1));
		}

		// アクション中でないなら戦場探索画面を呼ぶ
		return Destination("war_selection");
	}

	/// <summary>
	/// クエスト（マップ）へ遷移
	/// </summary>
	protected virtual bool QuestMap()
	{
		// Codes 117 and 120 both land on the "quest" scene with no arguments.
		return Destination("quest");
	}
	
	/// <summary>
	/// コロシアムへ遷移
	/// </summary>
	protected virtual bool Colosseum()
	{
		return Destination("colosseum_top");
	}
	
	/// <summary>
	/// Ｃ＆Ｐ交換所へ遷移
	/// </summary>
	protected virtual bool Exchange()
	{
		return Destination("exchange");
	}

	/// <summary>
	/// パッシブレイド（ユニットリスト）へ遷移
	/// </summary>
	protected virtual bool EventRaid()
	{
		return Destination("event_passive");
	}

	/// <summary>
	/// ユニット合成へ遷移（兵種強化）
	/// </summary>
	protected virtual bool SynthesisGrowMS()
	{
		// Codes 124 and 125 both open "synthesis" with synth_type MS and differ only in
		// synth_mode, Enhance versus Acquire. Codes 126 and 127 pass only a synth_type, PL or SP,
		// and leave synth_mode out.
		return Destination("synthesis",
						   new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.MS),
						   new KeyValuePair<string, object>("synth_mode", SynthesisDataModel.SynthMode.Enhance));
	}

	/// <summary>
	/// ユニット合成へ遷移（兵種覚醒）
	/// </summary>
	protected virtual bool SynthesisLearnMS()
	{
		return Destination("synthesis",
						   new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.MS),
						   new KeyValuePair<string, object>("synth_mode", SynthesisDataModel.SynthMode.Acquire));
	}

	/// <summary>
	/// ユニット合成へ遷移（戦闘用強化）
	/// </summary>
	protected virtual bool SynthesisGrowPL()
	{
		return Destination("synthesis",
						   new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.PL));
	}

	/// <summary>
	/// ユニット合成へ遷移（非戦闘用強化）
	/// </summary>
	protected virtual bool SynthesisGrowSP()
	{
		return Destination("synthesis",
						   new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.SP));
	}
	
	/// <summary>
	/// 倉庫へ遷移（施設）
	/// </summary>
	protected virtual bool WarehouseFacility()
	{
		return Destination("warehouse",
						   new KeyValuePair<string, object>("tab", WarehouseView.Tab.Facility));
	}
	
	/// <summary>
	/// ユニット編成へ遷移（MS編成）
	/// </summary>
	protected virtual bool UnitMS()
	{
		// Codes 129 to 131 reuse SynthesisDataModel.SynthType values under the "start_tab" key, so
		// the MS, PL or SP value is what the scene receives. Code 115 opens the same scene with no
		// arguments.
		return Destination("unit_compose",
						   new KeyValuePair<string, object>("start_tab", SynthesisDataModel.SynthType.MS));
	}
	
	/// <summary>
	/// ユニット編成へ遷移（PL編成）
	/// </summary>
	protected virtual bool UnitPL()
	{
		return Destination("unit_compose",
						   new KeyValuePair<string, object>("start_tab", SynthesisDataModel.SynthType.PL));
	}
	
	/// <summary>
	/// ユニット編成へ遷移（SP編成）
	/// </summary>
	protected virtual bool UnitSP()
	{
		return Destination("unit_compose",
						   new KeyValuePair<string, object>("start_tab", SynthesisDataModel.SynthType.SP));
	}
	
	/// <summary>
	/// 倉庫へ遷移（カード）
	/// </summary>
	protected virtual bool WarehouseCard()
	{
		return Destination("warehouse",
						   new KeyValuePair<string, object>("tab", WarehouseView.Tab.Card));
	}
	
	/// <summary>
	/// 戦場探索へ遷移
	/// </summary>
	protected virtual bool WarSelect()
	{
		return Destination("war_selection");
	}
	
	/// <summary>
	/// 同盟コロシアム部門選択画面へ遷移
	/// </summary>
	protected virtual bool ColosseumExam()
	{
		return Destination("colosseum_exam");
	}
	
	/// <summary>
	/// 同盟ES戦へ遷移
	/// </summary>
	protected virtual bool EventRadiAlliance()
	{
		return Destination("event_passive_raid");
	}
	
	/// <summary>
	/// 図鑑へ遷移
	/// </summary>
	protected virtual bool Collection()
	{
		return Destination("collection");
	}

	/// <summary>
	/// かんたん戦闘へ遷移
	/// </summary>
	protected virtual bool BattleQuick()
	{
		return Destination("battle_quick");
	}

	/// <summary>
	/// ソーシャルマップ画面へ遷移（同盟）
	/// </summary>
	protected virtual bool SocialMapAlliance()
	{
		// Same scene as code 106, with disp_type set to SocialMapMap.SocialMapType.Alliance.
		return Destination("social_map",
						   new KeyValuePair<string, object>("disp_type", SocialMapMap.SocialMapType.Alliance));
	}

	/// <summary>
	/// 遷移先
	/// </summary>
	protected bool Destination(string scene, params KeyValuePair<string, object>[] args)
	{
		// The check compares scene names only. For example, Change(125) while "synthesis" is
		// already current returns false and its synth_mode argument is dropped, even if the open
		// screen was given a different mode.
		if(SceneManager.IsCurrentScene(scene))
		{
			// おんなじやつ
			return false;
		}
		// The arguments go through unchanged as the params array, which is empty when a caller
		// passes none. The result of ChangeScene becomes the result of Change.
		return SceneManager.ChangeScene(scene, SceneManager.Type.Object, true, args);
	}
}
