/*
 * Plays levels 6 and 7, and level 7's puzzle, through simulated input. Scene builders name every
 * object the level looks for, start disabled the buttons and colliders the level must enable, and
 * fill tool arrays from index 1. Tests then wait for a tool to become draggable or a button to
 * become enabled, act, and check the sprite, scale, parent or tag that the step should leave,
 * ending when the next button reaches its final x. Level7Scene serves both the level 7 run and the
 * puzzle test, which builds it twice.
 */
using EngineStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level6And7Tests : SceneTest
{
	[Fact]
	public void Level6PickerTubeGermsAndTissueBringTheNextButton()
	{
		Level_6 level = null;
		Scene(6, () =>
		{
			SoundsAndParticles();
			Characters();
			Sprites("ind1", "ind2", "ind1 (1)", "ind2 (1)", "ind1 (2)", "ind2 (2)", "dirty1", "dirty2", "dirty3", "dirty4", "swelling1", "swelling2", "spit");
			foreach (GameObject gel in Sprites("gel1", "gel2")) gel.transform.localScale = new Vector3(0, 0, 1);
			Make("grid").transform.localScale = new Vector3(0, 0, 1);
			Make("next", 6, -4);
			GameObject root = Make("Level_6");
			level = root.AddComponent<Level_6>();
			level.lalteen = Lamp(root);
			level.mouthDarkLayer = Make("dark");
			level.germs = Germs(10);
			level.ind2 = GameObject.Find("ind2");
			level.tools = new GameObject[5];
			level.tools[1] = Tool("picker", 1, -4, -4);
			level.tools[2] = Tool("tube", 2, -2, -4);
			// The germ button starts with its tk2dButton, collider and Obj_Movement off; the test
			// waits for the level to enable the button after the gel step.
			level.tools[3] = Button("germ button", 3, -4, root, "enablePopup", enabled: false);
			level.tools[3].GetComponent<BoxCollider>().enabled = false;
			level.tools[3].AddComponent<Obj_Movement>().enabled = false;
			level.tools[4] = Make("tissue box", 5, -4, null, typeof(Obj_Movement));
			level.tools[4].GetComponent<Obj_Movement>().enabled = false;
			// The tissue is the tissue box's child 0, and its dragValuesContainer.pos is set to
			// (-5, 4, 0).
			GameObject tissue = Tool("tissue", 4, 0, 0, checkUp: false);
			tissue.transform.parent = level.tools[4].transform;
			tissue.GetComponent<dragValuesContainer>().pos = new Vector3(-5, 4, 0);
			ButtonOn(level.tools[1], root, "tabPickerTool", enabled: false);
			ButtonOn(level.tools[2], root, "tabTube", enabled: false);
			level.pickerPosition = new Vector3[5];
			level.indPos = new Vector3[5];
			// Index 0 of pickerY is unused; the four taps use entries 1 to 4.
			level.pickerY = new float[] { 0, 0.2f, 0.2f, 0.2f, 0.2f };
		});
		TapLampWhenReady(level.lalteen);
		Assert.True(Host.RunUntil(() => !level.mouthDarkLayer.activeSelf, 1f));

		WaitUntilDraggable(level.tools[1]);
		DragAndRelease(level.tools[1], 0, 0);
		// The picker is tapped four times, waiting up to 3 s each time for its button to enable
		// again; 3.1 s after tap n, dirty n has moved to y = -10.
		for (int tap = 1; tap <= 4; tap++)
		{
			Assert.True(Host.RunUntil(() => level.tools[1].GetComponent<tk2dButton>().enabled, 3f));
			Tap(level.tools[1]);
			Host.Run(3.1f);
			Assert.Equal(-10f, GameObject.Find("dirty" + tap).transform.position.y);
		}

		WaitUntilDraggable(level.tools[2]);
		DragAndRelease(level.tools[2], 0, 0);
		// Two squeezes of the tube each grow gel n to full scale, about 1.1 s after the tap.
		for (int squeeze = 1; squeeze <= 2; squeeze++)
		{
			Assert.True(Host.RunUntil(() => level.tools[2].GetComponent<tk2dButton>().enabled, 3f));
			Tap(level.tools[2]);
			Host.Run(1.1f);
			Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("gel" + squeeze).transform.localScale);
		}
		// After the second gel the germ button enables within 6 s, and gel2 has faded to alpha 0
		// or below.
		Assert.True(Host.RunUntil(() => level.tools[3].GetComponent<tk2dButton>().enabled, 6f));
		Assert.True(GameObject.Find("gel2").GetComponent<SpriteRenderer>().color.a <= 0f);

		Tap(level.tools[3]);
		Assert.True(Host.RunUntil(() => level.germs.activeSelf, 1f));
		TapGerms(level.germs);

		// The tissue is found as the box's first child rather than by name.
		GameObject tissue = level.tools[4].transform.GetChild(0).gameObject;
		WaitUntilDraggable(tissue);
		// Held over the origin for 3.5 s before release, the tissue must wipe the spit to alpha 0
		// or below.
		Host.DragTo(tissue.transform.position.x, tissue.transform.position.y, 0, 0);
		Host.Run(3.5f);
		Host.Release();
		Assert.True(GameObject.Find("spit").GetComponent<SpriteRenderer>().color.a <= 0f);
		Assert.True(Host.RunUntil(() => GameObject.Find("next").transform.position.x == 2.86f, 3f));
	}

	static Level_7 Level7Scene()
	{
		Level_7 level = null;
		Scene(7, () =>
		{
			SoundsAndParticles();
			Characters();
			Sprites("ind1", "ind2", "ind2 (3)", "arrow1", "arrow2", "arrow3", "arrow4", "arrow1 (1)", "arrow2 (1)", "arrow3 (1)",
				"dirty1", "dirty2", "dirty3", "dirty4", "eyeDrop", "nozel", "cracked teeth", "grid1");
			foreach (string name in new[] { "mid layer", "liquid", "mediciene" }) Make(name);
			GameObject grid = Make("grid");
			// "filled" starts inactive under the grid.
			Make("filled", 0, 0, grid.transform).SetActive(false);
			// The four fill parts start at fillAmount 0; each bottle tap must fill one of them to
			// 1.
			for (int i = 1; i <= 4; i++) Make("part" + i, components: typeof(Image)).GetComponent<Image>().fillAmount = 0;
			// The tray sits far left at (-10, -3) with a disabled 2 by 2 collider that the dust
			// drop relies on.
			GameObject tray = Make("tray", -10, -3, null, typeof(BoxCollider));
			(tray.GetComponent<BoxCollider>().size, tray.GetComponent<BoxCollider>().enabled) = (new Vector3(2, 2, 1), false);
			for (int i = 1; i <= 3; i++)
			{
				// Dust i sits at x = -2 + 2i, that is 0, 2 and 4 at y 1.5, tagged "dust" and
				// carrying a "shine" child.
				GameObject dust = Make("dust" + i, -2 + 2 * i, 1.5f, null, typeof(SpriteRenderer), typeof(BoxCollider));
				dust.tag = "dust";
				Make("shine", 0, 0, dust.transform);
			}
			Make("next", 6, -4);
			GameObject root = Make("Level_7");
			level = root.AddComponent<Level_7>();
			level.lalteen = Lamp(root);
			level.mouthDarkLayer = Make("dark");
			level.mask = Make("mask");
			level.mask.SetActive(false);
			level.ind2 = GameObject.Find("ind2");
			level.tools = new GameObject[5];
			level.tools[1] = Tool("RubMachine", 1, -4, -4, checkUp: false);
			level.tools[2] = Tool("Picker", 2, -2, -4, checkUp: false);
			// The picker's contact point is a small collider with a collissionDetector, nested
			// under the picker's first child.
			GameObject pick = Make("pick", 0, 0, level.tools[2].transform.GetChild(0), typeof(BoxCollider), typeof(collissionDetector));
			pick.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
			level.tools[3] = Tool("injection", 3, 0, -4, checkUp: false);
			level.tools[4] = Tool("crackBotle", 4, 2, -4, checkUp: false);
			ButtonOn(level.tools[3], root, "PushInjection", enabled: false);
			ButtonOn(level.tools[4], root, "fillTeeth", enabled: false);
			level.nozelSprite = new Sprite[4];
			level.btnPzl = Button("puzzle button", 5, 0, root, "PuzzelOnClicked");
			level.puzzelGrid = Make("puzzle");
			level.puzzelGrid.SetActive(false);
		});
		return level;
	}

	[Fact]
	public void Level7RubPickInjectAndFillBringTheNextButton()
	{
		Level_7 level = Level7Scene();
		TapLampWhenReady(level.lalteen);

		GameObject rub = level.tools[1];
		WaitUntilDraggable(rub);
		Host.DragTo(rub.transform.position.x, rub.transform.position.y, 0, -0.4f);
		// The rub machine is held and visits four spots for 210 frames each, with the same 0.01
		// nudge every other frame to keep it moving.
		foreach ((float x, float y) in new[] { (0f, -0.4f), (1.3f, -0.3f), (-0.9f, -1.9f), (1.3f, -2f) })
			for (int frame = 0; frame < 210; frame++)
			{
				Host.PointerAt(x + 0.01f * (frame % 2), y);
				Host.Step();
			}
		Host.Release();
		Assert.True(GameObject.Find("dirty4").GetComponent<SpriteRenderer>().color.a <= 0f);

		GameObject picker = level.tools[2];
		// For each dust the picker is dragged onto it. Within 0.3 s the dust's tag changes to
		// "Untagged"; the pointer then moves to (-2.92, -3), and on release the dust is parented
		// to the tray.
		for (int i = 1; i <= 3; i++)
		{
			WaitUntilDraggable(picker);
			Host.DragTo(picker.transform.position.x, picker.transform.position.y, -2 + 2 * i, 1.5f);
			Host.Run(0.3f);
			Assert.Equal("Untagged", GameObject.Find("dust" + i).tag);
			Host.Run(0.3f);
			Host.PointerAt(-2.92f, -3);
			Host.Run(0.3f);
			Host.Release();
			Assert.Equal(GameObject.Find("tray").transform, GameObject.Find("dust" + i).transform.parent);
			// Math.Min caps only the static count, so the third pass accepts a myDust of 3 or
			// more, while the first two need exactly 1 and 2.
			Assert.Equal(i, System.Math.Min(Level_7.myDust, 3));
			Host.Run(1f);
		}

		GameObject injection = level.tools[3];
		WaitUntilDraggable(injection);
		// The injection's button must be enabled at once when it is released at the origin.
		// Tapping it shows the mask, and after 4 s the liquid has shrunk to zero scale.
		DragAndRelease(injection, 0, 0);
		Assert.True(injection.GetComponent<tk2dButton>().enabled);
		Tap(injection);
		Assert.True(level.mask.activeSelf);
		Host.Run(4f);
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("liquid").transform.localScale);

		GameObject bottle = level.tools[4];
		WaitUntilDraggable(bottle);
		DragAndRelease(bottle, 0, 0);
		Assert.True(GameObject.Find("grid1").GetComponent<SpriteRenderer>().enabled);
		// Releasing the bottle shows grid1. Each of the four taps waits for the button to enable
		// again, then for its part to reach fillAmount 1.
		for (int part = 1; part <= 4; part++)
		{
			Assert.True(Host.RunUntil(() => bottle.GetComponent<tk2dButton>().enabled, 5f));
			Image filled = GameObject.Find("part" + part).GetComponent<Image>();
			Tap(bottle);
			Assert.True(Host.RunUntil(() => filled.fillAmount >= 1f, 5f));
		}
		Assert.True(Host.RunUntil(() => GameObject.Find("next").transform.position.x == 2.86f, 6f));
		// At the end no active object named part1 can be found.
		Assert.Null(GameObject.Find("part1"));
	}

	[Fact]
	public void PuzzleCountsItsPiecesAndBringsItsButton()
	{
		// The first visit leaves the level with one piece placed; the second counts from zero again.
		for (int visit = 1; visit <= 2; visit++)
		{
			Level_7 level = Level7Scene();
			GameObject next = Make("puzzle next", 8, 0);
			var slots = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// The slots are children of the hidden puzzle grid, named piece0 to piece2, with
				// hidden renderers; each one's puzzelcollision knows the next button and the total
				// of 3.
				slots[i] = Make("piece" + i, -2 + 2 * i, 2, level.puzzelGrid.transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(puzzelcollision));
				slots[i].GetComponent<SpriteRenderer>().enabled = false;
				(slots[i].GetComponent<puzzelcollision>().nextBtn, slots[i].GetComponent<puzzelcollision>().totalCol) = (next, 3);
			}
			var pieces = new GameObject[3];
			// The pieces are named in reverse order, so pieces[i] matches slots[2 - i]; for
			// example pieces[0] is "piece2" and belongs on the slot at x 2.
			for (int i = 0; i < 3; i++) pieces[i] = Make("piece" + (2 - i), -2 + 2 * i, -2, null, typeof(BoxCollider2D));
			// Tapping the puzzle button shows the grid and disables the button's own collider.
			Tap(level.btnPzl);
			Assert.True(level.puzzelGrid.activeSelf);
			Assert.False(level.btnPzl.GetComponent<BoxCollider>().enabled);

			// A piece on the wrong slot does not count.
			pieces[0].transform.position = new Vector3(-2, 2, 0);
			Host.Step();
			Assert.True(pieces[0].activeSelf);
			// The visit number sets how many pieces are placed: one piece on visit 1, three on
			// visit 2.
			for (int i = 0; i < 2 * visit - 1; i++)
			{
				pieces[i].transform.position = slots[2 - i].transform.position;
				Host.Step();
				Assert.False(pieces[i].activeSelf);
				Assert.True(slots[2 - i].GetComponent<SpriteRenderer>().enabled);
				Host.Run(0.6f);
				// Each matched piece hides and its slot shows. The next button stays at 8 until
				// the third piece, when it moves to 2.83.
				Assert.Equal(i == 2 ? 2.83f : 8f, next.transform.position.x);
			}
		}
	}
}
