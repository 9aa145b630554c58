/*
 * Binds the sound options screen to OptionContext. Start subscribes to the default and back
 * buttons, the BGM and SE on/off toggles and both volume sliders, then calls ReflectUIState to
 * push the stored settings into the widgets. Each handler writes its change straight into
 * OptionContext and sets mModified. Update then calls CriAtomWrapper.SetCurrentVolume once and
 * clears the flag, so several changes in one frame lead to a single call. The toggle and default
 * handlers re-run ReflectUIState, which keeps the checkboxes, slider positions and foreground
 * sprites in step with the settings.
 */
using UnityEngine;

/// <summary>
/// サウンド設定のUI処理
/// </summary>
public class OptionSoundUI : MonoBehaviour
{
    #region Script Inspecter Variables

    public UIEventListener m_EventListener_BtnDefault = null;				// 「デフォルトへ」ボタン
    public UIEventListener m_EventListener_BtnBack = null;					// 「戻る」ボタン
    /// <summary>
    /// One listener per on/off toggle. Every listener goes to OnClickRadioBGM, which reads the
    /// OptionOnOffValue on the clicked object.
    /// </summary>
    public UIEventListener[] m_EventListener_CkbBGM = null;					// BGMラジオボタン
    public UIEventListener[] m_EventListener_CkbSE = null;					// SEラジオボタン
    /// <summary>
    /// ReflectUIState sets the state of these checkboxes. Each one must carry an OptionOnOffValue
    /// component, which is read with GetComponent and no null check.
    /// </summary>
    public UICheckbox[] m_CheckboxBGM = null;								// BGMチェックボックス
    public UICheckbox[] m_CheckboxSE = null;								// SEチェックボックス
    public UISlider m_SliderBGM = null;										// BGMボリューム
    public UISlider m_SliderSE = null;										// SEボリューム
    public UISprite m_SpriteSliderForegroundBGM = null;						// スライダー前景画像
    public UISprite m_SpriteSliderForegroundSE = null;

    #endregion

    #region Script Local variables

    /// <summary>
    /// Any handler that changes a sound setting sets this flag. Update consumes it, so the volume
    /// call runs at most once per frame.
    /// </summary>
    private bool mModified = false;

    #endregion


    #region MonoBehaviour methods

    void Awake()
    {
    }//Awake()

    // Use this for initialization
    void Start()
    {
        // リスナー設定
        m_EventListener_BtnDefault.onClick += OnClickButtonDefault;
        m_EventListener_BtnBack.onClick += OnClickButtonBack;

        for (int i = 0; i < m_EventListener_CkbBGM.Length; i++)
        {
            m_EventListener_CkbBGM[i].onClick += OnClickRadioBGM;
        }
        for (int i = 0; i < m_EventListener_CkbSE.Length; i++)
        {
            m_EventListener_CkbSE[i].onClick += OnClickRadioSE;
        }

        m_SliderBGM.onValueChange += OnSliderChangeBGM;
        m_SliderSE.onValueChange += OnSliderChangeSE;

        // Shows the stored settings once every listener is in place.
        ReflectUIState();
    }//Start()
    
    // Update is called once per frame
    void Update()
    {
        if(mModified)
        {
            // Runs only in frames where a handler changed something, then clears the flag so the
            // next frame skips the call.
            CriAtomWrapper.SetCurrentVolume();
            mModified = false;
        }
    }//Update()

    void OnDestroy()
    {
        
    }//OnDestroy()
    
    #endregion

    #region Local methods

