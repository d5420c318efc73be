/*
 * Once the stone passes z = -4, waits life seconds, then sends ContinueHit or MissHit to the main
 * camera, chosen by isHit, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour {

	public float life = 1;
	public bool isHit;
	private float BirthTime;
	private bool thrown;

	public void Update () {
		if (!thrown && gameObject.transform.position.z > -4) {
			thrown = true;
			BirthTime = Time.time;
		}
		if (thrown && Time.time - BirthTime > life) {
			Camera.main.SendMessage(isHit ? "ContinueHit" : "MissHit");
			Destroy(gameObject);
		}
	}
}
