// Stand-in for the Unity engine (not Unity's code): the application, saved preferences, random
// numbers and the clock. Nothing is opened or quit: the request is kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// The last link OpenURL was given.
		/// </summary>
		public static string openedURL { get; private set; }

		public static bool quitCalled { get; private set; }

		/// <summary>
		/// Makes that level current and unloads every object of the old one; the host builds the
		/// new level's objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject gameObject in GameObject.all.ToArray())
			{
				gameObject.destroy();
			}
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		public static void Quit()
		{
			quitCalled = true;
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}
}
