// Stand-in for the game's Android activity, which hosts the game and shows the ad network's ads:
// each call writes a line of what the activity would do; the two settings are what the network serves.
using System;

namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();
		public static int interval, stickyShow;

		public void hideAds(bool hide) { Console.WriteLine("banner ads hidden: " + hide); }
		public void IntializeIntertital() { Console.WriteLine("interstitial ad requested"); }
		public void setStickeez(int sticky) { Console.WriteLine("sticky ad set: " + sticky); }
		public void set_AppId(string appId) { Console.WriteLine("app id: " + appId); }
		public int getInterval() { return interval; }
		public int getStickyShow() { return stickyShow; }
		public void loadInterstital(bool alternate) { Console.WriteLine("interstitial ad shown, alternate: " + alternate); }
		public void showStickeez() { Console.WriteLine("sticky ad shown"); }
		public void hideStickeez() { Console.WriteLine("sticky ad hidden"); }
		public void exit_Activity() { Console.WriteLine("activity finished"); }
	}
}
