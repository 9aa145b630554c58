/*
 * Runs the CP shop scene as a chain of steps. Init builds the background, and WaitConnect waits
 * for the birthdate-check response. Then either the birthdate input window or the shop-view
 * request runs, ending in the main window. m_Proc holds the current step and Update drives it
 * every frame, while callbacks from windows and requests pick the next step. Once the main window
 * exists, under-age purchase confirmation is hooked into InAppPurchaseControl; it is unhooked in
 * OnSingletonDestroy. Every window is created inside the cpbuy UI group, which is cleared on
 * destroy.
 */
using System;
using UnityEngine;

public class CPBuyMain : SingletonBase<CPBuyMain>
{
	private ConnectBase m_ConnectBase = new ConnectBase();
	
	private Procedure m_Proc;

	private GameObject m_MainWindow;
	private BirthdateCheckRegistResponse m_Response;
	private CpShopViewResponse m_ViewResponse;

	// Use this for initialization
	private void Start()
	{
		m_Proc = new Procedure(Init);
	}
	
	// Update is called once per frame
	private void Update()
	{
		m_Proc.Execute();
	}

	public static bool ErrorHandler(ServerWebResponse response)
	{
		SceneManager.BackScene();

		return false;
	}

	protected override void OnSingletonAwake()
	{

	}

	protected override void OnSingletonDestroy()
	{
		// Clears the group that every window in this class is created in.
		UIManager.ClearGroup("cpbuy");

		// 念のため購入中止コールバックの解放
		SingletonBase<InAppPurchaseControl>.Instance.ConfirmPurchaseDelegate -= OnConfirmPurchaseUnderAge;
	}

	private void SendCompleteFadein()
	{

	}

	private void SendCompleteConnect()
	{
		// WaitConnect polls this field, so nothing past Init happens until this runs.
		m_Response = ConnectManager.Response<BirthdateCheckRegistResponse>();
	}

	private void SendCompleteAssetBundle()
	{

	}

	private void SendCompleteFadeout()
	{

	}

	private void SendMessageBack()
	{
		// 購入処理待ち中は戻らない
		if(!SingletonBase<InAppPurchaseControl>.Instance.IsWaitingForPurchase())
		{
			SceneManager.BackScene();
		}
	}

	/// <summary>
	/// メニュー画面初期化
	/// </summary>
	private void Init()
	{
		UIManager.BeginGroup("cpbuy");
		BgCommon.Create("Assets/Resources/Prefabs/Common/bg_common_shop.prefab", BgCommon.ButtonNumDef.ONE, Localization.Localize("SHOP_BUTTON_CP_BUY"), false);
		UIManager.EndGroup();
		
		m_Proc.Func = WaitConnect;
	}

	private void WaitConnect()
	{
		if(m_Response != null)
		{
			// A nonzero registered goes straight to the shop-view request; zero opens the
			// birthdate input first.
			if(m_Response.registered != 0)
			{
				m_Proc.FuncExec = CommForViewInit;
			}
			else
			{
				m_Proc.FuncExec = InitBirthdateWindow;
			}
		}
	}

	private void InitBirthdateWindow()
	{
		UIManager.BeginGroup("cpbuy");

		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CPBuy/cpbuy_birthdate_input.prefab", "ui");
		var window = obj.GetComponent<CPBuyBirthdateInput>();
		window.TermsOfUseDelegate = OnOpenTermsOfUse;
		window.ResultDelegate = OnResultFromBirthdateWindow;

		UIManager.EndGroup();

		// WaitBirthdateInput does nothing; OnResultFromBirthdateWindow sets the next step when the
		// input window is destroyed.
		m_Proc.Func = WaitBirthdateInput;
	}

	private void WaitBirthdateInput()
	{

	}

	private void CommForViewInit()
	{
		bool retryEnable = true;
		if(m_ConnectBase.Request(CpShopViewRequest.Create(), 
		                         (success, resp) =>
		                         {
									if(success)
									{
										m_ViewResponse = resp as CpShopViewResponse;
									}

									// Moves on to the main window even when the request failed; in
									// that case m_ViewResponse stays null and no campaign info is
									// set.
									m_Proc.Func = InitMainWindow;
		                         }, 
		                         retryEnable) == true)
		{
			// The idle wait is set only when Request returns true, and the callback then replaces
			// it.
			m_Proc.Func = WaitCommForViewInit;
		}
	}

	private void WaitCommForViewInit()
	{

	}

