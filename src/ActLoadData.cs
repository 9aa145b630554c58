using UnityEngine;
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Threading;

// Repeats ACT_LOAD_DATA of ACT_LOAD_DATA.cs, which has every member the code uses; the build uses that one.
#if ACT_DUPLICATE_DEFINITIONS
/// <summary>
/// The order sets the stream index and the file name: the loader opens "act_" + the lower-case name
/// + ".txt" for each value.
/// </summary>
public enum ACT_LOAD_DATA
{
	ACTION_WORK,		//アクションワークテーブル
	ACTION_LIST,		//アクションリスト
	ACTION_MOTION,		//アクションモーション情報
	HIT_DATA,			//攻撃判定データ
	ARMOR_DATA,			//やられ判定データ
	REACTION_MOTION,	//リアクション情報
	STAGE_DATA,			//ステージ種類
	STAGE_LIST,			//ステージ定義

	CAMERA_DATA,		//カメラ

	ACTION_EN_WORK,				// リストの判定用 + キャラタイプごとの切り替え
	ACTION_EN_LIST,				// キャラ毎のリスト 追加
	PL_ACTION_EN_LIST,			// 味方ユーザテーブル

	ACTION_ENB_WORK,			// リストの判定用 + キャラタイプごとの切り替え
	ACTION_ENB_LIST,			// キャラ毎のリスト 追加
	PL_ACTION_ENB_LIST,			// 味方ユーザテーブル

	ENEMY_OTEHON_CONTROL,		// 雑魚キャラの行動お手本
	ENEMY_CONTROL,				// 雑魚キャラの行動制御
	ENEMY_BOSS_CONTROL,			// マルマリのオートコンボ毎の行動制御
	ENEMYBOSS_CONTROL,			// ボスキャラの行動制御

	FACIAL_DATA,				// フェイシャルアニメのリスト
	EFFECT_INFO,				// エフェクト用２
	MSG_INFO,					// メッセージリスト

// 下記は、共通ロード
	ACTION_COMMON,				//アクションリスト　共通リスト
	ACTION_MOTION_COMMON,		//アクションリスト  共通リスト
	ACTION_MOTION_ENEMY,		//アクションリスト　雑魚用

	ACTION_MOTION_ENEMY_BOSS,	//アクションリスト　ボス用
	ENEMY_AI_PARAM,				// ＡＩパラメータ

	PL_FETCH_TABLE,				//プレイヤーフェッチテーブル				
	EN_FETCH_TABLE,				//雑察フェッチテーブル	
	ENB_FETCH_TABLE,			//ボスキャラフェッチテーブル	
	ENB_FETCH_FIRST_TABLE,		//ボスキャラ初期化フェッチテーブル	
	PHI_DATA,					//フィジカルデータ
	FLY_LIST,					//フライ情報
	ENB_PL_LOCK,				//敵がプレイヤーを追従する時間
	STAGE_SE_TABLE,				//ステージ環境音
	FLY_HP_TABLE,				//敵を壁に吹っ飛ばした時のHP所得率テーブル
	COMBO_WAZA_LIST,			//コンボガードの影響を受けるスキルの制御

	PL_EN_EFF,					//プレイヤーがエネミーを攻撃した時のエフェクトテーブル
	EN_PL_EFF,					//エネミーがプレイヤーを攻撃した時のエフェクトテーブル
	ENB_PL_EFF,					//ボスキャラが攻撃した時のエフェクトテーブル

	PL_VERNIER,					//ダッシュ攻撃テーブル
	PL_VERNIER_EN,				//ダッシュ攻撃雑魚対応テーブル
	PL_VERNIER_B,				//ダッシュ攻撃テーブルＢ
	VERNIER_EFFECT,				//加速エフェクトテーブル
	DOWN_JYOKYO,				//ダウン状況判定テーブル

	BILL_DATA,					// ビルボードの情報格納テーブルです。

	/// <summary>
	/// Count of tables. Awake sizes m_stream at 53, so every value up to MAX must stay within that
	/// size.
	/// </summary>
	MAX,
};
#endif

public class ActLoadData : MonoBehaviour
{
	//メンバ変数
	//----
	public	bool		m_load_end;
	//----
	public	Thread		m_thread;
	public	Stream[]	m_stream;

	public	bool		m_exit_flag;

	public	BinaryReader			m_br;
	//--

	public	static ActLoadData s_instance = null;

	//----
	void Awake()
	{
		m_thread = new Thread( new ThreadStart( ThreadWorker ) );

		// The size is fixed, and the loops run to (int)ACT_LOAD_DATA.MAX.
		m_stream = new Stream[53];

	}

