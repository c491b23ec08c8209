using UnityEngine;

public class SceneSwitch : MonoBehaviour {

	public int time;
	public int scene;

	// Use this for initialization
	void Start () {
		// After time seconds, loads the scene at build index scene.
		Invoke ("Switch", time);
	}

	void Switch(){
		Application.LoadLevel (scene);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
