/*
 * Empty ActionWebView subclass; CPBuyMain finds it to hook the close button.
 */
using UnityEngine;

public class CPBuyTermsOfUse : ActionWebView
{
}
