// Plain stand-in for the ad SDK: there is no ad network here, so an interstitial is "loaded" and
// "dismissed" at once and a banner only says where it would be shown.
namespace SDK.Api
{
	public class AdListenerEventAgr : System.EventArgs
	{
		public string param;
		public string error;
	}

	public class InterstitialAdControl
	{
		public event System.EventHandler<AdListenerEventAgr> AdLoaded, AdDismissed;
#pragma warning disable CS0067 // raised by a real ad network only
		public event System.EventHandler<AdListenerEventAgr> AdError;
#pragma warning restore CS0067

		public void setAdListener ()
		{
		}

		public void loadAndShowAds (string param)
		{
			AdLoaded?.Invoke (this, new AdListenerEventAgr { param = param });
			AdDismissed?.Invoke (this, new AdListenerEventAgr { param = param });
		}

		public void showTest (string message)
		{
			System.Console.WriteLine (message);
		}
	}

	public class BannerAdControl
	{
		public void showBanner (int position)
		{
			System.Console.WriteLine ("Banner shown at position " + position);
		}
	}
}
