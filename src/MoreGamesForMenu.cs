/*
 * Floating cross-promotion icon that can be dragged and closed. It shows one of the game entries
 * stored by GetSplashLink and moves to the next every 15 seconds. It is hidden unless
 * CanshowCustomPopup is YES and RemoveAds is 0, and it loads an icon each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class MoreGamesForMenu : MonoBehaviour {

    /// <summary>
    /// Static, so every instance advances the same counter.
    /// </summary>
    static int currentIcon = 0;

    private float timer;

    private float changeIconTimer = 15f;

    Image render;

    // The last downloaded icon, destroyed when the next one replaces it.
    Sprite icon;

	void Awake () {
        if (PlayerPrefs.GetString("CanshowCustomPopup") != "YES" || PlayerPrefs.GetInt("RemoveAds") != 0) {
            gameObject.SetActive(false);
        }
    }

	
	void OnEnable () {
        render = GetComponent<Image>();

        ChangeIcon();
	}

    bool same;

    WWW www;

    Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();

    // Update is called once per frame
    void Update () {
        timer += Time.deltaTime;

        if (timer >= changeIconTimer)
        {
            timer = 0;
            ChangeIcon();
        }


    }

    /// <summary>
    /// BeginDrag disables the Button during a drag so that releasing after a drag does not count as
    /// a click; EndDrag turns it back on.
    /// </summary>
    public void Drag() {
        transform.position = Utility.touchPosition();
    }

    public void Cross() {
        gameObject.SetActive(false);
    }

    void ChangeIcon()

    {

        same = false;

        // Cycles 1 to 6: from 0 the first call gives 1, and after 6 it wraps back to 1.
        if (currentIcon < 6)
        {
            currentIcon++;
        }else
        {
            currentIcon = 1;
        }

        // Entry 7 stands in when the chosen entry links to this app's own id.
        if (PlayerPrefs.GetString("Game" + currentIcon + "Url") == AdsIds.appId)
        {
            same = true;
            Debug.Log("Caught Same");
        }

        if (!same)
        {
            StartCoroutine(downloadImg(PlayerPrefs.GetString("Image" + currentIcon + "Url")));
        }
        else {

            Debug.Log("Get Image 7");
            StartCoroutine(downloadImg(PlayerPrefs.GetString("Image7Url")));
        }
    }

    public void ImageClicked()
    {
        Debug.Log("Image Clicked");
        if (!same)
        {
            Application.OpenURL(PlayerPrefs.GetString("Game" + currentIcon + "Url"));
        }
        else
        {
            Application.OpenURL(PlayerPrefs.GetString("Game7Url"));
        }
    }

    public void BeginDrag()
    {
        Debug.Log("Drag Down");
        GetComponent<Button>().enabled = false;
    }

    public void EndDrag()
    {
        Debug.Log("Drag Up");
        GetComponent<Button>().enabled = true;
    }

    IEnumerator downloadImg(string url)
    {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);

        yield return www;
        // On error, the unused texture is destroyed and the current icon stays.
        if (!string.IsNullOrEmpty(www.error))
        {
            Destroy(texture);
            yield break;
        }
        www.LoadImageIntoTexture(texture);
        Sprite image = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        // The previous sprite and its texture are destroyed only once the new one is ready, so the
        // old icon stays visible until it is replaced.
        if (icon != null)
        {
            Destroy(icon.texture);
            Destroy(icon);
        }
        render.overrideSprite = icon = image;
    }
}
