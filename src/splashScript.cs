/*
 * Sets the "unlock" and "level" preferences to 1 when they are missing or zero, then loads
 * MainPage after four seconds.
 */
using UnityEngine;
using System.Collections;

public class splashScript : MonoBehaviour
{
	IEnumerator Start ()
	{
		if(PlayerPrefs.GetInt("unlock") == 0)
		{
			PlayerPrefs.SetInt("unlock",1);
		}
		if(PlayerPrefs.GetInt("level") == 0)
		{
			PlayerPrefs.SetInt("level",1);		
		}

		yield return new WaitForSeconds(4f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainPage");
	}
    void Update()
    {

    }
}
