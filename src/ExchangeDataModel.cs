/// <summary>
/// 交換所データ管理
/// </summary>
public class ExchangeDataModel : ConnectBase {

	/// <summary>
	/// Lists are taken straight from the server reply. Either may be null, which the count
	/// properties treat as empty.
	/// </summary>
	private SSvExchangeCardItem[] m_CardList;		// 交換所機体カードリスト	
	private SSvExchangeOtherItem[] m_OtherList;		// 交換所　その他アイテムリスト
	/// <summary>
	/// Owned counts have public setters, while the max counts and both badge totals can only be set
	/// by the constructors.
	/// </summary>
	private int m_HasMSNum;							// 所持機体数
	private int m_MaxMSNum;							// 最大機体数
	private int m_HasPilotNum;						// 所持パイロット数
	private int m_MaxPilotNum;						// 最大パイロット数
	private int m_HasSupportNum;					// 所持サポーター数
	private int m_MaxSupportNum;					// 最大サポーター数
	/// <summary>
	/// Badge totals are shown as plain numbers by ExchangeController.UpdateResource, unlike the
	/// owned/max pairs.
	/// </summary>
	private int m_ExchangeItemNum;					// 所持通常交換アイテム
	private int m_ExchangeRareItemNum;				// 所持レア交換アイテム
	
	/// <summary>交換所機体カードリスト</summary>
	public SSvExchangeCardItem[] CardList {
		get {
			return m_CardList;
		}
		set {
			m_CardList = value;
		}
	}

	/// <summary>交換所　その他アイテムリスト</summary>
	public SSvExchangeOtherItem[] OtherList {
		get {
			return m_OtherList;
		}
		set {
			m_OtherList = value;
		}
	}

	/// <summary>所持機体数</summary>
	public int HasMSNum { 
		get { return m_HasMSNum; }
		set { m_HasMSNum = value; }
	}
	
	/// <summary>最大機体数</summary>
	public int MaxMSNum { 
		get { return m_MaxMSNum; }
		private set { m_MaxMSNum = value; }
	}
	
	/// <summary>所持パイロット数</summary>
	public int HasPilotNum { 
		get { return m_HasPilotNum; }
		set { m_HasPilotNum = value; }
	}
	
	/// <summary>最大パイロット数</summary>
	public int MaxPilotNum { 
		get { return m_MaxPilotNum; }
		private set { m_MaxPilotNum = value; }
	}
	
	/// <summary>所持サポーター数</summary>
	public int HasSupportNum { 
		get { return m_HasSupportNum; }
		set { m_HasSupportNum = value; }
	}
	
	/// <summary>最大サポーター数</summary>
	public int MaxSupportNum { 
		get { return m_MaxSupportNum; }
		private set { m_MaxSupportNum = value; }
	}
	
	/// <summary>通常交換アイテム</summary>
	public int ExchangeItemNum { 
		get { return m_ExchangeItemNum; }
		private set { m_ExchangeItemNum = value; }
	}
	
	/// <summary>レア交換アイテム</summary>
	public int ExchangeRareItemNum { 
		get { return m_ExchangeRareItemNum; }
		private set { m_ExchangeRareItemNum = value; }
	}

	/// <summary>機体数</summary>
	public int CardItemCount {
		get {
			// A null list counts as zero, so ExchangeOtherView.Reload shows its empty placeholder.
			return ( m_CardList != null )? m_CardList.Length : 0;
		}
	}

	/// <summary>その他数</summary>
	public int OtherItemCount {
		get {
			return ( m_OtherList != null )? m_OtherList.Length : 0;
		}
	}
		

	/// <summary>マーケットリスト取得結果を用いて初期化</summary>
	/// <param name="response">マーケットリスト取得結果</param>
	public ExchangeDataModel(MarketListViewResponse response) {
		// Built from the initial market list when the screen opens.
		HasMSNum = response.monster_now;
		MaxMSNum = response.monster_max;
		HasSupportNum = response.supporter_now;
		MaxSupportNum = response.supporter_max;
		HasPilotNum = response.pilot_now;
		MaxPilotNum = response.pilot_max;
		// normal_coin and rare_coin map to the two badge totals.
		ExchangeItemNum = response.normal_coin;
		ExchangeRareItemNum = response.rare_coin;
		UpdateExchangeCardList(response.market_card);
		UpdateExchangeOtherList(response.market_other);
	}

	/// <summary>交換コマンド結果を用いて初期化</summary>
	/// <param name="response">交換コマンド結果</param>
	public ExchangeDataModel(MarketExecResponse response) {
		// Uses the same field mapping as the list constructor. ExchangeController builds a new
		// model with this after every successful exchange.
		HasMSNum = response.monster_now;
		MaxMSNum = response.monster_max;
		HasSupportNum = response.supporter_now;
		MaxSupportNum = response.supporter_max;
		HasPilotNum = response.pilot_now;
		MaxPilotNum = response.pilot_max;
		ExchangeItemNum = response.normal_coin;
		ExchangeRareItemNum = response.rare_coin;
		UpdateExchangeCardList(response.market_card);
		UpdateExchangeOtherList(response.market_other);
	}

	public void UpdateExchangeCardList(SSvExchangeCardItem[] cardList) {
		// Stores the array reference as given, with no copy, and a null list is accepted.
		m_CardList = cardList;
	}

	public void UpdateExchangeOtherList(SSvExchangeOtherItem[] otherList) {
		m_OtherList = otherList;
	}
}
