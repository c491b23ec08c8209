// Stand-in for the SWS (Simple Waypoint System) path mover: while enabled, it moves its object along
// its waypoints at its speed, in units a second.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public Vector3[] waypoints;
		public float speed;
		int next;

		void Update () {
			if (next >= waypoints.Length)
				return;
			Vector3 toward = waypoints [next] - transform.position;
			float step = speed * Time.deltaTime;
			if (toward.magnitude <= step) {
				transform.position = waypoints [next++];
			} else {
				transform.position += toward * (step / toward.magnitude);
			}
		}
	}
}
