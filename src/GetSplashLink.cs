/*
 * Downloads a key/value document from mainServerUrl, parses it with a tag-splitting reader and
 * copies selected values into PlayerPrefs. CheckRating and both MoreGames components later read
 * back the values stored here: CanshowCustomPopup and seven GameNUrl/ImageNUrl pairs.
 * mainServerUrl is static and is read only in Start, so it must hold the address before this
 * component starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class GetSplashLink : MonoBehaviour {

    private WWW www;
    private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();
	
    public static string mainServerUrl;
    public static string sameAppCheck;

    void Start () {       
        StartCoroutine(GetUrl(mainServerUrl));
    }

    IEnumerator GetUrl(string url) {
        www = new WWW(url);

        yield return www;

        // On a download error nothing is written, so PlayerPrefs keep whatever an earlier run
        // stored.
        if (string.IsNullOrEmpty(www.error)) {

            ratingDictionary = manipulateXMLString(www.text);

            PlayerPrefs.SetString("CanshowCustomPopup",ratingDictionary["CanshowCustomPopup"]);

            // Writes Game1Url through Game7Url and Image1Url through Image7Url. The Dictionary
            // indexer throws KeyNotFoundException if a key is missing, and the keys after it are
            // then left unwritten.
            for (int x = 1; x <= 7; x++) {
                PlayerPrefs.SetString("Game" + x +"Url",ratingDictionary["Game" + x + "Url"]);
                PlayerPrefs.SetString("Image" + x + "Url", ratingDictionary["Image" + x + "Url"]);
            }
        }
    }
    
    Dictionary<string, string> manipulateXMLString(string xmlFile) {

        List<string> tempKey = new List<string>();
        List<string> tempValue = new List<string>();

        Dictionary<string, string>  Pair = new Dictionary<string, string>();

        String key = String.Empty;
        String value = String.Empty;

        // Splitting on the three opening tags leaves each piece starting with one element's text.
        // For example, "<key>A</key><string>YES</string></dict>" gives "", "A</key>" and
        // "YES</string></dict>".
        string[] aryFile = xmlFile.Split(new[] {
          "<key>", "<string>", "<integer>"},StringSplitOptions.None);

        foreach (string r in aryFile)
        {
            if (r.Contains("</key>"))
            {
                key = r.Replace("</key>", string.Empty);
                key = key.Trim();
                tempKey.Add(key);
            }

            if (r.Contains("</string>"))
            {
                if (r.Contains("</dict>"))
                {
                    // The last value is followed by closing tags, so it is cut at the first "</".
                    // For "YES</string></dict>" that is index 3, giving "YES". An empty value
                    // gives index 0 and adds nothing.
                    int val = r.IndexOf("</");
                    string tempString = r;
                    if (val > 0)
                    {
                        tempString = tempString.Substring(0, val);
                        tempString = tempString.Trim();
                        tempValue.Add(tempString);
                    }
                }
                else
                {
                    value = r.Replace("</string>", string.Empty);
                    value = value.Trim();
                    tempValue.Add(value);
                }
            }
            else if (r.Contains("</integer>"))
            {

                if (r.Contains("</dict>"))
                {
                    int val = r.IndexOf("</");
                    string tempString = r;
                    if (val > 0)
                    {
                        tempString = tempString.Substring(0, val);
                        tempString = tempString.Trim();
                        tempValue.Add(tempString);
                    }
                }
                else
                {
                    value = r.Replace("</integer>", string.Empty);
                    value = value.Trim();
                    tempValue.Add(value);
                }
            }
        }

        for (int g = 0; g < tempKey.Count; g++) {
            Pair.Add(tempKey[g],tempValue[g]);
        }

        return Pair;
    }

    // Update is called once per frame
    void Update () {
	
	}
}
