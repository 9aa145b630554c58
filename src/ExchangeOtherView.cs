/*
 * Shows the other-items tab as a scrolling list whose rows LoadItem fills from the controller's
 * data model. Reload rebuilds the list from OtherItemCount starting at OtherItemIndex, or shows a
 * placeholder when there are no items. Activate shows the panel and loads it only the first time.
 */
using UnityEngine;

/// <summary>
/// 交換所その他表示ビュー
/// </summary>
public class ExchangeOtherView : SingletonBase<ExchangeOtherView>
{
	// Viewプレハブ用参照
	[SerializeField]
	private GameObject m_Nothing;					// 画像なし
	[SerializeField]
	private NGUIScrollPanel m_ScrollPanel;			// スクロールパネル
	[SerializeField]
	private FlexibleCenterOnChild m_CenterOnChild;	// カードの位置補正
	
	// 実行時メンバー
	private ExchangeController m_Controller;		// 交換所コントローラー
	private bool m_Initialized = false;				// 初期化完了フラグ

	
	//
	//	パラメータ
	//

	/// <summary>交換所コントローラー</summary>
	public ExchangeController Controller
	{
		get { return m_Controller; }
		set { m_Controller = value; }
	}
	
	
	//
	//	描画処理
	//

	/// <summary>リストの中身を入れ替えるためにリロードする</summary>
	public void Reload()
	{
		m_ScrollPanel.gameObject.SetActive(true);
		m_ScrollPanel.ClearItem();

		// Uses the controller's current model, which is replaced after each successful exchange.
		int itemNum = m_Controller.DataModel.OtherItemCount;
		
		if(itemNum <= 0) { 
			m_Nothing.SetActive(true);
		} else {
			m_Nothing.SetActive(false);
			m_ScrollPanel.StartLoad(itemNum, m_Controller.OtherItemIndex);
		}
	}
	
	/// <summary>非表示にする</summary>
	public void Deactivate()
	{
		m_ScrollPanel.gameObject.SetActive(false);
		m_ScrollPanel.ScrollBar.gameObject.SetActive(false);
	}
	
	/// <summary>表示にする</summary>
	public void Activate()
	{
		m_ScrollPanel.gameObject.SetActive(true);
		m_ScrollPanel.ScrollBar.gameObject.SetActive(true);
		
		// Later activations keep the existing rows; UpdateOtherInformation calls Reload to rebuild
		// them.
		if(!m_Initialized)
		{
			Reload();
			
			m_Initialized = true;
		}
	}

	// 選択中のインスタンス
	private GameObject m_CenteredObject = null;

	/// <summary>指定した位置の項目をセンターに表示する</summary>
	/// <param name="objectNum">センターに表示する項目の位置</param>
	public void Recenter(int objectNum) {
		Transform parents = m_CenterOnChild.transform;
		
		// Does nothing when the list has no rows. Otherwise objectNum must be below the child
		// count.
		if (0 < parents.childCount) {
			m_CenteredObject = parents.GetChild(objectNum).gameObject;
			m_CenterOnChild.CenteredObject = m_CenteredObject;
			m_CenterOnChild.Recenter();
		}
	}
	
	
	///
	/// Singleton
	///

	/// <summary>初期化</summary>
	protected override void OnSingletonAwake() {
		// 初期設定
		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}
	
	/// <summary>終了時</summary>
	protected override void OnSingletonDestroy() {
	
	}


	//
	//	非公開メソッド
	//

	/// <summary>スクロールビューのコールバック　交換所リストの項目を設定する</summary>
	/// <param name="src">変更前のインデックス</param>
	/// <param name="dst">変更先のインデックス</param>
	/// <param name="go">アイテムのプレハブ</param>
	private void LoadItem(int src, int dst, GameObject go)
	{
		// Called by the scroll panel for each row. An index past the list leaves the row object
		// unchanged.
		SSvExchangeOtherItem item = null;
		
		if(dst < m_Controller.DataModel.OtherItemCount) { 
			item = m_Controller.DataModel.OtherList[dst];
		}
		
		if(item != null) {
			// dst becomes the row's Index, which is saved as OtherItemIndex after an exchange.
			go.GetComponent<ExchangeOtherItemView>().Setup(item, m_Controller, dst);
		}
	}
}
