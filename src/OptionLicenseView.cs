/*
 * Web view page for one license, keyed by the enum name; for example, OpenSSL loads
 * "license:OpenSSL" and uses the title key "OPTION_LICENSE_VIEW_TITLE_OPENSSL".
 */
using System;

public class OptionLicenseView : ActionWebView
{
	public enum DISP_TYPE
	{
		DotNetZip,
		FontWorks,
		OpenSSL,
		MAX
	}

	public UILabel m_TextTitle;

	public void Setup(DISP_TYPE dispType)
	{
		m_URLKey = "license:" + dispType.ToString();
		m_TextTitle.text = Localization.instance.Get("OPTION_LICENSE_VIEW_TITLE_" + dispType.ToString().ToUpper());
	}
}
