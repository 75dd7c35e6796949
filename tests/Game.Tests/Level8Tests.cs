/*
 * Plays level 8's tooth pulling and picking, then its colour and stamp pop-ups, through simulated
 * drags and taps. Level8Scene builds three loose teeth with rigidbodies, a tray, a row of eighteen
 * paintable teeth tagged "myt", the pliers and picker tools, and two pop-up buttons whose pop-ups
 * come from Popup. DragPliers and PickSwatch wrap the drag and pop-up steps that repeat. TeethAt
 * and TeethNames are index-matched: loose tooth i is named TeethNames[i] and stands at TeethAt[i].
 */
using EngineStub;
using UnityEngine;
using Xunit;

public class Level8Tests : SceneTest
{
	static readonly Vector3[] TeethAt = { new Vector3(-3, 0, 0), new Vector3(3, 0, 0), new Vector3(0, 2, 0) };
	static readonly string[] TeethNames = { "teeth no 3 black", "teeth no 6 black", "teeth no 13 black" };

	static Level_8 Level8Scene()
	{
		Level_8 level = null;
		Scene(8, () =>
		{
			SoundsAndParticles();
			Characters();
			Sprites("ind2", "ind2 (1)", "ind2 (2)", "ind2 (3)", "arrow1", "arrow2", "arrow3", "arrow4", "upper layer", "t1", "t2", "t3", "tt1", "tt2", "tt3");
			for (int i = 0; i < 3; i++)
			{
				GameObject tooth = Make(TeethNames[i], TeethAt[i].x, TeethAt[i].y, null, typeof(SpriteRenderer), typeof(BoxCollider), typeof(Rigidbody));
				// Each loose tooth gets a 0.5 by 0.5 collider where the pliers' detector is
				// dragged.
				tooth.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
			}
			GameObject tray = Make("tray", -10, -3, null, typeof(BoxCollider));
			(tray.GetComponent<BoxCollider>().size, tray.GetComponent<BoxCollider>().enabled) = (new Vector3(2, 2, 1), false);
			Make("tray1", -10, -3);
			GameObject teeth = Make("teeth");
			for (int i = 0; i < 18; i++)
			{
				// Tooth i of the row sits at x = -4.25 + 0.5i on y = -6, so tooth 2 is at -3.25
				// and tooth 17 at 4.25. Each has a disabled 0.3-wide collider and a hidden "stamp"
				// child.
				GameObject tooth = Make("tooth" + i, -4.25f + 0.5f * i, -6, teeth.transform, typeof(SpriteRenderer), typeof(BoxCollider));
				(tooth.tag, tooth.GetComponent<BoxCollider>().size, tooth.GetComponent<BoxCollider>().enabled) = ("myt", new Vector3(0.3f, 0.3f, 1), false);
				Make("stamp", 0, 0, tooth.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			}
			Make("next", 6, -4);
			GameObject root = Make("Level_8");
			level = root.AddComponent<Level_8>();
			level.lalteen = Lamp(root);
			level.mouthDarkLayer = Make("dark");
			level.ind2 = GameObject.Find("ind2");
			level.tools = new GameObject[5];
			level.tools[1] = Tool("Plass", 1, 0, -4, checkUp: false);
			// The pliers' first child is renamed "PlassTool"; holding the pliers must show it in
			// place of their sprite.
			level.tools[1].transform.GetChild(0).name = "PlassTool";
			level.mypickerSpriteWithTeeth = new Sprite { name = "picker with teeth" };
			// plassCol, a child of the pliers with a small collider and a plassCollissionDedetor,
			// is what a grabbed tooth gets parented to.
			level.plassCol = Make("plassCol", 0, 0, level.tools[1].transform, typeof(BoxCollider), typeof(plassCollissionDedetor));
			level.plassCol.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
			level.tools[2] = Tool("picker", 2, -4, -4);
			ButtonOn(level.tools[2], root, "pickerButton", enabled: false);
			// The two pop-up buttons sit off screen at x 9 and -9 with items 1 and 2 and
			// Obj_Movement off; by the end of the level button1 must be at 2.82 and button2's
			// movement enabled.
			level.tools[3] = Button("button1", 9, 3, root, "enablePopUp", 1);
			level.tools[4] = Button("button2", -9, 3, root, "enablePopUp", 2);
			foreach (int i in new[] { 3, 4 }) level.tools[i].AddComponent<Obj_Movement>().enabled = false;
			// Index 0 of PickerPos and otherPickPos is an unused zero entry.
			level.PickerPos = new[] { Vector3.zero, new Vector3(-1, 2, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0) };
			level.otherPickPos = new[] { Vector3.zero, new Vector3(-3, 3, 0), new Vector3(-3, 3, 0), new Vector3(-3, 3, 0) };
			level.indPos = new Vector3[4];
			level.rotationVal = new float[4];
			level.colorpopup = Popup(root, "colour popup", typeof(colorValue));
			level.stamppopup = Popup(root, "stamp popup", typeof(stampValue));
		});
		return level;
	}

	/// <summary>A hidden pop-up of three swatches, and the pen ("clr" or "clr1") that a swatch arms.</summary>
	static GameObject Popup(GameObject root, string name, System.Type swatchType)
	{
		GameObject popup = Make(name);
		// The swatch type picks the pen: colour pop-ups arm "clr" at x -6, stamp pop-ups arm
		// "clr1" at x 6. Each pen starts with its collider and Obj_Movement disabled.
		GameObject pen = Make(swatchType == typeof(colorValue) ? "clr" : "clr1", swatchType == typeof(colorValue) ? -6 : 6, -4, null,
			typeof(SpriteRenderer), typeof(BoxCollider), typeof(Obj_Movement), typeof(plassCollissionDedetor));
		(pen.GetComponent<BoxCollider>().size, pen.GetComponent<BoxCollider>().enabled, pen.GetComponent<Obj_Movement>().enabled) = (new Vector3(0.3f, 0.3f, 1), false, false);
		GameObject particle = Make("particle", components: typeof(ParticleSystem));
		for (int i = 0; i < 3; i++)
		{
			// Three swatches at x -1, 0 and 1 are children of the pop-up, and each tk2dButton
			// targets its own swatch with "selectColor". Colour swatch i carries (0.1i, 0.5, 1,
			// 1), so swatch 2 is (0.2, 0.5, 1, 1).
			GameObject swatch = Button("swatch" + i, -1 + i, 4, null, "selectColor", parent: popup.transform);
			swatch.GetComponent<tk2dButton>().targetObject = swatch;
			if (swatchType == typeof(colorValue))
			{
				var value = swatch.AddComponent<colorValue>();
				(value.mycolr, value.myColorPop, value.myObj, value.myParticle) = (new Color(0.1f * i, 0.5f, 1, 1), popup, pen, particle.GetComponent<ParticleSystem>());
			}
			else
			{
				var value = swatch.AddComponent<stampValue>();
				(value.mysprite, value.myColorPop, value.myObj) = (new Sprite { name = "stamp" + i }, popup, pen);
			}
		}
		// The pop-up is hidden only after its swatches exist; tapping its button must show it.
		popup.SetActive(false);
		return popup;
	}

	/// <summary>Drags the pliers' detector onto a point and holds it there a moment.</summary>
	static void DragPliers(GameObject pliers, Vector3 to)
	{
		// DragPliers waits up to 5 s until the plassDrag allows dragging, drags to the point,
		// holds for 0.2 s, then releases.
		WaitUntilDraggable<plassDrag>(pliers, 5f);
		Host.DragTo(pliers.transform.position.x, pliers.transform.position.y, to.x, to.y, 20);
		Host.Run(0.2f);
		Host.Release();
	}

	[Fact]
	public void Level8PullsThreeTeethPicksThreeAndBringsTheNextButton()
	{
		Level_8 level = Level8Scene();
		TapLampWhenReady(level.lalteen);
		GameObject pliers = level.tools[1];
		// Held, the pliers show their child 0 ("PlassTool"); a release that started no work gives their sprite back.
		WaitUntilDraggable<plassDrag>(pliers, 5f);
		Host.PointerAt(pliers.transform.position.x, pliers.transform.position.y);
		Host.Press();
		Assert.True(pliers.transform.GetChild(0).gameObject.activeSelf && !pliers.GetComponent<SpriteRenderer>().enabled);
		Host.Release();
		Assert.True(!pliers.transform.GetChild(0).gameObject.activeSelf && pliers.GetComponent<SpriteRenderer>().enabled);
		// For each loose tooth, the first drag parents it to plassCol. After 2.5 s a drag to
		// (-2.96, -3) parents it to the tray, and 1.5 s later its Rigidbody must be kinematic.
		for (int i = 0; i < 3; i++)
		{
			GameObject tooth = GameObject.Find(TeethNames[i]);
			DragPliers(pliers, TeethAt[i]);
			Assert.Equal(level.plassCol.transform, tooth.transform.parent);
			Host.Run(2.5f);
			DragPliers(pliers, new Vector3(-2.96f, -3, 0));
			Assert.Equal(GameObject.Find("tray").transform, tooth.transform.parent);
			Host.Run(1.5f);
			Assert.True(tooth.GetComponent<Rigidbody>().isKinematic);
		}
		// The static iteethCount must reach 3 once all three teeth are in the tray.
		Assert.Equal(3, Level_8.iteethCount);

		GameObject picker = level.tools[2];
		// For each pick the picker's button enables within 3 s, t i hides, and the picker shows
		// its child holding the "picker with teeth" sprite; a tap then shows tt i after 0.2 s.
		for (int i = 1; i <= 3; i++)
		{
			WaitUntilDraggable<plassDrag>(picker, 5f);
			DragAndRelease(picker, 0, 0);
			Assert.True(Host.RunUntil(() => picker.GetComponent<tk2dButton>().enabled, 3f));
			Assert.False(GameObject.Find("t" + i).GetComponent<SpriteRenderer>().enabled);
			GameObject held = picker.transform.GetChild(0).gameObject;
			Assert.True(held.activeSelf && !picker.GetComponent<SpriteRenderer>().enabled);
			Assert.Equal("picker with teeth", held.GetComponent<SpriteRenderer>().sprite.name);
			Tap(picker);
			Host.Run(0.2f);
			Assert.True(GameObject.Find("tt" + i).GetComponent<SpriteRenderer>().enabled);
		}
		Assert.True(Host.RunUntil(() => GameObject.Find("next").transform.position.x == 2.86f, 5f));
		Assert.Equal(2.82f, GameObject.Find("button1").transform.position.x);
		Assert.True(GameObject.Find("button2").GetComponent<Obj_Movement>().enabled);
	}

	/// <summary>Picks the swatch of a pop-up and waits until its pen can be dragged.</summary>
	static GameObject PickSwatch(GameObject popupButton, GameObject popup, int swatch)
	{
		// PickSwatch taps the pop-up button, taps swatch child n, and 0.4 s later expects the
		// pop-up hidden. It returns the pen that button1 or the other button arms.
		Tap(popupButton);
		Assert.True(popup.activeSelf);
		Tap(popup.transform.GetChild(swatch).gameObject);
		Host.Run(0.4f);
		Assert.False(popup.activeSelf);
		return GameObject.Find(popupButton.name == "button1" ? "clr" : "clr1");
	}

	[Fact]
	public void ColourPopUpPaintsTheTeethThePenTouches()
	{
		Level_8 level = Level8Scene();
		GameObject pen = PickSwatch(level.tools[3], level.colorpopup, 2);
		Assert.False(level.stamppopup.activeSelf);
		// The pen is dragged onto row tooth 2 at (-3.25, -6), which must take swatch 2's colour.
		Host.DragTo(pen.transform.position.x, pen.transform.position.y, -3.25f, -6, 20);
		Host.Step();
		Host.Release();
		Transform teeth = GameObject.Find("teeth").transform;
		Assert.Equal(new Color(0.2f, 0.5f, 1, 1), teeth.GetChild(2).GetComponent<SpriteRenderer>().color);
		// Tooth 3, half a unit away, stays white, and the released pen returns to its start at
		// (-6, -4).
		Assert.Equal(Color.white, teeth.GetChild(3).GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Vector3(-6, -4, 0), pen.transform.position);
	}

	[Fact]
	public void StampPopUpStampsTheTeethThePenTouches()
	{
		Level_8 level = Level8Scene();
		GameObject pen = PickSwatch(level.tools[4], level.stamppopup, 1);
		Assert.False(level.colorpopup.activeSelf);
		// The stamp pen is dragged onto the last row tooth, 17 at (4.25, -6), whose stamp child
		// must show swatch 1's sprite, "stamp1".
		Host.DragTo(pen.transform.position.x, pen.transform.position.y, 4.25f, -6, 20);
		Host.Step();
		Host.Release();
		SpriteRenderer stamp = GameObject.Find("teeth").transform.GetChild(17).GetChild(0).GetComponent<SpriteRenderer>();
		Assert.True(stamp.enabled);
		Assert.Equal("stamp1", stamp.sprite.name);
	}
}
