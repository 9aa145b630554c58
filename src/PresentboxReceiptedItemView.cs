/*
 * Shows a received item's title and a button that changes scene to the item's destination type.
 */
using UnityEngine;

public class PresentboxReceiptedItemView : MonoBehaviour
{
	public UIEventListener transitionButton;

	[SerializeField]
	private UILabel dispTitle;

	[SerializeField]
	private UILabel buttonName;

	public void SetUp(string title, string btnName, int dest_type)
	{
		dispTitle.text = title;
		buttonName.text = btnName;
		// When dest_type is 100 the button label is cleared and hidden and no click handler is
		// set; any other value makes a click change scene to that type.
		if (dest_type == 100)
		{
			buttonName.text = string.Empty;
			((Component)buttonName).gameObject.SetActive(value: false);
		}
		else
		{
			transitionButton.onClick = delegate
			{
				SceneDestination sceneDestination = new SceneDestination();
				sceneDestination.Change(dest_type);
			};
		}
	}
}
