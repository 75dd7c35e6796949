/*
 * Runs a five-slide character carousel and the final character choice. The next and previous
 * handlers keep a 1-based slide counter, tween the current "CharN" object 9.6 units off-screen and
 * its neighbour to x 0 with iTween, and show or hide the arrow buttons at either end. selectChar
 * stores the chosen index in a static field, disables every button, and after half a second loads
 * the LevelSelection scene.
 */
using UnityEngine;
using System.Collections;
public class CharacterSelection : MonoBehaviour {

	public GameObject character;
	/// <summary>
	/// Static, so the value set in selectChar outlives the scene load; Start resets it to 0 each
	/// time this scene runs.
	/// </summary>
	public static int i_Char ;
	public GameObject[] myButtons;
	int _MomCount = 1;
	int _CharCount = 1;
	// Use this for initialization
	void Start () {

		i_Char = 0;
	}

  void Update () {
	}

	void LevelSelectionNext()
	{
		print ("NextClick" + _CharCount);
		if (_CharCount <5) {
			iTween.MoveTo(GameObject.Find("Char" + _CharCount),iTween.Hash("x",-9.6f,"Delay",0f,"time",0.3f, "easetype",iTween.EaseType.linear,  "loopType",iTween.LoopType.none, "oncomplete", "",  "oncompletetarget", gameObject ));
			iTween.MoveTo(GameObject.Find("Char" + (_CharCount+1)),iTween.Hash("x",0f,"Delay",0f,"time",0.3f, "easetype",iTween.EaseType.linear, "loopType",iTween.LoopType.none, "oncomplete", "",  "oncompletetarget", gameObject ));
			
		}
		_CharCount++;
		
		// Example: moving from slide 4 to 5 hides the next arrow, and any step that lands on slide
		// 2 or later shows the back arrow.
		if(_CharCount==5){
			GameObject.Find("next arrow").GetComponent<tk2dButton>().enabled  =false;
			GameObject.Find("next arrow").GetComponent<SpriteRenderer>().enabled  =false;
		}
		if(_CharCount>=2)
		{
			GameObject.Find("back arrow").GetComponent<tk2dButton>().enabled =true;
			GameObject.Find("back arrow").GetComponent<SpriteRenderer>().enabled  =true;
		}

	}
	void LevelSelectionPrev()
	{
		print ("PrevClick" + _CharCount);
		if (_CharCount > 1) {
			
			iTween.MoveTo(GameObject.Find("Char" + _CharCount),iTween.Hash("x",9.6f,"Delay",0f,"time",0.3f, "easetype",iTween.EaseType.linear,  "loopType",iTween.LoopType.none, "oncomplete", "",  "oncompletetarget", gameObject ));
			iTween.MoveTo(GameObject.Find("Char" + (_CharCount-1)),iTween.Hash("x",0f,"Delay",0f,"time",0.3f, "easetype",iTween.EaseType.linear, "loopType",iTween.LoopType.none, "oncomplete", "",  "oncompletetarget", gameObject ));
			
		}
		_CharCount--;
		// Mirrors the next handler: stepping back below the last slide shows the next arrow again,
		// and reaching slide 1 hides the back arrow.
		if(_CharCount>=2)
		{
			GameObject.Find("next arrow").GetComponent<tk2dButton>().enabled  =true;
			GameObject.Find("next arrow").GetComponent<SpriteRenderer>().enabled  =true;
		}
		if(_CharCount==1){
			GameObject.Find("back arrow").GetComponent<tk2dButton>().enabled  =false;
			GameObject.Find("back arrow").GetComponent<SpriteRenderer>().enabled  =false;
		}
	}

	IEnumerator selectChar(int ichar)
	{
		print ("in function");
		i_Char = ichar;
		// Buttons are disabled before the wait, so no second choice can be made during the
		// half-second delay.
		for (int i=0; i<myButtons.Length; i++) {
				myButtons[i].GetComponent<tk2dButton>().enabled = false;
		}
		yield return new WaitForSeconds (0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LevelSelection");
	}
}
