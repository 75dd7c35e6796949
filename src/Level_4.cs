/*
 * Runs a four-step tool sequence on the selected character. Each tool_N_working coroutine plays
 * its tool's effect, tweens tool N back to its dragValuesContainer.oldPs, and then arms tool N+1
 * by enabling its Obj_Movement, adding a Drag component, pointing the indicator at it and, after a
 * short delay, enabling its BoxCollider. Tool 4 works differently: it enables the push button, and
 * pumpButton counts presses and turns the needle down in 40-degree steps. On the third press it
 * finishes the scene and slides the "next" object in. The tools, myobjects and myToolSound arrays
 * are read at indices 1 to 4, so each needs at least five entries.
 */
using UnityEngine;
using System.Collections;

public class Level_4 : MonoBehaviour {
	
	public GameObject[] tools;
	public GameObject[] myobjects;
	public AudioSource[] myToolSound;
	public GameObject text1;
	public GameObject text2;
	public GameObject push;
	public GameObject needle;
	/// <summary>
	/// Number of pump presses handled by pumpButton; reset to 0 in Start.
	/// </summary>
	private int counter;
	/// <summary>
	/// Target local z rotation for the needle. It starts at 160 and drops by 40 per press, so
	/// presses 1 to 3 give 120, 80 and 40.
	/// </summary>
	private int z_val;
	public static string CustomText;
	
	/// <summary>
	/// Start positions for ind1, indexed by stage number in moveIndicator; ind1 loops from here to
	/// the matching indicatorDesVal entry.
	/// </summary>
	public Vector3[] indicatorInitiVal;
	public Vector3[] indicatorDesVal;
	public GameObject ind1;
	public GameObject ind2;
	
	void Awake()
	{
		// Activates the child of "characters" at index CharacterSelection.i_Char, so that value
		// must be a valid child index. Awake runs before Start, so the character is visible before
		// the first tool is armed.
		GameObject.Find ("characters").transform.GetChild (CharacterSelection.i_Char).gameObject.SetActive (true);
				}
	
	/// <summary>
	/// Arms only tool 1. Drag is attached first, the indicator shown after 0.2 s, and the collider
	/// turned on last.
	/// </summary>
	IEnumerator Start() {
		counter = 0;
		z_val = 160;

		tools [1].AddComponent<Drag> ();
		yield return new WaitForSeconds(0.2f);
		moveIndicator(1);
		tools [1].GetComponent<BoxCollider> ().enabled = true;
		}
	
	void Update() {}

