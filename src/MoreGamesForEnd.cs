/*
 * Shows one cross-promotion icon downloaded from the URLs that GetSplashLink stored, and opens the
 * matching game link when clicked. The object is hidden unless CanshowCustomPopup is YES and
 * RemoveAds is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


public class MoreGamesForEnd : MonoBehaviour {

	public int itemNumber;

    int alternateItemNumber;

    int originalItemNumber;

    public static int number = 0;

    Image render;

	void Awake () {
		if (PlayerPrefs.GetString("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt("RemoveAds") != 0) {
			gameObject.SetActive(false);
		}
		

        originalItemNumber = itemNumber;
        alternateItemNumber = itemNumber + 3;

		// The static count is never reset and grows on every Awake, including for hidden objects,
		// because Awake keeps running after SetActive(false).
		number++;
	}

	void Start () {

        // Objects loaded with a scene all finish Awake before any Start runs, so they all read the
        // same count. For itemNumber 1, an odd count keeps entry 1 and an even count uses entry 4.
        if (number % 2 == 0) {
            itemNumber = alternateItemNumber;
        }else {
            itemNumber = originalItemNumber;
        }

        render = GetComponent<Image>();

        ChangeIcon();
	}

    bool same;

    WWW www;

    Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();

    // Update is called once per frame
    void Update () {
	
	}

    void ChangeIcon()

    {
        same = false;

        // When the entry links to this app's own id, entry 7 is shown and opened instead.
        if (PlayerPrefs.GetString("Game" + itemNumber + "Url") == AdsIds.appId)
        {
            same = true;
        }

        if (!same)
        {
            StartCoroutine(downloadImg(PlayerPrefs.GetString("Image" + itemNumber + "Url")));
        }
        else
        {
            StartCoroutine(downloadImg(PlayerPrefs.GetString("Image7Url")));
        }
    }

    public void ImageClicked()
    {
        if (!same)
        {
            Application.OpenURL(PlayerPrefs.GetString("Game" + itemNumber + "Url"));
        }
        else {
            Application.OpenURL(PlayerPrefs.GetString("Game7Url"));
        }
    }

    IEnumerator downloadImg(string url) {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);

        yield return www;
        if (!string.IsNullOrEmpty(www.error)) yield break;
        www.LoadImageIntoTexture(texture);
        Sprite image = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        render.overrideSprite = image;
    }
}
