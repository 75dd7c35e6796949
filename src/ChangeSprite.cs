/*
 * Sets the object's sprite either to one fixed sprite or to the next entry of an array, advancing
 * an index on each call.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour {

	public Sprite sp;
	public Sprite[] setOfSprites;


	int current=0;
		void Start () {
	
	}

	// just click first time so start
	public void Change()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = sp;
	}
	public void ChangeNextSprite()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = setOfSprites[current];
		current = current+1;
	}
}
