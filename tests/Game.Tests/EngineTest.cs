using System;
using EngineStub;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Resets the engine before each test and creates objects as a scene would hold them.</summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Host.Reset();
	}

	/// <summary>An object with the given components, at (x, y) under a parent.</summary>
	protected static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}
}

public abstract class SceneTest : EngineTest
{
	/// <summary>The sound and particle objects that MainPage's static helpers look up in every scene.</summary>
	protected static void SoundsAndParticles()
	{
		foreach (string name in new[] { "Sndclick", "AppSnd", "effclick", "moveclick", "panicSound", "ParticleSound", "lightOn", "moveSoundToOther", "clickhere", "GermsSound" })
			Make(name, components: typeof(AudioSource));
		for (int i = 1; i <= 7; i++) Make("CompltPartical" + i, components: typeof(ParticleSystem));
		for (int i = 1; i <= 5; i++) Make("LevelComplete" + i, components: typeof(ParticleSystem));
	}

	/// <summary>A tk2dButton on a collider, sending message with item to target.</summary>
	protected static GameObject Button(string name, float x, float y, GameObject target, string message, int item = 0, bool enabled = true, Transform parent = null) =>
		ButtonOn(Make(name, x, y, parent, typeof(BoxCollider), typeof(SpriteRenderer)), target, message, item, enabled);

	/// <summary>Gives the object a tk2dButton sending message with item to target.</summary>
	protected static GameObject ButtonOn(GameObject go, GameObject target, string message, int item = 0, bool enabled = true)
	{
		var button = go.AddComponent<tk2dButton>();
		(button.targetObject, button.messageName, button.itemNumber, button.enabled) = (target, message, item, enabled);
		return go;
	}

	/// <summary>Loads the scene with this builder, as the build would.</summary>
	protected static void Scene(int index, System.Action build)
	{
		Host.OnScene(index, build);
		Host.LoadScene(index);
	}

	/// <summary>
	/// A tool with its drop area around (0, 0): a sprite, a collider still off, a sound, the idle
	/// pulse still off, and the child shown while it is held (with two effect children).
	/// </summary>
	protected static GameObject Tool(string name, int index, float x, float y, bool checkUp = true)
	{
		GameObject tool = Make(name, x, y, null, typeof(SpriteRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(dragValuesContainer), typeof(Obj_Movement));
		tool.GetComponent<Obj_Movement>().enabled = false;
		tool.GetComponent<BoxCollider>().enabled = false;
		if (checkUp) tool.tag = "checkUpTools";
		var area = tool.GetComponent<dragValuesContainer>();
		(area.Gx, area.Lx, area.Gy, area.Ly, area.pos, area.oldPs, area.i_val) = (-1, 1, -1, 1, Vector3.zero, new Vector3(x, y, 0), index);
		GameObject held = Make("held", 0, 0, tool.transform, typeof(SpriteRenderer), typeof(ParticleSystem));
		for (int i = 0; i < 2; i++) Make("effect", 0, 0, held.transform, typeof(ParticleSystem), typeof(Animator), typeof(SpriteRenderer));
		held.SetActive(false);
		return tool;
	}

	/// <summary>The patients: "characters" with one inactive child each.</summary>
	protected static void Characters()
	{
		CharacterSelection.i_Char = 0;
		GameObject characters = Make("characters");
		for (int i = 0; i < 5; i++) Make("character" + i, 0, 0, characters.transform).SetActive(false);
	}

	protected static GameObject[] Sprites(params string[] names) =>
		System.Array.ConvertAll(names, n => Make(n, 10, 10, null, typeof(SpriteRenderer)));

	/// <summary>The lamp button, still off, with its glow.</summary>
	protected static GameObject Lamp(GameObject level)
	{
		GameObject lamp = Button("lamp", 5, 3, level, "EnableLight", enabled: false);
		Make("glow", 0, 0, lamp.transform, typeof(SpriteRenderer));
		return lamp;
	}

	protected static void TapLampWhenReady(GameObject lamp)
	{
		Assert.True(Host.RunUntil(() => lamp.GetComponent<tk2dButton>().enabled, 2f));
		Tap(lamp);
	}

	/// <summary>"Germs", still hidden, with germs that wander apart and go when tapped.</summary>
	protected static GameObject Germs(int count)
	{
		GameObject germs = Make("Germs");
		for (int i = 0; i < count; i++)
		{
			GameObject germ = Button("germ" + i, 0, 0, null, "destroyOby", parent: germs.transform);
			germ.GetComponent<tk2dButton>().targetObject = germ;
			germ.AddComponent<AudioSource>();
			var wander = germ.AddComponent<Obj_RandMove>();
			(wander.xG, wander.xL, wander.yG, wander.yL, wander.minTime, wander.Maxtime) = (-5 + 1.1f * (i % 10), -4.8f + 1.1f * (i % 10), 2, 2.3f, 0.5f, 1f);
		}
		germs.SetActive(false);
		return germs;
	}

	/// <summary>Taps every germ still there, one at a time.</summary>
	protected static void TapGerms(GameObject germs)
	{
		foreach (Transform germ in germs.transform)
		{
			Tap(germ.gameObject);
			Host.Run(0.5f);
		}
	}

	/// <summary>Waits until the tool can be dragged: it has its drag and its collider is on.</summary>
	protected static void WaitUntilDraggable(GameObject tool) => WaitUntilDraggable<Drag>(tool, 30f);

	/// <summary>Waits until the tool has that drag and its collider is on.</summary>
	protected static void WaitUntilDraggable<TDrag>(GameObject tool, float seconds) where TDrag : Component =>
		Assert.True(Host.RunUntil(() => tool.GetComponent<TDrag>() && tool.GetComponent<BoxCollider>().enabled, seconds), tool.name + " never became draggable");

	protected static void DragAndRelease(GameObject tool, float toX, float toY)
	{
		Host.DragTo(tool.transform.position.x, tool.transform.position.y, toX, toY);
		Host.Release();
	}

	protected static void Tap(GameObject go) => Host.Tap(go.transform.position.x, go.transform.position.y);
}
