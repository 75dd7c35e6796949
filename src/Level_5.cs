/*
 * Drives a light-and-cleaning sequence for the selected character. Start resets the shared static
 * flags and counters and enables the lamp button. EnableLight turns the lamp on, removes the dark
 * layer over the mouth, shows the germs and drops a popup, and LightWork lifts the popup and arms
 * tool 1. Each tool_N_working coroutine stops its tool's sound and effect, plays completion
 * particles, returns the tool to its dragValuesContainer.oldPs, and arms tool N+1 with
 * Obj_Movement, Drag and, after a delay, its BoxCollider. Tool 4 ends by shrinking "grid" and
 * sliding the "next" object in.
 */
using UnityEngine;
using System.Collections;

public class Level_5 : MonoBehaviour {
	
	public GameObject lalteen;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start sets it back to 0.
	/// </summary>
	public static int i_germs;
	public GameObject germs;
	public GameObject mouthDarkLayer;
	public GameObject[] tools;
	public GameObject[] myobjects;
	
	/// <summary>
	/// Static flags for the four brush racks; Start sets every b_ flag true and every b1_ flag
	/// false.
	/// </summary>
	public static bool b_brushRack1, b_brushRack2, b_brushRack3, b_brushRack4;
    public static bool b1_brushRack1, b1_brushRack2, b1_brushRack3, b1_brushRack4;
	public static int i_splash;
	private bool myGermsBool;
	public Vector3[] indicatorInitiVal;
	public Vector3[] indicatorDesVal;
	public GameObject ind1;
	public GameObject ind2;
	public static int i_germsCounter;


	void Awake()
	{
		GameObject.Find ("characters").transform.GetChild (CharacterSelection.i_Char).gameObject.SetActive (true);
	}
	
