/*
 * Builds the tutorial battle entry. A coroutine started on singleton wake loads action_manager
 * when that scene is absent, waits for both the asset-bundle flag and ActionManager's asset data,
 * then requests the regulation through ActionConnect. The response callback stores the reply and
 * opens the action scene, loading the reward card image first when there is one. m_Connect is
 * shared by the coroutine, both callbacks and destruction, which aborts a request still in flight.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// チュートリアル用機体選択シーンを制御する.
/// </summary>
public class ActionTopTutorialMain : SingletonBase<ActionTopTutorialMain>
{
    /// <summary> アセットバンドルの読み込みが完了しているか. </summary>
    private bool m_CompletedAssetBundle = false;

	/// <summary> 通信処理. </summary>
	private ActionConnect m_Connect = null;
	
	protected override void OnSingletonAwake()
    {
		StartCoroutine(this.buildScene());
    }

	protected override void OnSingletonDestroy()
	{
		if(m_Connect != null && m_Connect.IsConnecting){
			m_Connect.Abort();
			m_Connect = null;
		}
	}

    /// <summary>
    /// シーンの構築を行う.
    /// </summary>
    /// <returns>処理中断用IEnumerator.</returns>
    private IEnumerator buildScene()
    {
        if(!SceneManager.IsExistScene("action_manager"))
        {
            SceneManager.LoadAdditive("action_manager");
        }
	 
		// Polls once per frame until SendCompleteAssetBundle sets the flag, so LoadAssetBandleData
		// only runs after that.
		while(!this.m_CompletedAssetBundle){
			yield return null;
		}
		
		ActionManager.LoadAssetBandleData();
		
		while(!ActionManager.IsCompleteAssetBandleData()){
			yield return null;
		}

		System.Action<Tutorial2ActplayRegulationResponse> _responseAction = (Tutorial2ActplayRegulationResponse response) =>
		{
			System.Action _changeSceneAction = () =>
			{
				// 受け取ったレスポンスを保持する
				Sim2Actplay.Setup(response);

				// 戦闘シーンを開く
				SceneManager.LoadAdditive("action");
				Fade.Start(Color.black , 0.5f);
			};

			// A zero reward_card_id starts the battle at once; otherwise the scene change waits
			// for AssetProxy's callback after the card image loads, e.g. id 123 gives
			// ms_l_000000123.png.
			if(response.reward_card_id != 0){
				GameObject obj = new GameObject("dummy");
				AssetProxy proxy = obj.AddComponent<AssetProxy>();
				proxy.dlgt = (UnityEngine.Object _object , AssetProxy _proxy)=>{
					// カード画像を取得したら戦闘開始
					_changeSceneAction();
				};
				// カードのテクスチャアドレスを指定して、取得
				AssetManager.Load(
					string.Format("{0}ms_l_{1:000000000}.png" , TextureUtil.GetPath(TextureUtil.Path.CARD_L_MS) , response.reward_card_id) ,
					proxy
				);
			}
			else{
				// 報酬がない場合は即戦闘へ
				_changeSceneAction();
			}

			m_Connect = null;
		};

		System.Action _errorAction = ()=>{
			m_Connect = null;
		};

		// 読み込み完了したら、通信を行う
		m_Connect = new ActionConnect();
		m_Connect.GetRegulation(_responseAction , _errorAction);
    }

    /// <summary>
    /// アセットバンドルの読み込み完了通知.
    /// </summary>
    private void SendCompleteAssetBundle()
    {
        // アセットバンドル読み込み完了
        m_CompletedAssetBundle = true;
    }
}
