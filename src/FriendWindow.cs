/*
 * A Unity component that runs a four-tab friend window: Friends, Notifications, Apply and Profile.
 * A tab checkbox handler sets currentTab and calls UpdateTabContents, which destroys the current
 * child control and calls the matching Update*Tab method. Each of those methods sends a server
 * request through a new FriendConnector, fills the counters and invite label from the reply,
 * creates a list or profile control from a prefab and wires its row callbacks back into this
 * class. Row actions open dialog chains that send further requests and then reload a tab.
 * Throughout, ViewEnable blocks input while a dialog or request is open, and the connector field
 * holds the request in flight so that tab switching can be refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FriendWindow : MonoBehaviour
{
	/// <summary>
	/// Aborts a request that is still running so its callbacks are not left pending after the
	/// window is gone, then clears the dialog groups opened under these names; the three confirm
	/// groups are the ones passed to FriendDialog.Create in this class.
	/// </summary>
	private void OnDestroy()
	{
		if (connector != null && connector.IsConnecting)
		{
			connector.Abort();
		}
		UIManager.ClearGroup("friend_point_dialog");
		UIManager.ClearGroup("friend_name_change_dialog");
		UIManager.ClearGroup("friend_details_dialog");
		UIManager.ClearGroup("friend_confirm_2");
		UIManager.ClearGroup("friend_confirm_1");
		UIManager.ClearGroup("friend_confirm");
	}

	public void Close()
	{
	}

	/// <summary>
	/// Tab handlers share one pattern: they are ignored while a request is still connecting, they
	/// ignore the unchecked (false) call, and they do not reload when the tab is already current.
	/// </summary>
	public void OnTabFriends(bool value)
	{
		if (connector != null && connector.IsConnecting)
		{
			return;
		}
		if (value)
		{
			if (currentTab != FriendDef.FriendTab.Friends)
			{
				currentTab = FriendDef.FriendTab.Friends;
				UpdateTabContents();
			}
		}
	}

	public void OnTabNotifications(bool value)
	{
		if (connector != null && connector.IsConnecting)
		{
			return;
		}
		if (value)
		{
			if (currentTab != FriendDef.FriendTab.Notifications)
			{
				currentTab = FriendDef.FriendTab.Notifications;
				UpdateTabContents();
			}
		}
	}

	public void OnTabApply(bool value)
	{
		if (connector != null && connector.IsConnecting)
		{
			return;
		}
		if (value)
		{
			if (currentTab != FriendDef.FriendTab.Apply)
			{
				currentTab = FriendDef.FriendTab.Apply;
				UpdateTabContents();
			}
		}
	}

	public void OnTabProfile(bool value)
	{
		if (connector != null && connector.IsConnecting)
		{
			return;
		}
		if (value)
		{
			if (currentTab != FriendDef.FriendTab.Profile)
			{
				currentTab = FriendDef.FriendTab.Profile;
				UpdateTabContents();
			}
		}
	}

	/// <summary>
	/// Only chooses which checkbox starts checked; it changes neither currentTab nor the content.
	/// Any value outside the four cases falls to the Friends checkbox, and Profile maps to
	/// inviteTabButton.
	/// </summary>
	public FriendDef.FriendTab FriendTab
	{
		set
		{
			switch (value)
			{
			case FriendDef.FriendTab.Friends:
			default:
				friendTabButton.startsChecked = true;
				break;
			case FriendDef.FriendTab.Notifications:
				notificationTabButton.startsChecked = true;
				break;
			case FriendDef.FriendTab.Apply:
				applyTabButton.startsChecked = true;
				break;
			case FriendDef.FriendTab.Profile:
				inviteTabButton.startsChecked = true;
				break;
			}
		}
	}

	/// <summary>
	/// Read once in UpdateApplyTab: when non-zero, the Apply list opens the request dialog for this
	/// user when it starts, then the value is reset to 0.
	/// </summary>
	public int ApplyUserId
	{
		set
		{
			applyUserId = value;
		}
	}

	/// <summary>
	/// Passed to the Populate call of the next tab that loads, then reset to empty, so it focuses
	/// one list at most.
	/// </summary>
	public string FocusAccountId
	{
		set
		{
			focusAccountId = value;
		}
	}

	public string FriendCount
	{
		set
		{
			friendCountLabel.text = value;
		}
	}

	public string NotificationCount
	{
		set
		{
			notificationCountLabel.text = value;
		}
	}

	public string ApplyCount
	{
		set
		{
			applyCountLabel.text = value;
		}
	}

	/// <summary>
	/// Picks the label text from the localization key for the enabled or disabled state;
	/// inviteLabel2 mirrors inviteLabel's text.
	/// </summary>
	private bool InviteEnable
	{
		set
		{
			if (inviteLabel != null)
			{
				inviteLabel.text = Localization.instance.Get((!value) ? "FRIEND_INVITE_DISABLE" : "FRIEND_INVITE");
			}
			if (inviteLabel2 != null)
			{
				inviteLabel2.text = inviteLabel.text;
			}
		}
	}

	/// <summary>
	/// Turns every BoxCollider under checkboxRoot on or off, so the tab checkboxes cannot be
	/// clicked while the view is disabled.
	/// </summary>
	public bool EnableCheckBox
	{
		set
		{
			foreach (BoxCollider boxCollider in checkboxRoot.transform.GetComponentsInChildren<BoxCollider>())
			{
				boxCollider.enabled = value;
			}
		}
	}

	/// <summary>
	/// A user_id of 0 shows the FRIEND_MESSAGE_DIFFERENT_WORLD notice and re-enables the view when
	/// it is dismissed. Any other id moves to the profile scene with user_id in the scene data, and
	/// the view is left disabled.
	/// </summary>
	private void OnProfile(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		if (friendInfo.user_id == 0)
		{
			Action onClicked = delegate()
			{
				ViewEnable(true);
			};
			SimpleDialog.Open(Localization.Localize("FRIEND_MESSAGE_DIFFERENT_WORLD"), "overlay", null, onClicked);
		}
		else
		{
			KeyValuePair<string, object>[] sceneStackData = new KeyValuePair<string, object>[]
			{
				new KeyValuePair<string, object>("user_id", friendInfo.user_id)
			};
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, sceneStackData);
		}
	}

	private void OnMessage(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		// The close flag lets the dialog's closed callback re-enable the view only when the send
		// path has not taken over. Once that path starts, it sets close to false and its own
		// dialogs or error callback re-enable the view instead.
		bool close = true;
		FriendDetailsDialog.CreateInput("ui_fore", Localization.Localize("FRIEND_MESSAGE"), Localization.Localize("FRIEND_MESSAGE_DESCRIPTION"), friendInfo, Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate(string message)
		{
		}, delegate(string message)
		{
			close = false;
			// An empty message is not sent; a notice asks for input and re-enables the view when
			// dismissed.
			if (string.IsNullOrEmpty(message))
			{
				Action onClicked2 = delegate()
				{
					ViewEnable(true);
				};
				SimpleDialog.Open(Localization.Localize("FRIEND_MESSAGE_DESCRIPTION"), "overlay", null, onClicked2);
			}
			else
			{
				this.connector = new FriendConnector();
				// On success the final dialog's closed callback reloads the Friends tab. On
				// failure the view is only re-enabled.
				this.connector.RequestFriendSendMessage(friendInfo.account_id, message, delegate
				{
					this.connector = null;
					FriendDialog.Create("friend_confirm", "overlay", Localization.Localize("FRIEND_MESSAGE"), Localization.Localize("FRIEND_MESSAGE_FINAL").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
					{
					}, delegate()
					{
						ViewEnable(true);
						UpdateFriendsTab();
					});
				}, delegate()
				{
					connector = null;
					ViewEnable(true);
				});
			}
		}, delegate()
		{
			if (close)
			{
				ViewEnable(true);
			}
		});
	}

	/// <summary>
	/// Same close-flag pattern as OnMessage. Confirming sends RequestFriendCancel with the friend's
	/// account_id, and the Friends tab reloads after the final dialog closes.
	/// </summary>
	private void OnRemoveFriend(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		bool close = true;
		FriendDialog.Create("friend_confirm_1", "ui_fore", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_DELETE_CONFIRM").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate
		{
			close = false;
			this.connector = new FriendConnector();
			this.connector.RequestFriendCancel(friendInfo.account_id, delegate
			{
				this.connector = null;
				FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_DELETE_TITLE"), Localization.Localize("FRIEND_DELETE_FINAL").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
				{
				}, delegate()
				{
					ViewEnable(true);
					UpdateFriendsTab();
				});
			}, delegate()
			{
				connector = null;
				ViewEnable(true);
			});
		}, delegate()
		{
		}, delegate()
		{
			if (close)
			{
				ViewEnable(true);
			}
		});
	}

	/// <summary>
	/// The first delegate leads to the reject confirmation (FRIEND_REJECT_CONFIRM) and the second
	/// to accept (FRIEND_ACCEPT_CONFIRM). Both send RequestFriendReqAcceptConfirm with uniq_id, and
	/// the second argument is 2 for reject and 1 for accept. Two flags are used: close covers the
	/// details dialog, and close2 covers each nested confirm dialog.
	/// </summary>
	private void OnConfirmRequest(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		bool close = true;
		FriendDetailsDialog.Create("ui_fore", Localization.Localize("FRIEND_APPLY_TITLE"), friendInfo.message, FriendDef.GetWarningType(friendInfo), friendInfo, Localization.Localize("FRIEND_REJECT"), Localization.Localize("FRIEND_ACCEPT"), delegate()
		{
			close = false;
			bool close2 = true;
			FriendDialog.Create("friend_confirm_1", "overlay", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_REJECT_CONFIRM").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate
			{
				close2 = false;
				this.connector = new FriendConnector();
				this.connector.RequestFriendReqAcceptConfirm(friendInfo.uniq_id, 2, delegate
				{
					this.connector = null;
					FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_REJECT_TITLE"), Localization.Localize("FRIEND_REJECT_FINAL").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
					{
					}, delegate()
					{
						ViewEnable(true);
						UpdateNotificationsTab();
					});
				}, delegate()
				{
					connector = null;
					ViewEnable(true);
				});
			}, delegate()
			{
			}, delegate()
			{
				if (close2)
				{
					ViewEnable(true);
				}
			});
		}, delegate()
		{
			close = false;
			bool close2 = true;
			FriendDialog.Create("friend_confirm_1", "overlay", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_ACCEPT_CONFIRM").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate
			{
				close2 = false;
				this.connector = new FriendConnector();
				this.connector.RequestFriendReqAcceptConfirm(friendInfo.uniq_id, 1, delegate
				{
					this.connector = null;
					FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_ACCEPT_TITLE"), Localization.Localize("FRIEND_ACCEPT_FINAL").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
					{
					}, delegate()
					{
						ViewEnable(true);
						UpdateNotificationsTab();
					});
				}, delegate()
				{
					connector = null;
					ViewEnable(true);
				});
			}, delegate()
			{
			}, delegate()
			{
				if (close2)
				{
					ViewEnable(true);
				}
			});
		}, delegate()
		{
			if (close)
			{
				ViewEnable(true);
			}
		});
	}

	/// <summary>
	/// Fetches the message by uniq_id before anything is shown, so the dialog displays the server's
	/// friend_info and message rather than the row's copy.
	/// </summary>
	private void OnConfirmMessage(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendMessageInfo(friendInfo.uniq_id, delegate(FriendMessageInfoResponse response)
		{
			bool close = true;
			FriendDetailsDialog.Create("ui_fore", Localization.Localize("FRIEND_MESSAGE"), response.friend_info.message, FriendDef.WarningType.None, response.friend_info, Localization.Localize("OTHER_BUTTON_DELETE"), Localization.Localize("OTHER_BUTTON_OK"), delegate()
			{
				// The delete delegate leads to a confirm dialog that sends
				// RequestFriendDeleteMessage with the fetched uniq_id.
				this.connector = null;
				close = false;
				bool close2 = true;
				FriendDialog.Create("friend_confirm_1", "overlay", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_MESSAGE_DELETE"), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate
				{
					close2 = false;
					this.connector = new FriendConnector();
					this.connector.RequestFriendDeleteMessage(response.friend_info.uniq_id, delegate
					{
						this.connector = null;
						FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_MESSAGE_DELETE_TITLE"), Localization.Localize("FRIEND_MESSAGE_DELETE_FINAL"), Localization.Localize("OTHER_BUTTON_OK"), delegate()
						{
						}, delegate()
						{
							ViewEnable(true);
							UpdateNotificationsTab();
						});
					}, delegate()
					{
						connector = null;
						ViewEnable(true);
					});
				}, delegate()
				{
				}, delegate()
				{
					if (close2)
					{
						ViewEnable(true);
					}
				});
			}, delegate()
			{
			}, delegate()
			{
				// When the details dialog closes, the Notifications tab is reloaded whichever
				// button was used. The view is re-enabled here only if delete was not chosen.
				if (close)
				{
					ViewEnable(true);
				}
				UpdateNotificationsTab();
			});
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// Withdraws a pending application by sending RequestFriendDeleteMessage with the row's
	/// uniq_id, then reloads the Apply tab after the final dialog closes.
	/// </summary>
	private void OnCancelApplication(GameObject go, SSvFriendInfo friendInfo)
	{
		ViewEnable(false);
		bool close = true;
		FriendDialog.Create("friend_confirm_1", "ui_fore", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_REMOVE_CONFIRM").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate
		{
			close = false;
			this.connector = new FriendConnector();
			this.connector.RequestFriendDeleteMessage(friendInfo.uniq_id, delegate
			{
				this.connector = null;
				FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_REMOVE_TITLE"), Localization.Localize("FRIEND_REMOVE_FINAL").Replace("[NAME_01]", friendInfo.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
				{
				}, delegate()
				{
					ViewEnable(true);
					UpdateApplyTab();
				});
			}, delegate()
			{
				connector = null;
				ViewEnable(true);
			});
		}, delegate()
		{
		}, delegate()
		{
			if (close)
			{
				ViewEnable(true);
			}
		});
	}

	/// <summary>
	/// On success the new name is handed to UpdateProfileTab, which sends it in
	/// RequestFriendProfile together with world 0. Cancelling only re-enables the view.
	/// </summary>
	private void OnNameChange(string currentName)
	{
		ViewEnable(false);
		FriendNameChangeDialog.Create("ui_fore", currentName, delegate(string newName)
		{
			ViewEnable(true);
			UpdateProfileTab(newName, 0);
		}, delegate()
		{
			ViewEnable(true);
		});
	}

	private void OnWorldChange(SSvFriendWorld[] availableWorlds, int currentWorldID)
	{
		ViewEnable(false);
		// Array.FindIndex returns -1 when the current world is not in the list. For example,
		// worlds with ids 3 and 7 and a current id of 7 give 1, and that index is used to centre
		// the picker.
		int indexCenter = Array.FindIndex<SSvFriendWorld>(availableWorlds, (SSvFriendWorld x) => x.world_id == currentWorldID);
		SortSettingDialog dialog = SortSettingDialog.Open("ui_fore", Enumerable.ToArray<string>(Enumerable.Select<SSvFriendWorld, string>(availableWorlds, (SSvFriendWorld x) => x.world_name)), null, new Tuple<int, int>(indexCenter, 0), false, null);
		// While this dialog is open, OnFullScreenOpen and OnFullScreenClose may hide the window
		// and show it again. The closed handler also re-enables the view.
		dialog.onOpened += new Action(this.OnFullScreenOpen);
		dialog.onClosed += delegate()
		{
			ViewEnable(true);
			OnFullScreenClose();
		};
		dialog.TitleTranslationKey = "FRIEND_WORLD_CHANGE";
		dialog.okEvent.onClick = delegate(GameObject go)
		{
			// Stays 0 when no item is centred or the centred object has no SortSettingItem;
			// UpdateProfileTab(string.Empty, 0) is the same call UpdateTabContents makes for a
			// plain reload.
			int worldID = 0;
			if (dialog.itemContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();
				if (item != null)
				{
					// item.index is the position in the string array built from availableWorlds,
					// so it indexes availableWorlds directly.
					worldID = availableWorlds[item.index].world_id;
				}
			}
			dialog.Close();
			UpdateProfileTab(string.Empty, worldID);
		};
	}

	/// <summary>
	/// Requests point data first, then opens the dialog with the counts from the reply. A null
	/// FriendPointBonusEntries is replaced by an empty list, and the help button is routed to
	/// OnHelp.
	/// </summary>
	private void OnPointConfirm()
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendPoint(delegate(FriendPointResponse response)
		{
			connector = null;
			FriendPointDialog dialog = FriendPointDialog.Create("ui_fore", response.friend_num, response.friend_max_num, response.friend_point, FriendDef.FriendPointBonusEntries ?? new List<Tuple<int, string>>(), new Action(OnHelp));
			FriendPointDialog friendPointDialog = dialog;
			// Delegate.Combine appends to the dialog's existing OnOpened and OnClosed handlers
			// instead of replacing them.
			friendPointDialog.OnOpened = (Action)Delegate.Combine(friendPointDialog.OnOpened, new Action(OnFullScreenOpen));
			FriendPointDialog friendPointDialog2 = dialog;
			friendPointDialog2.OnClosed = (Action)Delegate.Combine(friendPointDialog2.OnClosed, new Action(delegate()
			{
				ViewEnable(true);
				OnFullScreenClose();
			}));
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// Disables events on the window and changes scene; nothing here enables them again.
	/// </summary>
	private void OnPointAppeal()
	{
		SystemFunction.DisableEvents(base.gameObject);
		SceneManager.ChangeScene("invite_code_display", SceneManager.Type.Object, true, new KeyValuePair<string, object>[0]);
	}

	/// <summary>
	/// An empty friend code only shows the FRIEND_INPUT_FRIEND_CODE notice. A non-empty code goes
	/// to RequestFriendRequestMessage with userId 0.
	/// </summary>
	private void OnApply(GameObject go, string friendCode)
	{
		if (string.IsNullOrEmpty(friendCode))
		{
			ViewEnable(false);
			Action onClicked = delegate()
			{
				ViewEnable(true);
			};
			SimpleDialog.Open(Localization.Localize("FRIEND_INPUT_FRIEND_CODE"), "ui_fore", null, onClicked);
		}
		else
		{
			RequestFriendRequestMessage(friendCode, 0);
		}
	}

	/// <summary>
	/// Looks a target up either by friend code (from OnApply) or by user id (the applyUserId path
	/// passes an empty code). The flow then opens a message input dialog and a confirmation.
	/// Finally it sends RequestFriendReqMsgConfirm with the looked-up account_id, the typed message
	/// and the target's rank, and the Apply tab reloads after the final dialog closes.
	/// </summary>
	private void RequestFriendRequestMessage(string friendCode, int userId)
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendReqMessage(friendCode, userId, delegate(FriendReqMessageResponse response)
		{
			connector = null;
			FriendDetailsDialog.CreateInput("ui_fore", Localization.Localize("FRIEND_APPLY_TITLE"), Localization.Localize("FRIEND_APPLY_DESCRIPTION"), response.friend_info, Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("FRIEND_APPLY"), delegate(string message)
			{
			}, delegate(string message)
			{
				FriendDialog.Create("friend_confirm_1", "overlay", Localization.Localize("FRIEND_CONFIRM"), Localization.Localize("FRIEND_APPLY_CONFIRM").Replace("[NAME_01]", response.friend_info.name), Localization.Localize("OTHER_BUTTON_CANCEL"), Localization.Localize("OTHER_BUTTON_OK"), delegate()
				{
					connector = new FriendConnector();
					connector.RequestFriendReqMsgConfirm(response.friend_info.account_id, message, response.friend_info.rank, delegate
					{
						connector = null;
						FriendDialog.Create("friend_confirm_2", "overlay", Localization.Localize("FRIEND_APPLY_TITLE"), Localization.Localize("FRIEND_APPLY_FINAL").Replace("[NAME_01]", response.friend_info.name), Localization.Localize("OTHER_BUTTON_OK"), delegate()
						{
						}, delegate()
						{
							ViewEnable(true);
							UpdateApplyTab();
						});
					}, delegate()
					{
						connector = null;
						ViewEnable(true);
					});
				}, delegate()
				{
				}, delegate()
				{
					ViewEnable(true);
				});
			}, delegate()
			{
				ViewEnable(true);
			});
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	private void OnHelp()
	{
		// Returns early if a HelpMain instance already exists, so help is never loaded twice;
		// otherwise the help scene is loaded additively and given the help URL for index 0.
		if (SingletonBase<HelpMain>.Instance != null)
		{
			return;
		}
		SceneManager.LoadAdditive("help").GetComponent<HelpMain>().SetFolderName = DataContext.GetHelpUrl(0);
	}

	/// <summary>
	/// Sets the window's event state and the checkbox colliders together, so both stay in the same
	/// state.
	/// </summary>
	private void ViewEnable(bool tf)
	{
		if (tf)
		{
			SystemFunction.EnableEvents(base.gameObject, true);
			EnableCheckBox = true;
		}
		else
		{
			SystemFunction.DisableEvents(base.gameObject, true);
			EnableCheckBox = false;
		}
	}

	private void UpdateFriendsTab()
	{
		// Input is disabled until the reply or the error arrives; both callbacks clear connector
		// and re-enable the view.
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendList(delegate(FriendListResponse response)
		{
			connector = null;
			ViewEnable(true);
			// The invite label follows the is_invite_enable flag of the world entry whose world_id
			// matches the reply's world_id.
			SSvFriendWorld siteInfo = Array.Find<SSvFriendWorld>(response.world_list, (SSvFriendWorld t) => t.world_id == response.world_id);
			bool value = siteInfo.is_invite_enable != 0;
			InviteEnable = value;
			// The list and counters are applied only if the Friends tab is still current when the
			// reply arrives.
			if (currentTab == FriendDef.FriendTab.Friends)
			{
				// Formatted as "num/max", for example 12 friends out of 50 gives "12/50".
				FriendCount = string.Format("{0}/{1}", response.friend_num, response.max_friend_num);
				NotificationCount = response.notification_num.ToString();
				ApplyCount = response.req_num.ToString();
				// The list control is created once from the prefab and reused on reloads of the
				// same tab, because UpdateTabContents destroys it on a tab change. SetLayer gives
				// it its parent's layer.
				if (activeScrolllistControl == null)
				{
					activeScrolllistControl = NGUITools.AddChild(contentsRootTransform.gameObject, scrolllistControlPrefab).GetComponent<FriendScrolllistControl>();
					NGUITools.SetLayer(activeScrolllistControl.gameObject, activeScrolllistControl.transform.parent.gameObject.layer);
				}
				activeScrolllistControl.NoListLabel = Localization.instance.Get("FRIEND_NO_FRIEND");
				activeScrolllistControl.SetTabType(currentTab);
				activeScrolllistControl.Populate(response.friend_list, focusAccountId);
				// The row callbacks are assigned on every reload; on this tab they are profile,
				// message and remove friend.
				activeScrolllistControl.OnProfile = new Action<GameObject, SSvFriendInfo>(OnProfile);
				activeScrolllistControl.OnMessage = new Action<GameObject, SSvFriendInfo>(OnMessage);
				activeScrolllistControl.OnRemoveFriend = new Action<GameObject, SSvFriendInfo>(OnRemoveFriend);
				focusAccountId = string.Empty;
				// A skit sent with the reply is played after the list is filled, and the view
				// stays disabled while it runs.
				PlaySkit(response.skit);
			}
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// Same flow as UpdateFriendsTab, but it fills the notification list and wires the message and
	/// request confirmation handlers.
	/// </summary>
	private void UpdateNotificationsTab()
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendNotification(delegate(FriendNotificationResponse response)
		{
			connector = null;
			ViewEnable(true);
			SSvFriendWorld siteInfo = Array.Find<SSvFriendWorld>(response.world_list, (SSvFriendWorld t) => t.world_id == response.world_id);
			bool value = siteInfo.is_invite_enable != 0;
			InviteEnable = value;
			if (currentTab == FriendDef.FriendTab.Notifications)
			{
				FriendCount = string.Format("{0}/{1}", response.friend_num, response.max_friend_num);
				NotificationCount = response.notification_num.ToString();
				ApplyCount = response.req_num.ToString();
				if (activeScrolllistControl == null)
				{
					activeScrolllistControl = NGUITools.AddChild(contentsRootTransform.gameObject, scrolllistControlPrefab).GetComponent<FriendScrolllistControl>();
					NGUITools.SetLayer(activeScrolllistControl.gameObject, activeScrolllistControl.transform.parent.gameObject.layer);
				}
				activeScrolllistControl.NoListLabel = Localization.instance.Get("FRIEND_NO_NOTIFICATION");
				activeScrolllistControl.SetTabType(currentTab);
				activeScrolllistControl.Populate(response.notification_list, focusAccountId);
				activeScrolllistControl.OnProfile = new Action<GameObject, SSvFriendInfo>(OnProfile);
				activeScrolllistControl.OnConfirmMessage = new Action<GameObject, SSvFriendInfo>(OnConfirmMessage);
				activeScrolllistControl.OnConfirmRequest = new Action<GameObject, SSvFriendInfo>(OnConfirmRequest);
				focusAccountId = string.Empty;
				PlaySkit(response.skit);
			}
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// Same flow as UpdateFriendsTab, but it uses the composite prefab and clears its friend code
	/// input on every reload.
	/// </summary>
	private void UpdateApplyTab()
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendRequestList(delegate(FriendRequestResponse response)
		{
			connector = null;
			ViewEnable(true);
			SSvFriendWorld siteInfo = Array.Find<SSvFriendWorld>(response.world_list, (SSvFriendWorld t) => t.world_id == response.world_id);
			bool value = siteInfo.is_invite_enable != 0;
			InviteEnable = value;
			if (currentTab == FriendDef.FriendTab.Apply)
			{
				FriendCount = string.Format("{0}/{1}", response.friend_num, response.max_friend_num);
				NotificationCount = response.notification_num.ToString();
				ApplyCount = response.req_num.ToString();
				if (activeScrolllistControl == null)
				{
					activeScrolllistControl = NGUITools.AddChild(contentsRootTransform.gameObject, compositeScrolllistControlPrefab).GetComponent<FriendScrolllistControl>();
					NGUITools.SetLayer(activeScrolllistControl.gameObject, activeScrolllistControl.transform.parent.gameObject.layer);
				}
				activeScrolllistControl.FriendCode = string.Empty;
				activeScrolllistControl.NoListLabel = Localization.instance.Get("FRIEND_NO_APPLY");
				activeScrolllistControl.SetTabType(currentTab);
				activeScrolllistControl.Populate(response.request_list, focusAccountId);
				activeScrolllistControl.OnProfile = new Action<GameObject, SSvFriendInfo>(OnProfile);
				activeScrolllistControl.OnCancelApplication = new Action<GameObject, SSvFriendInfo>(OnCancelApplication);
				activeScrolllistControl.OnApply = new Action<GameObject, string>(OnApply);
				// Once the list items are loaded, OnStart is set to act on applyUserId: a non-zero
				// id opens the request dialog for that user and is then cleared to 0, so it fires
				// only once.
				activeScrolllistControl.scrollPanel.onLoadedItem = delegate()
				{
					activeScrolllistControl.OnStart = delegate()
					{
						if (applyUserId != 0)
						{
							RequestFriendRequestMessage(string.Empty, applyUserId);
							applyUserId = 0;
						}
					};
				};
				focusAccountId = string.Empty;
				PlaySkit(response.skit);
			}
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// newName and newWorld are sent with the profile request. An empty name and world 0 are the
	/// values used for a plain reload.
	/// </summary>
	private void UpdateProfileTab(string newName, int newWorld)
	{
		ViewEnable(false);
		connector = new FriendConnector();
		connector.RequestFriendProfile(newName, newWorld, delegate(FriendProfileResponse response)
		{
			connector = null;
			ViewEnable(true);
			// The world list and world_id come from response.profile here, not from the top level
			// of the reply.
			SSvFriendWorld siteInfo = Array.Find<SSvFriendWorld>(response.profile.world_list, (SSvFriendWorld t) => t.world_id == response.profile.world_id);
			bool value = siteInfo.is_invite_enable != 0;
			InviteEnable = value;
			if (currentTab == FriendDef.FriendTab.Profile)
			{
				if (activeProfileControl == null)
				{
					activeProfileControl = NGUITools.AddChild(contentsRootTransform.gameObject, settingsControlPrefab).GetComponent<FriendProfileControl>();
					NGUITools.SetLayer(activeProfileControl.gameObject, activeProfileControl.transform.parent.gameObject.layer);
				}
				activeProfileControl.Populate(response.profile);
				activeProfileControl.OnNameChange = new Action<string>(OnNameChange);
				activeProfileControl.OnWorldChange = new Action<SSvFriendWorld[], int>(OnWorldChange);
				activeProfileControl.OnPointConfirm = new Action(OnPointConfirm);
				activeProfileControl.OnPointAppeal = new Action(OnPointAppeal);
				activeProfileControl.OnHelp = new Action(OnHelp);
				// The same invite flag drives both the tab label and the profile control.
				activeProfileControl.InviteEnabled = value;
			}
		}, delegate()
		{
			connector = null;
			ViewEnable(true);
		});
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the old control is detached from
	/// contentsRootTransform at once and its field is nulled. The Update*Tab method called next
	/// then builds a fresh control from its own prefab.
	/// </summary>
	private void UpdateTabContents()
	{
		if (activeScrolllistControl != null)
		{
			UnityEngine.Object.Destroy(activeScrolllistControl.gameObject);
			activeScrolllistControl.transform.parent = null;
			activeScrolllistControl = null;
		}
		if (activeProfileControl != null)
		{
			UnityEngine.Object.Destroy(activeProfileControl.gameObject);
			activeProfileControl.transform.parent = null;
			activeProfileControl = null;
		}
		FriendDef.FriendTab friendTab = currentTab;
		switch (friendTab)
		{
		case FriendDef.FriendTab.Friends:
			UpdateFriendsTab();
			break;
		case FriendDef.FriendTab.Notifications:
			UpdateNotificationsTab();
			break;
		case FriendDef.FriendTab.Apply:
			UpdateApplyTab();
			break;
		case FriendDef.FriendTab.Profile:
			UpdateProfileTab(string.Empty, 0);
			break;
		}
	}

	/// <summary>
	/// Only when OptionContext.shaderQuality is 0 is the whole window hidden while a full-screen
	/// dialog is open; OnFullScreenClose shows it again.
	/// </summary>
	private void OnFullScreenOpen()
	{
		if (OptionContext.shaderQuality == 0)
		{
			base.gameObject.SetActive(false);
		}
	}

	private void OnFullScreenClose()
	{
		if (OptionContext.shaderQuality == 0)
		{
			base.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Only the first script in skit_list is played. A null skit or an empty list does nothing.
	/// </summary>
	private void PlaySkit(SSvSkit skit)
	{
		if (skit != null && skit.skit_list != null && skit.skit_list.Length > 0)
		{
			SSvSkitScript script = skit.skit_list[0];
			Action onFinish = delegate()
			{
				ViewEnable(true);
			};
			// The view is disabled after playback starts, and only when the returned id is
			// non-zero. Because the Update*Tab callbacks enable the view before calling PlaySkit,
			// this leaves input blocked until onFinish re-enables it.
			int skitID = PlaySkit(script.id, skit, onFinish);
			if (skitID != 0)
			{
				ViewEnable(false);
			}
		}
	}

	/// <summary>
	/// Opens a SkitPlayer on the overlay, closes it when the scene finishes and then runs onFinish;
	/// it returns skitID unchanged.
	/// </summary>
	private int PlaySkit(int skitID, SSvSkit skit, Action onFinish)
	{
		SkitPlayer skitPlayer = SkitPlayer.Open("overlay", skit);
		skitPlayer.PlayScene(skitID, delegate()
		{
			skitPlayer.Close();
			if (onFinish != null)
			{
				onFinish();
			}
		});
		return skitID;
	}

	/// <summary>
	/// The tab checkboxes whose startsChecked flag the FriendTab setter sets; inviteTabButton is
	/// the one for the Profile tab.
	/// </summary>
	public UICheckbox friendTabButton;

	public UICheckbox notificationTabButton;

	public UICheckbox applyTabButton;

	public UICheckbox inviteTabButton;

	public UILabel friendCountLabel;

	public UILabel notificationCountLabel;

	public UILabel applyCountLabel;

	public UILabel inviteLabel;

	public UILabel inviteLabel2;

	/// <summary>
	/// Parent for the list or profile control that each tab creates.
	/// </summary>
	public Transform contentsRootTransform;

	/// <summary>
	/// Used by the Friends and Notifications tabs; compositeScrolllistControlPrefab is used by
	/// Apply and settingsControlPrefab by Profile.
	/// </summary>
	public GameObject scrolllistControlPrefab;

	public GameObject compositeScrolllistControlPrefab;

	public GameObject settingsControlPrefab;

	/// <summary>
	/// Every BoxCollider under this object is switched by EnableCheckBox.
	/// </summary>
	public GameObject checkboxRoot;

	private FriendDef.FriendTab currentTab;

	/// <summary>
	/// Both this field and activeProfileControl are cleared by UpdateTabContents, and each
	/// Update*Tab method recreates only the one its tab uses.
	/// </summary>
	private FriendScrolllistControl activeScrolllistControl;

	private FriendProfileControl activeProfileControl;

	/// <summary>
	/// Holds the request in flight; each callback sets it back to null. The tab handlers refuse to
	/// switch while it is connecting, and OnDestroy aborts it.
	/// </summary>
	private FriendConnector connector;

	/// <summary>
	/// 0 means no pending application.
	/// </summary>
	private int applyUserId;

	/// <summary>
	/// Empty means no row to focus; it is reset to empty after each list is filled.
	/// </summary>
	private string focusAccountId = string.Empty;
}
