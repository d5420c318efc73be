/*
 * Moves a cloud left at a random speed of up to 3 units per second; past x = -15 it spawns a
 * replacement and destroys itself.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {

	float velocityValue;
	// Use this for initialization

	void Start () {
		velocityValue = Random.Range (-3f, 0f);
	}
	
	void FixedUpdate () {
		GetComponent<Rigidbody2D>().velocity = new Vector3(velocityValue,0,0);

		if (transform.localPosition.x <= -15.0f) {
			GameObject.Find("Env").GetComponent<EnvironmentScript>().CreateClouds();
			Destroy (gameObject);
		}
	}
}
