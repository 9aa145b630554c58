/*
 * Opens a dialog with join, solicitation and cancel buttons, an operator picture and a title. Each
 * button closes the dialog and then calls its own callback. The shorter Open overloads pass null
 * or Option.NoWall down to the longest one. That overload instantiates the prefab at the layer's
 * current depth, aligns its collider depth and hands everything to Set. Set fills the title and
 * button labels, using localized defaults where a text is null, loads the operator texture by id,
 * and attaches the click handlers.
 */
using UnityEngine;
using System;

public class SocialMapSolicitationOperatorDialog : DialogBase {

	[SerializeField]
	private UIEventListener m_EventJoin = null;
	[SerializeField]
	private UILabel m_LabelJoin = null;
	[SerializeField]
	private UIEventListener m_EventSolicitation = null;
	[SerializeField]
	private UILabel m_LabelSolicitation = null;
	[SerializeField]
	private UIEventListener m_EventCancel = null;
	[SerializeField]
	private UILabel m_LabelCancel = null;
	[SerializeField]
    private UILabel m_LabelTitle = null;
	[SerializeField]
	private UITexture m_Texture = null;
    [SerializeField]
    private TweenAlpha m_TweenOperator = null;
    
    protected System.Action m_JoinButtonDelegate = null;
    protected System.Action m_SolicitationButtonDelegate = null;
    protected System.Action m_CancelButtonDelegate = null;

    /// <summary>
    /// These lifecycle overrides only forward to the base class.
    /// </summary>
    protected override void Awake() {
        base.Awake();
    }

    protected override void Start() {
        base.Start();
    }

    protected override void Update() {
        base.Update();
    }

    protected override void OnDestroy() {
        base.OnDestroy();
    }

