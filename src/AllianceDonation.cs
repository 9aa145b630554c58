/*
 * Runs the alliance donation dialog for three resource kinds, each row pairing a slider with a
 * numeric input field wired in Init. The slider and field handlers only update their partner
 * control and raise m_ChgSlider or m_ChgInput. Process runs through m_Proc from Update, consumes
 * those flags, clamps every field to the amount owned, sums the total and toggles OK. OK goes
 * through a confirmation dialog to OnClickOk, whose server callback sets m_Donation so that
 * Process copies the returned resources into PlayerContext and closes the window. ClosedWindow
 * then hands the total and any level rise to AllianceTop and destroys the dialog.
 */
using UnityEngine;
using System;

public class AllianceDonation : SingletonBase<AllianceDonation>
{
	[Serializable]
	public class Resource
	{
		public string name;				// 種類
		public UISprite	overlay;			// オーバーレイ
		public UILabel	label;
		public UISlider progress;
		public InputSliderView	inputSlider;	// スライダー
	}
	
	[SerializeField] private WindowBase		m_Window;
	[SerializeField] private Resource[]		m_Resource ;
	[SerializeField] private UILabel		m_TxtTotal	;			// 入力最終値
	[SerializeField] private UILabel		m_TxtNext	;			// 次の転生まで
	[SerializeField] private UIEventListener m_BtnOk ;				// OK
	[SerializeField] private UIEventListener m_BtnCancel ;			// キャンセル

