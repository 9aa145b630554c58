using UnityEngine;

/// <summary>
/// 利用規約のWebページ (opened from the options). The page comes from the panel's m_URL or
/// m_URLKey, as for the other web views.
/// </summary>
public class TermsOfUseWebView : ActionWebView
{
}
