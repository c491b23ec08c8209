using UnityEngine;

public static class AdsIds {

	// This app's own store link, as MainMenu.RateUS opens it.
	public static string appId => "market://details?id=" + Application.identifier;
}
