/*
 * Plays the intro sequence. Start applies the sound preference and activates the car chosen by the
 * "Car" preference. After two seconds the fade is hidden. After five seconds the camera switches
 * and the player walks along its spline. Five seconds after that, StopAnim reveals the main
 * screen. Player and Cam2 must share the same index order for "Car".
 */
using UnityEngine;

public class FirstCam : MonoBehaviour 
{

	public GameObject FadeEffect,Cam1,MainScreen,secondScreen,EnvItem;
	public GameObject[]Cam2,Player,StartLevel;
	public AudioSource BellSound;
	void Awake()
	{
		BellSound.enabled=false;
		MainScreen.SetActive(false);
	}

	// Use this for initialization
	void Start () 
	{
		// A "Sound" value of 0 means sound on; any other value mutes.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			AudioListener.volume=1f;
		}
		else
		{
			AudioListener.volume=0f;
		}
		Player[PlayerPrefs.GetInt("Car",0)].SetActive(true);
		// Both timers start together, so the fade is hidden at 2s and the camera switch happens at
		// 5s.
		Invoke("DeActivateFadeEffect",5f);
		Invoke("DeActivateFadeEffect1",2f);
	}

	void Update()
	{	
	}
	void ActivateFadeEffect()
	{
		FadeEffect.SetActive(true);
	}
	void DeActivateFadeEffect1()
	{
		FadeEffect.SetActive(false);
	}

	void DeActivateFadeEffect()
	{
		Cam1.SetActive(false);
		FadeEffect.SetActive(true);
		Cam2[PlayerPrefs.GetInt("Car",0)].SetActive(true);
		Player[PlayerPrefs.GetInt("Car",0)].GetComponent<Animator>().SetBool("walk",true);
		Player[PlayerPrefs.GetInt("Car",0)].GetComponent<SWS.splineMove>().enabled=true;
		// Gives the walk five seconds before the menu takes over.
		Invoke("StopAnim",5f);
	}

	void StopAnim()
	{
		Cam2[PlayerPrefs.GetInt("Car",0)].SetActive(false);
		Player[PlayerPrefs.GetInt("Car",0)].SetActive(false);
		for(int i=0;i<StartLevel.Length;i++)
		{
			StartLevel[i].SetActive(true);
		}
		BellSound.enabled=true;
		MainScreen.SetActive(true);
		secondScreen.SetActive(false);
		EnvItem.SetActive(false);
	}
}