	IEnumerator Start ()
	{
		// Static fields outlive the scene, so the shared counters and flags are reset here before
		// the lamp can be pressed.
		i_splash = 0;
		b_brushRack4 = b_brushRack3 = b_brushRack2 = b_brushRack1 = true;
		b1_brushRack4 = b1_brushRack3 = b1_brushRack2 = b1_brushRack1 = false;
		i_germs = 0;
		i_germsCounter = 0;
		myGermsBool = true;
		
		yield return new WaitForSeconds (1.3f);
		// The lamp button becomes usable 1.3 s after start, together with the ind2 hint.
		lalteen.GetComponent<tk2dButton> ().enabled = true;
		((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = true;
	}
	/// <summary>
	/// Puts arrow1 to arrow4 at fixed world positions; each Vector2 converts to a Vector3 with z =
	/// 0.
	/// </summary>
	public void myArrowIndPos()
	{
		GameObject.Find ("arrow1").transform.position = new Vector2 (-1.24f, 0.28f);
		GameObject.Find ("arrow2").transform.position = new Vector2 (1.13f, 0.28f);
		GameObject.Find ("arrow3").transform.position = new Vector2 (-1.7f, -2f);
		GameObject.Find ("arrow4").transform.position = new Vector2 (1.34f, -2.01f);
	}

	void Update ()
	{
	}
	
	/// <summary>
	/// Hides the hint and turns off the lamp's button and collider first. After 0.5 s it shows the
	/// sprite on the lamp's first child, then removes the dark layer and shows the germs.
	/// </summary>
	IEnumerator EnableLight()
	{
		((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = false;
		GameObject.Find ("lightOn").GetComponent<AudioSource> ().Play ();
		MainPage.ClickSounds ();
		lalteen.GetComponent<tk2dButton> ().enabled = false;
		lalteen.GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		lalteen.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		
		yield return new WaitForSeconds (0.1f);
		mouthDarkLayer.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		
		
		germs.SetActive (true);
		
		GameObject.Find ("GermsSound").GetComponent<AudioSource> ().Play ();
		
		// The popup eases down to y = 3.35; LightWork moves it back up to y = 10 in the same way.
		iTween.MoveTo (GameObject.Find ("popup"), iTween.Hash ("y", 3.35f, "Time", 1f, "Easetype", iTween.EaseType.easeInBack));
	}
	IEnumerator LightWork()
	{
		GameObject.Find ("lightOn").GetComponent<AudioSource> ().Play ();
		
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("popup"), iTween.Hash ("y", 10f, "Time", 1f, "Easetype", iTween.EaseType.easeInBack));
		yield return new WaitForSeconds (0.7f);
		
		// Tool 1 gets Obj_Movement and Drag first, and its collider and "ind1 (1)" hint only after
		// a further 0.1 s.
		tools [1].GetComponent<Obj_Movement> ().enabled = true;
		tools [1].AddComponent<Drag> ();
		
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
		yield return new WaitForSeconds(0.1f);
		tools [1].GetComponent<BoxCollider> ().enabled = true;
		((SpriteRenderer)GameObject.Find ("ind1 (1)").GetComponent ("SpriteRenderer")).enabled = true;
	}
	
	
	//tool 1 working
	IEnumerator tool_1_working ()
	{
		((SpriteRenderer)GameObject.Find ("ind1 (1)").GetComponent ("SpriteRenderer")).enabled = false;
		((SpriteRenderer)GameObject.Find ("ind2 (1)").GetComponent ("SpriteRenderer")).enabled = false;
						
		yield return new WaitForSeconds (0.2f);
		// The particle system sits on the first child of the tool's first child.
		tools [1].transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
						// "water in mouth" grows to full scale over 4 s while the particles play.
						// Tool 2 later shrinks it to zero over 3 s, so the two stages fill and
						// then empty it.
						iTween.ScaleTo (GameObject.Find ("water in mouth"), iTween.Hash ("Scale", new Vector3 (1f, 1f, 1f), "time", 4f, "easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (4f);

		tools [1].GetComponent<AudioSource> ().Stop ();

			MainPage.ParticleSound ();
			MainPage.taskCompleteParticle ();
			tools [1].transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
			yield return new WaitForSeconds(0.5f);
		MainPage.apriciationSounds ();
						iTween.MoveTo (tools [1], iTween.Hash ("position", tools [1].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		
						yield return new WaitForSeconds (0.7f);
		
						tools [1].GetComponent<SpriteRenderer> ().enabled = true;
						tools [1].transform.GetChild (0).gameObject.SetActive(false);
						yield return new WaitForSeconds (0.5f);
		
						tools [2].GetComponent<Obj_Movement> ().enabled = true;
						tools [2].AddComponent<Drag> ();
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
						yield return new WaitForSeconds(0.2f);

						tools [2].GetComponent<BoxCollider> ().enabled = true;
		((SpriteRenderer)GameObject.Find ("ind1 (2)").GetComponent ("SpriteRenderer")).enabled = true;
	}

	IEnumerator tool_2_working ()
	{
		((SpriteRenderer)GameObject.Find ("ind1 (2)").GetComponent ("SpriteRenderer")).enabled = false;
		((SpriteRenderer)GameObject.Find ("ind2 (2)").GetComponent ("SpriteRenderer")).enabled = false;
						
						yield return new WaitForSeconds (0.2f);
		// The grandchild's Animator is enabled for the 3 s of shrinking and then disabled again,
		// so its animation runs only during this stage.
		tools [2].transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animator> ().enabled = true;
						iTween.ScaleTo (GameObject.Find ("water in mouth"), iTween.Hash ("Scale", new Vector3 (0f, 0f, 1f), "time", 3f, "easetype", iTween.EaseType.linear));
						yield return new WaitForSeconds (3f);
		tools [2].transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animator> ().enabled = false;
						tools [2].GetComponent<AudioSource> ().Stop ();

		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();
		yield return new WaitForSeconds(0.5f);
		MainPage.apriciationSounds ();
						iTween.MoveTo (tools [2], iTween.Hash ("position", tools [2].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
						yield return new WaitForSeconds (0.7f);
		
						tools [2].GetComponent<SpriteRenderer> ().enabled = true;
						tools [2].transform.GetChild (0).gameObject.SetActive(false);
						yield return new WaitForSeconds (0.5f);
		
						tools [3].GetComponent<Obj_Movement> ().enabled = true;
			// Drag is added only if tool 3 has none, so a repeated hand-off does not attach a
			// second Drag component.
			if (!tools [3].GetComponent<Drag> ()) {
				tools [3].AddComponent<Drag> ();
			}
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
						yield return new WaitForSeconds(0.2f);

						tools [3].GetComponent<BoxCollider> ().enabled = true;
		((SpriteRenderer)GameObject.Find ("ind1").GetComponent ("SpriteRenderer")).enabled = true;
					}

	IEnumerator tool_3_working ()
	{	
		// Tool 3 has no timed effect here. It stops the sound and celebrates at once, calling
		// apriciationSounds here and again as the tool heads back.
		tools [3].GetComponent<AudioSource> ().Stop ();
		MainPage.ParticleSound ();
		MainPage.apriciationSounds ();
		MainPage.taskCompleteParticle ();
		
						yield return new WaitForSeconds (0.2f);
						iTween.MoveTo (tools [3], iTween.Hash ("position", tools [3].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		MainPage.apriciationSounds ();
						yield return new WaitForSeconds (0.7f);
		
						tools [3].GetComponent<SpriteRenderer> ().enabled = true;
						tools [3].transform.GetChild (0).gameObject.SetActive(false);
		yield return new WaitForSeconds (0.5f);
		
						tools [4].GetComponent<Obj_Movement> ().enabled = true;
			if (!tools [4].GetComponent<Drag> ()) {
				tools [4].AddComponent<Drag> ();
			}
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
		yield return new WaitForSeconds(0.2f);

						tools [4].GetComponent<BoxCollider> ().enabled = true;
		((SpriteRenderer)GameObject.Find ("ind1").GetComponent ("SpriteRenderer")).enabled = true;
		// Moves the shared "ind1" hint to a fixed position; the two-argument Vector3 gives z = 0.
		GameObject.Find ("ind1").transform.position = new Vector3(2.81f,-3.8f);
					}

	IEnumerator tool_4_working ()
	{
		tools [4].GetComponent<AudioSource> ().Stop ();
		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();

						yield return new WaitForSeconds(0.2f);
		MainPage.apriciationSounds ();
						tools [4].transform.GetChild (0).gameObject.SetActive (false);
		// "grid" shrinks to zero over 1 s alongside the tool's return. The "next" object slides in
		// once the 1 s wait covering both tweens ends.
		iTween.ScaleTo (GameObject.Find ("grid"), iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 1f, "easetype", iTween.EaseType.linear));
						iTween.MoveTo (tools [4], iTween.Hash ("position", tools [4].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
						yield return new WaitForSeconds(1f);
		
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.86f, "time", 1f, "easetype", iTween.EaseType.linear));
		Debug.Log ("next");
		MainPage.SceneCompleteParticle ();
	}
	/// <summary>
	/// Logs va, places ind1 and ind2 at the va entries of indicatorInitiVal and indicatorDesVal,
	/// shows ind1, and loops it toward the destination every 0.5 s.
	/// </summary>
	private void moveIndicator(int va)
	{
		Debug.Log (va);
		ind1.transform.position = indicatorInitiVal[va];
		ind2.transform.position = indicatorDesVal[va];
		((SpriteRenderer)ind1.GetComponent ("SpriteRenderer")).enabled = true;
		iTween.MoveTo (ind1, iTween.Hash ("position", indicatorDesVal[va], "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
}
