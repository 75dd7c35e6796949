/*
 * Handles trigger contacts as a Unity coroutine and runs timed animations on scene objects that it
 * looks up by name. Touching one of three named teeth does the following: it hides the arrows and
 * turns off the colliders involved, and it removes plassDrag from "Plass" while iTween wiggles and
 * settles it. It then slides "tray" in, adds the drag back, turns the colliders on again and
 * stores the tooth number in Level_8.i_myTeth. Touching "tray" rebuilds that tooth's name from the
 * stored number, drops the tooth onto the tray under gravity and asks Level_8 to start
 * addDragPlass. Two further branches depend on this object's own name and recolor or stamp objects
 * tagged "myt" using static values set elsewhere.
 */
using UnityEngine;
using System.Collections;

public class plassCollissionDedetor : MonoBehaviour {

	/// <summary>
	/// Unity runs this trigger message as a coroutine. Each branch turns off this object's collider
	/// first, so no further contact on this object can start an overlapping sequence until the
	/// collider comes back on.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
		if (other.gameObject.name == "teeth no 3 black") {
			Level_8.myPlassBool = true;
			// Assigning a Vector2 to a position converts it to a Vector3 with z = 0, so each of
			// these moves also sets z to 0.
			GameObject.Find ("ind2 (1)").transform.position = new Vector2 (10, 10);

			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow4").transform.position = new Vector2 (-2.09f, -1.71f);
			GameObject.Find ("arrow1").transform.position = new Vector2 (10, 10);
			MainPage.ClickSounds();
			MainPage.painicSounds();
			// Turning off the colliders on this object, the tooth, Plass and the other two teeth
			// blocks input for the whole animation. The end of the branch turns Plass, this object
			// and tray back on, but none of the teeth.
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 6 black").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 13 black").GetComponent<BoxCollider> ().enabled = false;
			// Dragging is removed for the animation and added back after the later waits. Destroy
			// takes effect at the end of the frame, so the old plassDrag is gone before the new
			// one is added.
			Destroy (GameObject.Find ("Plass").GetComponent<plassDrag> ());

			// Once the tooth is parented here, its localPosition is measured from this object, and
			// it follows this object from now on.
			other.gameObject.transform.parent = this.gameObject.transform;
			other.gameObject.transform.localPosition = new Vector2 (0.9f, -0.96f);
			GameObject.Find ("Plass").transform.localPosition = new Vector2 (-0.48f, 3.53f);

