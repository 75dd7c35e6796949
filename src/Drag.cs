/*
 * Makes a scene object draggable with the mouse, and drives the tool steps of several scenes from
 * where the object is dropped or rubbed. OnMouseDown stores the grab offset and the starting
 * position in GameManager.Instance, toggles hint sprites by scene index and object name, and
 * pauses any iTween on the object. OnMouseDrag moves the object each frame and checks its position
 * against target rectangles. OnMouseUp returns the object to the stored start and undoes the
 * press-time hint changes. When a step is finished inside OnMouseDrag, the component destroys
 * itself, places the object at a set local position and starts a named coroutine on the Level_4 to
 * Level_7 object, so no OnMouseUp follows for that drag. Progress for scenes 5 and 7 lives in
 * static flags on Level_5 and Level_7, which persist across drags and are shared with those
 * classes.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity adds a BoxCollider if the object lacks one, and the OnMouse callbacks below only fire for
/// an object whose collider is under the pointer.
/// </summary>
[RequireComponent (typeof (BoxCollider))]
public class Drag : MonoBehaviour {
	/// <summary>
	/// Only its z is read, as the depth passed to Camera.main.ScreenToWorldPoint in both
	/// OnMouseDown and OnMouseDrag; using the same depth in both keeps the stored offset
	/// consistent.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time. It is added back during
	/// the drag so the object keeps its grab point instead of jumping to centre on the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// When false, the object snaps back to its press position on release, most tools in scenes 4
	/// to 6 show child 0 instead of their sprite, and target values are reloaded each drag frame.
	/// When true, none of these happen, and the target values keep whatever was last read, or zero
	/// if nothing was ever read.
	/// </summary>
	public bool isback = false;
	/// <summary>
	/// Target rectangle copied from dragValuesContainer. A hit needs gx &lt; x &lt; lx and gy &lt;
	/// y &lt; ly on the world position, and the comparisons are strict, so a point exactly on an
	/// edge misses.
	/// </summary>
	private float gx;
	private float lx;
	private float gy;
	private float ly;
	/// <summary>
	/// Local position the object is placed at when it lands inside the target rectangle.
	/// </summary>
	private Vector3 pos;
	private Vector3 oldpos;
	/// <summary>
	/// Spliced into the coroutine name, so a value of 2 starts "tool_2_working" on Level_4 or
	/// Level_5.
	/// </summary>
	private int toolNumber;
	/// <summary>
	/// Raised at the start of a press, on every drag frame after the move, and at the start of a
	/// release; the null checks mean having no subscribers is fine.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;


	/// <summary>
	/// Runs once per press. The steps are independent if tests on scene index and object name, so
	/// one object can match several; for example, any object pressed in scene 4 turns ind2 on and
	/// ind1 off, on top of its own name-based changes.
	/// </summary>
	void  OnMouseDown() {
		// Example: object at (1,2,0) and pointer mapped to (0.5,1.5,0) give an offset of
		// (0.5,0.5,0), so while dragging the object sits 0.5 right of and 0.5 above the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		Cursor.visible=true;
		// Subscribers run before any of the sprite and hint changes below.
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
		// Single slot on the GameManager singleton. OnMouseUp restores this value when isback is
		// false, so it must be written at press time, before any release.
		GameManager.Instance.is_old_position = gameObject.transform.position;

		MainPage.ClickSounds();
		// GetComponent returns null when there is no AudioSource, and a null Unity object tests
		// false, so objects without one simply skip playback.
		if(gameObject.GetComponent<AudioSource>()){
			gameObject.GetComponent<AudioSource>().Play();
		}
		// Application.loadedLevel is the build index of the current scene. GameObject.Find only
		// returns active objects, so every named hint object used in this file must exist and be
		// active, or the chained GetComponent call throws a NullReferenceException.
		if (Application.loadedLevel == 4) {
			GameObject.Find("ind2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find("ind1").GetComponent<SpriteRenderer> ().enabled = false;
		}
        
		// Each named tool swaps its own pair of hint sprites, turning the one ending in 1 off and
		// the one ending in 2 on; OnMouseUp swaps them back.
		if (gameObject.transform.name == "waterFill") {
			GameObject.Find("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (gameObject.transform.name == "waterSuck") {
			GameObject.Find("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// Shows the four arrows that mark the brushing rectangles tested in OnMouseDrag, and hides
		// ind1.
		if (gameObject.transform.name == "Brush") {
            GameObject.Find("arrow1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("arrow3").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("arrow4").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;

		}
		// Pauses any running iTween on the object so a tween does not pull it away from the
		// pointer; OnMouseUp resumes it.
		if (gameObject.GetComponent<iTween> ()) {
			iTween.Pause (gameObject);
		}
		// In scenes 4 to 6, most tools hide their plain sprite and show child 0 while held. Spray
		// and tissue take their own branches, and an object with isback true keeps its sprite.
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 ||Application.loadedLevel == 6) {
			if (gameObject.transform.name != "spray" && gameObject.transform.name!="tissue") {
				if(isback==false){
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
				gameObject.transform.GetChild (0).gameObject.SetActive (true);
				}
			} else if (gameObject.transform.name == "spray") {
				iTween.ScaleTo (GameObject.Find ("grid"),iTween.Hash ("scale",new Vector3(1f,1f,1f),"time",0.5f,"easetype",iTween.EaseType.linear));
				gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem> ().Play ();
				if (Application.loadedLevel == 5) {
					GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;
				}
			}else if(gameObject.transform.name=="tissue"){
				GameObject.Find("ind1").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = true;
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
			
			}
		}
		// Names are compared case-sensitively, so "Picker" and "picker" are separate tools, each
		// with its own hint objects.
		if (gameObject.transform.name == "Picker") {
			gameObject.GetComponent<SpriteRenderer>().enabled=false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Debug.Log ("working");
            GameObject.Find("arrow1 (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("arrow2 (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("arrow3 (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
		}
		// Swaps the hint pair ending in (1) and shows child 0 in place of the sprite; unlike
		// "Picker", it shows no arrows.
		if (gameObject.transform.name == "picker") {
			GameObject.Find ("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().enabled=false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Debug.Log ("working");
		}
		// Shows the four area arrows, hides ind2 and swaps the sprite for child 0.
		if (gameObject.transform.name == "RubMachine") {
			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			// Starts the particle system on child 1 of child 0. OnMouseUp stops it on release, and
			// OnMouseDrag stops it once all four scene 7 areas are clean.
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Play ();
		}
		if (gameObject.transform.name == "tube") {
			GameObject.Find ("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = true;
		}
	// While the injection is held, ind1 is hidden and ind2 shown; the drop branch in OnMouseDrag
	// later moves ind2 to (2.08,-0.83).
	if (gameObject.transform.name == "injection") {
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
		GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;
		}
       // Hides the sprite, grows "grid" to full scale and shows child 0; OnMouseUp reverses all
       // three.
       if (gameObject.transform.name == "crackBotle")
        {
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			iTween.ScaleTo (GameObject.Find ("grid"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
       // In scene 8 the held object gets sorting order 30, so it draws above sprites with lower
       // orders; OnMouseUp sets it to 12.
       if (Application.loadedLevel==8)
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
        }
   
		
	}

	/// <summary>
	/// Called every frame while the button stays down after a press on this object. The object is
	/// moved first, so every zone test below uses this frame's position. The tests that follow are
	/// independent, by tag and by name; a test that completes a step destroys this component, which
	/// ends further drag frames and the release handler.
	/// </summary>
	void  OnMouseDrag() {
		Vector3 curScreenPoint =  new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		// Screen point of the pointer at the depth of screenPoint.z, converted to world space and
		// shifted by the press-time offset.
		Vector3 curPosition  = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		// Values are re-read from dragValuesContainer each frame, so an object with isback false
		// but no such component throws here.
		if (isback == false) {
			gx = gameObject.GetComponent<dragValuesContainer> ().Gx;
			lx = gameObject.GetComponent<dragValuesContainer> ().Lx;
			gy = gameObject.GetComponent<dragValuesContainer> ().Gy;
			ly = gameObject.GetComponent<dragValuesContainer> ().Ly;
			pos = gameObject.GetComponent<dragValuesContainer> ().pos;
			oldpos = gameObject.GetComponent<dragValuesContainer> ().oldPs;
			toolNumber = gameObject.GetComponent<dragValuesContainer> ().i_val;	
		}
		// Fired after the move, so subscribers see the updated position.
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		// Drop test for tools tagged "checkUpTools": the step completes as soon as the object's
		// centre enters the rectangle.
		if (gameObject.transform.tag == "checkUpTools") { 
			if (gameObject.transform.position.x > gx) {
				if (gameObject.transform.position.x < lx) {
					if (gameObject.transform.position.y > gy) {
						if (gameObject.transform.position.y < ly) {
							Debug.Log ("2");
							// Destroy takes effect after this frame, so the rest of this frame
							// still runs, but no later drag or release message reaches the
							// component. That is why the object is placed at pos here rather than
							// being returned by OnMouseUp.
							Destroy (gameObject.GetComponent<Drag> ());
							gameObject.transform.localPosition = pos;
							MainPage.ClickSounds ();
							GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;
							GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
							iTween.Stop (GameObject.Find("ind2"));
							// In scenes 4 and 5 the coroutine name comes from toolNumber.
							// StartCoroutine by string needs a coroutine method with exactly that
							// name on the target component.
							if (Application.loadedLevel == 4) {
								GameObject.Find ("Level_4").GetComponent<Level_4> ().StartCoroutine ("tool_" + toolNumber + "_working" );
							}
							if (Application.loadedLevel == 5) {
								GameObject.Find ("Level_5").GetComponent<Level_5> ().StartCoroutine ("tool_" + toolNumber +"_working");
							}
							if (Application.loadedLevel == 6) {
								// Scene 6 always starts "tool_1_working", whatever toolNumber
								// holds.
								GameObject.Find ("Level_6").GetComponent<Level_6> ().StartCoroutine ("tool_1_working");
							}
						}
					}
				}
			}
		}
		// Scene 5 brushing, first pass. Four fixed world rectangles are each tied to one of
		// Level_5.b_brushRack1 to 4 and to a group of bubble sprites. While an area's flag is
		// true, each transform change inside that area raises the alpha of its bubbles by 0.01.
		if (gameObject.transform.name == "Brush") {
			// Area 1 covers x -2.77 to -0.42 and y -1.13 to 0.90.
			if (gameObject.transform.position.x > -2.77f) {
				if (gameObject.transform.position.x < -0.42f) {
					if (gameObject.transform.position.y > -1.13f) {
						// Unity sets hasChanged when the transform is modified. Clearing it on the
						// next lines means each further step needs another modification, and any
						// other block tested later in the same frame skips.
						if (gameObject.transform.position.y < 0.90f && gameObject.transform.hasChanged == true && Level_5.b_brushRack1 == true) {
							gameObject.GetComponent<AudioSource> ().Play ();
							gameObject.transform.hasChanged = false;
							// The colour is rebuilt as white with the new alpha, so any tint on
							// the bubble is replaced. Starting from alpha 0, about 100 steps reach
							// the >= 1 test below.
							GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							// All four bubbles of the area must reach full alpha before the area
							// counts as done.
							if (GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
								if (GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
									if (GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
										if (GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
                                            // Moves arrow1 to (10,10,1), away from the area it
                                            // marked.
                                            GameObject.Find("arrow1").transform.position = new Vector3(10f,10f,1f);
											Level_5.b_brushRack1 = false;
											MainPage.ClickSounds ();
											// When all four flags are false, the tag changes to
											// "Brush", which switches this object to the second
											// pass below; Level_5.myArrowIndPos is called at the
											// same point.
											if(Level_5.b_brushRack1==false && Level_5.b_brushRack2==false && Level_5.b_brushRack3==false && Level_5.b_brushRack4==false)
                                            {
												MainPage.ClickSounds ();
												GameObject.Find ("Level_5").GetComponent<Level_5> ().myArrowIndPos ();
                                                // The tag block runs later in this same frame, but
                                                // hasChanged is already false, so its first step
                                                // waits for the next transform change.
                                                gameObject.transform.tag = "Brush";
												MainPage.apriciationSounds ();
											}
										}
									}
								}
							}	
							}
						}
					}
				}
			// Area 2 covers x -0.41 to 1.6 and y -0.79 to 0.35, and uses bubbles 4 to 7, arrow2
			// and b_brushRack2.
			if (gameObject.transform.position.x > -0.41f) {
				if (gameObject.transform.position.x < 1.6f) {
					if (gameObject.transform.position.y > -0.79f) {
						if (gameObject.transform.position.y < 0.35f && gameObject.transform.hasChanged == true && Level_5.b_brushRack2 == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							if (GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
								if (GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
									if (GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
										if (GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
											Level_5.b_brushRack2 = false;
											GameObject.Find ("arrow2").transform.position = new Vector3 (10f, 10f, 1f);
											MainPage.ClickSounds ();
											if(Level_5.b_brushRack1==false && Level_5.b_brushRack2==false && Level_5.b_brushRack3==false && Level_5.b_brushRack4==false)
                                            {
                                                gameObject.transform.tag = "Brush";
												GameObject.Find ("Level_5").GetComponent<Level_5> ().myArrowIndPos ();
												MainPage.apriciationSounds ();
											}
                                           
                                        }
									}
								}
							}	
						}
					}
				}
			}
			// Area 3 covers x -2.26 to -0.37 and y -2.49 to -1.21, with five bubbles (13 to 17)
			// and arrow3.
			if (gameObject.transform.position.x > -2.26f) {
				if (gameObject.transform.position.x < -0.37f) {
					if (gameObject.transform.position.y > -2.49f) {
						if (gameObject.transform.position.y < -1.21f && gameObject.transform.hasChanged == true && Level_5.b_brushRack3 == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							if (GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
								if (GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
									if (GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
										// The single & evaluates both Find calls; for these bools
										// the result is the same as with &&.
										if (GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color.a >= 1f & GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
											Level_5.b_brushRack3 = false;
											GameObject.Find ("arrow3").transform.position = new Vector3 (10f, 10f, 1f);
											MainPage.ClickSounds ();
											if(Level_5.b_brushRack1==false && Level_5.b_brushRack2==false && Level_5.b_brushRack3==false && Level_5.b_brushRack4==false)
                                            {
												GameObject.Find ("Level_5").GetComponent<Level_5> ().myArrowIndPos ();
                                                gameObject.transform.tag = "Brush";
												MainPage.apriciationSounds ();
											}
										}
									}
								}
							}	
						}
					}
				}
			}
			// Area 4 covers x -0.48 to 1.87 and y -2.91 to -0.78, using bubbles 8 to 12 and
			// arrow4.
			if (gameObject.transform.position.x > -0.48f) {
				if (gameObject.transform.position.x < 1.87f) {
					if (gameObject.transform.position.y > -2.91f) {
						if (gameObject.transform.position.y < -0.78f && gameObject.transform.hasChanged == true && Level_5.b_brushRack4 == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color.a) + 0.01f);
							if (GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
								if (GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
									if (GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
										if (GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color.a >= 1f & GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color.a >= 1f) {
											Level_5.b_brushRack4 = false;
											GameObject.Find ("arrow4").transform.position = new Vector3 (10f, 10f, 1f);
											MainPage.ClickSounds ();
											if(Level_5.b_brushRack1==false && Level_5.b_brushRack2==false && Level_5.b_brushRack3==false && Level_5.b_brushRack4==false)
                                            {
												MainPage.apriciationSounds ();
												GameObject.Find ("Level_5").GetComponent<Level_5> ().myArrowIndPos ();
                                                gameObject.transform.tag = "Brush";
                                            }
                                            


                                        }
									}
								}
							}	
						}
					}
				}
			}
		}
		// Second pass, reached once the tag is "Brush". The same four rectangles, now gated on
		// their b_brushRack flag being false, lower the alpha of the area's dirty sprite and its
		// bubbles by 0.01 per step. When an area's bubbles reach 0 its b1_brushRack flag is set,
		// and when all four are set the step ends.
		if (gameObject.transform.tag == "Brush") {
			if (gameObject.transform.position.x > -2.77f) {
				if (gameObject.transform.position.x < -0.42f) {
					if (gameObject.transform.position.y > -1.13f) {
						if (gameObject.transform.position.y < 0.90f && gameObject.transform.hasChanged == true && Level_5.b_brushRack1 == false) {
							gameObject.transform.hasChanged = false;
							// Only the bubbles decide completion; the dirty sprite's alpha drops
							// in step with them but is never tested.
							GameObject.Find ("dirty1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("dirty1").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							if (GameObject.Find ("bubble (1)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								if (GameObject.Find ("bubble (2)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
									if (GameObject.Find ("bubble (3)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
										if (GameObject.Find ("bubble (18)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
                                            GameObject.Find("arrow1").transform.position = new Vector3(10f,10f,1f);
											// Marks area 1 as finished; arrow1 was already moved
											// away in the first pass, so the move just above
											// repeats it.
											Level_5.b1_brushRack1 = true;
											MainPage.ClickSounds ();
											if (Level_5.b1_brushRack1 == true && Level_5.b1_brushRack2 == true && Level_5.b1_brushRack3 == true && Level_5.b1_brushRack4 == true) {
                                                Debug.Log("next");
                                                // With all four areas finished, the component is
                                                // removed, the four b1 flags are cleared, and
                                                // Level_5 starts "tool_3_working". The b_brushRack
                                                // flags stay false.
                                                Destroy(gameObject.GetComponent<Drag>());
												Level_5.b1_brushRack1=Level_5.b1_brushRack2=Level_5.b1_brushRack3=Level_5.b1_brushRack4 =false;
												GameObject.Find("Level_5").GetComponent<Level_5>().StartCoroutine("tool_3_working");
											}
										}
									}
								}
							}	
						}
					}
				}
			}
			// Area 2 of the second pass, using dirty2, bubbles 4 to 7 and b1_brushRack2.
			if (gameObject.transform.position.x > -0.41f) {
				if (gameObject.transform.position.x < 1.6f) {
					if (gameObject.transform.position.y > -0.79f) {
						if (gameObject.transform.position.y < 0.35f && gameObject.transform.hasChanged == true && Level_5.b_brushRack2 == false) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty2").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("dirty2").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							if (GameObject.Find ("bubble (4)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								if (GameObject.Find ("bubble (5)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
									if (GameObject.Find ("bubble (6)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
										if (GameObject.Find ("bubble (7)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
											Level_5.b1_brushRack2 = true;
											GameObject.Find ("arrow2").transform.position = new Vector3 (10f, 10f, 1f);
											MainPage.ClickSounds ();
											if (Level_5.b1_brushRack1 == true && Level_5.b1_brushRack2 == true && Level_5.b1_brushRack3 == true && Level_5.b1_brushRack4 == true) {
                                                Debug.Log("next");
                                                Destroy(gameObject.GetComponent<Drag>());
												Level_5.b1_brushRack1=Level_5.b1_brushRack2=Level_5.b1_brushRack3=Level_5.b1_brushRack4 =false;
												GameObject.Find("Level_5").GetComponent<Level_5>().StartCoroutine("tool_3_working");
                                            }
										}
									}
								}
							}	
						}
					}
				}
			}
			// Area 3 of the second pass, using dirty3 and bubbles 13 to 17.
			if (gameObject.transform.position.x > -2.26f) {
				if (gameObject.transform.position.x < -0.37f) {
					if (gameObject.transform.position.y > -2.49f) {
						if (gameObject.transform.position.y < -1.21f && gameObject.transform.hasChanged == true && Level_5.b_brushRack3 == false) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty3").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("dirty3").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							if (GameObject.Find ("bubble (13)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								if (GameObject.Find ("bubble (14)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
									if (GameObject.Find ("bubble (15)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
										if (GameObject.Find ("bubble (16)").GetComponent<SpriteRenderer> ().color.a <= 0f & GameObject.Find ("bubble (17)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
											Level_5.b1_brushRack3 = true;
											MainPage.ClickSounds ();
											GameObject.Find ("arrow3").transform.position = new Vector3 (10f, 10f, 1f);
											if (Level_5.b1_brushRack1 == true && Level_5.b1_brushRack2 == true && Level_5.b1_brushRack3 == true && Level_5.b1_brushRack4 == true) {
                                                Debug.Log("next");
                                                Destroy(gameObject.GetComponent<Drag>());
												Level_5.b1_brushRack1=Level_5.b1_brushRack2=Level_5.b1_brushRack3=Level_5.b1_brushRack4 =false;
												GameObject.Find("Level_5").GetComponent<Level_5>().StartCoroutine("tool_3_working");
											}
										}
									}
								}
							}	
						}
					}
				}
			}
			// Area 4 of the second pass, using dirty4 and bubbles 8 to 12.
			if (gameObject.transform.position.x > -0.48f) {
				if (gameObject.transform.position.x < 1.87f) {
					if (gameObject.transform.position.y > -2.91f) {
						if (gameObject.transform.position.y < -0.78f && gameObject.transform.hasChanged == true && Level_5.b_brushRack4 == false) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty4").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("dirty4").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color.a) - 0.01f);
							if (GameObject.Find ("bubble (8)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								if (GameObject.Find ("bubble (9)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
									if (GameObject.Find ("bubble (10)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
										if (GameObject.Find ("bubble (11)").GetComponent<SpriteRenderer> ().color.a <= 0f & GameObject.Find ("bubble (12)").GetComponent<SpriteRenderer> ().color.a <= 0f) {
											Level_5.b1_brushRack4 = true;
											GameObject.Find ("arrow4").transform.position = new Vector3 (10f, 10f, 1f);
											MainPage.ClickSounds ();
											if (Level_5.b1_brushRack1 == true && Level_5.b1_brushRack2 == true && Level_5.b1_brushRack3 == true && Level_5.b1_brushRack4 == true) {
                                                Debug.Log("next");
                                                Destroy(gameObject.GetComponent<Drag>());
												Level_5.b1_brushRack1=Level_5.b1_brushRack2=Level_5.b1_brushRack3=Level_5.b1_brushRack4 =false;
												GameObject.Find("Level_5").GetComponent<Level_5>().StartCoroutine("tool_3_working");
											}
										}
									}
								}
							}	
						}
					}
				}
			}
		}
		// Scene 6 tissue: while the object is inside its dragValuesContainer rectangle, "spit"
		// loses 0.005 alpha every drag frame. There is no hasChanged check here, so the wiping
		// goes on even while the tool is held still inside; from alpha 1 it takes about 200
		// frames.
		if (gameObject.transform.name == "tissue") {
			if (gameObject.transform.position.x > gx) {
				if (gameObject.transform.position.x < lx) {
					if (gameObject.transform.position.y > gy) {
						if (gameObject.transform.position.y < ly) {
                            GameObject.Find("spit").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("spit").GetComponent<SpriteRenderer>().color.a - 0.005f);
							if (GameObject.Find ("spit").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								// Once the spit is gone, the component is removed, the object is
								// placed at pos, both hints are hidden and Level_6 starts
								// "tool_4_working".
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.transform.localPosition = pos;
								GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;
								GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
								GameObject.Find ("Level_6").GetComponent<Level_6> ().StartCoroutine ("tool_4_working");
							}
						}
					}
				}
			}
		}
		// Level 7 rubbing: four fixed rectangles, each fading its dirty sprite by 0.005 per moving
		// frame (about 200). Index 0 of Level_7.areaCleaned is unused; slots 1 to 4 track the areas.
		if (gameObject.transform.name == "RubMachine") {
			// Area 1 covers x -0.46 to 0.53 and y -1.19 to 0.32, and uses dirty1 and arrow1.
			if (gameObject.transform.position.x > -0.46f) {
				if (gameObject.transform.position.x < 0.53f) {
					if (gameObject.transform.position.y > -1.19f) {
						if (gameObject.transform.position.y < 0.32f && gameObject.transform.hasChanged == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("dirty1").GetComponent<SpriteRenderer> ().color.a - 0.005f);
							if (GameObject.Find ("dirty1").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								// The slot stays true for the all-four test below, which every
								// area's block repeats.
								Level_7.areaCleaned [1] = true;
								MainPage.ClickSounds ();
								MainPage.ParticleSound ();
								GameObject.Find ("arrow1").transform.position = new Vector2 (10, 10);
								if (Level_7.areaCleaned [1] && Level_7.areaCleaned [2] && Level_7.areaCleaned [3] && Level_7.areaCleaned [4]) {
									// With all four areas clean, the slots are reset, the
									// component is removed, and Level_7 starts "tool_1_Working"
									// (capital W, unlike the names used for the other scenes). The
									// particle started in OnMouseDown is stopped here because no
									// OnMouseUp will follow.
									Level_7.areaCleaned [1] = Level_7.areaCleaned [2] = Level_7.areaCleaned [3] = Level_7.areaCleaned [4] = false;
									Destroy (gameObject.GetComponent<Drag> ());
									GameObject.Find ("Level_7").GetComponent<Level_7> ().StartCoroutine ("tool_1_Working");
									gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
								}
							}
						}
					}
				}
			}
			// Area 2 covers x 0.85 to 1.79 and y -0.96 to 0.29, with dirty2 and arrow2.
			if (gameObject.transform.position.x > 0.85f) {
				if (gameObject.transform.position.x < 1.79f) {
					if (gameObject.transform.position.y > -0.96f) {
						if (gameObject.transform.position.y < 0.29f && gameObject.transform.hasChanged == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty2").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("dirty2").GetComponent<SpriteRenderer> ().color.a - 0.005f);
							if (GameObject.Find ("dirty2").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								Level_7.areaCleaned [2] = true;
								MainPage.ClickSounds ();
								MainPage.ParticleSound ();
								GameObject.Find ("arrow2").transform.position = new Vector2 (10, 10);
								if (Level_7.areaCleaned [1] && Level_7.areaCleaned [2] && Level_7.areaCleaned [3] && Level_7.areaCleaned [4]) {
									Level_7.areaCleaned [1] = Level_7.areaCleaned [2] = Level_7.areaCleaned [3] = Level_7.areaCleaned [4] = false;
									Destroy (gameObject.GetComponent<Drag> ());
									GameObject.Find ("Level_7").GetComponent<Level_7> ().StartCoroutine ("tool_1_Working");
									gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
								}
							}
						}
					}
				}
			}
			// Area 3 covers x -1.39 to -0.35 and y -2.43 to -1.46, with dirty3 and arrow3.
			if (gameObject.transform.position.x > -1.39f) {
				if (gameObject.transform.position.x < -0.35f) {
					if (gameObject.transform.position.y > -2.43f) {
						if (gameObject.transform.position.y < -1.46f && gameObject.transform.hasChanged == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty3").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("dirty3").GetComponent<SpriteRenderer> ().color.a - 0.005f);
							if (GameObject.Find ("dirty3").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								Level_7.areaCleaned [3] = true;
								MainPage.ClickSounds ();
								MainPage.ParticleSound ();
								GameObject.Find ("arrow3").transform.position = new Vector2 (10, 10);
								if (Level_7.areaCleaned [1] && Level_7.areaCleaned [2] && Level_7.areaCleaned [3] && Level_7.areaCleaned [4]) {
									Level_7.areaCleaned [1] = Level_7.areaCleaned [2] = Level_7.areaCleaned [3] = Level_7.areaCleaned [4] = false;
									Destroy (gameObject.GetComponent<Drag> ());
									GameObject.Find ("Level_7").GetComponent<Level_7> ().StartCoroutine ("tool_1_Working");
									gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
								}
							}
						}
					}
				}
			}
			// Area 4 covers x 0.85 to 1.76 and y -2.58 to -1.51, with dirty4 and arrow4.
			if (gameObject.transform.position.x > 0.85f) {
				if (gameObject.transform.position.x < 1.76f) {
					if (gameObject.transform.position.y > -2.58f) {
						if (gameObject.transform.position.y < -1.51f && gameObject.transform.hasChanged == true) {
							gameObject.transform.hasChanged = false;
							GameObject.Find ("dirty4").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("dirty4").GetComponent<SpriteRenderer> ().color.a - 0.005f);
							if (GameObject.Find ("dirty4").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								Level_7.areaCleaned [4] = true;
								MainPage.ClickSounds ();
								MainPage.ParticleSound ();
								GameObject.Find ("arrow4").transform.position = new Vector2 (10, 10);
								if (Level_7.areaCleaned [1] && Level_7.areaCleaned [2] && Level_7.areaCleaned [3] && Level_7.areaCleaned [4]) {
									Level_7.areaCleaned [1] = Level_7.areaCleaned [2] = Level_7.areaCleaned [3] = Level_7.areaCleaned [4] = false;
									Destroy (gameObject.GetComponent<Drag> ());
									GameObject.Find ("Level_7").GetComponent<Level_7> ().StartCoroutine ("tool_1_Working");
									gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
								}
							}
						}
					}
				}
			}
		}

		// Drop test for injection and crackBotle using the container rectangle; the step completes
		// on the first frame the centre is inside.
		if (gameObject.transform.name == "injection" || gameObject.transform.name == "crackBotle") {
			if (gameObject.transform.position.x > gx) {
				if (gameObject.transform.position.x < lx) {
					if (gameObject.transform.position.y > gy) {
						if (gameObject.transform.position.y < ly) {
							// The component is removed and the object is placed at pos, as in the
							// "checkUpTools" branch, and then its tk2dButton component is enabled.
							Destroy (gameObject.GetComponent<Drag> ());
							gameObject.transform.localPosition = pos;
							gameObject.GetComponent<tk2dButton> ().enabled = true;
							// Plays the AudioSource on "clickhere" and stops the tool's own sound
							// that OnMouseDown started.
							GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
							gameObject.GetComponent<AudioSource> ().Stop ();
							// crackBotle also shows "grid1"; injection hides ind1, shows ind2 and
							// moves ind2 to (2.08,-0.83).
							if (gameObject.transform.name == "crackBotle") {
								GameObject.Find ("grid1").GetComponent<SpriteRenderer> ().enabled = true;
							}
						if (gameObject.transform.name == "injection") {
							GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = false;
							GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = true;
							GameObject.Find ("ind2").transform.position =new Vector2(2.08f,-0.83f);
						}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Release handler. It only runs while the component still exists, so it does not run after a
	/// drag that completed a step. It mostly undoes, by scene and name, what OnMouseDown set.
	/// </summary>
	void  OnMouseUp() {
		Cursor.visible = true;
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		// Puts the object back at the position stored at press time unless isback is true, in
		// which case it stays where it was dropped.
		if (isback == false) {
			gameObject.transform.position = GameManager.Instance.is_old_position;
		}
		MainPage.effectSounds();
		// Resumes any iTween that was paused at press.
		if (gameObject.GetComponent<iTween> ()) {
			iTween.Resume (gameObject);
		}
		// In scenes 4 to 6, most tools get their plain sprite back and hide child 0; the tissue is
		// hidden with ind1 back on, and the spray shrinks "grid" over 0.5 s and stops its
		// particles.
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
			if (gameObject.transform.name != "spray" && gameObject.transform.name!="tissue") {
				if (isback == false) {
					gameObject.GetComponent<SpriteRenderer> ().enabled = true;
					gameObject.transform.GetChild (0).gameObject.SetActive (false);
				}
			}
			if(gameObject.transform.name=="tissue"){
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find("ind1").GetComponent<SpriteRenderer>().enabled=true;
				GameObject.Find("ind2").GetComponent<SpriteRenderer>().enabled=false;
			}
			if (gameObject.transform.name == "spray") {
				iTween.ScaleTo (GameObject.Find ("grid"),iTween.Hash ("scale",new Vector3(0f,0f,1f),"time",0.5f,"easetype",iTween.EaseType.linear));
				gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem> ().Stop ();
			}
		}
		// Hides the four arrows, shows ind2, restores the sprite, hides child 0 and stops the
		// particle on child 1 of child 0.
		if (gameObject.transform.name == "RubMachine") {
			GameObject.Find ("arrow1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow3").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("arrow4").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Stop ();
		}
		// Restores the sprite, hides child 0 and swaps the hints back to ind1 on and ind2 off.
		if (gameObject.transform.name == "injection") {
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
		}
		// Restores the sprite, hides child 0 and shrinks "grid" to (0,0,1) over 0.5 s.
		if (gameObject.transform.name == "crackBotle") {
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			iTween.ScaleTo (GameObject.Find ("grid"),iTween.Hash ("scale",new Vector3(0f,0f,1f),"time",0.5f,"easetype",iTween.EaseType.linear));
		}
		// Stops the object's own sound, if it has an AudioSource.
		if(gameObject.GetComponent<AudioSource>()){
			gameObject.GetComponent<AudioSource>().Stop();
		}
        // Returns the scene 8 sorting order to 12 after the press raised it to 30.
        if (Application.loadedLevel == 8)
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 12;
        }

        // In scene 4, every release resets ind1 on and ind2 off, whatever the tool, undoing the
        // press-time swap.
        if (Application.loadedLevel == 4) {
			GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = false;
		}
      
		// Each named tool's hint pair returns to its pre-press state: the sprite ending in 1 on
		// and the one ending in 2 off.
		if (gameObject.transform.name=="waterFill") {
			GameObject.Find ("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2 (1)").GetComponent<SpriteRenderer> ().enabled = false;
		}
		if (gameObject.transform.name=="waterSuck") {
			GameObject.Find ("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = false;
		}
		// Hides the four brushing arrows and shows ind1 again.
		if (gameObject.transform.name == "Brush") {
            GameObject.Find("arrow1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("arrow3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("arrow4").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find ("ind1").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// Swaps the (1) hint pair back for the lowercase "picker".
		if (gameObject.transform.name == "picker") {
			GameObject.Find("ind2 (1)").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("ind1 (1)").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// The capitalised "Picker" hides its three arrows and shows ind2 again.
		if (gameObject.transform.name == "Picker") {
			Debug.Log ("working");
            GameObject.Find("arrow1 (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("arrow2 (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("arrow3 (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find ("ind2").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// Swaps the (2) hint pair back for the tube.
		if (gameObject.transform.name == "tube") {
			GameObject.Find ("ind1 (2)").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("ind2 (2)").GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

}
