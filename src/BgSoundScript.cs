/*
 * Keeps this object alive across scene loads by exempting it from unloading.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour
{
	
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}
	

	void Update ()
	{
	
	}
}
