/*
 * Confirmation window that shows a birth date and reports the user's OK or Cancel choice through
 * two optional callbacks. Start hands Init to a Procedure that Update drives, and Init builds the
 * label from the stored fields. SetBirthDate therefore has to be called before Init runs; until
 * then the fields are 0. Either button runs its callback if one is set and then closes the window,
 * and the closed callback removes the UI object.
 */
using UnityEngine;

public class CPBuyBirthdateCheck
	: MonoBehaviour
{
	public System.Action OkButtonDelegate{ get; set; }
	public System.Action CancelButtonDelegate{ get; set; }
	
	
	public UIEventListener m_EventListener_BtnOK;
	public UIEventListener m_EventListener_BtnCancel;
	
	public UILabel		m_TextBirthdate;
	
	public WindowBase m_WindowBase;


	// 開く時のデータ
	private int m_Year;
	private int m_Month;
	private int m_Day;


	// 共通処理
	private Procedure m_Proc;



	void Awake()
	{
	}



	// Use this for initialization
	void Start()
	{
		// 閉じる時のコールバック登録
		m_WindowBase.ClosedDelegate += delegate(WindowBase wb) {
			UIManager.RemoveUIObject(gameObject);
		};

		// Init runs from Update through this Procedure and then swaps Func to the empty Process.
		m_Proc = new Procedure(Init);
	}



	// Update is called once per frame
	void Update()
	{
		m_Proc.Execute();
	}



	void OnDestroy()
	{
	}


	//--------------------------------------------------------
	// 外部から設定
	//--------------------------------------------------------

	public void SetBirthDate( int year, int month, int day )
	{
		m_Year = year;
		m_Month = month;
		m_Day = day;
	}


	//--------------------------------------------------------
	// 初期化
	//--------------------------------------------------------
	private void Init()
	{
		// ボタンのイベントハンドラ
		m_EventListener_BtnOK.onClick += delegate(GameObject go){
			if( OkButtonDelegate != null ){
				OkButtonDelegate();
			}
			m_WindowBase.Close();
		};
		m_EventListener_BtnCancel.onClick += delegate(GameObject go){
			if( CancelButtonDelegate != null ){
				CancelButtonDelegate();
			}
			m_WindowBase.Close();
		};
		
		// Each part is a number followed by its localized unit for year, month and day. The
		// numbers are not padded, so month 5 shows as 5.
		m_TextBirthdate.text =
			string.Format("{0}{1}{2}{3}{4}{5}", m_Year.ToString(), Localization.instance.Get("CPBUY_LABEL_YEAR"),
						  							m_Month.ToString(), Localization.instance.Get("CPBUY_LABEL_MONTH"),
													m_Day.ToString(), Localization.instance.Get("CPBUY_LABEL_DAY"));

		//--------------------------------------------------------
		// メインループ
		//--------------------------------------------------------
		m_Proc.Func = Process;
	}



	//--------------------------------------------------------
	// メイン処理
	//--------------------------------------------------------
	private void Process()
	{
	}
}
