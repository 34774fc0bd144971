// Stand-in for Unity's engine services: the frame loop and scene load (the host's entries), time,
// settings kept in a file, logging, screen and attributes. Unity itself is not rebuilt here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>
		/// Set by Quit: the host ends; the process is never ended here.
		/// </summary>
		public static bool hasQuit;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open url: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			hasQuit = true;
		}

		/// <summary>
		/// For the host: destroys every object not kept by DontDestroyOnLoad; the host then builds
		/// the scene in code.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach(GameObject go in GameObject.all.ToArray())
			{
				if(!go.transform.parent && !go.kept)
				{
					Object.Destroy(go);
				}
			}
			loadedLevelName = name;
			hasQuit = false;
		}

		/// <summary>
		/// For the host: runs frames of frameTime for the given time.
		/// </summary>
		public static void RunFrames(float seconds, float frameTime = 1f / 30)
		{
			for(float t = 0; t < seconds - 0.0001f; t += frameTime)
			{
				Time.clock += frameTime;
				Time.deltaTime = frameTime * Time.timeScale;
				MonoBehaviour.Frame();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		internal static float clock;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt beside the program, a key=value line each, so what is saved survives
	/// a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
