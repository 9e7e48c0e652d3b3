/*
 * A MonoBehaviour with empty Start and FixedUpdate methods, so attaching it changes nothing.
 */
using UnityEngine;

public class dummyClass : MonoBehaviour {

	void Start () {
	}

	void FixedUpdate () {
	}
}
