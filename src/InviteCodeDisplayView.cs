using UnityEngine;


/// <summary>
/// 招待コード表示画面
/// </summary>
/// <remarks>
/// フローは以下の通り
/// - ゲーム起動してプレイヤーコンテキストで招待ページURLを持っていれば表示して終わり
/// - プレイヤーコンテキストに無い場合は招待コードの入力を表示した後に表示して終わり
/// 
/// </remarks>
public class InviteCodeDisplayView : ActionWebView
{
	protected override void Start() {
		//表示のurlは PlayerContextから取得
		m_URL = PlayerContext.invitePageURL;
		base.Start();
	}
}
