/*
 * Plays levels 4 and 5 from start to finish with simulated pointer input. Each test builds the
 * level scene with the named objects and tool arrays the level expects, then drags tools onto the
 * mouth, taps buttons, and waits until the next button slides to its final x. Tool arrays are
 * sized 5 and filled from index 1, so slot 0 stays empty. Level5Scene is the builder for level 5.
 */
using System.Linq;
using EngineStub;
using UnityEngine;
using Xunit;

public class Level4And5Tests : SceneTest
{
	[Fact]
	public void Level4ChecksUpWithFourToolsThenThreePumpsBringTheNextButton()
	{
		Level_4 level = null;
		Scene(4, () =>
		{
			SoundsAndParticles();
			Characters();
			Sprites("lip 1", "shock 1", "ind1", "ind2");
			Make("shokParticle", components: typeof(ParticleSystem));
			Make("girl");
			Make("next", 6, -4);
			GameObject root = Make("Level_4");
			level = root.AddComponent<Level_4>();
			// Only indices 1 to 4 of these three arrays are filled; index 0 stays null.
			level.tools = new GameObject[5];
			level.myobjects = new GameObject[5];
			level.myToolSound = new AudioSource[5];
			for (int i = 1; i <= 4; i++)
			{
				level.tools[i] = Tool("tool" + i, i, -6 + 2 * i, -4);
				level.myobjects[i] = Make("object" + i, 4, 3);
				// Each object starts hidden and holds one hidden child; the fourth object showing
				// later marks the end of the tool phase.
				Make("child", 0, 0, level.myobjects[i].transform).SetActive(false);
				level.myobjects[i].SetActive(false);
				level.myToolSound[i] = Make("sound" + i, components: typeof(AudioSource)).GetComponent<AudioSource>();
			}
			(level.text1, level.text2) = (Make("text1"), Make("text2"));
			level.text1.SetActive(false);
			level.text2.SetActive(false);
			level.push = Button("push", 4, 0, root, "pumpButton", enabled: false);
			level.needle = Make("needle");
			// The needle starts at 160 degrees, and each of the three pump presses must turn it
			// down by 40, to 120, 80 and 40.
			level.needle.transform.localEulerAngles = new Vector3(0, 0, 160);
			(level.ind1, level.ind2) = (GameObject.Find("ind1"), GameObject.Find("ind2"));
			level.indicatorInitiVal = new Vector3[5];
			level.indicatorDesVal = new Vector3[5];
		});
		Assert.True(GameObject.Find("characters").transform.GetChild(0).gameObject.activeSelf);

		// Each tool must first become draggable. From the second tool on, its Obj_Movement must
		// already be enabled, and a tool released at the origin stays there.
		for (int i = 1; i <= 4; i++)
		{
			WaitUntilDraggable(level.tools[i]);
			if (i > 1) Assert.True(level.tools[i].GetComponent<Obj_Movement>().enabled);
			DragAndRelease(level.tools[i], 0, 0);
			Assert.Equal(Vector3.zero, level.tools[i].transform.position);
		}
		// After the fourth tool the fourth object shows within 2 s, and tool 1 is back at its Tool
		// start of x = -6 + 2 * 1 = -4.
		Assert.True(Host.RunUntil(() => level.myobjects[4].activeSelf, 2f));
		Assert.Equal(new Vector3(-4, -4, 0), level.tools[1].transform.position);

		for (int press = 1; press <= 3; press++)
		{
			// The pump button disables itself after each press, so every press waits up to 3 s for
			// it to enable again.
			Assert.True(Host.RunUntil(() => level.push.GetComponent<tk2dButton>().enabled, 3f));
			Tap(level.push);
			Host.Run(1f);
			Assert.Equal(160 - 40 * press, level.needle.transform.localEulerAngles.z, 2);
		}
		// After the third press the pump stays disabled.
		Assert.False(level.push.GetComponent<tk2dButton>().enabled);
		Host.Run(1f);
		// A second later the needle has moved back into the 80 to 119 range.
		Assert.InRange(level.needle.transform.localEulerAngles.z, 80, 119);
		// The x is compared exactly with ==, so the next button has to land on 2.86f itself.
		Assert.True(Host.RunUntil(() => GameObject.Find("next").transform.position.x == 2.86f, 6f));
		// Tool 4 finally returns to the oldPs stored in its dragValuesContainer.
		Assert.Equal(level.tools[4].GetComponent<dragValuesContainer>().oldPs, level.tools[4].transform.position);
	}

