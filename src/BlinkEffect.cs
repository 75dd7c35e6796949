/*
 * Makes the sprite blink forever: it turns fully transparent, waits a random 0–1 s, turns opaque,
 * waits again, then starts the coroutine anew.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	float time;
	void Start () {
		StartCoroutine(blinkEffect());
	}
	void Update () {
	
	}

	IEnumerator blinkEffect(){
		GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		time =Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		time =Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		StartCoroutine(blinkEffect());
	}
}
