/*
 * Shows the player's collection as a scrolling grid of six icons per row, split across three tabs.
 * Setup sets LoadItem as the scroll panel's row callback, selects the first tab and calls Reload.
 * Each tab change sets a new Tab value, then either reloads at once or first asks the controller
 * to fetch that tab's list, in which case callback_RequestCollection does the reload. Reload and
 * LoadItem share the Tab field and the controller's DispIconList, and they filter the same base
 * icon list, so the row count Reload gives the scroll panel matches the rows LoadItem can fill.
 * Input under m_RootCheck stays blocked while a tab switch is under way.
 */
using UnityEngine;

//コレクション貼り付け

public class CollectionView : MonoBehaviour
{
	//カード一覧ロード

	//定数-----------------------------------

	//タブ
	public enum CollectionTabType
	{
		/// <summary>
		/// Enum values 0 to 2 are the indices passed to RequestCollection and stored as CardType,
		/// while the Tab field uses 1 to 3 for the same tabs.
		/// </summary>
		MS = 0,
		Pilot = 1,
		Support = 2,
	}

	//変数-----------------------------------

	#region SERIALIZE

	[SerializeField] private GameObject			m_RootCheck;						//見えない処理

	//上段タブ
	[SerializeField] private UICheckbox			m_CkbMS;							//MSタブ
	[SerializeField] private UICheckbox			m_CkbPilot;							//パイロットタブ
	[SerializeField] private UICheckbox			m_CkbSupport;						//補助カードタブ

	//ロードスクロール
	[SerializeField] private NGUIScrollPanel	m_ScrollPanel;						//カード絞り込み後スクロールパネル

	//Event
	[SerializeField] private UIEventListener	m_Event_TabMSChange;				//MSタブ
	[SerializeField] private UIEventListener	m_Event_TabPilotChange;				//パイロットタブ
	[SerializeField] private UIEventListener	m_Event_TabSupportChange;			//補助カードタブ

	//文字
	#region カードタブ

	//MS
	[SerializeField] private UILabel			m_Lbl_TabMSOn;						//MSタブ_On
	[SerializeField] private UILabel			m_Lbl_TabMSOff;						//MSタブ_Off

	//Pilot
	[SerializeField] private UILabel			m_Lbl_TabPilotOn;					//パイロットタブ_On
	[SerializeField] private UILabel			m_Lbl_TabPilotOff;					//パイロットタブ_Off

	//Support
	[SerializeField] private UILabel			m_Lbl_TabSupportOn;					//補助カードタブ_On
	[SerializeField] private UILabel			m_Lbl_TabSupportOff;				//補助カードタブ_Off

	#endregion

	//カード入手枚数表示テキスト
	[SerializeField] private UILabel			m_Lbl_CardCount;					//カード入手枚数テキスト

	//テクスチャ
	[SerializeField] private Texture2D			m_TextureDummy;						//ダミーテクスチャ

	#endregion SERIALIZE

	//読み取り用-----------------------------
	public Texture2D TextureDummy { get { return m_TextureDummy;} }	// ダミーテキスチャー取得

	//プライベート変数-----------------------
	private CollectionController				m_Controller;						//コントローラー
	/// <summary>
	/// Tab number handed to DataContext.GetPlayerIconBaseData: 1 for MS, 2 for Pilot, 3 for
	/// Support, one higher than the matching enum value.
	/// </summary>
	private int									Tab;								//カードタブ

	//関数-----------------------------------

	public void Setup(CollectionController controller)
	{
		//コールバック登録
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		//コントローラー登録
		m_Controller = controller;

		//タブ見た目
		m_Lbl_TabMSOn.gameObject.SetActive(true);
		m_Lbl_TabMSOff.gameObject.SetActive(false);

		m_Lbl_TabPilotOn.gameObject.SetActive(false);
		m_Lbl_TabPilotOff.gameObject.SetActive(true);

		m_Lbl_TabSupportOn.gameObject.SetActive(false);
		m_Lbl_TabSupportOff.gameObject.SetActive(true);

		// Colliders are switched on so every tab checkbox can be clicked, including the one
		// already selected.
		m_CkbMS.collider.enabled		= true;
		m_CkbPilot.collider.enabled		= true;
		m_CkbSupport.collider.enabled	= true;

		//デフォルトMSタブ
		m_CkbMS.isChecked		= true;
		m_CkbPilot.isChecked	= false;
		m_CkbSupport.isChecked	= false;

		// Must be set before the Reload at the end of Setup, which reads Tab to choose the base
		// icon list.
		Tab = 1;

		//カード入手枚数テキスト変更
		m_Lbl_CardCount.text = controller.DataModel.GetCard.ToString() + "/" + controller.DataModel.AllCard.ToString();

		//カードタブコールバック登録
		m_CkbMS.onStateChange =
			(t) =>
			{
				// Only a checkbox that ends up checked calls ChangeTab; a change to unchecked is
				// ignored.
				if (m_CkbMS.isChecked == true)
				{
					ChangeTab(CollectionView.CollectionTabType.MS);
				}
			};

		m_CkbPilot.onStateChange =
			(t) =>
			{
				if (m_CkbPilot.isChecked == true)
				{
					ChangeTab(CollectionView.CollectionTabType.Pilot);
				}
			};

		m_CkbSupport.onStateChange =
			(t) =>
			{
				if (m_CkbSupport.isChecked == true)
				{
					ChangeTab(CollectionView.CollectionTabType.Support);
				}
			};

		//初期ロード
		Reload();
	}

