/*
 * Moves an object back and forth toward random points. In destroyOby it removes the object with a
 * sound and a sprite swap and counts each removal in Level_5.i_germsCounter. That count starts
 * follow-up work in scenes 5 and 6.
 */
using UnityEngine;
using System.Collections;

public class Obj_RandMove : MonoBehaviour
{


	private float x;
	private float y;
	private float t;
	public float xG;
	public float xL;
	public float yL;
	public float yG;

	public Sprite mySprite;

	public float minTime;
	public float Maxtime;
	Transform[] germTransforms;

	

	void OnEnable()
	{
		StartCoroutine ("moveGameObjec");
		germTransforms = GameObject.Find ("Germs").GetComponentsInChildren<Transform> ();
	}

	void Update()
	{
	}

	IEnumerator moveGameObjec()
	{
		// Float Random.Range includes both ends; each pass picks a fresh target and duration, runs
		// a ping-pong tween for t seconds, then restarts itself.
		x = Random.Range (xG, xL);
		y = Random.Range (yG, yL);
		t = Random.Range(minTime,Maxtime);
		yield return new WaitForSeconds(.1f);
		iTween.MoveTo (gameObject, iTween.Hash ("x", x, "y", y, "time", t, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		yield return new WaitForSeconds (t);

		StartCoroutine ("moveGameObjec");
	}

	IEnumerator destroyOby()
	{
		MainPage.ClickSounds();
		Level_5.i_germsCounter ++;

		gameObject.GetComponent<AudioSource> ().Play ();
		// Turns off the collider for the 0.4 s before the object is destroyed.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		if (gameObject.GetComponent<iTween>()) {
			iTween.Stop(gameObject);
		}
		if (gameObject.GetComponent<Animator>()) {
			gameObject.GetComponent<Animator>().enabled = false;
		}
		
		yield return new WaitForSeconds (0.2f);
		
		if (mySprite != null)
			gameObject.GetComponent<SpriteRenderer> ().sprite = mySprite;
		yield return new WaitForSeconds (0.2f);
		
		Destroy (gameObject);


		// Destroy takes effect at the end of the frame, so these checks still run; the fifth
		// removal in scene 5 or the tenth in scene 6 starts that level's coroutine.
		if (Level_5.i_germsCounter == 5 && Application.loadedLevel == 5) 				//counter
		{
			GameObject.Find ("Level_5").GetComponent<Level_5> ().StartCoroutine ("LightWork");
		}

		if (Level_5.i_germsCounter == 10 && Application.loadedLevel == 6) 				//counter
		{
			GameObject.Find ("Level_6").GetComponent<Level_6> ().StartCoroutine ("myGermsWork");
		}
	}
}
