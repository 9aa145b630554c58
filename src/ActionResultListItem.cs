/*
 * List item in the result screen's reward list: shows a message, optionally a card icon loaded by
 * prefix and id, and forwards clicks to the given handler while keeping the card info for it.
 */
using UnityEngine;

// アクションプレイリザルト画面のゲット報酬用のリストアイテムのスクリプト
// WIDGETのD&Dで渡されてます
public class ActionResultListItem : MonoBehaviour
{
	// メッセージセット
	public void Initialize(string text)
	{
		m_Message.text = text;
	}
	
	// スライダーに自身を登録
	public void Initialize(string text, TextureUtil.Path path, string type, int id, ActionResultCardInfo cardInfo, UIEventListener.VoidDelegate onClickListItem)
	{
		m_CardInfo = cardInfo;
		m_Message.text = text;
		
		if(m_Button != null)
		{
			m_Button.UpdateColor(true, false);
		}
		
		if(m_CardIcon != null)
		{
			// The file name is the prefix plus the id padded to nine digits, e.g. "ms_s_" and 1234
			// give "ms_s_000001234.png".
			TextureLoader.Set(m_CardIcon, path, string.Format("{0}{1:000000000}.png", type, id));
		}
		
		if(m_EventListener != null)
		{
			// Added with +=, so calling this overload again on the same item registers the handler
			// a second time.
			m_EventListener.onClick += onClickListItem;
		}
	}
	
	// カードインフォプロパティ
	public ActionResultCardInfo CardInfo
	{
		get
		{
			return m_CardInfo;
		}
	}
	
	// ボタン状態変更
	public void ActivateButton(bool enable)
	{
		if(m_Button != null)
		{
			m_Button.UpdateColor(enable, false);
		}
	}
	
	// 本文
	public UILabel m_Message;
	
	// ボタン画像
	public UIButton m_Button;
	
	// カード画像
	public UITexture m_CardIcon;
	
	// インデックス等保持用ビヘイビア
	public UIEventListener m_EventListener;
	
	// カードの種類、アイコンパス等の情報保持
	private ActionResultCardInfo m_CardInfo;
}
