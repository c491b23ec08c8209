/*
 * Shows an interstitial ad each time this component is enabled, unless the "RemoveAds" preference
 * is nonzero. Awake requests Chartboost caching for its four locations, and OnEnable picks a
 * fallback chain by CallTypeName: Chartboost for that location first (except Pause), then
 * AppLovin, AdMob, Unity Ads and Vungle in a case-specific order. The two static flags are shared
 * by every instance: the first main-menu visit waits three seconds, and game-end fallbacks
 * alternate between two network orders.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostGeneric : MonoBehaviour
{
   	
	
	/// <summary>
	/// Chosen per instance in the Inspector to select which placement and fallback order OnEnable
	/// uses.
	/// </summary>
	public enum CallType{MainMenu, Selection, Pause, GameEnd}
	public CallType CallTypeName;
	/// <summary>
	/// Static, so only the first MainMenu enable in the whole session takes the delayed path.
	/// </summary>
	private static bool firstTimeOnMainMenu=true;
	/// <summary>
	/// Static toggle that flips on each game-end call where Chartboost had nothing cached.
	/// </summary>
	private static bool firstEnd=true;
	private float delay=3f;
	void Awake()
	{
		// Caching runs in Awake, which Unity calls before the first OnEnable, so ads may already
		// be requested when OnEnable checks for them.
		if(PlayerPrefs.GetInt("RemoveAds")==0)
		{
			if(!Chartboost.hasInterstitial(CBLocation.MainMenuStart))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
			}
			if(!Chartboost.hasInterstitial(CBLocation.Static))
			{
				Chartboost.cacheInterstitial(CBLocation.Static);
			}
			if(!Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			}
			if(!Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
			}
		}
	}
	/// <summary>
	/// Invoked only from OnEnable's first main-menu visit, after the RemoveAds check there; its
	/// fallback order is AppLovin, Unity Ads, then Vungle.
	/// </summary>
	void MainMenuDelay()
	{
		
			if(Chartboost.hasInterstitial(CBLocation.MainMenuStart))
			{
				Chartboost.showInterstitial(CBLocation.MainMenuStart);
			}
			else
			{
				// Requests a fresh Chartboost ad for the next visit while a different network
				// fills this one.
				Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
			
				if(AppLovin.HasPreloadedInterstitial ())
				{
					AppLovin.ShowInterstitial ();
				}
				else
				{
					// The preload only helps a later call, so this call moves on to the next
					// network straight away.
					AppLovin.PreloadInterstitial ();
					if(UnityEngine.Advertisements.Advertisement.IsReady())
					{
						UnityEngine.Advertisements.Advertisement.Show();
					}
					else
					if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
					{
						Vungle.playAd(VungleScript.vunglePlacementID);
						// Vungle is the last resort, and the game audio is muted while it plays.
						AudioListener.volume=0f;
					}
				}
			}
	}
	void OnEnable()
	{
		if(PlayerPrefs.GetInt("RemoveAds")==0)
		{
			switch(CallTypeName)
			{
			case CallType.MainMenu:
				// Later visits show the MainMenuEnd placement immediately; the first visit goes
				// through MainMenuDelay instead.
				if(!firstTimeOnMainMenu)
				{
					if(Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
					{
						Chartboost.showInterstitial(CBLocation.MainMenuEnd);
					}
					else
					{
						Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
						if(AppLovin.HasPreloadedInterstitial())
						{
							AppLovin.ShowInterstitial ();
						}
						else
						{
							AppLovin.PreloadInterstitial ();
							if(AdMob.IsInterstitialReady())
							{
								AdMob.ShowInterstitial();
							}
							else
							if(UnityEngine.Advertisements.Advertisement.IsReady())
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else
							if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
							{
								Vungle.playAd(VungleScript.vunglePlacementID);
								AudioListener.volume=0f;
							}
						}
					}
				}
				else
				{
					// Waits delay seconds (3) before trying to show the first main-menu ad.
					Invoke("MainMenuDelay",delay);
					firstTimeOnMainMenu=false;
				}
				break;
			case CallType.Selection:
				// Selection tries AdMob ahead of AppLovin, unlike the main-menu chain.
				if(Chartboost.hasInterstitial(CBLocation.Static))
				{
					Chartboost.showInterstitial(CBLocation.Static);
				}
				else
				{
					Chartboost.cacheInterstitial(CBLocation.Static);
					if(AdMob.IsInterstitialReady())
					{
						AdMob.ShowInterstitial();
					}
					else
					if(AppLovin.HasPreloadedInterstitial ())
					{
						AppLovin.ShowInterstitial ();
					}
					else
					{
						AppLovin.PreloadInterstitial ();
						if(UnityEngine.Advertisements.Advertisement.IsReady())
						{
							UnityEngine.Advertisements.Advertisement.Show();
						}
						else
						if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
						{
							Vungle.playAd(VungleScript.vunglePlacementID);
							AudioListener.volume=0f;
						}
					}
				}
				break;
			case CallType.Pause:
				// Pause never uses Chartboost and starts straight with AppLovin.
				if(AppLovin.HasPreloadedInterstitial ())
				{
					AppLovin.ShowInterstitial ();
				}
				else
				{
					AppLovin.PreloadInterstitial ();
					if(AdMob.IsInterstitialReady())
					{
						AdMob.ShowInterstitial();
					}
					else
					if(UnityEngine.Advertisements.Advertisement.IsReady())
					{
						UnityEngine.Advertisements.Advertisement.Show();
					}
					else
					if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
					{
						Vungle.playAd(VungleScript.vunglePlacementID);
						AudioListener.volume=0f;
					}
				}
				break;
			case CallType.GameEnd:
				if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
				{
					Chartboost.showInterstitial(CBLocation.GameLoopEnd);
				}
				else
				{
					Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
					// Alternates the fallback order between calls: with firstEnd true, AppLovin
					// goes first and the flag becomes false; on the next miss AdMob goes first and
					// the flag returns to true. A call where Chartboost shows an ad leaves the
					// flag unchanged.
					if(firstEnd)
					{
						firstEnd=false;
						if(AppLovin.HasPreloadedInterstitial ())
						{
							AppLovin.ShowInterstitial ();
						}
						else
						{
							AppLovin.PreloadInterstitial ();
							if(AdMob.IsInterstitialReady())
							{
								AdMob.ShowInterstitial();
							}
							else
							if(UnityEngine.Advertisements.Advertisement.IsReady())
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else
							if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
							{
								Vungle.playAd(VungleScript.vunglePlacementID);
								AudioListener.volume=0f;
							}
						}
					}
					else
					{
						firstEnd=true;
						if(AdMob.IsInterstitialReady())
						{
							AdMob.ShowInterstitial();
						}
						else
						if(AppLovin.HasPreloadedInterstitial ())
						{
							AppLovin.ShowInterstitial ();
						}
						else
						{
							AppLovin.PreloadInterstitial ();
							if(UnityEngine.Advertisements.Advertisement.IsReady())
							{
								UnityEngine.Advertisements.Advertisement.Show();
							}
							else
							if(Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
							{
								Vungle.playAd(VungleScript.vunglePlacementID);
								AudioListener.volume=0f;
							}
						}
					}
				}
				break;
			}
		}
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