	#region Tool 1 Working
	IEnumerator tool_1_working ()
	{
		// Swaps the lip sprite to "CheckUp/lip " plus the character index while the tool sound
		// plays; the later load of "CheckUp/lip 1" plus the index puts the other sprite back. For
		// index 2 the two paths are "CheckUp/lip 2" and "CheckUp/lip 12".
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip " + CharacterSelection.i_Char);
						myToolSound [1].Play ();
						yield return new WaitForSeconds (3f);
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip 1" + CharacterSelection.i_Char);
						// Returns the tool to oldPs in local space over 1 s. The following 0.7 s
						// wait means its sprite is re-enabled and its first child hidden while the
						// tween is still finishing.
						iTween.MoveTo (tools [1], iTween.Hash ("position", tools [1].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
						MainPage.ParticleSound ();
						MainPage.taskCompleteParticle ();
						myToolSound [1].Stop ();
						yield return new WaitForSeconds (0.7f);

						tools [1].GetComponent<SpriteRenderer> ().enabled = true;
						tools [1].transform.GetChild (0).gameObject.SetActive (false);
						yield return new WaitForSeconds (0.5f);
						 
						// Arms tool 2 in the same order as Start: movement and Drag first, then
						// the indicator, then the collider after a 0.2 s delay.
						tools [2].GetComponent<Obj_Movement> ().enabled = true;
						tools [2].AddComponent<Drag> ();
		MainPage.moveSounds ();
		moveIndicator(2);
		yield return new WaitForSeconds(0.2f);
		tools [2].GetComponent<BoxCollider> ().enabled = true;
	}
	#endregion
	
	#region Tool 2 working
	IEnumerator tool_2_working ()
	{
		tools [2].transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
						yield return new WaitForSeconds (0.1f);
		GameObject.Find ("shokParticle").GetComponent<ParticleSystem> ().Play ();
		((SpriteRenderer)GameObject.Find ("shock 1").GetComponent ("SpriteRenderer")).enabled = true;
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip " + CharacterSelection.i_Char);
						// This shake loops with no end of its own, so after the 5 s wait it is
						// stopped with iTween.Stop and the girl is rotated back to zero.
						iTween.ShakeRotation (GameObject.Find ("girl"), iTween.Hash ("amount", new Vector3 (5f, 5f, 1f), "time", 5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
						myToolSound[2].Play ();
						// myobjects[2] is shown for this stage and its first child is turned on
						// 1.1 s later. It is then slid to world x = -10 over 1 s and deactivated
						// once that slide ends.
						myobjects [2].SetActive (true);
						yield return new WaitForSeconds (1.1f);
		myobjects [2].transform.GetChild (0).gameObject.SetActive (true);
		MainPage.painicSounds ();
						yield return new WaitForSeconds (5);
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip 1" + CharacterSelection.i_Char);
		MainPage.painicSounds ();
						myToolSound [2].Stop ();
						iTween.Stop (GameObject.Find ("girl"));
		iTween.RotateTo (GameObject.Find ("girl"), iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", .1f));
		((SpriteRenderer)GameObject.Find ("shock 1").GetComponent ("SpriteRenderer")).enabled = false;
		GameObject.Find ("shokParticle").GetComponent<ParticleSystem> ().Stop ();

		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();

						iTween.MoveTo (myobjects [2], iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		
						yield return new WaitForSeconds (1f);
						myobjects [2].SetActive (false);
		
						iTween.MoveTo (tools [2], iTween.Hash ("position", tools [2].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		
						yield return new WaitForSeconds (0.7f);
		
						tools [2].GetComponent<SpriteRenderer> ().enabled = true;
						tools [2].transform.GetChild (0).gameObject.SetActive(false);
						yield return new WaitForSeconds (0.5f);
		
						tools [3].GetComponent<Obj_Movement> ().enabled = true;
						tools [3].AddComponent<Drag> ();

		// Unlike tool 1's hand-off, this one also plays the "moveSoundToOther" source and calls
		// moveIndicator after the delay rather than before it.
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
		yield return new WaitForSeconds(0.2f);
		moveIndicator(3);
		tools [3].GetComponent<BoxCollider> ().enabled = true;
	}
	#endregion
	
	#region Tool 3 working
	IEnumerator tool_3_working ()
	{
		yield return new WaitForSeconds (0.1f);
		myobjects [3].SetActive (true);
		yield return new WaitForSeconds (1.2f);
		// text1 and text2 stay visible for the 4 s the tool sound plays and are hidden when it
		// stops.
		text1.SetActive (true);
		text2.SetActive (true);
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip " + CharacterSelection.i_Char);

						myToolSound [3].Play ();
						yield return new WaitForSeconds (4f);
		GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip 1" + CharacterSelection.i_Char);
						myToolSound [3].Stop ();
		MainPage.ParticleSound ();
		MainPage.taskCompleteParticle ();
						text1.SetActive (false);
						text2.SetActive (false);
						iTween.MoveTo (myobjects [3], iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		
						yield return new WaitForSeconds (1f);
						myobjects [3].SetActive (false);
		
						iTween.MoveTo (tools [3], iTween.Hash ("position", tools [3].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
						yield return new WaitForSeconds (0.7f);
		
						tools [3].GetComponent<SpriteRenderer> ().enabled = true;
						tools [3].transform.GetChild (0).gameObject.SetActive(false);
						yield return new WaitForSeconds (0.5f);
		
						tools [4].GetComponent<Obj_Movement> ().enabled = true;
						tools [4].AddComponent<Drag> ();

		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		MainPage.moveSounds ();
		yield return new WaitForSeconds(0.2f);
		moveIndicator(4);
		tools [4].GetComponent<BoxCollider> ().enabled = true;
	}
	#endregion
	
	#region Tool 4 working
	IEnumerator tool_4_working ()
	{
		tools [4].transform.localScale = new Vector3 (1f, 1f, 1f);
		// Sets the sorting order of the tool's first child to 19, so it draws over sprites with a
		// lower order in its sorting layer.
		tools [4].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 19;
						yield return new WaitForSeconds (0.1f);
						myobjects [4].SetActive (true);
						yield return new WaitForSeconds (1.2f);
						// This stage does not return the tool itself. It hands control to the push
						// button, and pumpButton finishes the stage.
						push.GetComponent<tk2dButton> ().enabled = true;

						((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = true;
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
		// ind2 is placed at a fixed world position by the button instead of going through
		// moveIndicator.
		ind2.transform.position = new Vector2(0.42f,-2.5f);
	}
	
	/// <summary>
	/// Handles one press of the push button. While counter is below 4 it disables the button, plays
	/// the pump sound, counts the press, lowers z_val by 40 and turns the needle to it, then
	/// re-enables the button and replays the hint. For example, the first press turns the needle to
	/// 120.
	/// </summary>
	IEnumerator pumpButton ()
	{	((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = false;
		MainPage.ClickSounds ();
						if (counter < 4) {
								myToolSound [4].Play ();
			GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip " + CharacterSelection.i_Char);
								((SpriteRenderer)push.GetComponent ("SpriteRenderer")).enabled = false;
								counter++;
								z_val -= 40;
								// The button stays disabled for the 1.1 s of waiting in this press
								// and is enabled again after the needle tween.
								push.GetComponent<tk2dButton> ().enabled = false;
								yield return new WaitForSeconds (0.5f);
								((SpriteRenderer)push.GetComponent ("SpriteRenderer")).enabled = true;
			// The needle turns to the already lowered z_val in local space over 0.5 s, after the
			// lip sprite is restored.
			GameObject.Find ("lip 1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("CheckUp/lip 1" + CharacterSelection.i_Char);										iTween.RotateTo (needle, iTween.Hash ("z", z_val, "islocal", true, "time", 0.5f, "Easetype", iTween.EaseType.linear));
								yield return new WaitForSeconds (0.6f);
								myToolSound [4].Stop ();
								MainPage.ParticleSound ();
				
								MainPage.taskCompleteParticle ();
								push.GetComponent<tk2dButton> ().enabled = true;
								((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = true;
				GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();


								// Checked after the increment, so it fires on the third press. It
								// turns the button and hint off again before the ending runs.
								if (counter == 3) {
										((SpriteRenderer)ind2.GetComponent ("SpriteRenderer")).enabled = false;
					
										push.GetComponent<tk2dButton> ().enabled = false;
					
										// The int overload of Random.Range excludes its upper
										// bound, so the needle ends at a random angle from 80 to
										// 119.
										iTween.RotateTo (needle, iTween.Hash ("z", Random.Range (80, 120), "islocal", true, "time", 0.5f, "Easetype", iTween.EaseType.linear));
										yield return new WaitForSeconds (1f);
										iTween.MoveTo (myobjects [4], iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
					
										yield return new WaitForSeconds (1f);
										myobjects [4].SetActive (false);
					
										iTween.MoveTo (tools [4], iTween.Hash ("position", tools [4].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
					
										yield return new WaitForSeconds (0.7f);
					
										tools [4].GetComponent<SpriteRenderer> ().enabled = true;
										tools [4].transform.GetChild (0).gameObject.SetActive(false);
										yield return new WaitForSeconds(0.5f);

										MainPage.effectSounds ();
										MainPage.ClickSounds ();
										Debug.Log ("next");
										MainPage.SceneCompleteParticle ();
										// Slides the "next" object to x = 2.86, ending the level.
										iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.86f, "time", 1f, "easetype", iTween.EaseType.linear));

								}
						}
	}
	#endregion
	
	/// <summary>
	/// Places ind1 at indicatorInitiVal[va] and ind2 at indicatorDesVal[va], shows ind1, and starts
	/// a looping 0.7 s tween of ind1 toward ind2's position. va must be a valid index into both
	/// arrays.
	/// </summary>
	private void moveIndicator(int va)
	{
		ind1.transform.position = indicatorInitiVal[va];
		ind2.transform.position = indicatorDesVal[va];
		((SpriteRenderer)ind1.GetComponent ("SpriteRenderer")).enabled = true;
		iTween.MoveTo (ind1, iTween.Hash ("position", indicatorDesVal[va], "time", 0.7f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}

}
