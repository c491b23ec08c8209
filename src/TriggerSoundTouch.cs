using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires on a click or touch over this object's collider. With no AudioSource it does nothing.
	/// </summary>
	void OnMouseDown () {
		if (gameObject.GetComponent<AudioSource> () != null)
			gameObject.GetComponent<AudioSource> ().Play ();
	}
}
