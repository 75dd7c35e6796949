/*
 * Enabling this object turns on every tk2dButton under myColorPop. selectColor stores mysprite in
 * the static spriteToChange for plassCollissionDedetor's "clr1" branch, turns the buttons off,
 * unlocks teeth colliders and dragging on myObj, then hides the popup.
 */
using UnityEngine;
using System.Collections;

public class stampValue : MonoBehaviour {
	public Sprite mysprite;
	public static Sprite spriteToChange;
	public GameObject myColorPop;
	public GameObject myObj;
	void OnEnable () {
		for(int i = 0;i < myColorPop.transform.childCount;i++)
		{
			myColorPop.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
		}
	}
	

	void Update () {
	
	}

	IEnumerator selectColor () {
		MainPage.ClickSounds();
		for(int i = 0;i < myColorPop.transform.childCount;i++) {
			myColorPop.transform.GetChild (i).gameObject.GetComponent<tk2dButton> ().enabled = false;
		}
		// This loop assumes "teeth" has at least 18 children; GetChild throws otherwise.
		for (int i = 0; i < 18; i++) {
			GameObject.Find ("teeth").transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = true;	
		}
		spriteToChange = mysprite;
		myObj.GetComponent<Obj_Movement>().enabled = true;
		yield return new WaitForSeconds (0.2f);
		myObj.AddComponent<plassDrag>();
		yield return new WaitForSeconds (0.1f);
		myObj.GetComponent<BoxCollider>().enabled = true;
		myColorPop.SetActive (false);
	}
}
