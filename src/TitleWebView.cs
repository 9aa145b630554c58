/*
 * Gives the title web view panels their own component type over ActionWebView.
 */
using UnityEngine;

public class TitleWebView : ActionWebView
{
}