	static Level_5 Level5Scene()
	{
		Level_5 level = null;
		Scene(5, () =>
		{
			SoundsAndParticles();
			Characters();
			Sprites("ind1", "ind2", "ind1 (1)", "ind2 (1)", "ind1 (2)", "ind2 (2)", "arrow1", "arrow2", "arrow3", "arrow4", "dirty1", "dirty2", "dirty3", "dirty4");
			// The 18 bubbles start fully transparent; the brush's first pass must make bubble (1)
			// fully opaque.
			foreach (GameObject bubble in Sprites(System.Linq.Enumerable.Range(1, 18).Select(i => "bubble (" + i + ")").ToArray()))
				bubble.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			Make("popup", 0, 10);
			// The water starts at zero scale: waterFill must grow it to 1 and waterSuck must
			// shrink it back.
			Make("water in mouth").transform.localScale = new Vector3(0, 0, 1);
			Make("grid").transform.localScale = new Vector3(0, 0, 1);
			Make("next", 6, -4);
			GameObject root = Make("Level_5");
			level = root.AddComponent<Level_5>();
			level.lalteen = Lamp(root);
			level.mouthDarkLayer = Make("dark");
			level.germs = Germs(5);
			level.tools = new GameObject[5];
			level.tools[1] = Tool("waterFill", 1, -4, -4);
			level.tools[2] = Tool("waterSuck", 2, -2, -4);
			level.tools[3] = Tool("Brush", 3, 3, -4, checkUp: false);
			level.tools[4] = Tool("spray", 4, 5, -4, checkUp: false);
			level.tools[4].AddComponent<collissionDetector>();
			(level.ind1, level.ind2) = (GameObject.Find("ind1"), GameObject.Find("ind2"));
		});
		return level;
	}

	[Fact]
	public void Level5LampGermsWaterBrushAndSprayBringTheNextButton()
	{
		Level_5 level = Level5Scene();
		// Tapping the lamp must show the germs within 2 s and hide the dark layer; tapping the
		// germs removes every germ child.
		TapLampWhenReady(level.lalteen);
		Assert.True(Host.RunUntil(() => level.germs.activeSelf, 2f));
		Assert.False(level.mouthDarkLayer.activeSelf);
		Host.Run(0.3f);
		TapGerms(level.germs);
		Assert.Equal(0, level.germs.transform.childCount);

		WaitUntilDraggable(level.tools[1]);
		DragAndRelease(level.tools[1], 0, 0);
		Host.Run(4.5f);
		Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("water in mouth").transform.localScale);
		WaitUntilDraggable(level.tools[2]);
		DragAndRelease(level.tools[2], 0, 0);
		Host.Run(3.5f);
		Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("water in mouth").transform.localScale);

		// The brush foams the four areas, then scrubs them clean, in one long stroke.
		GameObject brush = level.tools[3];
		WaitUntilDraggable(brush);
		Host.PointerAt(brush.transform.position.x, brush.transform.position.y);
		Host.Press();
		float[,] areas = { { -1.5f, 0f }, { 0.6f, -0.2f }, { -1.3f, -1.9f }, { 0.7f, -2f } };
		for (int pass = 0; pass < 2; pass++)
		{
			for (int area = 0; area < 4; area++)
				for (int frame = 0; frame < 120; frame++)
				{
					// Every other frame nudges the pointer by 0.01, so the held brush keeps moving
					// inside each area for all 120 frames.
					Host.PointerAt(areas[area, 0] + 0.01f * (frame % 2), areas[area, 1]);
					Host.Step();
				}
			// After the foaming pass the brush keeps its "Brush" tag, and bubble (1) must be fully
			// shown.
			if (pass == 0)
			{
				Assert.Equal("Brush", brush.tag);
				Assert.True(GameObject.Find("bubble (1)").GetComponent<SpriteRenderer>().color.a >= 1f);
			}
		}
		Host.Release();
		Assert.True(GameObject.Find("dirty3").GetComponent<SpriteRenderer>().color.a <= 0f);
		Assert.Null(brush.GetComponent<Drag>());

		GameObject spray = level.tools[4];
		WaitUntilDraggable(spray);
		// The splashes are made only once the spray is draggable, tagged "splashes", placed 2
		// apart along y = 1 at x -2, 0 and 2, and given colliders.
		GameObject[] splashes = Sprites("splash1", "splash2", "splash3");
		for (int i = 0; i < 3; i++)
		{
			splashes[i].tag = "splashes";
			splashes[i].transform.position = new Vector3(-2 + 2 * i, 1, 0);
			splashes[i].AddComponent<BoxCollider>();
		}
		// One held drag moves the spray onto the first splash, then visits each splash for 0.5 s,
		// and each must turn fully transparent.
		Host.DragTo(spray.transform.position.x, spray.transform.position.y, -2, 1);
		for (int i = 0; i < 3; i++)
		{
			Host.PointerAt(-2 + 2 * i, 1);
			Host.Run(0.5f);
			Assert.Equal(0f, splashes[i].GetComponent<SpriteRenderer>().color.a);
		}
		Host.Release();
		// The static i_splash must have counted all three splashes.
		Assert.Equal(3, Level_5.i_splash);
		Assert.True(Host.RunUntil(() => GameObject.Find("next").transform.position.x == 2.86f, 4f));
	}
}
