/*
 * Checks the menu flow: the main page intro and its buttons, character selection paging, level
 * selection paging and unlocking, the end-of-level buttons, and the rate-us panel. Builders
 * register each scene's objects through Scene, Host.OnScene or Host.Build. Tests follow what a tap
 * changed through Application.loadedLevel, PlayerPrefs, and static fields such as
 * LevelAnim.levelNext, CharacterSelection.i_Char and RateUs.isShowRateUs. Tests that depend on
 * those values set them first, because PlayerPrefs and static fields keep their values across
 * scene loads.
 */
using EngineStub;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static MainPage MainPageScene()
	{
		MainPage page = null;
		Scene(1, () =>
		{
			SoundsAndParticles();
			foreach (string name in new[] { "logo", "Light", "play", "rate", "adsfree" }) Make(name);
			Make("Lighteffect", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
			Make("teethdust", components: typeof(SpriteRenderer));
			GameObject main = Make("MainPage");
			page = main.AddComponent<MainPage>();
			page.body = Make("body", 0, -10);
			// The rub machine starts at x -11; the intro brings it to -5.18, and its loop later
			// returns it to -11 and moves it off again.
			page.rubMachine = Make("rubMachine", -11, -6.66f);
			page.upperLayer = Make("upperLayer", components: typeof(SpriteRenderer));
			page.injection = Make("injection", 6, -1.14f);
			// The sound button starts as item 3; each tap is expected to switch it between items 3
			// and 4.
			page.sndBtn = Button("sound", 2.92f, 8, main, "mainBtns", 3);
		});
		return page;
	}

	[Fact]
	public void MainPageIntroChainRunsIntoTheRubMachineLoop()
	{
		MainPage page = MainPageScene();
		// The intro advances in steps of about 1.1 s: the body lands at (0.54, -3.95); then the
		// light reaches (3.5, 3.9) and Lighteffect turns on; then the rub machine reaches -5.18
		// and the upper layer gains a BlinkEffect.
		Host.Run(1.1f);
		Assert.Equal(new Vector3(0.54f, -3.95f, 0), page.body.transform.position);
		Assert.False(GameObject.Find("Lighteffect").GetComponent<SpriteRenderer>().enabled);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(3.5f, 3.9f, 0), GameObject.Find("Light").transform.position);
		Assert.True(GameObject.Find("Lighteffect").GetComponent<SpriteRenderer>().enabled);
		Host.Run(1.1f);
		Assert.Equal(-5.18f, page.rubMachine.transform.position.x);
		Assert.NotNull(page.upperLayer.GetComponent<BlinkEffect>());
		var dust = GameObject.Find("teethdust").GetComponent<SpriteRenderer>();
		Host.Run(0.5f);
		// Half a second later the dust alpha is somewhere from 0.5 to 0.85. Once the machine is
		// back at -11 the dust is fully opaque again, and 0.1 s later the machine is moving again.
		Assert.InRange(dust.color.a, 0.5f, 0.85f);
		Assert.True(Host.RunUntil(() => page.rubMachine.transform.position.x == -11f, 3f));
		Host.Run(0.1f);
		Assert.Equal(1f, dust.color.a);
		Assert.True(page.rubMachine.transform.position.x > -11f);
	}

	[Fact]
	public void MainPageSoundButtonTogglesAndPlayOpensCharacterSelection()
	{
		MainPage page = MainPageScene();
		// Four seconds lets the intro finish before the sound button is tapped.
		Host.Run(4f);
		// The first tap mutes (volume 0, "sound off" sprite, item 4), and the second restores
		// volume 1, the "sound" sprite and item 3.
		Tap(page.sndBtn);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("MainPage/sound off", page.sndBtn.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(4, page.sndBtn.GetComponent<tk2dButton>().itemNumber);
		Tap(page.sndBtn);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("MainPage/sound", page.sndBtn.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(3, page.sndBtn.GetComponent<tk2dButton>().itemNumber);

		// A play button with item 1 plays both click sounds; scene 1 is still loaded 0.4 s later,
		// and scene 2 is loaded by 0.6 s.
		Tap(Button("playButton", -5, 0, page.gameObject, "mainBtns", 1));
		Assert.True(GameObject.Find("AppSnd").GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("Sndclick").GetComponent<AudioSource>().isPlaying);
		Host.Run(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CharacterSelectionSlidesThePanelsAndKeepsThePick()
	{
		GameObject[] picks = new GameObject[5];
		GameObject next = null, back = null;
		Scene(2, () =>
		{
			GameObject selection = Make("CharacterSelection");
			// Char1 starts centred at x 0 and the other panels wait at 9.6.
			for (int i = 1; i <= 5; i++) Make("Char" + i, i == 1 ? 0 : 9.6f);
			next = Button("next arrow", 4, -4, selection, "LevelSelectionNext");
			back = Button("back arrow", -4, -4, selection, "LevelSelectionPrev", enabled: false);
			back.GetComponent<SpriteRenderer>().enabled = false;
			for (int i = 0; i < 5; i++) picks[i] = Button("pick" + i, -2 + i, 2, selection, "selectChar", i);
			selection.AddComponent<CharacterSelection>().myButtons = picks;
		});
		Host.Step();
		// Each next tap slides the centred panel to -9.6 and the following one to 0; after the
		// first tap the back arrow is enabled and shown.
		Tap(next);
		Host.Run(0.4f);
		Assert.Equal(-9.6f, GameObject.Find("Char1").transform.position.x);
		Assert.Equal(0f, GameObject.Find("Char2").transform.position.x);
		Assert.True(back.GetComponent<tk2dButton>().enabled && back.GetComponent<SpriteRenderer>().enabled);
		// Three more taps centre Char5, and the next arrow is then both disabled and hidden; back
		// slides Char5 to 9.6, centres Char4, and re-enables next.
		for (int i = 0; i < 3; i++) { Tap(next); Host.Run(0.4f); }
		Assert.Equal(0f, GameObject.Find("Char5").transform.position.x);
		Assert.False(next.GetComponent<tk2dButton>().enabled || next.GetComponent<SpriteRenderer>().enabled);
		Tap(back);
		Host.Run(0.4f);
		Assert.Equal(9.6f, GameObject.Find("Char5").transform.position.x);
		Assert.Equal(0f, GameObject.Find("Char4").transform.position.x);
		Assert.True(next.GetComponent<tk2dButton>().enabled);

		// Picking index 3 stores it in i_Char, disables every pick button, and loads scene 3
		// within 0.6 s.
		Tap(picks[3]);
		Assert.Equal(3, CharacterSelection.i_Char);
		Assert.All(picks, p => Assert.False(p.GetComponent<tk2dButton>().enabled));
		Host.Run(0.6f);
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>Level selection's builder; the scene loads now unless it is to be reached by a load.</summary>
	static GameObject[] LevelSelectionScene(bool load = true)
	{
		// buttons[0] is a stand-alone tk2dButton, so indices 1 to 5 line up with the level
		// numbers; level button i sends item i + 3 and has a "lock" child.
		var buttons = new GameObject[6];
		// The builder is registered for scene 3, and the load parameter decides whether scene 3
		// loads immediately.
		Host.OnScene(3, () =>
		{
			SoundsAndParticles();
			GameObject selection = Make("LevelSelection");
			Button("next arrow", 4, -4, selection, "LevelSelectionNext", enabled: false);
			Button("back arrow", -4, -4, selection, "LevelSelectionPrev", enabled: false);
			buttons[0] = Make("unused", components: typeof(tk2dButton));
			for (int i = 1; i <= 5; i++)
			{
				GameObject page = Make("buton" + i, i == 1 ? 0 : 9.6f);
				buttons[i] = Button("level" + i, 0, 0, selection, "selectLevel", i + 3, enabled: false, parent: page.transform);
				Make("lock", 0, 0, buttons[i].transform);
			}
			selection.AddComponent<LevelSelection>().myButtons = buttons;
			selection.AddComponent<LevelAnim>();
		});
		if (load) Host.LoadScene(3);
		return buttons;
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsShowsItsPageAndOpensThePickedLevel()
	{
		// With unlock 2, level buttons 1 and 2 are enabled and 2's lock hidden, while 3 stays
		// locked. With levelNext 2, page 2 slides to the centre within 0.4 s and both arrows are
		// enabled.
		PlayerPrefs.SetInt("unlock", 2);
		LevelAnim.levelNext = 2;
		GameObject[] buttons = LevelSelectionScene();
		Assert.True(buttons[1].GetComponent<tk2dButton>().enabled && buttons[2].GetComponent<tk2dButton>().enabled);
		Assert.False(buttons[2].transform.GetChild(0).gameObject.activeSelf);
		Assert.False(buttons[3].GetComponent<tk2dButton>().enabled);
		Assert.True(buttons[3].transform.GetChild(0).gameObject.activeSelf);
		Host.Run(0.4f);
		Assert.Equal(-9.6f, GameObject.Find("buton1").transform.position.x);
		Assert.Equal(0f, GameObject.Find("buton2").transform.position.x);
		Assert.True(GameObject.Find("back arrow").GetComponent<tk2dButton>().enabled);
		Assert.True(GameObject.Find("next arrow").GetComponent<tk2dButton>().enabled);

		Tap(GameObject.Find("next arrow"));
		Host.Run(0.4f);
		Assert.Equal(0f, GameObject.Find("buton3").transform.position.x);
		Tap(GameObject.Find("back arrow"));
		Host.Run(0.4f);
		Assert.Equal(0f, GameObject.Find("buton2").transform.position.x);

		// Tapping level 2 stores 2 in "level" and disables every button, and within 1.1 s the
		// scene of its item, 2 + 3 = 5, loads.
		Tap(buttons[2]);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.All(buttons, b => Assert.False(b.GetComponent<tk2dButton>().enabled));
		Host.Run(1.1f);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionOpensLevelsSevenAndEightThroughTheLoadingScene()
	{
		// With unlock and levelNext at 5, the last page shows and the next arrow stays disabled.
		PlayerPrefs.SetInt("unlock", 5);
		LevelAnim.levelNext = 5;
		GameObject[] buttons = LevelSelectionScene();
		// Scene 9 is built with a "Loading" object carrying a DProjectManager.
		Host.OnScene(9, () => Make("Loading", components: typeof(DProjectManager)));
		Host.Run(0.4f);
		Assert.False(GameObject.Find("next arrow").GetComponent<tk2dButton>().enabled);
		Tap(buttons[5]);
		Assert.True(Host.RunUntil(() => Application.loadedLevel != 3, 3f));
		// Level 5 (item 8) goes through scene 9 with loadSceneName "level_8", and one more step
		// loads scene 8.
		Assert.Equal(9, Application.loadedLevel);
		Assert.Equal("level_8", DProjectManager.loadSceneName);
		Host.Step();
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
	}

	static GameObject EndOfLevelScene(bool secondScene = false)
	{
		GameObject end = null;
		// Host.Build makes the end-of-level script in the scene already loaded, with NextLevel 3.
		Host.Build(() =>
		{
			SoundsAndParticles();
			end = Make("NextButtonScript");
			var script = end.AddComponent<NextButtonScript>();
			(script.NextLevel, script.secondScene) = (3, secondScene);
		});
		return end;
	}

	[Fact]
	public void NextUnlocksTheNextLevelAfterTheHighestOpenOneAndReturnsToLevelSelection()
	{
		// Finishing level 2 while unlock is 2 raises unlock to 3, sets levelNext to 3, requests
		// the rate-us panel, sets both GameManager flags, and returns to scene 3 within 0.6 s.
		PlayerPrefs.SetInt("unlock", 2);
		PlayerPrefs.SetInt("level", 2);
		RateUs.isShowRateUs = false;
		GameObject end = EndOfLevelScene(secondScene: true);
		Tap(Button("next", 3, -4, end, "goNext"));
		Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
		Assert.Equal(3, LevelAnim.levelNext);
		Assert.True(RateUs.isShowRateUs);
		Assert.True(GameManager.Instance.AdsCheck && GameManager.Instance.myGameEndBool);
		Host.Run(0.6f);
		Assert.Equal(3, Application.loadedLevel);

		// A replayed level below the highest open one unlocks nothing.
		PlayerPrefs.SetInt("level", 1);
		// Level 1 is below the unlock value of 3, so goNext leaves unlock at 3.
		Tap(Button("next", 3, -4, EndOfLevelScene(), "goNext"));
		Assert.Equal(3, PlayerPrefs.GetInt("unlock"));

		// The last level raises unlock past the buttons: LevelSelection's Awake logs its error, and
		// buttons 1 to 5 stay open and the last page shows.
		PlayerPrefs.SetInt("unlock", 5);
		PlayerPrefs.SetInt("level", 5);
		GameObject[] buttons = LevelSelectionScene(load: false);
		// Scene 8 is loaded first, so the end script is built there; goNext then loads scene 3,
		// whose registered builder creates the buttons checked below.
		Host.LoadScene(8);
		end = EndOfLevelScene();
		end.GetComponent<NextButtonScript>().NextLevel = 5;
		Tap(Button("next", 3, -4, end, "goNext"));
		Host.Run(0.6f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Contains("Error: IndexOutOfRangeException: Index was outside the bounds of the array.", Debug.lines);
		for (int i = 1; i <= 5; i++) Assert.True(buttons[i].GetComponent<tk2dButton>().enabled);
		Host.Run(0.4f);
		Assert.Equal(0f, GameObject.Find("buton5").transform.position.x);
	}

	[Theory]
	[InlineData("goBack", 3)]
	[InlineData("gotoHome", 1)]
	[InlineData("goBackToCharSelection", 2)]
	public void EndOfLevelButtonsGoWhereTheySay(string message, int scene)
	{
		// The test starts from scene 5, so each button's load is a real change of scene.
		Host.LoadScene(5);
		Tap(Button("button", 0, 0, EndOfLevelScene(), message));
		Host.Run(0.6f);
		Assert.Equal(scene, Application.loadedLevel);
	}

	static (RateUs, GameObject[]) RateUsScene()
	{
		RateUs rate = null;
		var buttons = new GameObject[2];
		Host.Build(() =>
		{
			GameObject root = Make("RateUs");
			Make("panel", 0, 0, root.transform).SetActive(false);
			buttons[0] = Button("play", 2, -3, root, "none");
			buttons[1] = Make("rate", -2, -3, components: typeof(BoxCollider));
			rate = root.AddComponent<RateUs>();
			// Buttons is a private instance field, so it is set through reflection.
			typeof(RateUs).GetField("Buttons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(rate, buttons);
		});
		// One step runs before the scene is returned, so the panel's state can be read at once.
		Host.Step();
		return (rate, buttons);
	}

	[Fact]
	public void RateUsShowsOnceWhenAskedOpensTheStoreAndGivesTheButtonsBack()
	{
		// With the flag set, the panel opens, the flag clears, and the play button's tk2dButton
		// and both colliders are disabled.
		RateUs.isShowRateUs = true;
		(RateUs rate, GameObject[] buttons) = RateUsScene();
		GameObject panel = rate.transform.GetChild(0).gameObject;
		Assert.True(panel.activeSelf);
		Assert.False(RateUs.isShowRateUs);
		Assert.False(buttons[0].GetComponent<tk2dButton>().enabled || buttons[0].GetComponent<BoxCollider>().enabled || buttons[1].GetComponent<BoxCollider>().enabled);

		// The store button opens AdsIds.appId and saves 1 under "RateUs"; close hides the panel
		// and re-enables everything it disabled.
		Tap(Button("store", 0, 1, rate.gameObject, "GoingToStore", parent: panel.transform));
		Assert.Equal(AdsIds.appId, Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Tap(Button("close", 0, -1, rate.gameObject, "ClosePanel", parent: panel.transform));
		Assert.False(panel.activeSelf);
		Assert.True(buttons[0].GetComponent<tk2dButton>().enabled && buttons[0].GetComponent<BoxCollider>().enabled && buttons[1].GetComponent<BoxCollider>().enabled);

		// Once rated, a new request shows nothing.
		RateUs.isShowRateUs = true;
		// Loading scene 1 removes the old objects, so RateUsScene builds a fresh panel.
		Host.LoadScene(1);
		(rate, _) = RateUsScene();
		Assert.False(rate.transform.GetChild(0).gameObject.activeSelf);
	}
}
