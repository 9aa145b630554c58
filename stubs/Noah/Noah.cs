// Stand-in for the Noah ad and reward SDK (namespace NoahUnity: Noah, NoahHandlerInterface): an ad
// service, so a plain stand-in. It connects to nothing and never calls the handler back, so every
// result stays as the caller left it (no offer, no reward, no banner).
using UnityEngine;

namespace NoahUnity
{
	public class Noah
	{
		// The result codes of the callbacks' "result" field. The SDK's own numbering is not known
		// here; these numbers are the stand-in's (no callback comes, so none is ever converted).
		public enum ResultState
		{
			SUCCESS = 0,
			FAIL = 1,
			INVALIDKEY = 2,
			WAIT = 3,
			GETPOINT_UNAVAILABLE = 4,
			USEDPOINT_UNAVAILABLE = 5,
			BANNER_SHOW = 6,
			BANNER_TAPPED = 7,
			BANNER_CLOSED = 8,
			REVIEW_OPEND = 9,
			REVIEW_CLOSED = 10,
			OFFER_OPENED = 11,
			OFFER_CLOSED = 12,
			SHOP_OPENED = 13,
			SHOP_CLOSED = 14,
		}

		public enum BannerSize
		{
			SmallBanner320x50,
			BigBanner320x100,
		}

		public enum BannerEffect
		{
			SlideInOut,
			FadeInOut,
		}

		public enum RewardEffect
		{
			Pop,
		}

		// No orientation is named by the callers; the default value is the only one used.
		public enum Orientation
		{
		}

		static readonly Noah s_only = new Noah();

		public static Noah Instance { get { return s_only; } }

		// A code the enum does not name counts as FAIL.
		public static ResultState ConvertResultState(int result)
		{
			if (System.Enum.IsDefined(typeof(ResultState), result))
			{
				return (ResultState)result;
			}
			return ResultState.FAIL;
		}

		public void SetDebugMode(bool isDebug) { }

		// Sizes in points, as the banner names say.
		public Vector2 GetBannerSize(BannerSize size)
		{
			return size == BannerSize.BigBanner320x100 ? new Vector2(320f, 100f) : new Vector2(320f, 50f);
		}

		public string GetNoahID() { return string.Empty; }
		public string GetVersion() { return string.Empty; }
		public bool GetOfferFlag() { return false; }
		public string GetCheckToken() { return string.Empty; }

		public void Connect(string consumerKey, string secretKey, string actionId) { }
		public void Commit(string actionId) { }
		public void SetGUID(string guid) { }
		public void SetBannerEffect(BannerEffect effect) { }
		public void ShowBannerView(BannerSize size, int x, int y) { }
		public void CloseBanner() { }
		public void Offer(string guid, Orientation orientation) { }
		public void SetRewardEffect(RewardEffect effect) { }
		public void GetRewardView(int x, int y) { }
		public void Review() { }
		public void AdAlert() { }
		public void Suspend() { }
		public void Resume() { }
		public void Close() { }
		public void Delete() { }
	}

	// What the SDK would call back on; the stand-in never calls, so it names no callback.
	public interface NoahHandlerInterface
	{
	}
}