	/// <summary>
	/// Holds the current step, and Update hands it control every frame. The click handlers compare
	/// its Func with Process to tell whether the dialog is idle.
	/// </summary>
	private Procedure	m_Proc;
	/// <summary>
	/// Set from the server callback in OnClickOk. Once it is true, Process runs the close sequence
	/// and ClosedWindow reports the donation to AllianceTop.
	/// </summary>
	private bool		m_Donation	= false;	// 寄付の結果
	private bool        m_ChgSlider = false;    //スライダーの値変更チェック用(スクロール中の値更新抑止用。)
    /// <summary>
    /// Stays true until Process clears it, so slider callbacks raised in the meantime leave the
    /// typed text alone. This includes the callback caused by OnInputSubmit moving the slider.
    /// </summary>
    private bool        m_ChgInput  = false;    //入力欄の値変更チェック用(スライダー・入力欄変更→非変更で入力欄が切り戻るのを防ぐ用。)
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
		// Init runs first through m_Proc and ends by swapping Func to Process, so Process never
		// runs before the callbacks and labels are set up.
		m_Proc	= new Procedure( Init );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		m_Proc.Execute() ;
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
	{
		//ウィンドウのコールバック
		m_Window.CloseButtonDelegate	= OnClickClose;
		// OpenedWindow may hide AllianceTop. OnClickClose, OnClickCancel and the success branch of
		// Process show it again.
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		// リソース毎
		for( int i = 0 ; i < 3 ; ++i )
		{
			// リソースはあるか
			if( GetResource( (ColonyDef.ResourceType)i ) > 0 )
			{
				// リソースあり
				ResourceEnable( (ColonyDef.ResourceType)i ) ;
			}
			else
			{
				// リソースなし
				ResourceDisable( (ColonyDef.ResourceType)i ) ;
			}

			//スライダーのコールバック
			switch( (ColonyDef.ResourceType)i )
			{
			// Each case captures its own type constant so the shared OnSliderChange and
			// OnInputSubmit handlers know which row fired.
			case ColonyDef.ResourceType.Capital:
				m_Resource[i].inputSlider.slider.onValueChange = (float val) => OnSliderChange(val, ColonyDef.ResourceType.Capital);
				m_Resource[i].inputSlider.field.onSubmit	   = (string inputString) => OnInputSubmit(inputString, ColonyDef.ResourceType.Capital);
				break;
			case ColonyDef.ResourceType.Metal:
				m_Resource[i].inputSlider.slider.onValueChange = (float val) => OnSliderChange(val, ColonyDef.ResourceType.Metal);
				m_Resource[i].inputSlider.field.onSubmit	   = (string inputString) => OnInputSubmit(inputString, ColonyDef.ResourceType.Metal);
				break;
			case ColonyDef.ResourceType.Oil:
				m_Resource[i].inputSlider.slider.onValueChange = (float val) => OnSliderChange(val, ColonyDef.ResourceType.Oil);
				m_Resource[i].inputSlider.field.onSubmit	   = (string inputString) => OnInputSubmit(inputString, ColonyDef.ResourceType.Oil);
				break;
			}

			//ラベル設定
			m_Resource[i].label.text	    = GetResource((ColonyDef.ResourceType)i).ToString() ;
			// The bar shows holdings against capacity, e.g. 300 coins with mat_capa 1000 gives
			// 0.3.
			m_Resource[i].progress.sliderValue = (float)GetResource((ColonyDef.ResourceType)i)/(float)PlayerContext.resource.mat_capa ;
		}

		//コールバック設定
		m_BtnOk.onClick		= OnClickDonation;
		// OK starts switched off because nothing has been entered yet. Process turns it on once
		// the total rises above 0.
		m_BtnOk.GetComponent<NGUIWidgetSwitch>().SetActive( false );
		m_BtnCancel.onClick = OnClickCancel ;

		// 次の転生まで
		long next = AllianceMain.Connector.Alliance.donation_next - AllianceMain.Connector.Alliance.donation_now;
		// A count already past the threshold is shown as 0 rather than as a negative number.
		if( next < 0 ){ next = 0 ; }
		m_TxtNext.text = next.ToString() ;

		m_Proc.Func	= Process ;
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 処理
	/// </summary>
	private void Process()
	{
        //ラベルの入れ替え
        if( m_ChgInput || m_ChgSlider )
        {
            // Both flags are cleared before the pass, so a later change sets them again and gets a
            // pass of its own.
            m_ChgInput  = false;
            m_ChgSlider = false;

            int total = 0;

            for( int i = 0 ; i < 3 ; ++i )
            {
                //入力欄に変な値が入っていないかチェック
                if( string.IsNullOrEmpty( m_Resource[i].inputSlider.field.text ) )
                {
                    m_Resource[i].inputSlider.field.text = "0";
                }

                //入力欄の値取得
                int inputNum = 0;
                // Empty or non-numeric text is reset to "0", so after a pass each field shows an
                // integer.
                if( !int.TryParse( m_Resource[i].inputSlider.field.text, out inputNum ) )
                {
                    m_Resource[i].inputSlider.field.text = "0";
                    inputNum = 0;
                }

                int resource = GetResource( (ColonyDef.ResourceType)i );
                
                //入力欄が最大値と被ったらユーザーに残金を知らせる
                inputNum = Mathf.Clamp( inputNum, 0, resource );
                m_Resource[i].inputSlider.field.text = inputNum.ToString();

                total += inputNum;
            }

            // OnClickDonation and ClosedWindow parse this label, so it must carry the summed total
            // after each pass.
            m_TxtTotal.text = total.ToString() ;

            //OK使用可否
            if( total <= 0 )
            {
                m_BtnOk.GetComponent<NGUIWidgetSwitch>().SetActive( false );
            	m_BtnOk.collider.enabled = false ;
            }
            else
            {
                m_BtnOk.GetComponent<NGUIWidgetSwitch>().SetActive( true );
                m_BtnOk.collider.enabled = true ;
            }
		}

		//ダイアログが閉まる前
		if( m_Donation )
		{
			// Func is cleared first so this close sequence runs once. PlayerContext takes the
			// resource block returned with the donation response.
			m_Proc.Func = null;
			PlayerContext.resource = AllianceMain.Connector.AllianceDonation.resource ;
			SingletonBase<AllianceTop>.Instance.gameObject.SetActive( true );
			m_Window.Close();
		}
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 待機
	/// </summary>
	private void OnWait()
	{
	}
	

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// 閉じる時が押された
	/// </summary>
	private void OnClickClose( GameObject go )
	{
		// Closing through the window's close button turns off this dialog's input and shows
		// AllianceTop again.
		SystemFunction.DisableEvents( base.gameObject );
		SingletonBase<AllianceTop>.Instance.gameObject.SetActive( true );
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// ダイアログが開いた後
	/// </summary>
	private void OpenedWindow( WindowBase win )
	{
		//AllianceTopを非表示
		//AllianceTopの寄付ボタン演出中だった場合のみ。
		//[#1948対策]
		//Bufferが有効で下地のウィンドウが残っていた場合に、AllianceTopの寄付ボタンの
		//演出Alpha値が途中で切り替わると最初の値で上書きされていくため、演出が二重起動されて
		//Alphaを0付近で張り付かせてしまう。
		//寄付ボタン演出中だった場合に限り上記条件を付けることで、対象が非表示のため
		//そもそも表示に関わる演出・計算関連の処理を行わないようにできる。
		//(Alphaを変更するタイミングがウィンドウ起動までの演出後であるため、AllianceTop側はすでにAlphaを変更済み)
		if( OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH )
		{
			SingletonBase<AllianceTop>.Instance.m_BtnDonation.GetComponentInChildren<Animation>().GetComponentInChildren<UISlicedSprite>().alpha = 0;	//(拠点タイプがないので、Animのみの場合考えない)
			SingletonBase<AllianceTop>.Instance.gameObject.SetActive( false );
		}
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// ダイアログが閉まった後
	/// </summary>
	private void ClosedWindow( WindowBase win )
	{
		//寄付成功していたら
		if( m_Donation )
		{
			// Process stopped running when the confirmation opened, so this label still holds the
			// total that was sent.
			SingletonBase<AllianceTop>.Instance.DonationAdd = int.Parse( m_TxtTotal.text );
            
			// AllianceTop gets level values only when the level rose, so an unchanged level leaves
			// its fields as they were.
			if( AllianceMain.Connector.AllianceDonation.cur_al_level < AllianceMain.Connector.AllianceDonation.new_al_level )
			{
				SingletonBase<AllianceTop>.Instance.LevelCurrent = AllianceMain.Connector.AllianceDonation.cur_al_level;
				SingletonBase<AllianceTop>.Instance.LevelNew	 = AllianceMain.Connector.AllianceDonation.new_al_level;
			}
		}
		
		// Success, failure and cancel all close the window, so each of them ends here with the
		// object destroyed and its UI group cleared.
		Destroy( this.gameObject );
		UIManager.ClearGroup( "alliance_donation" );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// OKボタンが押された
	/// </summary>
	private void OnClickDonation( GameObject go )
	{
		// Clicks count only while Process is the active step. During confirmation, sending or
		// closing, Func is OnWait or null, so repeated taps are dropped.
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}

		// A zero total is rejected here as well, whatever the button's state.
		if( int.Parse( m_TxtTotal.text ) <= 0 )
		{
			return;
		}

		// OnWait freezes Process so field values cannot change while the confirmation is open. The
		// two lambdas restore Process when the dialog ends without OnClickOk.
		m_Proc.Func = OnWait;

		//確認ダイアログ
		ConfirmDialog.Open( Localization.instance.Get( "ALLIANCE_DONATION_ASCERTAINMENT" ), "overlay", null, null, () => m_Proc.Func = Process, OnClickOk, () => m_Proc.Func = Process );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// YESボタンが押された
	/// </summary>
	private void OnClickOk()
	{
		// On success only m_Donation is set, and Process does the closing on its next run. On
		// failure the alliance id drops to -1, AllianceTop reloads and the window closes at once.
		Action<bool> act = (success) =>
		{ 
			m_Donation = success;
			if( !success )
			{
				//失敗したのでIDを削除
				AllianceMain.Connector.Alliance.alliance_id = -1 ;
				SingletonBase<AllianceTop>.Instance.Reload();
				m_Window.Close();
			}
			m_Proc.Func = Process;
		};

		// Fields are read by index 0, 1 and 2, so the argument order follows the m_Resource order.
		AllianceMain.Connector.RequestAllianceDonation( int.Parse( m_Resource[0].inputSlider.field.text ), 
														int.Parse( m_Resource[1].inputSlider.field.text ), 
														int.Parse( m_Resource[2].inputSlider.field.text ), 
														PlayerContext.resource.alliance_id,
														act );
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// キャンセルボタンが押された
	/// </summary>
	private void OnClickCancel( GameObject go )
	{
		if( m_Proc == null || m_Proc.Func != Process )
		{
			return;
		}

		m_Proc.Func = OnWait;
		SingletonBase<AllianceTop>.Instance.gameObject.SetActive( true );
		m_Window.Close();
	}

    //inputSliderフィールドに値更新時
    private void OnInputSubmit( string inputString, ColonyDef.ResourceType resType )
    {
        int inputValue = 0;
        // Unparseable input counts as 0 here. The field text itself is normalised later by
        // Process.
        if(!int.TryParse( inputString, out inputValue ))
        {
            inputValue           = 0;
            inputString          = "0";
        }
        
        int total = GetResource( resType );
        
        // The typed amount becomes a fraction of holdings, e.g. 250 of 1000 gives 0.25, and
        // anything above holdings clamps to 1.
        float progressValue = (float)inputValue / (float)total;
        progressValue = Mathf.Clamp( progressValue, 0.0f, 1.0f );
        
        // The flag is raised before the slider moves, so OnSliderChange ignores any change this
        // assignment triggers.
        m_ChgInput = true;
        m_Resource[(int)resType].inputSlider.slider.sliderValue	 = progressValue;
    }

    //inputSlider　スライダー操作時
    private void OnSliderChange( float val, ColonyDef.ResourceType resType )
    {
        //createJoinではInput側から発火でリロードされない。
        if( m_ChgInput ) return;

        // The fraction is turned back into an amount and truncated toward zero, e.g. 0.333 of 1000
        // gives 333.
        m_Resource[(int)resType].inputSlider.field.text	= Mathf.Clamp(	(int)( GetResource( resType ) * val ), 0, GetResource( resType ) ).ToString();
        m_ChgSlider = true;
    }
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// リソース有効化
	/// </summary>
	private void ResourceEnable( ColonyDef.ResourceType type )
	{
		Resource res = m_Resource[(int)type];

		//前景表示
		res.inputSlider.slider.foreground.gameObject.SetActive( true );
		//thumb表示
		res.inputSlider.slider.thumb.gameObject.SetActive( true );
		//無効表示消去
		res.overlay.gameObject.SetActive( false );

		//InputLabel表示
		res.inputSlider.field.gameObject.SetActive( true );

		//スライダーの子にあるCollider全有効化
		foreach( var a in res.inputSlider.slider.GetComponentsInChildren<BoxCollider>(true) )
		{
			a.enabled = true;
		}
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// リソース無効化
	/// </summary>
	private void ResourceDisable( ColonyDef.ResourceType type )
	{
		Resource res = m_Resource[(int)type];

		//前景非表示
		res.inputSlider.slider.foreground.gameObject.SetActive( false );
		//thumb非表示
		res.inputSlider.slider.thumb.gameObject.SetActive( false );
		//無効表示
		res.overlay.gameObject.SetActive( true );

		//InputLabel非表示
		res.inputSlider.field.gameObject.SetActive( false );

		//スライダーの子にあるCollider全無効化
		foreach( var a in res.inputSlider.slider.GetComponentsInChildren<BoxCollider>(true) )
		{
			a.enabled = false;
		}
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// リソース取得
	/// </summary>
	private int GetResource( ColonyDef.ResourceType type )
	{
		switch( type )
		{
		// Capital, Metal and Oil read coin, iron and oil. Any other type yields 0, which Init
		// treats as nothing to donate.
		case ColonyDef.ResourceType.Capital : return PlayerContext.resource.coin;
		case ColonyDef.ResourceType.Metal   : return PlayerContext.resource.iron;
		case ColonyDef.ResourceType.Oil	    : return PlayerContext.resource.oil;
		}
		return 0;
	}

}
