/*
 * Runs the main menu: seeds progress preferences, plays a chained intro, loops a rub-machine
 * animation and handles menu buttons through mainBtns. The intro is a chain of iTween moves whose
 * oncomplete callbacks call the next method in turn: CharActive, LightActive,
 * LightEffectAndBtnActive, rubMachineActive and upperLayerWork. After that, teethDustWorking and
 * colorHandle call each other and end by restarting rubMachineActive. The static sound and
 * particle helpers are also called from other scenes and find their AudioSource or ParticleSystem
 * by object name, so those objects must exist in the calling scene.
 */
using UnityEngine;
using System.Collections;

public class MainPage : MonoBehaviour
{
	
	public GameObject rubMachine;
	public GameObject upperLayer;
	public GameObject injection;
	public GameObject body;
	public GameObject sndBtn;
	/// <summary>
	/// Fade steps done in the current rub cycle; rubMachineActive resets it and colorHandle stops
	/// the fade at 20.
	/// </summary>
	private int _count;
	public static AudioClip appreciationClip;
	public static AudioClip clickClip;
	public static AudioClip effectClip;
	public static AudioClip moveClip;
	public static AudioClip panicClip;
	public static AudioClip particleClip;

	/// <summary>
	/// Last particle numbers picked, kept so stopParticles stops the same systems that were
	/// started.
	/// </summary>
	public static int taskCom;
	public static int levelcom;

	void Start ()
	{
		// GetInt returns 0 for a missing key, so a fresh install starts with level, unlockLevel
		// and unlock all at 1.
		if (PlayerPrefs.GetInt ("level") == 0)
		{
			PlayerPrefs.SetInt ("level", 1);
		}
		
		if (PlayerPrefs.GetInt ("unlockLevel") == 0)
		{
			PlayerPrefs.SetInt ("unlockLevel", 1);
		}
		
		if (PlayerPrefs.GetInt ("unlock") == 0)
		{
			PlayerPrefs.SetInt ("unlock", 1);
		}
		
		CharActive();
		StartCoroutine("playLogoSound");
		GameManager.Instance.myGameEndBool = false;
	}

	IEnumerator playLogoSound()
	{
		// Waits 5.2 s and starts itself again, so it repeats for as long as the object lives.
		yield return new WaitForSeconds (5f);
		yield return new WaitForSeconds (.2f);
		StartCoroutine("playLogoSound");
	}