    /// <summary>
    /// 設定をUI状態に反映
    /// </summary>
    void ReflectUIState()
    {
        // ラジオボタン
        for (int i = 0; i < m_CheckboxBGM.Length; i++)
        {
            OptionOnOffValue option = m_CheckboxBGM[i].GetComponent<OptionOnOffValue>();
            // A toggle is checked exactly when its isOn value equals the current enableBGM
            // setting.
            m_CheckboxBGM[i].isChecked = OptionContext.enableBGM == option.isOn;
        }
        for (int i = 0; i < m_CheckboxSE.Length; i++)
        {
            OptionOnOffValue option = m_CheckboxSE[i].GetComponent<OptionOnOffValue>();
            m_CheckboxSE[i].isChecked = OptionContext.enableSE == option.isOn;
        }

        // スライダー
        m_SliderBGM.sliderValue = (float)OptionContext.volumeBGM / OptionContext.VOLUME_MAX;
        // Stored volumes are integers scaled by VOLUME_MAX. Dividing as float maps them onto the
        // slider's 0..1 range. With a VOLUME_MAX of 10, a volume of 7 gives 0.7.
        m_SliderSE.sliderValue = (float)OptionContext.volumeSE / OptionContext.VOLUME_MAX;

        // 前景スプライト
        m_SpriteSliderForegroundBGM.spriteName = OptionContext.enableBGM ? "sld_pgsb_foreground_on" : "sld_pgsb_foreground_off";
        // The foreground sprite switches between its on and off look according to whether that
        // channel is enabled, whatever the volume.
        m_SpriteSliderForegroundSE.spriteName = OptionContext.enableSE ? "sld_pgsb_foreground_on" : "sld_pgsb_foreground_off";

    }//ReflectUIState()

    /// <summary>
    /// スライダー変更通知：BGM
    /// </summary>
    void OnSliderChangeBGM(float value)
    {
        // This is the inverse of the scaling in ReflectUIState, rounded to an integer. With
        // VOLUME_MAX 10, a slider at 0.74 stores 7 and at 0.76 stores 8. Mathf.RoundToInt sends
        // exact halves to the even number, so 0.25 gives 2.
        OptionContext.volumeBGM = Mathf.RoundToInt(value * OptionContext.VOLUME_MAX);
        mModified = true;
    }//OnSliderChangeBGM()

    /// <summary>
    /// スライダー変更通知：SE
    /// </summary>
    void OnSliderChangeSE(float value)
    {
        OptionContext.volumeSE = Mathf.RoundToInt(value * OptionContext.VOLUME_MAX);
        mModified = true;
    }//OnSliderChangeSE()

    /// <summary>
    /// ツマミのオン・オフ切り替え：BGM
    /// </summary>
    void OnClickRadioBGM(GameObject go)
    {
        UICheckbox c = go.GetComponent<UICheckbox>();
        // A click that leaves the toggle unchecked changes nothing.
        if (c.isChecked)
        {
            OptionOnOffValue option = go.GetComponent<OptionOnOffValue>();
            // Clicking the toggle that already matches the setting neither flags a change nor
            // refreshes the UI.
            if (OptionContext.enableBGM != option.isOn)
            {
                OptionContext.enableBGM = option.isOn;
                mModified = true;

                // Refreshes every checkbox and the slider sprite so they match the new on/off
                // state.
                ReflectUIState();
            }
        }
    }//OnClickRadioBGM()

    /// <summary>
    /// ツマミのオン・オフ切り替え：SE
    /// </summary>
   void OnClickRadioSE(GameObject go)
   {
       UICheckbox c = go.GetComponent<UICheckbox>();
       if (c.isChecked)
       {
           OptionOnOffValue option = go.GetComponent<OptionOnOffValue>();
           // Same rule as the BGM toggle, applied to enableSE.
           if (OptionContext.enableSE != option.isOn)
           {
               OptionContext.enableSE = option.isOn;
               mModified = true;

               ReflectUIState();
           }
       }
   }//OnClickRadioSE()

    /// <summary>
    /// ボタンイベント：「デフォルトへ」
    /// </summary>
    void OnClickButtonDefault(GameObject go)
    {
        OptionContext.enableSE = OptionContext.DEFAULT_ENABLE_SE;
        OptionContext.enableBGM = OptionContext.DEFAULT_ENABLE_BGM;
        OptionContext.volumeSE = OptionContext.DEFAULT_VOLUME_SE;
        OptionContext.volumeBGM = OptionContext.DEFAULT_VOLUME_BGM;
        // All four values are restored together. The flag makes Update apply them on the next
        // frame, and ReflectUIState moves the widgets to match.
        mModified = true;

        ReflectUIState();
    }//OnClickButtonDefault()

    /// <summary>
    /// ボタンイベント：「戻る」
    /// </summary>
    void OnClickButtonBack(GameObject go)
    {
        // Leaves the screen. Any change made here is already stored in OptionContext.
        SceneManager.BackScene();
    }//OnClickButtonBack()

    #endregion
}//OptionSoundUI
