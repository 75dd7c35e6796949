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