    /// <param name="id">3桁で渡す</param>
    public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate,
                                  System.Action closeButtonDelegate, System.Action joinButtonDelegate, System.Action solicitationButtonDelegate, int id)
    {
        // Same as the overload below, with no cancel callback.
        return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, joinButtonDelegate, solicitationButtonDelegate, null, id);
    }

    /// <param name="id">3桁で渡す</param>
    public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate,
                                  System.Action closeButtonDelegate, System.Action joinButtonDelegate, System.Action solicitationButtonDelegate, System.Action cancelButtonDelegate, int id)
    {
        // Passes a null title, so Set uses the localized default title.
        return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, joinButtonDelegate, solicitationButtonDelegate, cancelButtonDelegate, id, null);
    }

    /// <param name="title">タイトル (null なら既定のテキスト、 非null なら 渡した文言)</param>
    /// <param name="id">3桁で渡す</param>
    public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate,
                                  System.Action closeButtonDelegate, System.Action joinButtonDelegate, System.Action solicitationButtonDelegate, System.Action cancelButtonDelegate, int id, string title)
    {
        // Leaves all three button texts null, so each button gets its localized label, and uses
        // Option.NoWall.
        return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, joinButtonDelegate, solicitationButtonDelegate, cancelButtonDelegate, id, title, null, null, null, Option.NoWall);
    }

    /// <param name="title">タイトル (null なら既定のテキスト、 非null なら 渡した文言)</param>
    /// <param name="id">3桁で渡す</param>
    public static GameObject Open(string message, string layer, System.Action openedDelegate, System.Action closedDelegate,
                                  System.Action closeButtonDelegate, System.Action joinButtonDelegate, System.Action solicitationButtonDelegate, System.Action cancelButtonDelegate, int id, 
                                  string title, string joinText, string solicitationText, string cancelText, DialogBase.Option opt)
    {
        // The depth is read before instantiating, so the new dialog sits at the layer's current
        // depth.
        int depth = DialogBase.CurrentDepth(layer);
        // dialogにbg用にcolliderが付いているようなので、panelに表示順を合わせる
        GameObject d = UIManager.Instantiate("Assets/Resources/Prefabs/SocialMap/Alliance/dialog_alliance_event.prefab",
                                             layer, UIAnchor.Side.Center, null, null, depth);
        // When instantiation fails, Set is not called and null is returned, so callers must check
        // the result.
        if (d != null) {
            DialogBase.SetColliderCenterZ(d, depth);
            d.GetComponent<SocialMapSolicitationOperatorDialog>().Set(
                message, openedDelegate, closedDelegate, closeButtonDelegate,
                joinButtonDelegate, solicitationButtonDelegate, cancelButtonDelegate,
                id, title, joinText, solicitationText, cancelText, opt, layer
            );
        }
        return d;
    }
    
    /// <summary>
    /// Must run once per instance, because the handlers are added with += and a second call would
    /// run each click handler twice. The label, event and texture fields must be assigned in the
    /// prefab, since they are dereferenced without checks. The operator texture name appends the id
    /// unpadded, so 101 loads "bu101.png".
    /// </summary>
    protected void Set(string message, System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action JoinButtonDelegate, System.Action SolicitationButtonDelegate, System.Action CancelButtonDelegate, int id, string title, string joinText, string solicitationText, string cancelText, DialogBase.Option opt, string layer) {
        base.Set(message, openedDelegate, closedDelegate, closeButtonDelegate, opt, layer);
        
        if(title == null) {
            this.m_LabelTitle.text = Localization.instance.Get("OTHER_CONFIRMATION");
        } else {
            this.m_LabelTitle.text = title;
        }

        // オペレータ絵
        TextureLoader.Set(m_Texture, TextureUtil.Path.OPERATOR_ID, "bu" + id + ".png");

        // ボタン
        this.m_EventJoin.onClick += this.OnClickJoin;
        // These delegate fields may stay null; each click handler checks before calling.
        this.m_JoinButtonDelegate = JoinButtonDelegate;
        if(joinText != null) {
            this.m_LabelJoin.text = joinText;
        } else {
            this.m_LabelJoin.text = Localization.instance.Get("SOCIAL_BUTTON_JOIN");
        }

        this.m_EventSolicitation.onClick += this.OnClickSolicitation;
        this.m_SolicitationButtonDelegate = SolicitationButtonDelegate;
        if(solicitationText != null) {
            this.m_LabelSolicitation.text = solicitationText;
        } else {
            this.m_LabelSolicitation.text = Localization.instance.Get("SOCIAL_BUTTON_SOLICITATION");
        }

        this.m_EventCancel.onClick += this.OnClickCancel;
        this.m_CancelButtonDelegate = CancelButtonDelegate;
        if(cancelText != null) {
            this.m_LabelCancel.text = cancelText;
        } else {
            this.m_LabelCancel.text = Localization.instance.Get("OTHER_BUTTON_CANCEL");
        }
    }
    
    /// <summary>
    /// Clicks are ignored while IsPlaying is true. Otherwise Close is requested first and the join
    /// callback runs afterwards.
    /// </summary>
    protected virtual void OnClickJoin(GameObject go) {
        if (this.IsPlaying) return;
        this.Close();
        if(this.m_JoinButtonDelegate != null) {
            this.m_JoinButtonDelegate();
        }
    }
    /// <summary>
    /// Same flow as join, ending with the solicitation callback.
    /// </summary>
    protected virtual void OnClickSolicitation(GameObject go) {
        if(this.IsPlaying) return;
        this.Close();
        if(this.m_SolicitationButtonDelegate != null) {
            this.m_SolicitationButtonDelegate();
        }
    }
    /// <summary>
    /// Same flow, ending with the cancel callback. The closeButtonDelegate passed to the base Set
    /// is a separate callback.
    /// </summary>
    protected virtual void OnClickCancel(GameObject go) {
        if(this.IsPlaying) return;
        this.Close();
        if(this.m_CancelButtonDelegate != null) {
            this.m_CancelButtonDelegate();
        }
    }
}
