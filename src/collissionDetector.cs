/*
 * Handles trigger contacts for two tool interactions. While an object tagged splashes stays in the
 * trigger, its alpha drops by 0.04 on each call. At 0.3 or below the object is hidden, its
 * collider is disabled and a static counter on Level_5 rises; the third one removes spray's Drag
 * and starts Level_5's tool_4_working coroutine. When the pick touches dust, the dust is hidden
 * and parented to the tray, the picker closes and the tray slides in. Touching the tray then
 * reveals its children, opens the picker, counts one dust for Level_7 and slides the tray away.
 */
using UnityEngine;
using System.Collections;

public class collissionDetector : MonoBehaviour
{
	//detecting collision
	IEnumerator OnTriggerStay (Collider Other)
	{
		if (Other.gameObject.tag == "splashes") {
						Debug.Log ("stay");
						Debug.Log (Other.gameObject.name);
						// Example: from alpha 1, the 18th call gives about 0.28, the first value
						// at or below 0.3.
						Other.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, Other.gameObject.GetComponent<SpriteRenderer> ().color.a - 0.04f);
						if (Other.gameObject.GetComponent<SpriteRenderer> ().color.a <= 0.3f) {
								// Disabling the collider ends further trigger calls for this
								// splash, so each splash is counted only once.
								Other.gameObject.GetComponent<BoxCollider> ().enabled = false;
								Other.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
								++Level_5.i_splash;
								if (Level_5.i_splash == 3) {
										Destroy (GameObject.Find ("spray").GetComponent<Drag> ());
										GameObject.Find ("Level_5").GetComponent<Level_5> ().StartCoroutine ("tool_4_working");
								}
						}
						yield return new WaitForSeconds (0.2f);
				}
	}


	//detecting exit!
	IEnumerator OnTriggerExit (Collider Other)
	{
		if (Other.gameObject.tag == "splashes") {
						yield return new WaitForSeconds (0.1f);
						Debug.Log ("exit");
				}
	}

	//detecting Enter!
	IEnumerator OnTriggerEnter(Collider other)
	{
		// Both checks below run 0.1 s after contact, not at the moment of entry.
		yield return new WaitForSeconds (0.1f);
		if (other.gameObject.tag == "dust" && transform.name == "pick") {
						Debug.Log ("working");
						MainPage.painicSounds ();
						other.gameObject.transform.GetChild (0).gameObject.transform.position = new Vector3 (10, 10, 1);
						// Retagging stops the same dust from matching this branch again.
						other.gameObject.transform.tag = "Untagged";
						other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 26;
						other.gameObject.transform.localPosition = new Vector2 (Random.Range (-9.67f, -7.92f), Random.Range (-3.25f, -2.54f));
						other.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
						other.gameObject.transform.parent = GameObject.Find ("tray").transform;
						transform.parent.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Level_7").GetComponent<Level_7> ().pickerClose;
						GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = true;
						iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x", -2.92f, "time", 0.2f, "easetype", iTween.EaseType.linear));
						// All three dust colliders stay off while one piece is carried, so the
						// pick holds one at a time; the tray branch turns them back on.
						for (int i = 1; i <= 3; i++) {
								GameObject.Find ("dust" + i).GetComponent<BoxCollider> ().enabled = false;
						}
				}


			if (other.name =="tray" && transform.name=="pick") {
					
						MainPage.ClickSounds();
						MainPage.apriciationSounds();
					
			transform.parent.gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Level_7").GetComponent<Level_7>().pickeropen;
					other.gameObject.GetComponent<BoxCollider>().enabled = false;
					for(int i =0 ; i<other.gameObject.transform.childCount; i++)
					{
						// Shows every child, including the dust pieces hidden when they were
						// picked up.
						other.gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
					}
						Debug.Log ("working well");
						Level_7.myDust++;
				iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("x",-10f,"time",0.5f,"delay",0.2f, "easetype",iTween.EaseType.linear));
						for (int i = 1; i <= 3; i++) {
								GameObject.Find ("dust" + i).GetComponent<BoxCollider> ().enabled = true;
						}
				}


	}



}