			// Sorting order 19 draws the tooth above PlassTool, which is set to 17.
			other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 19;
			GameObject.Find ("PlassTool").GetComponent<SpriteRenderer> ().sortingOrder = 17;
			// Plass turns to z = 1 over 0.3 s, then ping-pongs between 1 and -1 while it moves for
			// 1 s. iTween.Stop ends that endless ping-pong before the final turn to 105.
			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",1f,"islocal",true,"time",0.3f,"Easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);

			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",-1f,"time",0.3f,"islocal",true,"Easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("Plass"), iTween.Hash ("x",-0.47f,"y",3.4f,"islocal",true,"time",1f,"Easetype",iTween.EaseType.linear));

			// Input returns after 0.3 + 1 + 1.2 + 0.2 = 2.7 s.
			yield return new WaitForSeconds (1f);

			Debug.Log ("move Tray");
			iTween.Stop (GameObject.Find ("Plass"));
			iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x",-2.96f,"time",1f,"Easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",105f,"time",0.4f,"easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds (1.2f);
			// plassDrag goes back on 0.2 s before Plass's collider is turned on again.
			GameObject.Find ("Plass").AddComponent<plassDrag> ();
			yield return new WaitForSeconds (0.2f);
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = true;
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = true;
			// The tray branch uses this number to find the tooth by name again; for example, 3
			// gives "teeth no 3 black".
			Level_8.i_myTeth = 3;
		}

		// This is the same sequence for tooth 6, with its own offsets, and it moves arrow2 instead
		// of arrow1.
		if (other.gameObject.name == "teeth no 6 black") {
			Level_8.myPlassBool = true;

			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ind2 (1)").transform.position = new Vector2 (10, 10);
			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow4").transform.position = new Vector2 (-2.09f, -1.71f);
			GameObject.Find ("arrow2").transform.position = new Vector2 (10, 10);
			MainPage.ClickSounds();
			MainPage.painicSounds();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 3 black").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 13 black").GetComponent<BoxCollider> ().enabled = false;
			Destroy (GameObject.Find ("Plass").GetComponent<plassDrag> ());
			other.gameObject.transform.parent = this.gameObject.transform;
			other.gameObject.transform.localPosition = new Vector2 (-1.1f, -0.91f);
			GameObject.Find ("Plass").transform.localPosition = new Vector2 (1.5f, 3.45f);

			other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 19;
			GameObject.Find ("PlassTool").GetComponent<SpriteRenderer> ().sortingOrder = 17;
			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",1f,"islocal",true,"time",0.3f,"Easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);

			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",-1f,"time",0.3f,"islocal",true,"Easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("Plass"), iTween.Hash ("x",1.51f,"y",3.36f,"islocal",true,"time",1f,"Easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds (1f);

			Debug.Log ("move Tray");
			iTween.Stop (GameObject.Find ("Plass"));
			iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x",-2.96f,"time",1f,"Easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",105f,"time",0.4f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (1.2f);
			GameObject.Find ("Plass").AddComponent<plassDrag> ();
			yield return new WaitForSeconds (0.2f);
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = true;
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = true;
			Level_8.i_myTeth = 6;
		}

		// Tooth 13 differs in four ways: Plass first turns to 106, the tooth is parented only
		// after 0.2 s, "upper layer" rather than PlassTool drops to order 17, and the ping-pong
		// runs between 106 and 105, so no final turn to 105 follows.
		if (other.gameObject.name == "teeth no 13 black") {
			Level_8.myPlassBool = true;
			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ind2 (1)").transform.position = new Vector2 (10, 10);

			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow4").transform.position = new Vector2 (-2.09f, -1.71f);
			GameObject.Find ("arrow3").transform.position = new Vector2 (10, 10);
			MainPage.ClickSounds();
			MainPage.painicSounds();
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 3 black").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("teeth no 6 black").GetComponent<BoxCollider> ().enabled = false;
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (GameObject.Find ("Plass").GetComponent<plassDrag> ());
			GameObject.Find ("Plass").transform.localPosition = new Vector2 (0.349f, 3.31f);

			other.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 19;
			GameObject.Find ("upper layer").GetComponent<SpriteRenderer> ().sortingOrder = 17;
			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",106f,"islocal",true,"time",0.1f,"Easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (0.2f);
			other.gameObject.transform.parent = this.gameObject.transform;
			other.gameObject.transform.localPosition = new Vector2 (0.72f, -0.52f);

			iTween.RotateTo (GameObject.Find ("Plass"), iTween.Hash ("z",105f,"time",0.3f,"islocal",true,"Easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find ("Plass"), iTween.Hash ("x",0.36f,"y",3.41f,"islocal",true,"time",1f,"Easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds (1f);

			Debug.Log ("move Tray");
			iTween.Stop (GameObject.Find ("Plass"));
			iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x",-2.96f,"time",1f,"Easetype",iTween.EaseType.linear));
			// Here input returns after 0.2 + 1 + 1.2 + 0.2 = 2.6 s.
			yield return new WaitForSeconds (1.2f);
			GameObject.Find ("Plass").AddComponent<plassDrag> ();
			yield return new WaitForSeconds (0.2f);
			GameObject.Find ("Plass").GetComponent<BoxCollider> ().enabled = true;
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("tray").GetComponent<BoxCollider> ().enabled = true;
			Level_8.i_myTeth = 13;
		}

		// A tooth branch must have run first, because i_myTeth must name an existing "teeth no N
		// black" object. Otherwise GameObject.Find returns null and the next call throws. In this
		// file, the tray's collider is turned on only at the end of a tooth branch.
		if (other.gameObject.name == "tray") {
			// Clears the flag that the tooth branches set to true.
			Level_8.myPlassBool = false;
			MainPage.ClickSounds();
			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow4").transform.position = new Vector2 (10, 10);
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").GetComponent<BoxCollider>().enabled = true;
			// Reparenting the tooth to the tray makes it move with the tray instead of with this
			// object.
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").transform.parent = other.gameObject.transform;
			GameObject.Find ("Plass").GetComponent<BoxCollider>().enabled = false;

			Debug.Log ("destory");
			// Orders 25, 26 and 28 draw the tooth beneath both PlassTool and "upper layer".
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").GetComponent<SpriteRenderer> ().sortingOrder = 25;
			Destroy (GameObject.Find ("Plass").GetComponent<plassDrag> ());
			GameObject.Find ("PlassTool").GetComponent<SpriteRenderer> ().sortingOrder = 26;
			GameObject.Find ("upper layer").GetComponent<SpriteRenderer> ().sortingOrder = 28;
			yield return new WaitForSeconds (0.1f);
			// "upper layer" tilts to -4 over 0.5 s. Gravity turns on 0.3 s in and stays on for 1
			// s; then "upper layer" turns back to 0 and the tooth is frozen as kinematic.
			iTween.RotateTo (GameObject.Find ("upper layer"), iTween.Hash ("z",-4f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").GetComponent<Rigidbody>().useGravity = true;
			yield return new WaitForSeconds (1f);
			iTween.RotateTo (GameObject.Find ("upper layer"), iTween.Hash ("z",0f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").GetComponent<Rigidbody>().useGravity = false;
			GameObject.Find ("teeth no " + Level_8.i_myTeth +" black").GetComponent<Rigidbody>().isKinematic = true;
			// StartCoroutine with a string finds the method by name only at run time, so renaming
			// addDragPlass in Level_8 breaks this call without a compile error.
			GameObject.Find ("Level_8").GetComponent<Level_8> ().StartCoroutine ("addDragPlass");

		}

		// When this object is named "clr", any "myt" object it touches takes
		// colorValue.colorToChange.
		if(this.gameObject.transform.name=="clr" && other.gameObject.tag =="myt"){
			MainPage.ClickSounds();
			other.gameObject.GetComponent<SpriteRenderer> ().color = colorValue.colorToChange;
		}

		// Applies the sprite stored by stampValue.selectColor to the first child of the "myt"
		// object. That object needs at least one child, or GetChild throws.
		if(this.gameObject.transform.name =="clr1" && other.gameObject.tag =="myt"){
			MainPage.ClickSounds();
			other.gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer>().sprite = stampValue.spriteToChange;
			other.gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
		}
		yield return new WaitForSeconds (.1f);
	}

}
