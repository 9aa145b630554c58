/*
 * Builds the auction scene's screen and takes it down again. On awake it opens the "auction_main"
 * UI group, creates a three-button background with a localized title and instantiates the auction
 * prefab, keeping its AuctionView. After fade-out it closes that view and clears the groups and
 * dialogs. The back handler lets the view unwind its own history before leaving the scene.
 */
using UnityEngine;

public class AuctionMain : SingletonBase<AuctionMain>
{
	AuctionView auctionView = null;
	
	//==============================================
	// 最初のフレーム更新前に１度だけ実行されます
	//==============================================
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("auction_main");
		BgCommon.Create(BgCommon.ButtonNumDef.THREE);
		BgCommon.title.text = Localization.Localize("AUCTION_AUCTION");
		GameObject obj = UIManager.Instantiate("Assets/Resources/Prefabs/Auction/auction.prefab", "ui", UIAnchor.Side.Center);
		auctionView = obj.GetComponent<AuctionView>();
		UIManager.EndGroup();
	}

	//==============================================
	// このクラスが破棄される時に実行される処理
	//==============================================
	protected override void OnSingletonDestroy()
	{
	}

	//==============================================
	// フェードインが完了する時に呼ばれる
	//==============================================
	void SendCompleteFadein()
	{
	}

	//==============================================
	// 通信が完了する時に呼ばれる
	//==============================================
	void SendCompleteConnect()
	{
	}

	//==============================================
	// アセットバンドルが完了する時に呼ばれる
	//==============================================
	void SendCompleteAssetBundle()
	{
	}

	//==============================================
	// フェードアウトが完了する時に呼ばれる
	//==============================================
	void SendCompleteFadeout()
	{
		// The view's "auction_list" group is cleared first, then this scene's own group, then any
		// modal dialogs still open.
		auctionView.Close();
		UIManager.ClearGroup("auction_main");
		ModalDialog.ClearAllDialog();
	}

	//==============================================
	// 戻るボタンをした際に関数
	//==============================================
	void SendMessageBack()
	{
		// StackBack returns false only when the view has no earlier view type stored, so only then
		// does the scene itself go back.
		if(!auctionView.StackBack())
		{
			SceneManager.BackScene();
		}
	}
}
