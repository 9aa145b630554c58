/*
 * Web view that opens the URL registered for m_URLKey with AddUrl appended.
 */
using UnityEngine;

public class WarSelectionEventWevView : ActionWebView
{
    public UILabel m_TxtTitle;

    public string AddUrl { get; set; }

    protected override void Start()
    {
        // AddUrl must be set before Start runs; a null AddUrl appends nothing.
        this.m_URL = WebViewURLDef.GetURLForKey(this.m_URLKey) + this.AddUrl;
        base.Start();
    }
}
