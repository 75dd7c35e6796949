/*
 * Exposes three public calls that each fire one Animator trigger; the transparency transitions
 * themselves live in the Animator controller.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {

	public void StartTransparency () {
		gameObject.GetComponent<Animator>().SetTrigger("StartTransparency255");
	}

	public void StopTransparency(){
				Debug.Log ("Triggered");
				gameObject.GetComponent<Animator>().SetTrigger("StartTransparency0");
		}
	public void SetDefault(){
			gameObject.GetComponent<Animator>().SetTrigger("DefaultState");
	}

}
