/*
 * Coroutines for end-of-level buttons: each plays a click, waits 0.5 s and loads a menu scene by
 * name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class NextButtonScript : MonoBehaviour
{
	public bool secondScene;
	public bool firstScene;

	public int NextLevel;

	void Update()
	{
	}


	IEnumerator goBack ()
	{
		MainPage.ClickSounds ();
		yield return new WaitForSeconds (.5f);
		SceneManager.LoadScene ("LevelSelection");
	}

	IEnumerator goNext()
	{
		// Sets which panel LevelSelection.Start opens on when the selection scene loads.
		LevelAnim.levelNext = NextLevel;

		if (secondScene) 
		{
			RateUs.isShowRateUs = true;
		}
		if (!firstScene) 
		{
			GameManager.Instance.AdsCheck = true;
			GameManager.Instance.myGameEndBool = true;
		}
		MainPage.ClickSounds ();
		// Progress advances only when the played level equals the unlock count, so replaying an
		// earlier level changes nothing; e.g. level 3 with unlock 3 sets unlock to 4.
		if (PlayerPrefs.GetInt ("level") == PlayerPrefs.GetInt ("unlock")) {
			PlayerPrefs.SetInt ("unlock", PlayerPrefs.GetInt ("unlock") + 1);
		}
		yield return new WaitForSeconds (.5f);
		SceneManager.LoadScene ("LevelSelection");
	}

	IEnumerator gotoHome()
	{
		MainPage.ClickSounds ();
		yield return new WaitForSeconds (.5f);
		SceneManager.LoadScene ("MainPage");
	}

	IEnumerator goBackToCharSelection()
	{
		MainPage.ClickSounds ();
		yield return new WaitForSeconds (.5f);
		SceneManager.LoadScene ("CharacterSelection");
	}



}