	//--------------------------------
	//		Tab切替
	//--------------------------------
	/// <param name="tabType">Tab type.</param>
	public void ChangeTab(CollectionView.CollectionTabType tabType)
	{
		//押せなく
		SystemFunction.DisableEvents(m_RootCheck, true);

		// Events under m_RootCheck stay disabled until the list is ready: they are re-enabled
		// right away when the list is already held, or in callback_RequestCollection after a
		// fetch.
		switch(tabType)
		{
			case CollectionView.CollectionTabType.MS:
				//ON/OFF
				m_Lbl_TabMSOn.gameObject.SetActive(true);
				m_Lbl_TabMSOff.gameObject.SetActive(false);

				m_Lbl_TabPilotOn.gameObject.SetActive(false);
				m_Lbl_TabPilotOff.gameObject.SetActive(true);

				m_Lbl_TabSupportOn.gameObject.SetActive(false);
				m_Lbl_TabSupportOff.gameObject.SetActive(true);

				Tab = 1;

				//カードリスト未取得

				if (m_Controller.DataModel.MSParamList == null || m_Controller.DataModel.MSParamList.Length == 0)
				{
					// The list for this tab is fetched first; Reload and re-enabling input then
					// happen in callback_RequestCollection.
					m_Controller.RequestCollection(0, callback_RequestCollection);
				}
				else
				{
					//カード変数変更
					m_Controller.DataModel.CardType = 0;
					Reload();

					//押せるように
					SystemFunction.EnableEvents(m_RootCheck, true);
				}

				break;

			case CollectionView.CollectionTabType.Pilot:
				//ON/OFF
				m_Lbl_TabMSOn.gameObject.SetActive(false);
				m_Lbl_TabMSOff.gameObject.SetActive(true);

				m_Lbl_TabPilotOn.gameObject.SetActive(true);
				m_Lbl_TabPilotOff.gameObject.SetActive(false);

				m_Lbl_TabSupportOn.gameObject.SetActive(false);
				m_Lbl_TabSupportOff.gameObject.SetActive(true);

				Tab = 2;

				//カードリスト未取得
				if (m_Controller.DataModel.PilotParamList == null || m_Controller.DataModel.PilotParamList.Length == 0)
				{
					m_Controller.RequestCollection(1, callback_RequestCollection);
				}
				else
				{
					//カード変数変更
					m_Controller.DataModel.CardType = 1;
					Reload();

					//押せるように
					SystemFunction.EnableEvents(m_RootCheck, true);
				}
				break;

			case CollectionView.CollectionTabType.Support:
				//ON/OFF
				m_Lbl_TabMSOn.gameObject.SetActive(false);
				m_Lbl_TabMSOff.gameObject.SetActive(true);

				m_Lbl_TabPilotOn.gameObject.SetActive(false);
				m_Lbl_TabPilotOff.gameObject.SetActive(true);

				m_Lbl_TabSupportOn.gameObject.SetActive(true);
				m_Lbl_TabSupportOff.gameObject.SetActive(false);

				Tab = 3;

				//カードリスト未取得
				if (m_Controller.DataModel.SupportParamList == null || m_Controller.DataModel.SupportParamList.Length == 0)
				{
					m_Controller.RequestCollection(2, callback_RequestCollection);
				}
				else
				{
					//カード変数変更
					m_Controller.DataModel.CardType = 2;
					Reload();

					//押せるように
					SystemFunction.EnableEvents(m_RootCheck, true);
				}
				break;
		}

		// The sound plays as soon as the switch starts, without waiting for any fetch to finish.
		SeManager.PlaySE(SeManager.ID.SYS_OFF);
	}

