/*
 * Runs a second scene with the same lamp-then-tools flow. tools[1] is applied three times through
 * plassDrag, then the picker on tools[2] makes three trips, each lifting tooth "t"n and showing
 * "tt"n. The static counters iteethCount and myPickerVal choose the branches and index the
 * PickerPos, otherPickPos, rotationVal and indPos arrays. When the third trip ends, button1,
 * button2 and "next" slide in. enablePopUp swaps between the colour and stamp popups.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level_8 : MonoBehaviour 
{
	public GameObject lalteen;
	public GameObject mouthDarkLayer;
	public GameObject germs,plassCol,color,stamp;
	public GameObject colorpopup,stamppopup;
	public GameObject ind2;
	public GameObject[] tools;
	public GameObject[] myobjects;
	public static int i_myClick;
	public static int iVal;
	bool b_myTube;
	/// <summary>
	/// Indexed by myPickerVal, which runs 1 to 3, so each array needs at least 4 entries and entry
	/// 0 is never read.
	/// </summary>
	public Vector3[] PickerPos,otherPickPos,indPos;
	public float[] rotationVal;
	public Sprite mypickerSpriteWithTeeth,mypickerSpriteWithOUtTeeth;
	/// <summary>
	/// iteethCount counts finished tools[1] applications; myPickerVal counts picker trips. Both are
	/// reset in Start.
	/// </summary>
	public static int i_myTeth,iteethCount,myPickerVal;
	public static bool myPlassBool;

	void Awake ()
	{
		GameObject.Find("characters").transform.GetChild(CharacterSelection.i_Char).gameObject.SetActive(true);		
	}

	IEnumerator Start () 
	{
		myPlassBool=false;
		// Statics keep their values across scene loads, so they are zeroed on each start.
		i_myTeth=iteethCount=myPickerVal=0;

		yield return new WaitForSeconds (1.3f);
		lalteen.GetComponent<tk2dButton>().enabled=true;
		ind2.GetComponent<SpriteRenderer>().enabled=true;
	}
	
	void Update () 
	{
		
	}

	/// <summary>
	/// Same lamp sequence as the earlier level, but it adds plassDrag to tools[1] and points "ind2
	/// (1)" at it. The lamp's button and collider are disabled first so it runs only once.
	/// </summary>
	IEnumerator  EnableLight()
	{
		ind2.GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("lightOn").GetComponent<AudioSource> ().Play ();
		MainPage.ClickSounds ();
		lalteen.GetComponent<tk2dButton>().enabled=false;
		lalteen.GetComponent<BoxCollider>().enabled=false;

		yield return new WaitForSeconds(0.5f);
		lalteen.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds(0.1f);
		mouthDarkLayer.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		MainPage.taskCompleteParticle ();
		yield return new WaitForSeconds (1.2f);
		tools [1].GetComponent<Obj_Movement> ().enabled = true;
		tools [1].AddComponent<plassDrag> ();
		GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);

		tools [1].GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find("ind2 (1)").GetComponent<SpriteRenderer>().enabled=true;
	
	}

	/// <summary>
	/// Counts one application and returns tools[1] over 0.5 s while "tray" slides off. Example: on
	/// calls 1 and 2 the tool is re-armed and its target colliders are re-enabled. On call 3
	/// "tray1" slides in and tools[2] becomes draggable instead.
	/// </summary>
	IEnumerator addDragPlass()
	{
		iteethCount++;
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (tools [1], iTween.Hash ("position", tools [1].GetComponent<dragValuesContainer> ().oldPs, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find("tray"), iTween.Hash ("x", -10f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (tools [1], iTween.Hash ("z", 0f, "time", 0.2f));
		tools [1].GetComponent<SpriteRenderer> ().enabled = true;
		tools [1].transform.GetChild (0).gameObject.SetActive (false);
		if(iteethCount<3)
		{
			// Guards against stacking a second plassDrag on tools[1].
			if (!tools [1].GetComponent<plassDrag> ()) {
				tools [1].AddComponent<plassDrag> ();
			}
			GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.7f);
			GameObject.Find("ind2 (1)").transform.position=new Vector2(-1.46f,-3.68f);
			GameObject.Find("ind2 (1)").GetComponent<SpriteRenderer>().enabled=true;
			tools [1].GetComponent<BoxCollider> ().enabled = true;
			plassCol.GetComponent<BoxCollider> ().enabled = true;
			MainPage.taskCompleteParticle ();
			Debug.Log ("done");
			// These three colliders are switched on again each round so the next drag has targets
			// to hit.
			GameObject.Find ("teeth no 3 black").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("teeth no 13 black").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("teeth no 6 black").GetComponent<BoxCollider> ().enabled = true;
		}
		else
		{
			tools [1].GetComponent<SpriteRenderer> ().sortingOrder = 12;
			iTween.MoveTo (GameObject.Find("tray1"), iTween.Hash ("x", -2.96f, "time", 1f, "Easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (1.1f);
			if (!tools [2].GetComponent<plassDrag> ()) {
				tools [2].AddComponent<plassDrag> ();
			}
			GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.2f);
			tools [2].GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find("ind2 (2)").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;

		}
	}

	/// <summary>
	/// myPickerVal is incremented before use, so the first trip reads PickerPos[1]. The picker
	/// moves in and turns to 180°, hides "t"+n and shows its with-teeth sprite. It then moves to
	/// otherPickPos[n] at rotationVal[n] and waits for a tap on its button, with the indicator at
	/// indPos[n].
	/// </summary>
	IEnumerator PickerWork()
	{
		GameObject.Find("ind2 (2)").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;

		yield return new WaitForSeconds (0.1f);
		myPickerVal++;
		iTween.MoveTo (tools [2], iTween.Hash ("position", PickerPos [myPickerVal], "islocal", true,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (tools [2], iTween.Hash ("z", 180f, "time", 0.5f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find("t" + myPickerVal).GetComponent<SpriteRenderer>().enabled=false;
		tools [2].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer>().sprite=mypickerSpriteWithTeeth;
		MainPage.taskCompleteParticle ();
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (tools [2], iTween.Hash ("position", otherPickPos[myPickerVal], "islocal", true,"time",1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (tools [2], iTween.Hash ("z",rotationVal[myPickerVal], "time",1f,"Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		GameObject.Find("ind2 (3)").transform.position=indPos[myPickerVal];
		GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=true;
		tools [2].GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Handles the tap that sets the tooth down. It disables the button and collider, shows "tt"+n,
	/// restores the empty sprite and returns the picker to local (-0.53, 1.04) at zero rotation.
	/// </summary>
	IEnumerator pickerButton()
	{
		GameObject.Find("ind2 (3)").transform.position=new Vector2(-1.43f,-2.2f);
		GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;
		tools [2].GetComponent<tk2dButton> ().enabled = false;
		tools [2].GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("tt" + myPickerVal).GetComponent<SpriteRenderer>().enabled=true;
		tools [2].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer>().sprite=mypickerSpriteWithOUtTeeth;
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (tools [2], iTween.Hash ("x", -0.53f,"y",1.04f,"islocal", true,"time",0.5f, "easetype", iTween.EaseType.easeInBack));
		iTween.RotateTo (tools [2], iTween.Hash ("z",0,"time", 0.5f,"Easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		tools [2].GetComponent<SpriteRenderer> ().enabled = true;
		tools [2].transform.GetChild (0).gameObject.SetActive (false);
		// After trips 1 and 2 the picker is re-armed for another drag. After trip 3 the else
		// branch ends the task.
		if (myPickerVal < 3) {
			yield return new WaitForSeconds (0.5f);
			if (!tools [2].GetComponent<plassDrag> ()) {
				tools [2].AddComponent<plassDrag> ();
			}
			GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
			GameObject.Find("ind2 (2)").GetComponent<SpriteRenderer>().enabled=true;

			GameObject.Find("ind2 (3)").GetComponent<SpriteRenderer>().enabled=false;
			yield return new WaitForSeconds (0.2f);
			tools [2].GetComponent<BoxCollider> ().enabled = true;
		} else {
			Debug.Log ("next");
			MainPage.taskCompleteParticle ();
			iTween.MoveTo (GameObject.Find("tray1"), iTween.Hash ("x", -10f, "time", 1f, "Easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1.2f);
			tools [2].AddComponent<plassDrag> ();
			GameObject.Find ("moveSoundToOther").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo (GameObject.Find ("button1"), iTween.Hash ("x", 2.82f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
			iTween.MoveTo (GameObject.Find ("button2"), iTween.Hash ("x", -2.95f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
			GameObject.Find ("button1").GetComponent<Obj_Movement> ().enabled = true;
			GameObject.Find ("button2").GetComponent<Obj_Movement> ().enabled = true;
			tools [2].GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 2.86f, "time", 1f, "easetype", iTween.EaseType.linear));
		}
	}
	/// <summary>
	/// Stops any running tweens on tools[3] and tools[4] first. Then pop == 1 shows the colour
	/// popup and any other value shows the stamp popup, so exactly one of the two is active.
	/// </summary>
	void enablePopUp(int pop)
	{
		iTween.Stop (tools [3]);
		iTween.Stop (tools [4]);
		if (pop ==1) 
		{
			colorpopup.SetActive (true);
			stamppopup.SetActive (false);

		}else
		{
			colorpopup.SetActive (false);
			stamppopup.SetActive (true);
		}
	}
}
