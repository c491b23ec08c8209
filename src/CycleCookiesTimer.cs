using UnityEngine;

public class CycleCookiesTimer : MonoBehaviour {

	public Cubemap[] cookies;
	public float interval = 5;

	float t;
	int i;
		

	// Use this for initialization
	void Start () {
		// Needs at least one cookie. After each interval it moves to the next one, wrapping back
		// to index 0.
		gameObject.GetComponent<Light> ().cookie = cookies [0];
		t = interval;
	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;

		if (t > 0)
			return;

		i++;

		if (i >= cookies.Length)
			i = 0;

		gameObject.GetComponent<Light> ().cookie = cookies [i];

		t = interval;
	}
}