	//--------------------------------
	//		再ロードする
	//--------------------------------
	public void Reload()
	{
		//見える

		m_ScrollPanel.gameObject.SetActive(true);

		//スクロールの方をリセットさせる
		m_ScrollPanel.ClearItem();

		//所持中苦アイコンリストカウンター
		int numIcon = 0;

		//所持中のアイコン数を探す
		foreach (SSvPlayerIconItem data in DataContext.GetPlayerIconBaseData(Tab).icon_list)
		{
			//アイコンリスト中身は0
			if (m_Controller.DataModel.DispIconList != null && m_Controller.DataModel.DispIconList.Length > 0)
			{
				//所持中カードをさがす
				foreach (int icon_id in m_Controller.DataModel.DispIconList)
				{
					//idが同じ時
					if (data.id == icon_id)
					{
						//カード数を上げる
						numIcon++;

						//こう回の検索不要
						break;
					}
				}
			}
		}

		//6で割った数を求める
		int itemColumnCount = Mathf.CeilToInt((float)numIcon / 6.0f);

		//スクロールパネルに渡す
		m_ScrollPanel.StartLoad(itemColumnCount);
	}

	//--------------------------------
	//		1列を作成
	//--------------------------------
	///	<param name="go">Go.</param>
	private void LoadItem(int src, int dst,GameObject go)
	{
		//コレクション一覧受け取り用変数
		SSvPlayerIconItem[] AllIconList = new SSvPlayerIconItem[DataContext.GetPlayerIconBaseData(Tab).icon_list.Length];

		//持中コレクション数カウンター
		int numIcon = 0;

		//バリューからカウント数を出す
		foreach (SSvPlayerIconItem data in DataContext.GetPlayerIconBaseData(Tab).icon_list)
		{
			//SSv送信済みの情報
			if (m_Controller.DataModel.DispIconList != null && m_Controller.DataModel.DispIconList.Length > 0)
			{
				//SSv送信済みカード情報
				foreach (int icon_id in m_Controller.DataModel.DispIconList)
				{
					//指定カードと同じ場合
					if(data.id == icon_id)
					{
						//受取用配列に保存しカウンターを上げる
						AllIconList[numIcon] = data;
						// AllIconList is sized to the full base list, so it can hold every match;
						// matches keep base-list order, and the break makes a base entry count
						// once even if its id appears twice in DispIconList.
						numIcon++;

						//これ以上の検索は不要
						break;
					}
				}
			}
		}

		//リストのセット
		SSvPlayerIconItem[] iconLists = new SSvPlayerIconItem[numIcon];

		// Copies only the matches into an exact-size array, so iconLists.Length equals the owned
		// count Reload also works out and divides by six rounding up to get the rows (13 owned
		// gives 3 rows).
		for(int count = 0; count < numIcon; count++)
		{
			iconLists[count] = AllIconList[count];
		}

		//中身入力用
		SSvPlayerIconItem[] iconList = new SSvPlayerIconItem[6];

		//一列分の値にして配列に格納
		if (dst * 6 < iconLists.Length)
		{
			// Row dst takes entries dst*6 to dst*6+5. With 13 owned icons, row 2 gets only index
			// 12 in slot 0; slots 1 to 5 fail their checks and reach CollectionIconItemView as
			// null.
			iconList[0]                             = iconLists[dst * 6];
		}

		if (dst * 6 + 1 < iconLists.Length)
		{
			iconList[1]                             = iconLists[dst * 6 + 1];
		}

		if (dst * 6 + 2 < iconLists.Length)
		{
			iconList[2]                             = iconLists[dst * 6 + 2];
		}

		if (dst * 6 + 3 < iconLists.Length)
		{
			iconList[3]                             = iconLists[dst * 6 + 3];
		}

		if (dst * 6 + 4 < iconLists.Length)
		{
			iconList[4]                             = iconLists[dst * 6 + 4];
		}

		if (dst * 6 + 5 < iconLists.Length)
		{
			iconList[5]                             = iconLists[dst * 6 + 5];
		}

		//中身をセット
		go.GetComponent<CollectionIconItemView>().Setup(iconList, m_Controller);
	}


	//カードリスト取得完了
	private void callback_RequestCollection(bool success)
	{
		// On failure nothing is reloaded and the rows already in the panel stay, but input is
		// re-enabled in both cases so the tabs do not stay locked.
		if(success == true)
		{
			//ロードしなおし
			Reload();
		}
		else
		{

		}

		//押せる
		SystemFunction.EnableEvents(m_RootCheck, true);
	}
}
