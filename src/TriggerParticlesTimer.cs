using UnityEngine;

public class TriggerParticlesTimer : MonoBehaviour {

	public float delay;
	public float interval;

	float t;

	// Use this for initialization
	void Start () {
		// The first burst comes after delay seconds, then one every interval seconds.
		t = delay;
	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;

		if (t > 0)
			return;


		// Stopping first makes Play restart an effect that is still running.
		gameObject.GetComponent<ParticleSystem> ().Stop ();
		gameObject.GetComponent<ParticleSystem> ().Play ();

		if (gameObject.GetComponent<AudioSource> () != null)
			gameObject.GetComponent<AudioSource> ().Play ();

		t = interval;
	}
}
