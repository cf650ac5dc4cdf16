// Stand-in for Unity's runtime services: Time, Screen (a 1280x800 phone), Input (tilt, one finger, keys),
// PlayerPrefs (kept in playerprefs.txt), Application (scene loads, quit), Debug, WaitForSeconds,
// and the assets and sources the scripts hold: Texture (blank), AudioClip, AudioSource (keeps its state, plays nothing).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 800;
		public static int sleepTimeout;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static int touchCount => Engine.finger == null ? 0 : 1;

		/// <summary>Unity's touch position has its origin at the bottom left.</summary>
		public static Touch GetTouch(int index) => new Touch
		{
			position = new Vector2(Engine.finger.Value.x, Screen.height - Engine.finger.Value.y),
			phase = Engine.phase
		};

		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();

		public static IEnumerable<string> Lines() =>
			values.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : "float")}\t{((System.IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)}");

		public static void Save() => File.WriteAllLines(path, Lines());

		public static void Load()
		{
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
		}
	}

	public class AsyncOperation { }

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.Load(index);
		public static void LoadLevel(string name) => Engine.Load(name);

		/// <summary>
		/// The scene loads at once, inside the call. Unity loads it over later frames, and its
		/// operation reports progress, which this empty object does not.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.Load(index);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object
	{
		public int width, height;
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public float pitch = 1, volume = 1;
		public bool loop;
		/// <summary>
		/// isPlaying stays true until Pause or Stop, even with no clip set. In Unity it turns false
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}
}
