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
	protected static GameObject Button(string name, float x, float y, GameObject target, string message, int item = 0, bool enabled = true, Transform parent = null)
	{
		GameObject go = Make(name, x, y, parent, typeof(BoxCollider), typeof(SpriteRenderer), typeof(tk2dButton));
		var button = go.GetComponent<tk2dButton>();
		(button.targetObject, button.messageName, button.itemNumber, button.enabled) = (target, message, item, enabled);
		return go;
	}

	/// <summary>Loads the scene with this builder, as the build would.</summary>
	protected static void Scene(int index, System.Action build)
	{
		Host.OnScene(index, build);
		Host.LoadScene(index);
	}

	protected static void Tap(GameObject go) => Host.Tap(go.transform.position.x, go.transform.position.y);
}
