/*
 * Opens the colosseum intro dialog prefab as an operator-style confirm window that also takes a
 * character id and an optional title. The shorter Open overloads fill their missing arguments with
 * null or DialogBase.Option.None and pass everything to the twelve-argument Open. That Open
 * instantiates the prefab on the given layer at the layer's current depth and hands the arguments
 * to Set, which forwards them to the base dialog's Set. OnClickCancel closes the dialog.
 */
using System;
using UnityEngine;


//========================================================================================
// 撃破済みキャラチェック用のOperatorConfirm
//========================================================================================
public class ColosseumExamOperatorConfirm : OperatorDialog {
	public ColosseumExamOperatorConfirm() { }

	
	public static GameObject Open( string message, string layer, System.Action openedDelegate, System.Action closedDelegate, 
		System.Action closeButtonDelegate, System.Action okButtonDelegate, int id) {
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, null);
	}
	public static GameObject Open( string message, string layer, System.Action openedDelegate, System.Action closedDelegate, 
		System.Action closeButtonDelegate, System.Action okButtonDelegate, int id, string title) {
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, null);
	}
	/// <summary>
	/// This overload and the next both take nine arguments. They differ in the seventh: here it is
	/// the int id, there it is a cancel Action. A null seventh argument can therefore only match
	/// the next one.
	/// </summary>
	public static GameObject Open( string message, string layer, System.Action openedDelegate, System.Action closedDelegate, 
		System.Action closeButtonDelegate, System.Action okButtonDelegate, int id, string title, string okText) {
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, null, id, title, okText, null, DialogBase.Option.None);
	}
	
	public static GameObject Open( string message, string layer, System.Action openedDelegate, System.Action closedDelegate, 
		System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate,
		int id, string title) {
		return Open(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, id, title, null, null, DialogBase.Option.None);
	}
	public static GameObject Open( string message, string layer, System.Action openedDelegate, System.Action closedDelegate, 
		System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate,
		int id, string title, string okText, string cancelText, DialogBase.Option opt) {
		// The depth is read once and used for both the instantiation and the collider Z, so the
		// dialog and its collider share that depth on the layer.
		int currentDepth = DialogBase.CurrentDepth(layer);
		GameObject go = UIManager.Instantiate("Assets/Resources/Prefabs/Colosseum/colosseum_intro_dialog.prefab", layer, UIAnchor.Side.Center, null, null, currentDepth);
		// If instantiation returns null, that null is returned and Set is never called.
		if (go != null) {
			DialogBase.SetColliderCenterZ(go, currentDepth); 
			ColosseumExamOperatorConfirm dlg = go.GetComponent<ColosseumExamOperatorConfirm>();
			dlg.Set(message, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate, id, title, okText, cancelText, opt);
		}
		return go;
	}


	protected void Set(string message, string layer, 
		System.Action openedDelegate, System.Action closedDelegate, System.Action closeButtonDelegate, System.Action okButtonDelegate, System.Action cancelButtonDelegate,
		int id, string title, string okText, string cancelText, DialogBase.Option opt) {
		Set(message, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, id, title, okText, opt, layer);
	}
	
	/// <summary>
	/// A cancel click closes the dialog only while IsPlaying is false; clicks made while it is true
	/// are dropped, not queued.
	/// </summary>
	protected virtual void OnClickCancel(GameObject go) {
		if (IsPlaying == true) {
			return;
		}
		Close();
	}
}
