/*
 * Runs one scene's treatment as a timed chain of coroutines: the lamp is switched on, then
 * tools[1] to tools[4] are made draggable one after another, each only once the previous step has
 * finished. Start resets the static counters and flags, and after 1.3 s enables the lamp button.
 * Update polls shared state. When myDust reaches 3 it starts myPickerWorkEnd. While myTeethBool is
 * set it fills the current "part" image. fillTeeth advances my_teeth on each bottle tap, and after
 * the fourth fill teethCrakend clears the teeth and slides in "next".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Level_7 : MonoBehaviour
{
	public GameObject lalteen;
	public GameObject mouthDarkLayer;
	public GameObject transparet;
	public GameObject mask;
	public GameObject[] tools;
	public GameObject[] myobjects;
	public static int i_myClick;
	public static int iVal;
	public Vector3[] pickerPosition;
	public float[] pickerY;
	bool b_myTube;
	public Sprite pickeropen;
	public Sprite pickerClose;
	public Sprite crackFillBotleOpen;
	public Sprite crackFillBotleClose;
	/// <summary>
	/// Static, so it keeps its values across scene loads. Start clears only entries 1 to 4.
	/// </summary>
	public static bool[] areaCleaned = new bool[5];
	/// <summary>
	/// Update watches for exactly 3. It then bumps the value to 4, so myPickerWorkEnd starts once.
	/// </summary>
	public static int myDust;
	/// <summary>
	/// Counts crack-bottle taps made through fillTeeth, from 1 to 4. It selects which "part" image
	/// Update fills and which nozelSprite is shown.
	/// </summary>
	public static int my_teeth;
	public Sprite[] nozelSprite;
	public GameObject ind2;
	/// <summary>
	/// While true, Update adds 0.005 per frame to the fill of "part" + my_teeth. It is cleared once
	/// that fill reaches 1.
	/// </summary>
	public bool myTeethBool;
	/// <summary>
	/// Set by fillTeeth only on the fourth tap. When part 4 finishes filling, teethCrakend runs
	/// instead of the bottle being re-armed.
	/// </summary>
	public bool mybool1;
	public GameObject puzzelGrid,btnPzl;

	void Awake ()
	{
		// CharacterSelection.i_Char must be a valid child index of "characters", or GetChild
		// throws.
		GameObject.Find("characters").transform.GetChild(CharacterSelection.i_Char).gameObject.SetActive(true);		
	}


	IEnumerator Start ()
	{
		// These are reset here because static fields outlive the previous play of the scene.
		myTeethBool=mybool1=false;
		myDust = 0;
		areaCleaned [1] = areaCleaned [2] = areaCleaned [3] = areaCleaned [4] = false;
		i_myClick = 0;
		my_teeth = 0;
		iVal = 1;
		b_myTube = false;
		yield return new WaitForSeconds (1.3f);
		lalteen.GetComponent<tk2dButton> ().enabled=true;
		ind2.GetComponent<SpriteRenderer> ().enabled = true;
	}

	void Update ()
	{
		// Raising the value to 4 before starting the coroutine stops the next frame from starting
		// it again.
		if (myDust == 3) {
			myDust = 4;
			StartCoroutine ("myPickerWorkEnd");

		}
		if(myTeethBool)
		{			
			// The fill grows by a fixed amount per frame, so the speed depends on frame rate. From
			// 0 it takes 200 frames, about 3.3 s at 60 fps.
			GameObject.Find("part" + my_teeth).GetComponent<Image>().fillAmount +=0.005f;
			if(GameObject.Find("part" + my_teeth).GetComponent<Image>().fillAmount >=1)
			{
				GameObject.Find("eyeDrop").transform.localPosition=new Vector2(-0.01f,1.38f);
				myTeethBool=false;
				// The condition only holds after the fourth tap. For taps 1 to 3 the else branch
				// re-enables the bottle button for the next tap.
				if(mybool1 && my_teeth==4)
				{
					Debug.Log("done");
					mybool1=false;
					StartCoroutine("teethCrakend");
				}
				else
				{	
					GameObject.Find("crackBotle").GetComponent<tk2dButton>().enabled=true;
					GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
					GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
					GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=true;
				}
			}
		}
	}

	/// <summary>
	/// Disables the lamp's button and collider first so it cannot be triggered twice. It then
	/// lights the lamp, removes the dark layer, and hands over tools[1] with Obj_Movement and Drag.
	/// The collider is enabled last, so the tool can only be grabbed after the 0.2 s sound delay.
	/// </summary>
	IEnumerator  EnableLight()
	{
		ind2.GetComponent<SpriteRenderer>().enabled=false;
		ind2.transform.position=new Vector2(-1.39f,-3.59f);
		GameObject.Find("lightOn").GetComponent<AudioSource> ().Play ();
		MainPage.ClickSounds ();
		lalteen.GetComponent<tk2dButton>().enabled=false;
		lalteen.GetComponent<BoxCollider>().enabled=false;

		yield return new WaitForSeconds(0.5f);
		lalteen.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds(0.1f);
		mouthDarkLayer.SetActive (false);

		yield return new WaitForSeconds (0.2f);
		yield return new WaitForSeconds (1.2f);
		tools [1].GetComponent<Obj_Movement> ().enabled = true;
		tools [1].AddComponent<Drag> ();
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		tools [1].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find("ind2").GetComponent<SpriteRenderer>().enabled=true;
	}

	/// <summary>
	/// Finishes the first tool. It stops the tool's sound, plays reward effects and tweens the tool
	/// back to its saved oldPs over 1 s. Partway through it shows the tool's own sprite again and
	/// hides child 0. Then it unlocks tools[2] the same way.
	/// </summary>
	IEnumerator tool_1_Working ()
	{
		tools [1].GetComponent<AudioSource> ().Stop ();
		MainPage.apriciationSounds ();
		MainPage.ClickSounds ();
		MainPage.taskCompleteParticle ();
		MainPage.ParticleSound ();
		yield return new WaitForSeconds (0.1f);
		Debug.Log ("done");
		iTween.MoveTo (tools [1], iTween.Hash ("position", tools [1].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (0.7f);
		tools [1].GetComponent<SpriteRenderer> ().enabled = true;
		tools [1].transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		tools [2].GetComponent<Obj_Movement> ().enabled = true;
		// The check keeps a second Drag from being added if tools[2] already carries one.
		if (!tools [2].GetComponent<Drag> ()) {
			tools [2].AddComponent<Drag> ();
		}
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		ind2.transform.position=new Vector2(0.49f,-3.59f);
		ind2.GetComponent<SpriteRenderer>().enabled=true;
		tools [2].GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Started only from Update. It destroys Drag on tools[2] before the return tween, so the tool
	/// cannot be grabbed while it moves back. It then unlocks tools[3] and points the indicators at
	/// it.
	/// </summary>
	IEnumerator myPickerWorkEnd ()
	{

		Destroy (tools [2].GetComponent<Drag> ());
		yield return new WaitForSeconds (0.1f);
		Debug.Log ("done");
		iTween.MoveTo (tools [2], iTween.Hash ("position", tools [2].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (0.7f);
		tools [2].GetComponent<SpriteRenderer> ().enabled = true;
		tools [2].transform.GetChild (0).gameObject.SetActive (false);

		yield return new WaitForSeconds (0.5f);
		tools [3].GetComponent<Obj_Movement> ().enabled = true;
		if (!tools [3].GetComponent<Drag> ()) {
			tools [3].AddComponent<Drag> ();
		}
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		tools [3].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find("ind1").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("ind2").transform.position=new Vector2(1.08f,-1.72f);

		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// Hides the indicators and disables the injection button so the press runs once. The mask
	/// stays active for the whole 3 s animation. During that time the syringe sits at its pressed
	/// position while mid layer moves, liquid shrinks to zero and mediciene scales to half height,
	/// all linear over the same 3 s as the wait. After that the syringe is pulled back, returned,
	/// and tools[4] is unlocked.
	/// </summary>
	IEnumerator PushInjection ()
	{
		MainPage.ClickSounds ();
		GameObject.Find("ind1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("ind2").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("injection").GetComponent<tk2dButton>().enabled=false;
		tools [3].GetComponent<AudioSource> ().Play ();
		mask.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		MainPage.painicSounds ();
		iTween.MoveTo (tools [3], iTween.Hash ("x", 0.85f, "Y", 5.54f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		// These three tweens run in parallel. Their 3 s time matches the WaitForSeconds below, so
		// the mask turns off as they end.
		iTween.MoveTo (GameObject.Find ("mid layer"), iTween.Hash ("x", 0f, "y", -0.61f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("liquid"), iTween.Hash ("Scale", new Vector3 (0f, 0f, 0f), "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("mediciene"), iTween.Hash ("Scale", new Vector3 (1f, 0.5f, 1f), "time", 3f, "easetype", iTween.EaseType.linear));
		MainPage.painicSounds();
		yield return new WaitForSeconds (3f);
		MainPage.painicSounds ();
		mask.SetActive (false);
		iTween.MoveTo (tools [3], iTween.Hash ("x", 1.05f, "Y", 5.71f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		Debug.Log ("Particle");
		tools [3].GetComponent<AudioSource> ().Stop ();
		MainPage.ClickSounds ();
		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();
		yield return new WaitForSeconds (0.6f);
		iTween.MoveTo (tools [3], iTween.Hash ("position", tools [3].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (0.7f);
		tools [3].GetComponent<SpriteRenderer> ().enabled = true;
		tools [3].transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		tools [4].GetComponent<Obj_Movement> ().enabled = true;
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		// The crack bottle is dragged in like the other tools; its drop turns on its tk2dButton.
		tools [4].AddComponent<Drag> ();
		tools [4].GetComponent<BoxCollider> ().enabled = true;

	}

	/// <summary>
	/// Handles one bottle tap. It drops the dropper to local y -0.21 over 1 s, increments my_teeth
	/// and disables the bottle button; Update re-enables it when the fill completes. Example: the
	/// second tap sets my_teeth to 2, Update fills "part2", and the nozzle shows nozelSprite[2].
	/// The fourth tap sets my_teeth to 4 and mybool1, so part 4's fill ends the task.
	/// </summary>
	IEnumerator fillTeeth ()
	{
		GameObject.Find ("eyeDrop").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;
		MainPage.ClickSounds ();
		iTween.MoveTo (GameObject.Find ("eyeDrop"), iTween.Hash ("y", -0.21f, "Time", 1f, "islocal", true, "Easetype", iTween.EaseType.linear));

		tools [4].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.1f);
		// This is incremented before myTeethBool is raised, so the first tap fills "part1", not
		// "part0".
		my_teeth++;
		GameObject.Find ("crackBotle").GetComponent<tk2dButton> ().enabled = false;
	
			if (my_teeth < 4) {
				myTeethBool=true;
				// Indexed 1 to 3 here, so nozelSprite needs at least 4 entries.
				GameObject.Find ("nozel").GetComponent<SpriteRenderer>().sprite = nozelSprite [my_teeth];
			yield return new WaitForSeconds (0.7f);
			GameObject.Find("eyeDrop").GetComponent<SpriteRenderer>().enabled=false;
	
		} else {
			mybool1=true;
			myTeethBool=true;
			Debug.Log("done");
			yield return new WaitForSeconds (0.7f);
			GameObject.Find("eyeDrop").GetComponent<SpriteRenderer>().enabled=false;
		}
	}

	/// <summary>
	/// Disabling the collider stops the grid from being opened again.
	/// </summary>
	void PuzzelOnClicked(){

		puzzelGrid.SetActive (true);
		btnPzl.GetComponent<BoxCollider>().enabled = false;
	
	}

	/// <summary>
	/// Update clears myTeethBool before starting this coroutine, so the deactivated parts are no
	/// longer looked up. GameObject.Find does not see inactive objects. It then shrinks the grid,
	/// returns tools[4] and slides "next" in.
	/// </summary>
	IEnumerator teethCrakend(){
		GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;

		for (int i = 1; i <= 4; i++) {
			GameObject.Find ("part" + i).SetActive (false);
		}
		GameObject.Find ("grid").transform.GetChild (0).gameObject.SetActive (true);
		GameObject.Find ("cracked teeth").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (GameObject.Find ("grid"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("grid1").GetComponent<SpriteRenderer> ().enabled = false;
		iTween.MoveTo (tools [4], iTween.Hash ("position", tools [4].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (1f);
		tools [4].GetComponent<SpriteRenderer> ().enabled = true;
		tools [4].transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();
		MainPage.apriciationSounds ();
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.86f, "time", 1f, "easetype", iTween.EaseType.linear));
		Debug.Log ("next");
		MainPage.SceneCompleteParticle();
	}
}
