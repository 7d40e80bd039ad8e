/*
 * Keeps its game object alive across scene loads, so it carries over between scenes.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	void Update()
	{

	}

	void OnBackButtonClick()
	{
	}
}
