/*
 * Drives the main menu: its buttons load the game scenes, toggle and persist sound, open store
 * pages and pass purchases to the MyIAPManager found at Start. The Sound pref uses 0 for on and 1
 * for off. Divisor counts Escape presses, so each press alternates between showing and hiding a
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject Loading;
    public GameObject SoundOn, SoundOff,RateUs,Quit;
    public int Divisor;

    MyIAPManager iAP;

    void Start () {
        // A first run starts with sound on.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
            AudioListener.volume = 1;
        }else
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
            AudioListener.volume = 0;
        }

        RateUs.SetActive(false);
        Quit.SetActive(false);
        Loading.SetActive(false);
        Divisor = 0;

        iAP = FindObjectOfType<MyIAPManager>();
    }

    public void PlayClick() {

        PlayerPrefs.SetInt("FreeMode", 0);
        Loading.SetActive(true);
        // Loads build index 2 with FreeMode set to 0, while FreeMode() sets 1 and loads the
        // Vehicle Selection scene by name.
        SceneManager.LoadScene(2);
    }

    public void RateUS() {
        // Once RateUs is 1, Escape shows the Quit panel instead of the RateUs panel.
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL("market://details?id=" + Application.identifier);
        RateUs.SetActive(false);
        Divisor = 0;
    }


    public void SoundONClick() {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0;
    }

    public void SoundOffClick() {
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 1;
        Divisor = 0;
    }


    public void Restore()
    {
        iAP.RestorePurchases();
    }

    public void Later()
    {
        Application.Quit();
    }

    public void Resume()
    {
        Quit.SetActive(false);
        Divisor = 0;
    }

    public void RemoveAd()
    {
        // Buys the first entry of purchaseIDController through the iAP found in Start, which is
        // null if no MyIAPManager existed then.
        iAP.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID, 0);
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void FreeMode()
    {
        PlayerPrefs.SetInt("FreeMode", 1);
        Loading.SetActive(true);
        Application.LoadLevel("Vehicle Selection");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // A missing RateUs key reads as 0. With Divisor at 0, the first press shows the panel
            // and sets Divisor to 1, and the second press hides it and sets 2. Resume and RateUS
            // reset Divisor to 0, so the next press shows the panel again.
            if (PlayerPrefs.GetInt("RateUs") == 0)
            {
                if (Divisor % 2 == 0)
                {
                    RateUs.SetActive(true);
                }
                else
                {
                    RateUs.SetActive(false);
                }
            }
            else {
                if (Divisor % 2 == 0)
                {
                    Quit.SetActive(true);
                }
                else
                {
                    Quit.SetActive(false);
                }
                
            }
            Divisor++;
            
        }
    }

}
