// Stand-in for the Unity engine, which can't be had here: input, time, screen, settings, saved
// prefs and scene requests, as static state that the host fills and carries out.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>This frame's touches; the host sets them.</summary>
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Time
	{
		public static float deltaTime;

		public static float time;
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 720;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return saved.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	/// <summary>A load or quit is only asked for here; the host carries it out at the end of the
	/// frame.</summary>
	public static class Application
	{
		public static int loadedLevel;

		/// <summary>The build index (int) or scene name (string) asked for this frame, or null.</summary>
		public static object levelToLoad;

		public static bool quitting;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitting = true;
		}
	}
}
