/*
 * Blinks the object forever once enabled, by toggling its SpriteRenderer or, when it has none, its
 * UI Image. A hidden renderer stays off 1–2 s before it shows, and a visible one stays on 0.4–0.6
 * s before it hides.
 */
using UnityEngine;
using System.Collections;

public class Eye_Blinking : MonoBehaviour {
	void OnEnable () {
		StartCoroutine (Eye_Blink());
	}
	public IEnumerator Eye_Blink() {
				while (true) {
			// The check runs on every pass, so the component toggled always follows what the
			// object has at that moment.
			if(gameObject.GetComponent<SpriteRenderer>() != null)
			{
					if (!gameObject.GetComponent<SpriteRenderer>().enabled) {
									yield return new WaitForSeconds (Random.Range (1.0f, 2.0f));
							gameObject.GetComponent<SpriteRenderer>().enabled = true;
					} else {
									yield return new WaitForSeconds (Random.Range (0.4f, 0.6f));
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
					}
			}
			else
			{
				if (!gameObject.GetComponent<UnityEngine.UI.Image>().enabled) {
					yield return new WaitForSeconds (Random.Range (1.0f, 2.0f));
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
				} else {
					yield return new WaitForSeconds (Random.Range (0.4f, 0.6f));
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				}
			}
				}
		}
}
