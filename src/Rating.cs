/*
 * Downloads a key/value document from the inspector-set serverUrl and stores its CanRate value in
 * PlayerPrefs, using the same tag-splitting reader as GetSplashLink. The download runs as a
 * coroutine started in Start. On a network error nothing is saved. A response without CanRate also
 * saves nothing, because the Dictionary indexer throws.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class Rating : MonoBehaviour {

    public string serverUrl;

    WWW www;
    Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();


    // Use this for initialization
    void Start () {
        StartCoroutine(startRatting(serverUrl));
    }

    IEnumerator startRatting(string url) {
        www = new WWW(url);

        yield return www;

        if (string.IsNullOrEmpty(www.error)) {

            ratingDictionary = manipulateXMLString(www.text);

            PlayerPrefs.SetString("CanRate",ratingDictionary["CanRate"]);
        }
    }



    Dictionary<string, string> manipulateXMLString(string xmlFile) {

        List<string> tempKey = new List<string>();
        List<string> tempValue = new List<string>();

        Dictionary<string, string>  Pair = new Dictionary<string, string>();

        String key = String.Empty;
        String value = String.Empty;

        // After the split, each piece holds the text of one key, string or integer element,
        // followed by its closing tag and any tags before the next opening one.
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
                // "</dict>" marks the last value, whose piece also carries the closing tags, so
                // only the text before the first "</" is kept.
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
                    // Integers are kept as text, so "<integer>5</integer>" is stored as "5".
                    value = r.Replace("</integer>", string.Empty);
                    value = value.Trim();
                    tempValue.Add(value);
                }
            }
        }

        // The nth key found is paired with the nth value found, in document order. A repeated key
        // makes Dictionary.Add throw ArgumentException.
        for (int g = 0; g < tempKey.Count; g++) {
            Pair.Add(tempKey[g],tempValue[g]);
        }

        return Pair;
    }
}
