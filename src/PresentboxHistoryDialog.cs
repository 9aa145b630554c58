/*
 * Opens a modal history list that pages through entries with a ScrollPageView. Open builds two
 * auxiliary roots and the dialog panel inside one dialog group, sets the title, then Setup defers
 * the rest of the wiring until the window reports it has opened. At that point the scroll camera
 * on the first auxiliary root gets the up and down arrow indicators, and the page view receives
 * the caller's page callback and starting page. The close handler assigned there hides both
 * arrows.
 */
using System;
using UnityEngine;

public class PresentboxHistoryDialog : ModalDialog
{
	[SerializeField]
	private ScrollPageView scrollPage;

	[SerializeField]
	private UILabel title;

	[SerializeField]
	private UILabel empty;

	/// <summary>
	/// Write-only: a null or empty value leaves the empty-state label as it was; any other value
	/// shows the label with that text.
	/// </summary>
	public string EmptyText
	{
		set
		{
			if (!string.IsNullOrEmpty(value))
			{
				empty.gameObject.SetActive(true);
				empty.text = value;
			}
		}
	}

	public static PresentboxHistoryDialog Open(string layer, Action<ScrollPageView, int> onUpdatePage, string title, int start = 0)
	{
		PresentboxHistoryDialog presentboxHistoryDialog = null;
		// Everything instantiated between BeginGroup and EndGroup is created under this group
		// name, which OpenSelf also receives.
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		AuxRoot2d component = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Inventory/Presentbox/aux0_root_2d.prefab").GetComponent<AuxRoot2d>();
		UIManager.InstantiateRoot("Assets/Resources/Prefabs/Inventory/Presentbox/aux1_root_2d.prefab");
		GameObject uIObject = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_u");
		GameObject uIObject2 = UIManager.GetUIObject("aux1_root_2d/camera/indicator/arrow_d");
		presentboxHistoryDialog = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Inventory/Presentbox/presentbox_history.prefab", layer).GetComponent<PresentboxHistoryDialog>();
		presentboxHistoryDialog.title.text = title;
		presentboxHistoryDialog.Setup(onUpdatePage, component, uIObject, uIObject2, start);
		presentboxHistoryDialog.OpenSelf(groupName, null);
		UIManager.EndGroup();
		return presentboxHistoryDialog;
	}

	private void Setup(Action<ScrollPageView, int> onUpdatePage, AuxRoot2d aux, GameObject up, GameObject down, int start)
	{
		// The scroll camera and page view are bound only once the window has opened, so the arrows
		// and page callback are not touched before then.
		Window.OpenedDelegate += delegate(WindowBase window)
		{
			NGUIScrollCamera component = aux.GetComponent<NGUIScrollCamera>();
			component.ScrollFirstSignObject = up;
			component.ScrollLastSignObject = down;
			onClose = delegate
			{
				up.SetActive(value: false);
				down.SetActive(value: false);
			};
			scrollPage.onUpdatePage = onUpdatePage;
			scrollPage.Setup(aux, component, start);
		};
	}
}
