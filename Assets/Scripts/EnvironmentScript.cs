/*
 * Spawns six clouds at start; each cloud that is destroyed calls CreateClouds for its replacement.
 */
using System;
using UnityEngine;

public class EnvironmentScript : MonoBehaviour
{
	public GameObject[] clouds;

	private void Start()
	{
		for (int i = 0; i < 6; i++)
		{
			this.CreateClouds();
		}
	}

	public void CreateClouds()
	{
		// Needs at least six prefabs in clouds.
		int index = UnityEngine.Random.Range(0, 6);
		UnityEngine.Object.Instantiate<GameObject>(this.clouds[index], new Vector3(15f, UnityEngine.Random.Range(2f, 4f), 0f), Quaternion.identity);
	}
}