	//----
	IEnumerator Start()
	{
		DontDestroyOnLoad(gameObject);

		// The first instance wins; later ones still load, but they do not become s_instance.
		if( s_instance == null ){ s_instance = this; }

		// ユニティの、マルチスレッド対応が怪しくデータを格納出来ない
		for( int i = 0; i < (int)ACT_LOAD_DATA.MAX; i++ ){
			var	actDat = (ACT_LOAD_DATA)i;
			var filename = "act_" + actDat.ToString().ToLower() + ".txt";

			// Assets are read on the main thread; the worker only parses the MemoryStreams built
			// here.
			TextAsset data = ResourceLoader.Load("Assets/Application/Editor/Action/ActTblBin/"+filename) as TextAsset;
			if( data == null ){
				// A missing file triggers the debug break, and data.bytes then throws on null.
				ActDef.DEBUG_BREAK();
			}
			m_stream[i] = new MemoryStream( data.bytes );
			data = null;
		}
		m_exit_flag = false;


		m_load_end = false;
		CActCharaBase.m_load_exit_flag = false;

		float timeNow = Time.time;

		m_thread.Start();
		// Yields once per frame until the worker ends, so streams are closed only after all
		// parsing is done.
		while( m_thread.IsAlive == true ){
			yield return null;
		}

		// Streams are closed here, so later LoadFromBinaryFile calls cannot read them.
		for( int i = 0; i < (int)ACT_LOAD_DATA.MAX; i++ ){
			m_stream[i].Close();
		}
		m_load_end = true;

		var now = Time.time - timeNow;
		string mes = string.Format("{0,0:f2} seconds ", now);

		if( ActMainCore.m_abort_end == true ){
			SetExit();
		}
	}
	//----
	public	void Release()
	{
		s_instance = null;
		m_exit_flag = false;
		m_load_end = false;
		CActCharaBase.m_load_exit_flag = false;
	}
	//----
	public	void SetExit()
	{
		m_exit_flag = true;
		CActCharaBase.m_load_exit_flag = true;
	}

	//
	public	void OnApplicationQuit()
	{
		m_thread.Abort();
	}

	//----
	void Update ()
	{
	}

	//----
	void ThreadWorker()
	{
		// Each step checks the exit flag, so SetExit skips the tables not yet started but does not
		// stop one that is already parsing.
		if (m_exit_flag == false) {
			ActCamera.CreateTable();
		}

		if (m_exit_flag == false) {
			CActCharaBase.CreateTable();
		}

		//===============

		if (m_exit_flag == false) {
			CActFlyManager.CreateTable();
		}

		if (m_exit_flag == false) {
			CActStage.CreateTable();
		}

		if (m_exit_flag == false) {
			CEffectManager.CreateTable();
		}

		//===============

		m_load_end = true;
	}



	//----
	public object LoadFromBinaryFile( ACT_LOAD_DATA id )
	{
		var bf = new BinaryFormatter();

		// Reads from the current stream position, so each id can be deserialized only once.
		object obj = bf.Deserialize( m_stream[(int)id] );
		return obj;
	}



	//----
	public void LoadFromBinaryFileBinaryReader<Type>( ref Type[] data, ACT_LOAD_DATA id ) where Type:ActBinaryData,new()
	{
		m_br = new BinaryReader( m_stream[(int)id] );

		string name = m_br.ReadString();
		int num = m_br.ReadInt32();
		// The count comes from the stream, and a negative value throws here.
		data = new Type[num];

		for( int i = 0; i < data.Length; i++ ){
			data[i] = new Type();
			if( data[i] != null ){
			}
		}
	}

	//----
	public void LoadFromBinaryFileTextReader<Type>( ref Type[] data, ACT_LOAD_DATA id ) where Type:ActBinaryData, new()
	{
		// This TextReader is the project's own type, built from a Stream and given ReadString and
		// ReadInt32.
		TextReader txt = new TextReader( m_stream[(int)id] );

		string name = txt.ReadString();
		int num = txt.ReadInt32();
		data = new Type[num];

		for( int i = 0; i < data.Length; i++ ){
			data[i] = new Type();
			if( data[i] != null ){
				// Records are read in a row with no delimiter check, so each TextRead must use
				// exactly the bytes of its own record.
				data[i].TextRead( txt );
			}
		}

		txt.Close();
	}

	//----
	static public void ReleaseTable()
	{
		// Undoes the worker's CreateTable calls; readers see null afterward.
		ActCamera.ReleaseTable();
		CActCharaBase.ReleaseTable();
		CActFlyManager.Release();
		CActStage.ReleaseTable();
		CEffectManager.Release();
	}
}