	private void InitMainWindow()
	{
		UIManager.BeginGroup("cpbuy");

		m_MainWindow = UIManager.Instantiate("Assets/Resources/Prefabs/CPBuy/cpbuy_ui_main_ver2.prefab", "ui");
		CPBuyUIMainVer2 ui_main = m_MainWindow.GetComponent<CPBuyUIMainVer2>();
		ui_main.LawCurrencyDelegate = OnOpenLawCurrency;
		ui_main.LawCommerceDelegate = OnOpenLawCommerce;

		if(m_ViewResponse != null)
		{
			ui_main.CampaignInfo = m_ViewResponse.campain_info;
		}

		UIManager.EndGroup();

		// ペアレンタル認証コールバック登録（購入処理中のみ発動）
		SingletonBase<InAppPurchaseControl>.Instance.ConfirmPurchaseDelegate += OnConfirmPurchaseUnderAge;

		m_Proc.Func = Process;
	}

	private void Process()
	{
		// A destroyed Unity object compares equal to null, so this fires once the main window is
		// gone; the step is cleared whether or not SendMessageBack went back.
		if(m_MainWindow == null)
		{
			SendMessageBack();
			m_Proc.Func = null;
		}
	}

	private void OnResultFromBirthdateWindow(CPBuyBirthdateInput.RESULT result)
	{
		switch(result)
		{
		case CPBuyBirthdateInput.RESULT.CANCEL:

			SendMessageBack();
			break;

		case CPBuyBirthdateInput.RESULT.REGISTER_FAIL:

			// A failed registration reopens a fresh input window instead of leaving the scene.
			m_Proc.FuncExec = InitBirthdateWindow;
			break;

		case CPBuyBirthdateInput.RESULT.REGISTER_OK:

			m_Proc.FuncExec = CommForViewInit;
			break;
		}
	}

	//コールバックで購入中止判定する
	private void OnConfirmPurchaseUnderAge(InAppPurchase.ProductInfo pinfo, 
	                                       string uniq_id, 
	                                       InAppPurchaseControl.ConfirmAcceptDelegate acceptDlgt, 
	                                       InAppPurchaseControl.ConfirmDenyDelegate denyDlgt)
	{
		//パレンタルコンファームウィンドウを生成
		UIManager.BeginGroup("cpbuy");
		
		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CPBuy/cpbuy_parental_confirm.prefab", "ui_fore");
		var window = obj.GetComponent<CPBuyParentalConfirm>();
		window.ProductInfo = pinfo;
		window.TermsOfUseDelegate = OnOpenTermsOfUse;
		window.ResultDelegate = (result => 
		{
			// The confirm window reports DENIED by default, so any close other than its OK button
			// denies the purchase for this uniq_id.
			if(result == CPBuyParentalConfirm.RESULT.ACCEPTED)
			{
				acceptDlgt(uniq_id);
			}
			else
			{
				denyDlgt(uniq_id);
			}
		});

		UIManager.EndGroup();
	}

	//コールバックで利用規約を開く
	private void OnOpenTermsOfUse()
	{
		UIManager.BeginGroup("cpbuy");
		
		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CPBuy/cpbuy_terms_of_use.prefab", "overlay");
		var window = obj.GetComponentInChildren<CPBuyTermsOfUse>();
		window.ButtonCloseDelegate += (() => 
		{
			// The name passed here matches the prefab's file name, as in the two law windows
			// below.
			UIManager.RemoveUIObject("cpbuy_terms_of_use");
		});

		UIManager.EndGroup();
	}

	//コールバックで資金決済法に関するお知らせを開く
	private void OnOpenLawCurrency()
	{
		UIManager.BeginGroup("cpbuy");
		
		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CPBuy/cpbuy_law_currency.prefab", "overlay");
		var window = obj.GetComponentInChildren<CPBuyLawCurrency>();
		window.ButtonCloseDelegate += (() => 
		{
			UIManager.RemoveUIObject("cpbuy_law_currency");
		});
		
		UIManager.EndGroup();
	}

	//コールバックで特定商取引法に基づく表記を開く
	private void OnOpenLawCommerce()
	{
		UIManager.BeginGroup("cpbuy");
		
		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/CPBuy/cpbuy_law_commerce.prefab", "overlay");
		var window = obj.GetComponentInChildren<CPBuyLawCommerce>();
		window.ButtonCloseDelegate += (() => 
		{
			UIManager.RemoveUIObject("cpbuy_law_commerce");
		});
		
		UIManager.EndGroup();
	}
}
