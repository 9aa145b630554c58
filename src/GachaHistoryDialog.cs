/*
 * Opens the gacha history as a modal page list. Open builds the two aux roots and the panel inside
 * one UI group. Setup waits until the window has opened, then wires the scroll camera, its arrow
 * indicators and the caller's page callback into scrollPage.
 */
using System;
using UnityEngine;

/// <summary>
/// ガシャ履歴ダイアログ. A modal list of past draws; the caller fills each page through the
/// onUpdatePage callback passed to Open, as with the present box history.
/// </summary>
public class GachaHistoryDialog : ModalDialog
{
	[SerializeField]
	private ScrollPageView scrollPage;

	public static GachaHistoryDialog Open(string layer, Action<ScrollPageView, int> onUpdatePage, int start = 0)
	{
		GachaHistoryDialog gachaHistoryDialog = null;
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		AuxRoot2d aux = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Gacha/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
		UIManager.InstantiateRoot("Assets/Resources/Prefabs/Gacha/aux1_root_2d.prefab");
		// The arrows are looked up under aux1_root_2d, so that root has to be instantiated first.
		GameObject arrowUp = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_u");
		GameObject arrowDown = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_d");
		gachaHistoryDialog = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Gacha/gacha_history.prefab", layer).GetComponent<GachaHistoryDialog>();
		gachaHistoryDialog.Setup(onUpdatePage, aux, arrowUp, arrowDown, start);
		gachaHistoryDialog.OpenSelf(groupName, null);
		UIManager.EndGroup();
		return gachaHistoryDialog;
	}

	private void Setup(Action<ScrollPageView, int> onUpdatePage, AuxRoot2d aux, GameObject up, GameObject down, int start)
	{
		Window.OpenedDelegate += delegate(WindowBase window)
		{
			NGUIScrollCamera scrollCamera = aux.GetComponent<NGUIScrollCamera>();
			scrollCamera.ScrollFirstSignObject = up;
			scrollCamera.ScrollLastSignObject = down;
			// onClose is set only once the window has opened; closing then turns both indicator
			// arrows off.
			onClose = delegate
			{
				up.SetActive(false);
				down.SetActive(false);
			};
			// The callback is set before scrollPage.Setup so it is in place when Setup runs; start
			// is passed on unchanged.
			scrollPage.onUpdatePage = onUpdatePage;
			scrollPage.Setup(aux, scrollCamera, start);
		};
	}
}
