// Stand-in for the engine (UnityEngine): time, random numbers, logging, preferences, resources,
// application, scene loading, input and the WWW download. Written from what src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Random
	{
		internal static System.Random source = new System.Random(1);
		/// <summary>The top is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Debug
	{
		/// <summary>Everything logged since the last reset, for the host to read.</summary>
		public static readonly List<string> lines = new List<string>();
		public static void Log(object message) => Write(message?.ToString() ?? "Null");
		public static void LogError(object message) => Write("Error: " + message);
		static void Write(string line)
		{
			lines.Add(line);
			Console.WriteLine("[" + Time.time.ToString("0.00") + "] " + line);
		}
	}

	/// <summary>Kept in memory only.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	/// <summary>The game's art and sounds are missing: each load gives a blank one named by its path.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			var blank = type == typeof(AudioClip) ? (Object)new AudioClip() : new Sprite();
			blank.name = path;
			return blank;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The last address opened.</summary>
		public static string openedURL;
		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}
		public static void LoadLevel(int index) => World.RequestScene(index);
		public static void LoadLevel(string name) => World.RequestScene(World.SceneIndex(name));
	}

	public static class Input
	{
		public static Vector3 mousePosition => World.pointer;
		public static bool GetMouseButtonDown(int button) => button == 0 && World.pressed;
		public static bool GetMouseButton(int button) => button == 0 && World.held;
		public static bool GetMouseButtonUp(int button) => button == 0 && World.released;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	/// <summary>A real download of an http, https or file address.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			download = Task.Run(() => Fetch(url));
		}

		static async Task<byte[]> Fetch(string url)
		{
			var uri = new Uri(url);
			if (uri.IsFile) return File.ReadAllBytes(uri.LocalPath);
			using HttpResponseMessage response = await client.GetAsync(uri);
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsByteArrayAsync();
		}

		/// <summary>A coroutine that yields the download holds the frame until it is done.</summary>
		internal bool Wait()
		{
			((IAsyncResult)download).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(15));
			return download.IsCompleted;
		}
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public string error => !download.IsCompleted ? null : download.IsFaulted ? download.Exception.GetBaseException().Message : null;

		/// <summary>Takes the width and height from the PNG header.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			byte[] data = bytes;
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return;
			texture.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			texture.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) => World.RequestScene(index);
		public static void LoadScene(string name) => World.RequestScene(World.SceneIndex(name));
	}
}
