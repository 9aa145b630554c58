/*
 * Handles the login bonus scene. When the stamp request returns a bonus, it builds the stamp card
 * UI and fades it in. When no bonus was granted, it goes straight to the colony scene. A failed
 * request can be re-sent from a retry dialog, and destroying the singleton clears the UI groups
 * used by the card and its message window.
 */
using UnityEngine;

public class LoginBonusMain : SingletonBase<LoginBonusMain>
{
	//==============================
	// MonoBehaviour
	//==============================

	/// <summary>
	/// Singleton初期化
	/// </summary>
	protected override void OnSingletonAwake() {
		// SceneCommonに任せる
	}
	
	/// <summary>
	/// Singleton廃棄
	/// </summary>
	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup("login_bonus");
		UIManager.ClearGroup("login_bonus_window");
	}

	//==============================
	// SceneCommonへの伝達イベント
	//==============================
	
	void SendCompleteFadein()
	{
		// 呼び出しなし
	}
	
	void SendCompleteConnect()
	{
		LoginStampResponse resp = ConnectManager.Response<LoginStampResponse>();

		// A null response changes nothing, so the scene stays as it is.
		if (resp != null)
		{
			if (resp.is_get_bonus != 0)
			{
				UIManager.BeginGroup("login_bonus");
				LoginBonusController ctrl = UIManager.Instantiate("Assets/Resources/Prefabs/LoginBonus/main.prefab", "ui").GetComponent<LoginBonusController>();
				ctrl.Initialize(resp);
				UIManager.EndGroup();
				Fade.Start(Color.clear, 0.5f);
			}else
			{
				SceneManager.ChangeScene("colony", SceneManager.Type.Object, true, 0.5f, true, true, false, false);
			}
		}
	}
	
	void SendFailedConnect()
	{
		// The three delegates are declared first so each lambda can refer to the others. The
		// dialog's buttons re-send request, and a successful retry reuses SendCompleteConnect.
		System.Action<bool> callback = null;
		ServerWebAccessManager.ErrorMessageHandler error = null;
		System.Action request = null;

		callback = (success) =>
		{
			if (success == true)
			{
				SendCompleteConnect();			
			}
		};

		error = (ServerWebResponse resp) =>
		{
			ErrorDialogManager.RequestSimple(
				Localization.Localize("ERROR_NETWORK_RETRY"),
				"system",
				null,
				null,
				request,
				request,
				Localization.Localize("ERROR_BUTTON_RETRY"));

			return true;
		};

		request = () =>
		{
			ConnectManager.RequestLoginBonus(
				callback,
				null,
				error);
		};

		// No request is sent once the connection reports a fatal error.
		if (ConnectManager.IsFatalError == false)
		{
			request();
		}
	}
	
	void SendCompleteAssetBundle()
	{
		// 呼び出しなし
	}
	
	void SendCompleteFadeout()
	{
		// 呼び出しなし
	}
}
