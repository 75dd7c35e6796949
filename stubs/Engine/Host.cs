// Stand-in for the engine (UnityEngine): the host's side of it. The example and the tests create a
// scene's objects, drive the frame loop and move the pointer through this class.
using System;
using UnityEngine;

namespace EngineStub
{
	public static class Host
	{
		public const float Frame = 1f / 60f;

		/// <summary>Forgets every object, pending call, preference, builder and log line.</summary>
		public static void Reset()
		{
			World.Reset();
			PlayerPrefs.DeleteAll();
			Debug.lines.Clear();
			UnityEngine.Random.source = new System.Random(1);
			Time.time = Time.deltaTime = 0;
			AudioListener.volume = 1;
			Application.openedURL = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AdMob.bannerShown = false;
		}

		/// <summary>The builder that creates a scene's objects whenever that scene loads.</summary>
		public static void OnScene(int index, Action build) => World.builders[index] = build;

		/// <summary>Creates objects as a scene would hold them: Awake and OnEnable run once all exist.</summary>
		public static void Build(Action build) => World.Build(build);

		public static void LoadScene(int index)
		{
			World.sceneToLoad = index;
			World.LoadPendingScene();
		}

		public static void Step(float deltaTime = Frame) => World.Step(deltaTime);

		public static void Run(float seconds)
		{
			for (double end = World.time + seconds - 1e-6; World.time < end;) Step();
		}

		/// <summary>Steps until the condition holds; false if it did not within the time.</summary>
		public static bool RunUntil(Func<bool> done, float seconds = 30f)
		{
			for (double end = World.time + seconds; !done(); Step())
				if (World.time > end) return false;
			return true;
		}

		public static void PointerAt(float x, float y) => World.pointer = new Vector3(x, y, 0);

		public static void Press()
		{
			World.held = World.pressed = true;
			Step();
		}

		public static void Release()
		{
			World.held = false;
			World.released = true;
			Step();
		}

		public static void Tap(float x, float y)
		{
			PointerAt(x, y);
			Press();
			Release();
		}

		/// <summary>Presses at one point and moves to another over some frames, still held.</summary>
		public static void DragTo(float fromX, float fromY, float toX, float toY, int frames = 10)
		{
			PointerAt(fromX, fromY);
			Press();
			for (int i = 1; i <= frames; i++)
			{
				PointerAt(fromX + (toX - fromX) * i / frames, fromY + (toY - fromY) * i / frames);
				Step();
			}
		}
	}
}
