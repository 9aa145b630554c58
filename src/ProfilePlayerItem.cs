/*
 * Fills one scroll row of the icon picker with up to two player icons, shows locked ones grayed
 * out and forwards taps on unlocked ones into ProfilePlayer's selection.
 */
using UnityEngine;

public class ProfilePlayerItem : MonoBehaviour
{
	/// <summary>
	/// Must hold at least as many slots as the array passed to Setup, which ProfilePlayer fills
	/// with two.
	/// </summary>
	[SerializeField]
	private Icon[] m_Icon;

	[System.Serializable]
	public class Icon
	{
		public GameObject _root;			// select can
		public UITexture _tex;			    // icon texture
		public GameObject _lock;
		public GameObject _unlock;
		public UICheckbox _checkbox;
		public UIEventListener _event;
	}


	/// <summary>
	/// 表示設定
	/// </summary>
	/// <param name="icons"></param>
	public void Setup(SSvPlayerIconItem[] icons)
	{
		if (icons == null)
		{
			return;
		}

		for (int i = 0; i < icons.Length; ++i)
		{
			SSvPlayerIconItem ic = icons[i];
			// A null entry, such as the second slot of an odd last row, hides that slot.
			if (ic == null)
			{
				m_Icon[i]._root.SetActive(false);
				continue;
			}
			else
			{
				m_Icon[i]._root.SetActive(true);
			}

			// The dummy texture is set before TextureLoader.Set so a recycled slot starts from a
			// placeholder instead of the previous icon.
			m_Icon[i]._tex.mainTexture = SingletonBase<ProfilePlayer>.Instance.TextureDummy;
			TextureLoader.Set(m_Icon[i]._tex, TextureUtil.Path.PLAYER_ICON, "ic" + ic.id + ".png");


			// ユーザーの持っているアイコンなのか
			int[] unlocks = ProfileMain.Connector.UserProfile.unlock_icon_list;
			// Array.Find returns the match, or 0 when none is found, so an icon counts as unlocked
			// only if its id is in unlock_icon_list and non-zero. The list must not be null.
			var unlock = System.Array.Find(unlocks, t => t == ic.id) != 0;

			// All checkboxes share ScrollRoot as radio root, so only one icon across all rows can
			// be checked.
			m_Icon[i]._checkbox.radioButtonRoot = SingletonBase<ProfilePlayer>.Instance.ScrollRoot;
			m_Icon[i]._checkbox.isChecked = false;

			// Restores the check mark when a row is reloaded for the currently selected id.
			if (ic.id == SingletonBase<ProfilePlayer>.Instance.SelectedID)
			{
				m_Icon[i]._checkbox.isChecked = true;
			}

			// 表示の切り替え
			if (unlock)
			{
				m_Icon[i]._unlock.SetActive(true);
				m_Icon[i]._lock.SetActive(false);
				m_Icon[i]._tex.color = Color.white;
				m_Icon[i]._root.collider.enabled = true;
				m_Icon[i]._event.parameter = ic.id;
				m_Icon[i]._event.onClick = OnClickIcon;
			}
			else
			{
				m_Icon[i]._unlock.SetActive(false);
				m_Icon[i]._lock.SetActive(true);
				m_Icon[i]._tex.color = Color.gray;
				m_Icon[i]._root.collider.enabled = false;
				m_Icon[i]._event.parameter = null;
				m_Icon[i]._event.onClick = null;
			}
		}
	}

	/// <summary>
	/// アイコン押下時
	/// </summary>
	/// <param name="go"></param>
	private void OnClickIcon(GameObject go)
	{
		// Checked stores the id from the listener parameter and enables OK; unchecked resets the
		// selection to -1. Each case plays its own sound effect.
		bool isChecked = go.GetComponent<UICheckbox>().isChecked;
		if (isChecked)
		{
			SingletonBase<ProfilePlayer>.Instance.SelectedID = (int)go.GetComponent<UIEventListener>().parameter;
			SingletonBase<ProfilePlayer>.Instance.isSelected(true);
			SeManager.PlaySE(87);
		}
		else
		{
			SingletonBase<ProfilePlayer>.Instance.SelectedID = -1;
			SingletonBase<ProfilePlayer>.Instance.isSelected(false);
			SeManager.PlaySE(80);
		}
	}
}
