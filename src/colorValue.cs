/*
 * Lets a color button apply its color to a tool. Enabling re-enables every button in the popup.
 * selectColor disables them, enables the first 18 teeth colliders, and stores the color in a
 * static field and as the particle start color. It then turns on the tool's movement, adds
 * plassDrag after 0.2 s, enables the tool's collider 0.1 s later and hides the popup.
 */
using UnityEngine;
using System.Collections;

public class colorValue : MonoBehaviour {
	
	public Color mycolr;
	public static Color colorToChange;
	public GameObject myColorPop;
	public GameObject myObj;
	public ParticleSystem myParticle;
	void OnEnable () {
		for (int i=0; i < myColorPop.transform.childCount; i++) {
						myColorPop.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled =true;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator selectColor()
	{
		MainPage.ClickSounds ();
		for (int i=0; i < myColorPop.transform.childCount; i++) {
			myColorPop.transform.GetChild (i).gameObject.GetComponent<tk2dButton> ().enabled = false;
				}
		for (int i =0; i<18 ; i++) {
			GameObject.Find("teeth").transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled =true;
		}
		colorToChange = mycolr;
		myParticle.startColor = mycolr;
		myObj.GetComponent<Obj_Movement> ().enabled =true;
		yield return new WaitForSeconds (0.2f);
		myObj.AddComponent<plassDrag>();
		yield return new WaitForSeconds (0.1f);
		myObj.GetComponent<BoxCollider>().enabled = true;
		myColorPop.SetActive (false);
	}

}
