// Stand-ins for the ad networks' SDKs (Chartboost, AppLovin, AdMob, Vungle, Unity Ads). No ad is
// fetched: a network has an interstitial ready once asked to load one (Chartboost cache, AppLovin
// preload); AdMob, Unity Ads and Vungle, which nothing here asks, start with one ready. Showing prints
// the network (and location) and spends the ad.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public enum CBLocation { MainMenuStart, Static, GameLoopEnd, MainMenuEnd }

	public static class Chartboost {
		static readonly List<CBLocation> cached = new List<CBLocation> ();

		public static bool hasInterstitial (CBLocation location) => cached.Contains (location);

		public static void cacheInterstitial (CBLocation location) {
			if (!cached.Contains (location))
				cached.Add (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location))
				Console.WriteLine ("Chartboost interstitial shown at " + location);
		}
	}
}

public static class AppLovin {
	static bool preloaded;
	public static bool HasPreloadedInterstitial () => preloaded;
	public static void PreloadInterstitial () => preloaded = true;
	public static void ShowInterstitial () {
		if (preloaded)
			Console.WriteLine ("AppLovin interstitial shown");
		preloaded = false;
	}
}

public static class AdMob {
	static bool ready = true;
	public static bool IsInterstitialReady () => ready;
	public static void ShowInterstitial () {
		if (ready)
			Console.WriteLine ("AdMob interstitial shown");
		ready = false;
	}
}

public static class Vungle {
	static bool available = true;
	public static bool isAdvertAvailable (string placementID) => available;
	public static void playAd (string placementID) {
		if (available)
			Console.WriteLine ("Vungle ad shown at " + placementID);
		available = false;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready = true;
		public static bool IsReady () => ready;
		public static void Show () {
			if (ready)
				Console.WriteLine ("Unity Ads interstitial shown");
			ready = false;
		}
	}
}
