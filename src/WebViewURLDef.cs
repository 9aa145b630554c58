/*
 * Resolves URLs for in-game web views: a fixed key lookup, plus builders for the notice, event
 * banner, facility banner and news display pages that read player data from PlayerContext and base
 * URLs from NetworkContext at call time. The three banner-style builders share one rule on
 * banner_url_type: 1 gives commonURL + url + ".do", with "?" + field only when field is non-empty;
 * 3 gives enqueteURL + "?" + field; any other value gives noticeWebURL + url. The builders return
 * null when their source data is absent.
 */
using System.Collections.Generic;

public class WebViewURLDef
{
    public static readonly string url_terms_of_use = "http://game-portal.example/acceptable_use_policy_and";
    public static readonly string url_law_currency = "http://game-portal.example/act_on_settlement_and";
    public static readonly string url_law_commerce = "http://game-portal.example/act_on_specified_commercial_transactions_and";
    public static readonly string url_license_DotNetZip = "http://game-portal.example/dotnetzip";
    public static readonly string url_license_FontWorks = "http://game-portal.example/fontworks";
    public static readonly string url_license_OpenSSL = "http://game-portal.example/openssl";
    /** 招待コードURL */
    public static readonly string url_invite_code = "";

    private static Dictionary<string, int> clv;

    /// <summary>
    /// Keys match exactly and case-sensitively; "announce" and "help" read NetworkContext when
    /// called, while the rest return the constants above.
    /// </summary>
    public static string GetURLForKey(string key)
    {
        switch (key)
        {
            case "announce":
                return NetworkContext.noticeWebURL;
            case "help":
                return NetworkContext.helpWebURL;
            case "terms_of_use":
                return url_terms_of_use;
            case "law_currency":
                return url_law_currency;
            case "law_commerce":
                return url_law_commerce;
            case "license:DotNetZip":
                return url_license_DotNetZip;
            case "license:FontWorks":
                return url_license_FontWorks;
            case "license:OpenSSL":
                return url_license_OpenSSL;
            case "invite_code":
                return url_invite_code;
            default:// 一致しない/引数不適合の場合は空文字列
                return string.Empty;
        }
    }

    // お知らせ
    public static string GetNoticeUrl()
    {
        if (PlayerContext.notice != null) {
	        // The notice's link path is appended directly to the notice base URL, with no
	        // separator added.
	        return NetworkContext.noticeWebURL + PlayerContext.notice.linkurl;
        }
        return null;
    }


    // イベントバナー
    public static string GetEventBannerUrl()
    {
        // Both banner and event_banner must be set; an event banner that is present still yields
        // null when the banner array is null.
        if (PlayerContext.menuInfo.banner != null && PlayerContext.menuInfo.event_banner != null)
        {
            SSvMenuBanner banner = PlayerContext.menuInfo.event_banner;
            if (banner.banner_url_type == 1)
            {
                // For url "a/b" and field "x=1" this gives commonURL + "a/b.do?x=1"; with an empty
                // field it stops at "a/b.do".
                string url = NetworkContext.commonURL + banner.url + ".do";
                if (!string.IsNullOrEmpty(banner.field))
                {
                    url += ("?" + banner.field);
                }
                return url;
            }
            else if (banner.banner_url_type == 3)
            {
                // Unlike type 1, the "?" is added even when field is empty or null.
                return NetworkContext.enqueteURL + "?" + banner.field;
            }
            return NetworkContext.noticeWebURL + banner.url;
        }

        return null;
    }

    // 施設バナー
    public static string GetBannerUrl(int index)
    {
        // バナーURL生成
        if (PlayerContext.menuInfo.banner != null && PlayerContext.menuInfo.banner.Length > 0 && index >= 0 && index < PlayerContext.menuInfo.banner.Length)
        {
            // Reached only for 0 <= index < Length; with three banners, index 3 or -1 returns null
            // without throwing.
            SSvMenuBanner banner = PlayerContext.menuInfo.banner[index];
            if (banner.banner_url_type == 1)
            {
                string url = NetworkContext.commonURL + banner.url + ".do";
                if (!string.IsNullOrEmpty(banner.field))
                {
                    url += ("?" + banner.field);
                }
                return url;
            }
            else if (banner.banner_url_type == 3)
            {
                return NetworkContext.enqueteURL + "?" + banner.field;
            }
            return NetworkContext.noticeWebURL + banner.url;
        }

        return null;
    }

    // ニュースDISP
    public static string GetNewsDispUrl()
    {
        if (PlayerContext.newsDisp != null)
        {
            SSvNewsDisplay newsDisp = PlayerContext.newsDisp;
            if (newsDisp.banner_url_type == 1)
            {
                string url = NetworkContext.commonURL + newsDisp.url + ".do";
                if (!string.IsNullOrEmpty(newsDisp.field))
                {
                    url += ("?" + newsDisp.field);
                }
                return url;
            }
            else if (newsDisp.banner_url_type == 3)
            {
                return NetworkContext.enqueteURL + "?" + newsDisp.field;
            }
            return NetworkContext.noticeWebURL + newsDisp.url;
        }
        return null;
    }
}
