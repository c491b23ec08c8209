using UnityEngine;

public class SceneSwitch : MonoBehaviour {

	public int time;
	public int scene;

	// Use this for initialization
	void Start () {
		// After time seconds, always loads the scene at build index 1.
		Invoke ("Switch", time);
	}

	void Switch(){
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