	void titleActive()
	{
		iTween.MoveTo (GameObject.Find("logo"), iTween.Hash("x",-0.85f,"y",4.65f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
	}

	void CharActive()
	{
		iTween.MoveTo(body, iTween.Hash("x", 0.54f,"y", -3.95f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete", "LightActive", "oncompletetarget", gameObject));
		titleActive();
	}

	void LightActive()
	{
		iTween.MoveTo(GameObject.Find("Light"), iTween.Hash("x", 3.5f,"y", 3.9f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", "LightEffectAndBtnActive", "oncompletetarget", gameObject));
	}

	void LightEffectAndBtnActive()
	{
		GameObject.Find ("Lighteffect").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash("x",2.32f, "y", -3f, "Delay",.5f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(GameObject.Find("rate"), iTween.Hash("x",3.02f, "y", -4.39f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(GameObject.Find("adsfree"), iTween.Hash("x",1.82f, "y", -4.39f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete",string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(sndBtn, iTween.Hash("x",2.92f, "y", 5.3f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		rubMachineActive ();
	}

	void rubMachineActive()
	{
		_count = 0;
		iTween.MoveTo(injection, iTween.Hash("x", 2.46f,"y", -1.14f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", string.Empty, "oncompletetarget", gameObject));
		// Alpha is reset to fully opaque each cycle, so the fade in teethDustWorking starts again
		// from 1.
		GameObject.Find("teethdust").GetComponent<SpriteRenderer>().color = new Color (1f, 1f, 1f, 1f);
		iTween.MoveTo(rubMachine, iTween.Hash("x", -5.18f,"y", -6.66f, "Delay",0f,"time", 1f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none,"oncomplete", "upperLayerWork", "oncompletetarget", gameObject));
	}

	void upperLayerWork()
	{
		upperLayer.AddComponent<BlinkEffect> ();
		teethDustWorking ();
	}

	void teethDustWorking()
	{
		// Each step lowers alpha by 0.05 and schedules colorHandle 0.1 s later; 20 steps take
		// alpha from 1 to 0 in about 2 s.
		if (GameObject.Find ("teethdust").GetComponent<SpriteRenderer> ().color.a <= 1) 
		{
			print("InCondition");
			GameObject.Find ("teethdust").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("teethdust").GetComponent<SpriteRenderer> ().color.a - 0.05f);
			Invoke ("colorHandle", .1f);
			_count ++;
		} 
		else 
		{
			print("InELse");
		}
	}

	void colorHandle()
	{
		

		// After 20 steps the machine slides back to x -11, and its oncomplete restarts
		// rubMachineActive, so the cycle never ends.
		if (_count < 20)
		{
			teethDustWorking ();
		}
		else 
		{
			print ("rubMachineBack");
			iTween.MoveTo (rubMachine, iTween.Hash ("x", -11f, "y", -6.66f, "Delay", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "oncomplete", "rubMachineActive", "oncompletetarget", gameObject));
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	IEnumerator mainBtns(int btn)
	{
		ClickSounds ();
		switch(btn)
		{
			
		// Plays an appreciation sound, waits 0.5 s and loads scene index 2.
		case 1: 
			apriciationSounds();
			yield return new WaitForSeconds (.5f);
			Application.LoadLevel (2);
			break;
			
		case 2: 
			Debug.Log("rate");
			break;

		case 3:
			// Cases 3 and 4 form a toggle: muting sets the button's itemNumber to 4 so the next
			// press runs case 4, which restores the volume and sets it back to 3.
			AudioListener.volume = 0;
			Debug.Log("sound Vol 0");
			sndBtn.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("MainPage/sound off");
			sndBtn.GetComponent<tk2dButton>().itemNumber=4;
			break;

		case 4:
			sndBtn.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("MainPage/sound");
			sndBtn.GetComponent<tk2dButton>().itemNumber=3;
			Debug.Log("sound Vol 1");
			AudioListener.volume = 1;
			break;

		case 5:
			Debug.Log("stop ads");
			break;
		case 6:
			Debug.Log("iap");
			break;
		}
	}

	public static void apriciationSounds()
	{
		// Integer Random.Range excludes its max, so this picks clips 1 to 27; the other sound
		// helpers work the same way with their own ranges.
		int myRand = Random.Range (1, 28);
		appreciationClip = Resources.Load("Sound/"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource> ().clip = appreciationClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource> ().Play (); 
	}

	public static void ClickSounds()
	{
		int myRand = Random.Range (1, 13);
		clickClip = Resources.Load("Sound/click_"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource> ().clip = clickClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource> ().Play (); 
	}

	public static void effectSounds()
	{
		int myRand = Random.Range (1, 10);
		effectClip = Resources.Load("Sound/effect"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("effclick").GetComponent<AudioSource> ().clip = effectClip;
		GameObject.Find ("effclick").GetComponent<AudioSource> ().Play (); 
	}

	public static void moveSounds()
	{
		int myRand = Random.Range (1, 8);
		moveClip = Resources.Load("Sound/move"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().clip = moveClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource> ().Play (); 
	}

	public static void painicSounds()
	{
		int myRand = Random.Range (1, 4);
		panicClip = Resources.Load("Sound/pain"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("panicSound").GetComponent<AudioSource> ().clip = panicClip;
		GameObject.Find ("panicSound").GetComponent<AudioSource> ().Play (); 
	}

	public static void ParticleSound()
	{
		int myRand = Random.Range (1, 9);
		particleClip = Resources.Load("Sound/p"+ myRand,typeof(AudioClip)) as AudioClip;
		GameObject.Find ("ParticleSound").GetComponent<AudioSource> ().clip = particleClip;
		GameObject.Find ("ParticleSound").GetComponent<AudioSource> ().Play (); 
	}

	public static void taskCompleteParticle()
	{
		// Picks CompltPartical1 to 7; SceneCompleteParticle likewise picks LevelComplete1 to 5.
		taskCom = Random.Range (1, 8);
		GameObject.Find ("CompltPartical" + taskCom).GetComponent <ParticleSystem> ().Play ();
	}

	public static void SceneCompleteParticle()
	{
		levelcom = Random.Range (1, 6);
		GameObject.Find ("LevelComplete" + levelcom).GetComponent <ParticleSystem> ().Play ();
	}

	public static void stopParticles()
	{
		// Stops the systems named by the last picks; both numbers start at 0 until a pick is made.
		GameObject.Find ("CompltPartical" + taskCom).GetComponent <ParticleSystem> ().Stop ();
		GameObject.Find ("LevelComplete" + levelcom).GetComponent <ParticleSystem> ().Stop ();
	}
}
