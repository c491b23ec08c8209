/*
 * Click handler: opens a store page, sets AlreadyRated to 1, adds 1000 to the saved coincollected
 * count (a missing key counts as 0), then hides its own object.
 */
using UnityEngine;

public class IncentiveRate : MonoBehaviour {

    void Awake() {
        
    }

    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Clicked() {
        Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");

        PlayerPrefs.SetInt("AlreadyRated", 1);
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("coincollected",PlayerPrefs.GetInt("coincollected") + 1000);
        PlayerPrefs.Save();        

        gameObject.SetActive(false);
    }
}
