/*
 * Loops forever, switching the sprite to the second array entry and back to the first with equal
 * waits of onOffAfterTime, and plays an attached AudioSource after each switch back. It targets
 * the SpriteRenderer, or the UI Image when there is no SpriteRenderer, so the array needs at least
 * two sprites.
 */
using UnityEngine;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour {

	public Sprite[] spritesToToggle;
	
	public bool onOffRandomly;
	
	[Range(0, 5)]
	public float onOffAfterTime = 1;
	
	public float minRange = 1;
	public float maxRange = 3;

	void OnEnable () {

		if(onOffRandomly)
		{
			// The random delay is drawn once per enable, for example between 1 and 3 s, and then
			// stays fixed for the whole loop.
			onOffAfterTime = Random.Range (minRange , maxRange);
		}
		StartCoroutine (Toggle());
	}
	
	public IEnumerator Toggle() {
		while(true)
		{
			yield return new WaitForSeconds(onOffAfterTime);
			if(gameObject.GetComponent<SpriteRenderer>() == null)
			{
				gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[1];
				yield return new WaitForSeconds (onOffAfterTime);
				gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[0];

				if(gameObject.GetComponent<AudioSource>() != null)
				{
					gameObject.GetComponent<AudioSource>().Play();
				}
			}


			else
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
				yield return new WaitForSeconds (onOffAfterTime);
				gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
				
				if(gameObject.GetComponent<AudioSource>() != null)
				{
					gameObject.GetComponent<AudioSource>().Play();
				}
			}
		}
	
	}
}
