/*
 * Lists the exchangeable cards in a scroll panel and hands each row to ExchangeCardItemView.
 * OnSingletonAwake registers LoadItem as the panel's ReplaceDelegate. Reload clears the panel and
 * starts loading the controller's card count at its saved CardItemIndex, and the panel then calls
 * LoadItem for each row. Controller must be assigned before Activate or Reload runs. Activate
 * reloads only on its first call; later refreshes need an explicit Reload.
 */
using UnityEngine;

public class ExchangeCardView : SingletonBase<ExchangeCardView>
{
	public enum CardType
	{
		MS,
		PILOT,
		SUPPORTER
	}

	[SerializeField]
	private GameObject
		m_Nothing;                                        //項目がない場合の表示.

	[SerializeField]
	private NGUIScrollPanel
		m_ScrollPanel;                                    //スクロールパネル.

	[SerializeField]
	private FlexibleCenterOnChild
		m_CenterOnChild;                                  //センタリング.

	private ExchangeController m_Controller;
	public ExchangeController Controller
	{
		get
		{
			return m_Controller;
		}

		set
		{
			m_Controller = value;
		}
	}


	/// <summary>
	/// Set after the first Activate, so showing the view again keeps the current list.
	/// </summary>
	private bool m_Initialized;
	private GameObject m_CenteredObject;

	//--------------------.
	// リロード.
	//--------------------.
	public void Reload()
	{
		m_ScrollPanel.gameObject.SetActive(true);
		m_ScrollPanel.ClearItem();

		int listNum = m_Controller.DataModel.CardItemCount;

		//項目数が0なら空の処理.
		if (listNum <= 0)
		{
			// An empty list shows the placeholder and starts no load.
			m_Nothing.SetActive(true);
		}
		else
		{
			m_Nothing.SetActive(false);
			m_ScrollPanel.StartLoad(listNum, m_Controller.CardItemIndex);
		}
	}

	//--------------------.
	// 非アクティブ.
	//--------------------.
	public void Deactivate()
	{
		m_ScrollPanel.gameObject.SetActive(false);
		m_ScrollPanel.ScrollBar.gameObject.SetActive(false);
	}

	//--------------------.
	// アクティブ.
	//--------------------.
	public void Activate()
	{
		m_ScrollPanel.gameObject.SetActive(true);
		m_ScrollPanel.ScrollBar.gameObject.SetActive(true);
		if (!m_Initialized)
		{
			Reload();
			m_Initialized = true;
		}
	}

	//--------------------.
	// リセンタリング.
	//--------------------.
	public void Recenter(int objectNum)
	{
		Transform centerTransform = m_CenterOnChild.transform;

		if (centerTransform.childCount > 0)
		{
			//オブジェクトを取得してセットする.
			m_CenteredObject = centerTransform.GetChild(objectNum).gameObject;
			m_CenterOnChild.CenteredObject = m_CenteredObject;

			//リセンタリング.
			m_CenterOnChild.Recenter();
		}
	}

	//--------------------.
	// 実体が作られたはじめのタイミングで一度だけ.
	//--------------------.
	protected override void OnSingletonAwake()
	{
		m_ScrollPanel.ReplaceDelegate = LoadItem;
	}

	//--------------------.
	// 破壊.
	//--------------------.
	protected override void OnSingletonDestroy()
	{
	}

	//--------------------.
	// 項目の読み込み.
	//--------------------.
	private void LoadItem(int src, int dst, GameObject go)
	{
		// dst is the data index and also becomes the row's Index in Setup; rows past
		// CardItemCount, or with null entries, keep their old content.
		SSvExchangeCardItem item = null;
		if (dst < m_Controller.DataModel.CardItemCount)
		{
			item = m_Controller.DataModel.CardList[dst];
		}

		if (item != null)
		{
			go.GetComponent<ExchangeCardItemView>().Setup(item, m_Controller, dst);
		}
	}
}
