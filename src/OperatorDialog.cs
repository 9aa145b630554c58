/*
 * A simple dialog that adds a title and an operator portrait, opened from a prefab at the layer's
 * current dialog depth. The Open overloads default the title, OK text and option. Set passes the
 * shared fields to SimpleDialog before filling the title and portrait.
 */
using UnityEngine;
using System;

public class OperatorDialog : SimpleDialog 
{
	[SerializeField] private UILabel m_LabelTitle;
	[SerializeField] private UITexture m_Texture;
	[SerializeField] private TweenAlpha m_TweenOperator;
	
	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, null);
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, null);
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title, string okText)
	{
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, okText, DialogBase.Option.None);
	}

	public static GameObject Open(string message, string layer, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title, string okText, DialogBase.Option opt)
	{
		int currentDepth	= DialogBase.CurrentDepth( layer );
		GameObject obj		= UIManager.Instantiate("Assets/Resources/Prefabs/Common/dialog_operator.prefab", layer, UIAnchor.Side.Center, null, null, currentDepth);

		// If instantiation fails, null is returned without calling Set.
		if(obj != null) {
			DialogBase.SetColliderCenterZ( obj, currentDepth );
			obj.GetComponent<OperatorDialog>().Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, okText, opt, layer);
		}
		
		return obj;
	}
	
	protected void Set(string message, Action openedDelegate, Action closedDelegate, Action closeButtonDelegate, Action okButtonDelegate, int id, string title, string okText, DialogBase.Option opt, string layer)
	{
		Set( message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, okText, opt, layer );
		
		// A null title shows the localized OTHER_CONFIRMATION text; an empty string stays empty.
		if(title == null)
			m_LabelTitle.text = Localization.instance.Get("OTHER_CONFIRMATION");
		else
			m_LabelTitle.text = title;
		
		// The portrait file name is built from the id, so id 3 loads "bu3.png" from the operator
		// texture path.
		TextureLoader.Set(m_Texture, TextureUtil.Path.OPERATOR_ID, "bu" + id + ".png");
	}
	
	/// <summary>
	/// Besides the base close, this plays the operator fade tween backward.
	/// </summary>
	protected override void OnClose() 
	{
		base.OnClose();
		m_TweenOperator.Play(false);
	}
}
