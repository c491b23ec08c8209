using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class CheckRating : MonoBehaviour {

    public GameObject incentiveRating;
	// Use this for initialization
	void Start () {
        Debug.Log("Value : " + PlayerPrefs.GetString("CanshowCustomPopup"));

	    // Shows the rating reward only when the last downloaded list stored exactly "YES" for
	    // CanshowCustomPopup.
	    if(PlayerPrefs.GetString("CanshowCustomPopup") == "YES") {
            incentiveRating.SetActive(true);       
        }	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
