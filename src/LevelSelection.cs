/*
 * Drives a level-selection screen of sliding panels named "buton1" to "buton5" with back and next
 * arrows, and launches the chosen level. Awake enables level buttons from the "unlock" and
 * "RemoveAds" preferences. Start opens on the panel given by LevelAnim.levelNext.
 * LevelSelectionNext and LevelSelectionPrev slide panels and keep _LevelCount and the arrows in
 * step. selectLevel stores the picked level in the "level" preference, which
 * NextButtonScript.goNext later compares with "unlock" to advance progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GameObject   fadingObj;
	public GameObject[] myButtons;

	private int levelNo;

	private int _MomCount = 1;
	/// <summary>
	/// Number of the panel on screen, which the arrow rules keep between 1 and 5; Start overwrites
	/// it from LevelAnim.levelNext.
	/// </summary>
	private int _LevelCount = 1;


	// Use this for initialization
	void Awake()
	{
		Debug.Log (PlayerPrefs.GetInt ("unlock"));
		// With RemoveAds at zero, only buttons 1 up to the stored "unlock" count are enabled and
		// have their first child deactivated; otherwise buttons 1 to 5 are.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0)
		{
			for (int i = 1; i <= PlayerPrefs.GetInt ("unlock"); i++)
			{
				myButtons [i].GetComponent <tk2dButton> ().enabled = true;
				myButtons [i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		else
		{
			for (int i = 1; i <= 5; i++)
			{
				myButtons [i].GetComponent <tk2dButton> ().enabled = true;
				myButtons [i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		_LevelCount = LevelAnim.levelNext;

		print (LevelAnim.levelNext);

		// Both arrows show from panel 2 up, then panel 1 hides the back arrow and panel 5 hides
		// the next arrow; e.g. levelNext 5 leaves only the back arrow visible.
		if (_LevelCount >= 2)
		{
			GameObject.Find ("back arrow").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("back arrow").GetComponent<SpriteRenderer> ().enabled = true;
		}
			
		if (_LevelCount >= 2)
		{
			GameObject.Find ("next arrow").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("next arrow").GetComponent<SpriteRenderer> ().enabled = true;
		}

		if (_LevelCount == 1)
		{
			GameObject.Find ("back arrow").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("back arrow").GetComponent<SpriteRenderer> ().enabled = false;
		}

		if(_LevelCount == 5)
		{
			GameObject.Find ("next arrow").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("next arrow").GetComponent<SpriteRenderer> ().enabled = false;
		}

	}

	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void LevelSelectionNext()
	{
		print ("NextClick"+_LevelCount);

		if (_LevelCount < 5)
		{
			// Slides the current panel off to x -9.6 and the following one in to x 0 over 0.3 s;
			// e.g. at 2, buton2 leaves left, buton3 enters, and the count becomes 3.
			iTween.MoveTo (GameObject.Find ("buton"+_LevelCount), iTween.Hash ("x",-9.6f, "Delay",0f,"time", 0.3f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("buton" + (_LevelCount + 1)), iTween.Hash ("x",0f, "Delay",0f,"time", 0.3f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		}
		
		_LevelCount++;

		if(_LevelCount == 5)
		{
			GameObject.Find ("next arrow").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("next arrow").GetComponent<SpriteRenderer> ().enabled = false;
		}

		if(_LevelCount >= 2)
		{	
			GameObject.Find ("back arrow").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("back arrow").GetComponent<SpriteRenderer> ().enabled = true;
		}

		
	}

	void LevelSelectionPrev()
	{
		print ("PrevClick"+_LevelCount);

		if(_LevelCount > 1)
		{
			// Mirrors LevelSelectionNext: the current panel slides right to x 9.6 and the previous
			// one returns to x 0.
			iTween.MoveTo (GameObject.Find ("buton"+_LevelCount), iTween.Hash ("x", 9.6f, "Delay",0f,"time", 0.3f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
			iTween.MoveTo (GameObject.Find ("buton" + (_LevelCount - 1)), iTween.Hash ("x", 0f, "Delay",0f,"time", 0.3f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		}

		_LevelCount--;


		if(_LevelCount >= 2)
		{
			GameObject.Find ("next arrow").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("next arrow").GetComponent<SpriteRenderer> ().enabled = true;
		}

		if(_LevelCount == 1)
		{	
			GameObject.Find ("back arrow").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("back arrow").GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	IEnumerator selectLevel(int levl)
	{
		MainPage.ClickSounds ();
		// The stored level is 3 less than the argument; e.g. levl 4 stores 1 while the scene for 4
		// loads.
		levelNo = levl-3;
		PlayerPrefs.SetInt ("level", levelNo);

		// Disabling every button stops another tap from starting a second load during the waits
		// below.
		for (int i = 0; i < myButtons.Length; i++)
		{
			myButtons [i].GetComponent <tk2dButton> ().enabled = false;
		}

		yield return new WaitForSeconds (.2f);

		yield return new WaitForSeconds (.3f);
		MainPage.SceneCompleteParticle ();
		MainPage.apriciationSounds ();
		Debug.Log ("next");
		// With RemoveAds set the scene loads at once; otherwise levels below 7 load after 0.5 s,
		// and the rest load scene index 9 after 1 s with the target name kept in
		// DProjectManager.loadSceneName.
		if (PlayerPrefs.GetInt ("RemoveAds") != 0) 
		{
			SceneManager.LoadScene ("Level_" + levl);
		}
		else 
		{
			if(levl<7)
			{
				yield return new WaitForSeconds(.5f);
				Application.LoadLevel ("level_" + levl);
			}
			else
			{
				yield return new WaitForSeconds(.5f);
				yield return new WaitForSeconds(.5f);
				DProjectManager.loadSceneName="level_" + levl;
				SceneManager.LoadScene(9);
			}
		}
	}
}
