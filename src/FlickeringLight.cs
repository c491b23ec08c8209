/*
 * Toggles this object's Light on and off at random intervals, indefinitely.
 */
using UnityEngine;
using System.Collections;

public class FlickeringLight : MonoBehaviour {

	private Light flickerLight;

	public float minWaitTime;
	public float maxWaitTime;

	void Start () {
		flickerLight = GetComponent<Light>();
		StartCoroutine(Flashing());
	}

	IEnumerator Flashing() {
		while (true) {
			// Float Random.Range, so each wait lies between the two bounds inclusive.
			yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
			flickerLight.enabled = !flickerLight.enabled;
		}
	}
}
