/*
 * Coordinates asset bundle download and load for each scene, using static state only. Load records
 * the scene name and arguments for retries, then dispatches to a scene loader. That loader queues
 * files and download categories and calls LoadStorageOrDownloadStart, which starts both queues and
 * marks each started one as Loading. CallbackDownload and CallbackLoad set their mode back to Wait
 * and record success, and whichever finishes second tells AssetBundleWaitMain to complete. A
 * download error opens a dialog whose retry aborts both queues and replays Load. Unload mirrors
 * Load: it queues bundles for removal and then executes the removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アセットバンドルシーン毎マネージャ.
/// </summary>
public class AssetBundleManager : SingletonBase<AssetBundleManager>
{
	/// <summary>
	/// モード.
	/// </summary>
	private enum Mode
	{
		/// <summary>
		/// Wait means idle or finished. Loading means the queue was started and its callback has
		/// not yet returned.
		/// </summary>
		Wait,
		Loading,
	}

	/// <summary>
	/// ダウンロードモード.
	/// </summary>
	private static Mode m_DownloadMode;

	/// <summary>
	/// ロードモード.
	/// </summary>
	private static Mode m_LoadMode;

	/// <summary>
	/// ダウンロード成功.
	/// </summary>
	private static bool m_DownloadSuccess;

	/// <summary>
	/// ロード成功.
	/// </summary>
	private static bool m_LoadSuccess;

	/// <summary>
	/// リトライシーン.
	/// </summary>
	private static string m_RetryScene;

	/// <summary>
	/// リトライ引数.
	/// </summary>
	private static Dictionary<string, object> m_RetryArgs;

	/// <summary>
	/// リトライデリゲート.
	/// </summary>
	private static System.Action m_RetryDelegate;

	/// <summary>
	/// エラーデリゲート.
	/// </summary>
	private static System.Action m_ErrorDelegate;


	/// <summary>
	/// 完了チェック.
	/// </summary>
	public static bool IsDone {
		// This is true whenever neither queue is in progress, including when nothing was started
		// or after Abort, so it does not imply success.
		get {
			// ダウンロード・ロードがそれぞれ達成
			if (m_DownloadMode == Mode.Wait && m_LoadMode == Mode.Wait) {
				return true;
			}
			
			return false;
		}
	}

	/// <summary>
	/// 成功チェック.
	/// </summary>
	public static bool IsSuccess {
		// Each start clears both flags and only the callbacks set them to true, so this stays
		// false until both report success.
		get {
			if (m_DownloadSuccess && m_LoadSuccess) {
				return true;
			}

			return false;
		}
	}
	
	/// <summary>
	/// Invoked from the error dialog's retry, after Load has been replayed with the stored scene
	/// and arguments.
	/// </summary>
	public static System.Action RetryDelegate {
		set {
			m_RetryDelegate = value;
		}
		get {
			return m_RetryDelegate;
		}
	}
	
	/// <summary>
	/// Invoked first when a download reports an exception, before the error dialog is requested.
	/// </summary>
	public static System.Action ErrorDelegate {
		set {
			m_ErrorDelegate = value;
		}
		get {
			return m_ErrorDelegate;
		}
	}

	//================================================================================
	// 共通
	//================================================================================

	/// <summary>
	/// シーンのロード.
	/// </summary>
	/// <param name="scene">ロードするシーン名.</param>
	/// <param name="args">引数.</param>
	public static bool Load(string scene, Dictionary<string, object> args)
	{
		bool flag;

		// リトライ
		m_RetryScene = scene;
		// Stored before dispatch, even for unrecognised scenes, so the dialog's retry replays
		// exactly this call.
		m_RetryArgs = args;

		// シーンによって読み分け
		switch (scene) {
		// Several names share one loader. Every option_* scene uses LoadOption, and every ActStg
		// stage plus sample_stage uses LoadAction with the scene name.
		case "title":
			flag = LoadTitle(args);
			break;
		case "option":
			flag = LoadOption(args);
			break;
		case "option_bundle_download":
			flag = LoadOption(args);
			break;
		case "option_game":
			flag = LoadOption(args);
			break;
		case "option_graphics":
			flag = LoadOption(args);
			break;
		case "option_license":
			flag = LoadOption(args);
			break;
		case "option_notification":
			flag = LoadOption(args);
			break;
		case "option_popup":
			flag = LoadOption(args);
			break;
		case "option_sound":
			flag = LoadOption(args);
			break;
		case "option_user_takeover":
			flag = LoadOption(args);
			break;
		case "prologue":
			flag = LoadPrologue(args);
			break;
		case "after_prologue":
			flag = LoadPrologue(args);
			break;
		case "colony":
			flag = LoadColony(args);
			break;
		case "colony_visit":
			flag = LoadColony(args);
			break;
		case "fieldmap":
			flag = LoadFieldmap(args);
			break;
		case "war_selection":
			flag = LoadWarSelection(args);
			break;
		case "situation":
			flag = LoadSituation(args);
			break;
		case "ActStg01_M_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_M_01E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_M_01N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_M_02M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_M_02E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_M_02N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_S_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_S_01E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg01_S_01N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg02_M_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg02_M_02M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg02_S_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_01N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_01E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_02M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_02N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_M_02E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_01M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_01N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_01E":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_02M":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_02N":
			flag = LoadAction(scene, args);
			break;
		case "ActStg03_S_02E":
			flag = LoadAction(scene, args);
			break;
		case "sample_stage":
			flag = LoadAction(scene, args);
			break;
		case "action_top_room":
			flag = LoadActionTop(args);
			break;
		case "action_top_tutorial":
			flag = LoadActionTopTutorial(args);
			break;
		case "action_result":
			flag = LoadActionResult(args);
			break;
		case "alliance":
			flag = LoadAlliance(args);
			break;
		case "profile":
			flag = LoadProfile(args);
			break;
		case "report":
			flag = LoadReport(args);
			break;
		case "fin_result":
			flag = LoadReport(args);
			break;
		case "report_list":
			flag = LoadReport(args);
			break;
		case "report_detail":
			flag = LoadReport(args);
			break;
		case "ranking":
			flag = LoadRanking(args);
			break;
		case "unit_compose":
			flag = LoadUnitCompose(args);
			break;
		case "synthesis":
			flag = LoadSynthesis(args);
			break;
		case "warehouse":
			flag = LoadWarehouse(args);
			break;
		case "presentbox":
			flag = LoadPresentbox(args);
			break;
		case "battle_scene":
			flag = LoadBattleScene(args);
			break;
		default:
			// An unrecognised scene starts nothing and reports false.
			flag = false;
			break;
		}
			
		// True means a download or a load was started. Loaders that ignore the start result return
		// true regardless.
		return flag;
	}

	/// <summary>
	/// シーンのアンロード.
	/// </summary>
	/// <param name="scene">ロードするシーン名.</param>
	/// <param name="args">引数.</param>
	public static void Unload(string scene, Dictionary<string, object> args)
	{
		// シーンによって読み分け
		switch (scene) {
		// Cases reuse the same grouping as Load. A scene name with no case here unloads nothing.
		case "title":
			UnloadTitle();
			break;
		case "option":
			UnloadOption();
			break;
		case "option_bundle_download":
			UnloadOption();
			break;
		case "option_game":
			UnloadOption();
			break;
		case "option_graphics":
			UnloadOption();
			break;
		case "option_license":
			UnloadOption();
			break;
		case "option_notification":
			UnloadOption();
			break;
		case "option_popup":
			UnloadOption();
			break;
		case "option_sound":
			UnloadOption();
			break;
		case "option_user_takeover":
			UnloadOption();
			break;
		case "prologue":
			UnloadPrologue();
			break;
		case "after_prologue":
			UnloadPrologue();
			break;
		case "colony":
			UnloadColony();
			break;
		case "colony_visit":
			UnloadColony();
			break;
		case "fieldmap":
			// Fieldmap is the only unloader that takes args, because it rebuilds the same pack
			// names from the war info.
			UnloadFieldmap(args);
			break;
		case "war_selection":
			UnloadWarSelection();
			break;
		case "situation":
			UnloadSituation();
			break;
		case "ActStg01_M_01M":
			UnloadAction(scene);
			break;
		case "ActStg01_M_01E":
			UnloadAction(scene);
			break;
		case "ActStg01_M_01N":
			UnloadAction(scene);
			break;
		case "ActStg01_M_02M":
			UnloadAction(scene);
			break;
		case "ActStg01_M_02E":
			UnloadAction(scene);
			break;
		case "ActStg01_M_02N":
			UnloadAction(scene);
			break;
		case "ActStg01_S_01M":
			UnloadAction(scene);
			break;
		case "ActStg01_S_01E":
			UnloadAction(scene);
			break;
		case "ActStg01_S_01N":
			UnloadAction(scene);
			break;
		case "ActStg02_M_01M":
			UnloadAction(scene);
			break;
		case "ActStg02_M_02M":
			UnloadAction(scene);
			break;
		case "ActStg02_S_01M":
			UnloadAction(scene);
			break;
		case "ActStg03_M_01M":
			UnloadAction(scene);
			break;
		case "ActStg03_M_01N":
			UnloadAction(scene);
			break;
		case "ActStg03_M_01E":
			UnloadAction(scene);
			break;
		case "ActStg03_M_02M":
			UnloadAction(scene);
			break;
		case "ActStg03_M_02N":
			UnloadAction(scene);
			break;
		case "ActStg03_M_02E":
			UnloadAction(scene);
			break;
		case "ActStg03_S_01M":
			UnloadAction(scene);
			break;
		case "ActStg03_S_01N":
			UnloadAction(scene);
			break;
		case "ActStg03_S_01E":
			UnloadAction(scene);
			break;
		case "ActStg03_S_02M":
			UnloadAction(scene);
			break;
		case "ActStg03_S_02N":
			UnloadAction(scene);
			break;
		case "ActStg03_S_02E":
			UnloadAction(scene);
			break;
		case "sample_stage":
			UnloadAction(scene);
			break;
		case "action_top_room":
			UnloadActionTop();
			break;
		case "action_top_tutorial":
			UnloadActionTopTutorial();
			break;
		case "action_result":
			UnloadActionResult();
			break;
		case "alliance":
			UnloadAlliance();
			break;
		case "profile":
			UnloadProfile();
			break;
		case "report":
			UnloadReport();
			break;
		case "report_detail":
			UnloadReport();
			break;
		case "ranking":
			UnloadRanking();
			break;
		case "unit_compose":
			UnloadUnitCompose();
			break;
		case "synthesis":
			UnloadSynthesis();
			break;
		case "warehouse":
			UnloadWarehouse();
			break;
		case "presentbox":
			UnloadPresentbox();
			break;
		case "battle_scene":
			UnloadBattleScene();
			break;
		}
	}
	
	/// <summary>
	/// タイトルのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadTitle(Dictionary<string, object> args)
	{

		// ヘルプURL
		LoadStorageOrDownloadFile("Assets/Application/Texts/Help/help_url.txt");
		// EULA
		LoadStorageOrDownloadFile("Assets/Application/Texts/Title/eula.txt");

		// ダウンロード・ロード開始
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}

	/// <summary>
	/// タイトルのシーンのアンロード.
	/// </summary>
	public static void UnloadTitle()
	{
		// EULA
		UnloadFile("Assets/Application/Texts/Title/eula.txt");
		// The file helpers only queue removals, and this call carries them out.
		UnloadExec();
	}

	/// <summary>
	/// オプションのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadOption(Dictionary<string, object> args)
	{
		// ダウンロード・ロード開始
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}

	/// <summary>
	/// オプションのシーンののアンロード.
	/// </summary>
	public static void UnloadOption()
	{
	}

	/// <summary>
	/// プロローグのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadPrologue(Dictionary<string, object> args)
	{
		// ダウンロード・ロード開始
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}

	/// <summary>
	/// プロローグのシーンのアンロード.
	/// </summary>
	public static void UnloadPrologue()
	{
	}

	/// <summary>
	/// コロニーのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadColony(Dictionary<string, object> args)
	{
		// Categories are added straight to AssetBundleDownload, so they skip the NeedDownloadData
		// check that the file helpers apply.
		AssetBundleDownload.Instance.AddDownloadCategory("colony_bgm");

		// ダウンロード・ロード開始
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}
	
	/// <summary>
	/// コロニーのシーンのアンロード.
	/// </summary>
	public static void UnloadColony()
	{
	}
	
	/// <summary>
	/// フィールドマップのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadFieldmap(Dictionary<string, object> args)
	{
		// args must hold an SSvWarInfo under FieldUtil.keyArgWarInfo, and a missing key throws.
		// UnloadFieldmap needs the same entry later.
		SSvWarInfo warInfo = (SSvWarInfo)args[FieldUtil.keyArgWarInfo];

		// 基本
		AssetBundleDownload.Instance.AddDownloadCategory("field_bgm");
		
		// 基本
		LoadStorageOrDownloadFile("Packs/fieldmap_common.pack");
		
		// ミドル背景
		if(warInfo.view_id != 0) {
			// A view_id of 0 means no middle background. Otherwise D2 pads the number to two
			// digits, so view_id 3 gives fieldmap_midbg_03.pack and 12 gives
			// fieldmap_midbg_12.pack.
			LoadStorageOrDownloadFile(string.Format("Packs/fieldmap_midbg_{0:D2}.pack", warInfo.view_id));
		}
		
		// マップチップ（マップチップ情報を元に作成）
		LoadStorageOrDownloadFile(string.Format("Packs/fieldmap_mapchip_{0}.pack", FieldmapResources.ResourceName_FieldMapType(warInfo.map_type)));
		
		// 共通メッシュ
		LoadStorageOrDownloadFile("Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_mapchip.prefab");
		
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		// Returns true whatever the start routine reported.
		return true;
	}
	
	/// <summary>
	/// フィールドマップのシーンのアンロード.
	/// </summary>
	public static void UnloadFieldmap(Dictionary<string, object> args)
	{
		// This must be the same war info used at load time, because every pack name below is
		// rebuilt from it. A different view_id or map_type would queue different packs.
		SSvWarInfo warInfo = (SSvWarInfo)args[FieldUtil.keyArgWarInfo];

		// 基本
		UnloadFile("Packs/fieldmap_common.pack");

		// ミドル背景
		if(warInfo.view_id != 0) {
			UnloadFile(string.Format("Packs/fieldmap_midbg_{0:D2}.pack", warInfo.view_id));
		}
		
		// マップチップ（マップチップ情報を元に作成）
		UnloadFile(string.Format("Packs/fieldmap_mapchip_{0}.pack", FieldmapResources.ResourceName_FieldMapType(warInfo.map_type)));
		
		// 共通メッシュ
		UnloadFile("Assets/Application/Prefabs/Fieldmap/Objects/fieldobj_mesh_mapchip.prefab");

		// 削除実行
		UnloadExec();
	}

	/// <summary>
	/// 戦争情報選択のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadWarSelection(Dictionary<string, object> args)
	{
		// キャラクター画像
		LoadStorageOrDownloadFile("Packs/commander_charas.pack");

		// Commander images and field music are shared with the situation and report scenes.
		AssetBundleDownload.Instance.AddDownloadCategory("field_bgm");

		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		return true;
	}
	
	/// <summary>
	/// 戦争情報選択のシーンのアンロード.
	/// </summary>
	public static void UnloadWarSelection()
	{
		// Releases the pack that LoadWarSelection queued.
		UnloadFile("Packs/commander_charas.pack");

		// 削除実行
		UnloadExec();
	}
	
	/// <summary>
	/// 戦況のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadSituation(Dictionary<string, object> args)
	{
		// キャラクター画像
		LoadStorageOrDownloadFile("Packs/commander_charas.pack");
		
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		return true;
	}
	
	/// <summary>
	/// 戦況のシーンのアンロード.
	/// </summary>
	public static void UnloadSituation()
	{
		UnloadFile("Packs/commander_charas.pack");
		
		// 削除実行
		UnloadExec();
	}

	/// <summary>
	/// アクションのシーンのロード.
	/// </summary>
	/// <param name="scene">シーン名.</param>
	/// <param name="args">引数.</param>
	public static bool LoadAction(string scene, Dictionary<string, object> args)
	{
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		// No files or categories are added here, so the start call runs with whatever the queues
		// already hold. Neither scene nor args is read.
		return true;
	}
	
	/// <summary>
	/// アクションのシーンのアンロード.
	/// </summary>
	public static void UnloadAction(string scene)
	{
		// 削除実行
		UnloadExec();
	}
	
	/// <summary>
	/// アクションTopのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadActionTop(Dictionary<string, object> args)
	{
		// Lobby music, city stage music, victory result music and act_tbl are always queued.
		AssetBundleDownload.Instance.AddDownloadCategory("act_lobby_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("act_stage_city_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("act_result_victory_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("act_tbl");
		
		// The other stage music, defeat music and act_chara are only queued outside the tutorial.
		if(TutorialManager.IsTutorial == false) {
			AssetBundleDownload.Instance.AddDownloadCategory("act_stage_desert_bgm");
			AssetBundleDownload.Instance.AddDownloadCategory("act_stage_forest_bgm");
			AssetBundleDownload.Instance.AddDownloadCategory("act_result_defeat_bgm");
			AssetBundleDownload.Instance.AddDownloadCategory("act_chara");
		}

		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		return true;
	}
	
	/// <summary>
	/// アクションTopのシーンのアンロード.
	/// </summary>
	public static void UnloadActionTop()
	{
	}
	
	/// <summary>
	/// アクションTop（チュートリアル）のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadActionTopTutorial(Dictionary<string, object> args)
	{
		// The tutorial variant queues only the city stage music, victory music and act_tbl. It
		// also adds six specific character prefabs as single downloads.
		AssetBundleDownload.Instance.AddDownloadCategory("act_stage_city_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("act_result_victory_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("act_tbl");

		// チュートリアルユニットダウンロード追加
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_gin_pl.prefab");
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_gm__pl.prefab");
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_sdg_pl.prefab");
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_zk2_pl.prefab");
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_mtp_en.prefab");
		AssetBundleDownload.Instance.AddDownload("Assets/Application/Prefabs/Action/Model/Character/ms_zk2_en.prefab");

		
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		return true;
	}
	
	/// <summary>
	/// アクションTop（チュートリアル）のシーンのアンロード.
	/// </summary>
	public static void UnloadActionTopTutorial()
	{
	}
	
	/// <summary>
	/// アクションリザルトのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadActionResult(Dictionary<string, object> args)
	{
		// ダウンロード・ロード開始
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}

	/// <summary>
	/// アクションリザルトのシーンのアンロード.
	/// </summary>
	public static void UnloadActionResult()
	{
	}
	
	/// <summary>
	/// レポートのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadReport(Dictionary<string, object> args)
	{
		// キャラクター画像
		LoadStorageOrDownloadFile("Packs/commander_charas.pack");

		// The report, fin_result, report_list and report_detail scenes all land here, so they
		// share the commander pack and both music categories.
		AssetBundleDownload.Instance.AddDownloadCategory("field_bgm");
		AssetBundleDownload.Instance.AddDownloadCategory("report_bgm");

		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		
		return true;
	}
	
	/// <summary>
	/// レポートのシーンのアンロード.
	/// </summary>
	public static void UnloadReport()
	{
		// Removes only the commander pack, then runs the queued removals.
		UnloadFile("Packs/commander_charas.pack");

		// 削除実行
		UnloadExec();
	}

	/// <summary>
	/// ランキングのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadRanking(Dictionary<string, object> args)
	{
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		return true;
	}
	
	/// <summary>
	/// ランキングのシーンのアンロード.
	/// </summary>
	public static void UnloadRanking()
	{
		// 削除実行
		UnloadExec();
	}

	// アライアンス
	public static bool LoadAlliance(Dictionary<string, object> args) {
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
		// Returns true whatever the start reported, like most loaders.
		return(true);
	}

	public static void UnloadAlliance() {
	}

	/// <summary>
	/// プロフィールのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadProfile(Dictionary<string, object> args)
	{
		// 基本
		LoadStorageOrDownloadFile("Packs/fieldmap_common.pack");
		
		// マップチップ（作成済みのみ）
		LoadStorageOrDownloadFile(string.Format("Packs/fieldmap_mapchip_{0}.pack", FieldmapResources.ResourceName_FieldMapType(PlayerContext.warInfo.map_type)));
		
		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);

		// Load and unload both derive the map chip name from PlayerContext.warInfo at the moment
		// of the call. They name the same pack only while its map_type is unchanged.
		return true;
	}
	
	/// <summary>
	/// プロフィールのシーンのアンロード.
	/// </summary>
	public static void UnloadProfile()
	{
		// 基本
		UnloadFile("Packs/fieldmap_common.pack");
		
		// マップチップ（作成済みのみ）
		UnloadFile(string.Format("Packs/fieldmap_mapchip_{0}.pack", FieldmapResources.ResourceName_FieldMapType(PlayerContext.warInfo.map_type)));

		// 削除実行
		UnloadExec();
	}

	/// <summary>
	/// ユニット合成のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadUnitCompose(Dictionary<string, object> args)
	{
		// Starts whatever is queued without adding any scene files, and returns the start result.
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}
	
	/// <summary>
	/// ユニット合成のシーンのアンロード.
	/// </summary>
	public static void UnloadUnitCompose()
	{
	}

	/// <summary>
	/// 錬成のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadSynthesis(Dictionary<string, object> args)
	{
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}
	
	/// <summary>
	/// 錬成のシーンのアンロード.
	/// </summary>
	public static void UnloadSynthesis()
	{
	}

	/// <summary>
	/// 倉庫のシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadWarehouse(Dictionary<string, object> args)
	{
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}
	
	/// <summary>
	/// 倉庫のシーンのアンロード.
	/// </summary>
	public static void UnloadWarehouse()
	{
	}

	/// <summary>
	/// プレゼントボックスのシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadPresentbox(Dictionary<string, object> args)
	{
		return LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);
	}
	
	/// <summary>
	/// プレゼントボックスのシーンのアンロード.
	/// </summary>
	public static void UnloadPresentbox()
	{
	}
	
	/// <summary>
	/// バトルシーンのロード.
	/// </summary>
	/// <param name="args">引数.</param>
	public static bool LoadBattleScene(Dictionary<string, object> args)
	{
		// The battle scene shares report_bgm with the report scenes.
		AssetBundleDownload.Instance.AddDownloadCategory("report_bgm");

		// ダウンロード・ロード開始
		LoadStorageOrDownloadStart(CallbackDownload, CallbackLoad, false);

		return true;
	}
	
	/// <summary>
	/// バトルシーンのアンロード.
	/// </summary>
	public static void UnloadBattleScene()
	{
		// 削除実行
		UnloadExec();
	}

	/// <summary>
	/// 中断.
	/// </summary>
	public static void Abort()
	{
		// Stops both queues.
		AssetBundleDownload.Instance.Abort();
		AssetBundleLoad.Instance.Abort();

		// Both modes return to Wait, so IsDone becomes true while the success flags keep their
		// last values.
		m_DownloadMode = Mode.Wait;
		m_LoadMode = Mode.Wait;
	}
		
	//================================================================================
	// SingletonBase<AssetBundleManager>
	//================================================================================

	/// <summary>
	/// 初期化.
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}
		
	/// <summary>
	/// 破棄.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Static fields outlive the singleton instance, so the retry scene and delegates are
		// dropped here.
		m_RetryScene = null;
		m_RetryDelegate = null;
		m_ErrorDelegate = null;
	}

	//================================================================================
	// Load
	//================================================================================

	/// <summary>
	/// データをダウンロード、またはロードを開始.
	/// </summary>
	/// <param name="data">Data.</param>
	private static void LoadStorageOrDownload(DownloadData data)
	{
		// キャッシュソースに存在するか
		if (AssetBundleDownload.Instance.AddDownload(data, true) == false) {
			// バンドルデータ作成
			AssetBundleLoad.Instance.AddLoad(data);
		}
	}
	
	// ファイルを追加.
	private static void LoadStorageOrDownloadFile(string file)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			// With asset bundles disabled nothing is queued, but the scene loader still calls the
			// start routine afterwards.
			return ;
		}
		
		// データ作成
		LoadStorageOrDownload(ABD.GetDataFullPath(file));
	}
	
	// ファイル郡を追加.
	private static void LoadStorageOrDownloadFile(string[] files)
	{
		// A null array is ignored. Each element goes through the single-file path and its
		// NeedDownloadData check.
		if(files == null) {
			return ;
		}

		for (int i = 0; i < files.Length; i++) {
			LoadStorageOrDownloadFile(files[i]);
		}
	}
	
	// ディレクトリを追加.
	private static void LoadStorageOrDownloadDirectory(string path)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ作成
		foreach (DownloadData data in ABD.DirectoryDictionary[path]) {
			// Each entry goes through LoadStorageOrDownload. When AddDownload(data, true) returns
			// false, the entry is queued on AssetBundleLoad instead.
			LoadStorageOrDownload(data);
		}
	}
	
	// ディレクトリ群を追加.
	private static void LoadStorageOrDownloadDirectory(string[] paths)
	{
		if(paths == null) {
			return ;
		}

		for (int i = 0; i < paths.Length; i++) {
			LoadStorageOrDownloadDirectory(paths[i]);
		}
	}
	
	// カテゴリを追加.
	private static void LoadStorageOrDownloadCategory(string category)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ作成
		foreach (DownloadData data in ABD.CategoryDictionary[category]) {
			// Same per-entry choice between download and load, applied to every entry registered
			// for the category.
			LoadStorageOrDownload(data);
		}
	}
	
	// カテゴリ群を追加.
	private static void LoadStorageOrDownloadCategory(string[] categories)
	{
		if(categories == null) {
			return ;
		}

		for (int i = 0; i < categories.Length; i++) {
			LoadStorageOrDownloadCategory(categories[i]);
		}
	}
	
	// タグを追加.
	private static void LoadStorageOrDownloadTag(string tag)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ作成
		foreach (DownloadData data in ABD.TagDictionary[tag]) {
			// Every entry registered for the tag goes through the same download-or-load choice.
			LoadStorageOrDownload(data);
		}
	}
	
	// カテゴリ＆タグを追加.
	private static void LoadStorageOrDownloadCategoryTag(string category, string tag)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ作成
		foreach (DownloadData data in ABD.TagDictionary[tag]) {
			// カテゴリ一致？
			if(string.Compare(data.category, category) != 0) {
				// Only tag entries whose category compares equal to the given one, using
				// string.Compare, are queued.
				continue;
			}
			LoadStorageOrDownload(data);
		}
	}

	/// <summary>
	/// ダウンロード＆ロード開始処理
	/// </summary>
	/// <param name="download">Download.</param>
	/// <param name="load">Load.</param>
	/// <param name="indicator">インジケータ表示.</param>
	/// <returns><c>true</c>, if storage or download start was loaded, <c>false</c> otherwise.</returns>
	private static bool LoadStorageOrDownloadStart(System.Action<System.Exception> download, System.Action<bool> load, bool indicator)
	{
		// Forwards with single set to false.
		return LoadStorageOrDownloadStart(download, load, indicator, false);
	}

	/// <summary>
	/// ダウンロード＆ロード開始処理
	/// </summary>
	/// <param name="download">Download.</param>
	/// <param name="load">Load.</param>
	/// <param name="single">ダウンロード＆ロードどちらか一つの場合</param>
	/// <returns><c>true</c>, if storage or download start was loaded, <c>false</c> otherwise.</returns>
	private static bool LoadStorageOrDownloadStart(System.Action<System.Exception> download, System.Action<bool> load, bool indicator, bool single)
	{
		// ダウンロード開始
		m_DownloadSuccess = false;
		// Success was cleared just above, so a result from an earlier scene cannot satisfy
		// IsSuccess. The mode changes only when the start reports true, and otherwise it keeps its
		// previous value.
		if (AssetBundleDownload.Instance.DownloadStart(download, indicator, single)) {
			m_DownloadMode = Mode.Loading;
		}
		
		// ロード開始
		m_LoadSuccess = false;
		// Example with both modes idle beforehand: DownloadStart returns false and LoadStart
		// returns true. The method then returns true, and IsDone waits only for CallbackLoad.
		if (AssetBundleLoad.Instance.LoadStart(load, indicator, single)) {
			m_LoadMode = Mode.Loading;
		}
		
		// ダウンロード・ロード開始
		return (m_DownloadMode == Mode.Loading) || (m_LoadMode == Mode.Loading);
	}

	//================================================================================
	// Unload
	//================================================================================
		
	/// <summary>
	/// 削除対象に追加
	/// </summary>
	private static void Unload(DownloadData data)
	{
		// Only queues the data. Nothing is released until UnloadExec runs.
		AssetBundleData.AddUnload(data);
	}
	
	// ファイルを削除.
	private static void UnloadFile(string file)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}
		
		// データ削除
		Unload(ABD.GetDataFullPath(file));
	}
	
	// ファイル群を削除.
	private static void UnloadFile(string[] files)
	{
		// A null array is ignored; each element is handled like a single file.
		if(files == null) {
			return ;
		}

		for (int i = 0; i < files.Length; i++) {
			UnloadFile(files[i]);
		}
	}
	
	// ディレクトリを削除.
	private static void UnloadDirectory(string path)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ削除
		foreach (DownloadData data in ABD.DirectoryDictionary[path]) {
			// Queues every entry registered for the directory for removal.
			Unload(data);
		}
	}
	
	// ディレクトリ群を削除.
	private static void UnloadDirectory(string[] paths)
	{
		if(paths == null) {
			return ;
		}
		
		for (int i = 0; i < paths.Length; i++) {
			UnloadDirectory(paths[i]);
		}
	}
	
	// カテゴリを削除.
	private static void UnloadCategory(string category)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ削除
		foreach (DownloadData data in ABD.CategoryDictionary[category]) {
			Unload(data);
		}
	}
	
	// カテゴリ群を削除.
	private static void UnloadCategory(string[] categories)
	{
		if(categories == null) {
			return ;
		}
		
		for (int i = 0; i < categories.Length; i++) {
			UnloadCategory(categories[i]);
		}
	}
	
	// タグを削除.
	private static void UnloadTag(string tag)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ削除
		foreach (DownloadData data in ABD.TagDictionary[tag]) {
			Unload(data);
		}
	}
	
	// カテゴリ＆タグを削除.
	private static void UnloadCategoryTag(string category, string tag)
	{
		// アセットバンドル機能が無効ならば何もしない
		if(ResourceLoader.NeedDownloadData == false) {
			return ;
		}

		// データ削除
		foreach (DownloadData data in ABD.TagDictionary[tag]) {
			// カテゴリ一致？
			if(string.Compare(data.category, category) != 0) {
				// Only entries of the given category within the tag are queued for removal.
				continue;
			}
			Unload(data);
		}
	}

	// 削除実行.
	private static void UnloadExec()
	{
		// Carries out the removals queued through AssetBundleData.AddUnload.
		AssetBundleData.UnloadExec(true);
	}
	
	//================================================================================
	// Proc
	//================================================================================

	/// <summary>
	/// ダウンロードの完了処理を戻す.
	/// </summary>
	private static void CallbackDownload(System.Exception exception)
	{
		// A null exception means the download succeeded.
		if (exception == null) {
			m_DownloadSuccess = true;
			m_DownloadMode = Mode.Wait;
			
			// 向こうでダイアログを追加している場合
			if(IsDone) {
				// Complete is called by whichever callback finishes second, because IsDone needs
				// both modes back at Wait. It is skipped when no AssetBundleWaitMain instance
				// exists.
				if (SingletonBase<AssetBundleWaitMain>.Instance != null) {
					SingletonBase<AssetBundleWaitMain>.Instance.Complete();
				}
			}
		} else {
			if (m_ErrorDelegate != null) {
				m_ErrorDelegate();
			}

			// Marks the exception as retryable when it is an AssetBundleDownloadException. Other
			// exception types are passed on unchanged.
			AssetBundleDownloadException ex = (exception as AssetBundleDownloadException);
			if (ex != null) {
				ex.retry = true;
			}

			// エラーダイアログを表示してリトライ
			NetworkExceptionDialog.Request(
				NetworkExceptionDialog.CALLER_ID.ABMGR_DL,
				exception,
				()=>{
					// m_DownloadMode stays Loading on the error path, which keeps IsDone false
					// while the dialog is up. Retry aborts both queues and resets the modes, so
					// the replayed Load starts from Wait.
					AssetBundleDownload.Instance.Abort();
					AssetBundleLoad.Instance.Abort();
					m_DownloadMode = Mode.Wait;
					m_LoadMode = Mode.Wait;

					// リトライ
					Load(m_RetryScene, m_RetryArgs);
					// Runs after Load has restarted the queues for the stored scene.
					if (m_RetryDelegate != null) {
						m_RetryDelegate();
					}
				},
				null
			);
		}
	}

	/// <summary>
	/// ロードの完了処理を戻す.
	/// </summary>
	private static void CallbackLoad(bool success)
	{
		// A failed load is not retried here. It only leaves IsSuccess false while still completing
		// the wait.
		m_LoadSuccess = success;
		m_LoadMode = Mode.Wait;
		
		// 向こうでダイアログを追加している場合
		if(IsDone) {
			if (SingletonBase<AssetBundleWaitMain>.Instance != null) {
				SingletonBase<AssetBundleWaitMain>.Instance.Complete();
			}
		}
	}
}
