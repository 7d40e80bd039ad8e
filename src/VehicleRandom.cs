/*
 * At start, hides every trail, then shows one picked at random.
 */
using UnityEngine;

public class VehicleRandom : MonoBehaviour
{

	public GameObject[] AllTrails;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < AllTrails.Length; i++)
		{
			AllTrails [i].SetActive (false);
		}
		// Integer Random.Range excludes its maximum, so every picked index is valid.
		AllTrails [Random.Range (0, AllTrails.Length)].SetActive (true);
	}
}
