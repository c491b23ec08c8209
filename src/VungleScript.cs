/*
 * Holds the shared placement ID that Vungle ads play at.
 */
using UnityEngine;

public class VungleScript : MonoBehaviour {

	public static string vunglePlacementID = "DEFAULT_INTERSTITIAL";
}
