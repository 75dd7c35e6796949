/*
 * Fades a UI Image from opaque to clear by 0.005 alpha per frame, about 200 frames, then
 * deactivates the object; each enable starts again from full opacity.
 */
using UnityEngine;

public class fadingEffect : MonoBehaviour {
	bool b_start;
	// Use this for initialization
	void OnEnable () {
		b_start = true;
		gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
	}

	void Update () {
		if (b_start) {
			gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,gameObject.GetComponent<UnityEngine.UI.Image>().color.a - 0.005f);
			if(gameObject.GetComponent<UnityEngine.UI.Image>().color.a <= 0)
			{
					b_start = false;
					gameObject.SetActive(false);
			}

					}
	}
}
