/*
 * An empty component whose Start and FixedUpdate do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainControl : MonoBehaviour {

	void Start () {
	}
	
	void FixedUpdate () {
	}
}
