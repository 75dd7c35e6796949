/*
 * Drives one level's treatment sequence as a chain of timed coroutines, where each step unlocks
 * the next tool by enabling its movement, drag, collider or button and showing a hint indicator.
 * Progress is shared through the static counters i_myClick and iVal, which both the picker and
 * tube steps advance. The order is light, then picker (four taps), then tube (two taps), then a
 * fade in Update, then tools[3], the grid popup, tools[4] and the "next" button. Every step finds
 * scene objects by name, so those names must exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class Level_6 : MonoBehaviour {
	/// <summary>
	/// lalteen starts the sequence, mouthDarkLayer is hidden once it is used, germs is activated by
	/// the popup, and ind2 is its hint sprite.
	/// </summary>
	public GameObject lalteen, mouthDarkLayer, germs, ind2;
	/// <summary>
	/// tools is indexed 1 to 4 in step order, so element 0 is not touched here.
	/// </summary>
	public GameObject[] tools, myobjects;
	/// <summary>
	/// Static, so the values outlive a scene reload; Start resets both. i_myClick counts taps in
	/// the current tool step, and iVal picks which tool and "ind2 (n)" indicator tool_1_working
	/// enables.
	/// </summary>
	public static int i_myClick, iVal;
	/// <summary>
	/// Indexed by i_myClick + 1 while the picker is in progress, so both arrays need at least five
	/// entries.
	/// </summary>
	public Vector3[] pickerPosition, indPos;
	/// <summary>
	/// Indexed by i_myClick from 1 to 4, once per picker tap.
	/// </summary>
	public float[] pickerY;
	/// <summary>
	/// b_myTube is set when the second gel is applied and gates the per-frame fade in Update.
	/// </summary>
	bool b_myTube, myGermsBool;


	void Awake(){
		// Shows only the child of "characters" whose index matches the chosen character.
		GameObject.Find ("characters").transform.GetChild (CharacterSelection.i_Char).gameObject.SetActive (true);
	}

	IEnumerator Start(){
		// These resets are needed because the statics keep their values from an earlier run of the
		// level.
		i_myClick = 0;
		iVal = 1;
		b_myTube = false;
		myGermsBool = true;
		Level_5.i_germsCounter = 0;
		// The first tool stays locked for this delay before its button and hint turn on.
		yield return new WaitForSeconds (1.3f);
		lalteen.GetComponent<tk2dButton> ().enabled = true ;
		ind2.GetComponent<SpriteRenderer> ().enabled = true ;
   
		
	}


	void Update(){
		// Lowers alpha by 0.004 per frame, so a fade from 1 takes 250 frames and runs faster at
		// higher frame rates. RGB is forced to white on every frame.
		if (b_myTube == true) {
			GameObject.Find ("swelling1").GetComponent<SpriteRenderer> ().color = new Color(1f ,1f ,1f , GameObject.Find ("swelling1").GetComponent<SpriteRenderer> ().color.a-0.004f);
			GameObject.Find ("swelling2").GetComponent<SpriteRenderer> ().color = new Color(1f ,1f ,1f , GameObject.Find ("swelling2").GetComponent<SpriteRenderer> ().color.a-0.004f);
			GameObject.Find ("gel1").GetComponent<SpriteRenderer> ().color = new Color(1f ,1f ,1f , GameObject.Find ("gel1").GetComponent<SpriteRenderer> ().color.a-0.004f);
			GameObject.Find ("gel2").GetComponent<SpriteRenderer> ().color = new Color(1f ,1f ,1f , GameObject.Find ("gel2").GetComponent<SpriteRenderer> ().color.a-0.004f);
			// Completion is checked only on gel1 and swelling2. Clearing the flag before starting
			// the coroutine makes tubeWorkEnd run once.
			if (GameObject.Find ("gel1").GetComponent<SpriteRenderer> ().color.a <= 0f) {
				if (GameObject.Find ("swelling2").GetComponent<SpriteRenderer> ().color.a<=0f) {
					b_myTube = false;
					StartCoroutine("tubeWorkEnd");

				}
			}
		}
   
	}
	IEnumerator EnableLight(){
		ind2.GetComponent<SpriteRenderer> ().enabled = false ;
		ind2.transform.position=new Vector2(1.16f ,-2.34f );
		GameObject.Find ("lightOn").GetComponent<AudioSource> ().Play ();
		MainPage.ClickSounds ();
		// The button and collider are both switched off so the light cannot be triggered a second
		// time.
		lalteen.GetComponent<tk2dButton> ().enabled = false;
         
		lalteen.GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (0.5f);
		lalteen.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
		mouthDarkLayer.SetActive (false);
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(1.2f);
		tools[1].GetComponent<Obj_Movement> ().enabled = true;
		// The tool becomes draggable here, but its collider is only enabled 0.2 seconds later.
		tools[1].AddComponent<Drag>();



		MainPage.moveSounds ();
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds(0.2f);
		tools[1].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = true ;


	}

	IEnumerator tool_1_working(){
		GameObject.Find ("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = false ;
		GameObject.Find ("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = false ;
		GameObject.Find ("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = false ;
		GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = false ;

		MainPage.taskCompleteParticle ();
		MainPage.ParticleSound ();
		yield return new WaitForSeconds (0.3f);
		// tools[iVal] gets its button enabled, so iVal must already match the stage: 1 after the
		// light, 2 after the picker.
		tools [iVal].GetComponent<tk2dButton> ().enabled = true;  
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
		// The indicator name is built from iVal; for example, iVal 2 gives "ind2 (2)".
		GameObject.Find ("ind2 ("+iVal+")").GetComponent<SpriteRenderer> ().enabled =true;
		if (iVal == 2) {
			GameObject.Find ("ind2 (2)").transform.position = new Vector2 (1.46f, -1.87f);
		}
		
	}
	IEnumerator tabPickerTool(){
		GameObject.Find ("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = false;
		MainPage.ClickSounds ();
		// The button is disabled for the whole animation so that repeated taps cannot raise
		// i_myClick twice. On the fourth tap the counter is reset to 0, so the limit of 5 is never
		// reached.
		if (i_myClick < 5) {	
			tools [1].GetComponent<tk2dButton> ().enabled = false;
			i_myClick++;
			MainPage.painicSounds ();
			tools [1].GetComponent<AudioSource> ().Play ();
			// Loops the tool vertically to pickerY[i_myClick] as a working motion until the next
			// MoveTo replaces it.
			iTween.MoveTo (tools [1], iTween.Hash ("y", pickerY [i_myClick], "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear ,"looptype" , iTween.LoopType.loop));
			yield return new WaitForSeconds (2.0f);
			MainPage.apriciationSounds ();
			// Sends the matching "dirtyN" object down to y -10; the first tap removes dirty1.
			iTween.MoveTo (GameObject.Find ("dirty" +  i_myClick), iTween.Hash ("y", - 10f , "time", 1f, "Easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			// Tap four ends the picker stage. It resets i_myClick for the tube step and sets iVal
			// to 2 for the second tool.
			if (i_myClick == 4) {
				Debug.Log ("next");
				MainPage.taskCompleteParticle ();
				MainPage.ParticleSound ();
				i_myClick = 0;
				iVal = 2;
				yield return new WaitForSeconds (0.5f);
				iTween.MoveTo (tools [1], iTween.Hash ("position", tools [1].GetComponent <dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
				yield return new WaitForSeconds (0.7f);
				tools [1].GetComponent <SpriteRenderer> ().enabled = true;
				tools [1].transform.GetChild (0).gameObject.SetActive (false);
				yield return new WaitForSeconds (0.5f);
				tools [2].GetComponent<Obj_Movement> ().enabled = true;
				tools [2].AddComponent <Drag> ();
				MainPage.moveSounds ();
				GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();

				yield return new WaitForSeconds (0.2f);
				tools[2].GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = true ;
			} else {
				// After tap 1 the tool moves to pickerPosition[2], after tap 3 to
				// pickerPosition[4].
				iTween.MoveTo (tools [1], iTween.Hash ("position", pickerPosition [i_myClick + 1], "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("ind2 (1)").transform.position  = indPos[i_myClick + 1];
				yield return new WaitForSeconds (1f);
				tools [1].GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();

			}
		}
	}


	IEnumerator tabTube(){
		GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = false;
		Debug.Log (i_myClick);
		MainPage.ClickSounds ();
		// The count starts from 0 because the picker stage reset it. Tap 1 fills gel1 and tap 2
		// fills gel2.
		if (i_myClick < 3) {	

			tools [2].GetComponent<tk2dButton> ().enabled = false;
			i_myClick++;

			tools [2].GetComponent<AudioSource> ().Play ();
			// Squeezes the tube's child sprite, then restores it after one second.
			iTween.ScaleTo (tools [2].transform.GetChild (0).gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 1.1f ,1.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (GameObject.Find ("gel" +  i_myClick), iTween.Hash ("scale", new Vector3(1.0f , 1.0f ,1.0f), "time", 1f, "Easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1.0f);
			iTween.ScaleTo (tools [2].transform.GetChild (0).gameObject, iTween.Hash ("scale", new Vector3 (1.0f, 1.0f ,1.0f), "time", 0.1f, "easetype", iTween.EaseType.linear));
			if (i_myClick == 2) {
				MainPage.ParticleSound ();
				MainPage.taskCompleteParticle ();
				Debug.Log ("next");
				yield return new WaitForSeconds (0.5f);
				// Starts the alpha fade in Update, which calls tubeWorkEnd when it finishes.
				b_myTube = true;
				iTween.MoveTo (tools [2], iTween.Hash ("position", tools [2].GetComponent <dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
				yield return new WaitForSeconds (0.7f);
				tools [2].GetComponent <SpriteRenderer> ().enabled = true;
				tools [2].transform.GetChild (0).gameObject.SetActive (false);
			} else {
				// After the first tap the tube always moves to this fixed position for the second
				// gel.
				iTween.MoveTo (tools [2], iTween.Hash ("position", new Vector3 (-2.42f, 2.663f , 1.0f), "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (1f);
				tools [2].GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("ind2 (2)").transform.position  = new Vector2 (-1.44f , -2.28f);
				GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
			}
		}
	}

	IEnumerator tubeWorkEnd(){
		// Unlocks tools[3]; its button leads on to the grid popup.
		tools [3].GetComponent<Obj_Movement> ().enabled = true;
		yield return new WaitForSeconds (0.2f);
		tools [3].GetComponent<tk2dButton> ().enabled = true;
		tools [3].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();


	}


	IEnumerator enablePopup(){
		// Disabled first so the popup cannot be opened twice.
		tools [3].GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (GameObject.Find ("grid"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.7f);
		// germs is activated only once the grid has finished scaling up.
		germs.SetActive (true);
	}
	IEnumerator myGermsWork(){
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("grid"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (0.2f);
		// Stops any tween still running on tools[3] before the next tool takes over.
		iTween.Stop (tools [3]);
		tools [4].GetComponent<Obj_Movement> ().enabled = true;
		// Drag and the collider go on the first child of tools[4], not on the tool itself.
		tools [4].transform.GetChild(0).gameObject.AddComponent <Drag> ();
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();

		MainPage.moveSounds ();
		yield return new WaitForSeconds (0.1f);
		tools [4].transform.GetChild (0).gameObject.GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = true ;
	}

	IEnumerator tool_4_working(){
		// Halts the tool's tweens and the tissue sound before the end sequence plays.
		iTween.Stop (tools [4]);
		GameObject.Find ("tissue").GetComponent <AudioSource> ().Stop ();
		Debug.Log ("particle");
		MainPage.taskCompleteParticle ();
		MainPage.ParticleSound ();
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (GameObject.Find ("tissue"), iTween.Hash ("position", new Vector3 (0.22f, 1f, 1f), "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (0.7f);
		GameObject.Find ("tissue").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		MainPage.ParticleSound ();
		Debug.Log ("next");
		MainPage.SceneCompleteParticle ();
		// Slides the "next" object to x 2.86 to finish the level.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.86f , "time", 1.0f, "easetype", iTween.EaseType.linear));

	}




}
