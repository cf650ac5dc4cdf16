// The player's input as commands, for Program.cs and the tests alike.
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public class Commands
{
	bool done;
	/// <summary>
	/// Done is also true once Engine.quitting is set, which stops Frames midway and ends the host's
	/// read loop.
	/// </summary>
	public bool Done => done || Engine.quitting;

	/// <summary>Registers the scenes, loads the one named and runs its first frame.</summary>
	public bool Start(string scene)
	{
		Scenes.Register();
		if (!Engine.HasScene(scene))
		{
			Engine.Log($"no scene {scene}", false);
			return false;
		}
		// Clears engine state that is shared across the whole process, so a second Start in the
		// same run begins with time unpaused, no finger down and no tilt.
		Engine.quitting = false;
		Time.timeScale = 1;
		Engine.finger = null;
		Input.acceleration = Vector3.zero;
		// Load only queues the scene; the Frames(1) below builds it at the start of that frame,
		// then runs its Start pass and first Update.
		Engine.Load(scene);
		Frames(1);
		return true;
	}

	public void Frames(int count)
	{
		// Stops early once Done turns true, so a quit during a long wait drops the frames still
		// left.
		for (int i = 0; i < count && !Done; i++) Engine.Frame();
	}

	/// <summary>
	/// InvariantCulture makes "0.5" parse the same on any locale; a bad number throws
	/// FormatException, which Run logs.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Among objects that share a name, an active one comes before an inactive one, and OrderBy is
	/// stable, so scene order breaks ties; no match throws ArgumentException, which Run logs.
	/// </summary>
	public static GameObject Find(string name) =>
		Engine.scene.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault()
		?? throw new ArgumentException($"no object {name}");

	public void Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		try
		{
			switch (a[0])
			{
				// Seconds become frames at 60 a second: "wait 0.5" runs 30 frames, and "wait 0.01"
				// rounds 0.6 up to 1.
				case "wait": Frames((int)Math.Round(F(a[1]) * 60)); break;
				case "tap":
					var at = new Vector2(F(a[1]), F(a[2]));
					Engine.Press(at);
					// click is cleared at the end of each frame, so only the press frame sees it;
					// the release frame then ends the touch and clears the finger.
					Engine.click = at;
					Frames(1);
					Engine.Release();
					Frames(1);
					break;
				case "hold": Engine.Press(new Vector2(F(a[1]), F(a[2]))); Frames(1); break;
				case "release": Engine.Release(); Frames(1); break;
				case "key": Engine.Key(Enum.Parse<KeyCode>(a[1])); Frames(1); break;
				case "tilt": Input.acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
				case "send":
					GameObject target = Find(a[1]);
					// The fourth word is sent as an int when it parses as one, and otherwise as a
					// string; any words after it are ignored.
					if (a.Length > 3) target.SendMessage(a[2], int.TryParse(a[3], out int n) ? n : (object)a[3]);
					else target.SendMessage(a[2]);
					break;
				case "show": Show(); break;
				case "where":
					// Matches the exact name and clones of it: "where Car1" also lists
					// "Car1(Clone)".
					var found = Engine.scene.Where(g => g.name == a[1] || g.name.StartsWith(a[1] + "(")).ToList();
					// Called only for its exception, so an unknown name is logged as a bad
					// command.
					if (found.Count == 0) Find(a[1]);
					found.ForEach(Where);
					break;
				case "prefs": foreach (string p in PlayerPrefs.Lines()) Engine.Log(p, false); break;
				case "quit": done = true; break;
				default: Engine.Log($"unknown command {a[0]}", false); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			// Only a missing word, a bad number or an unknown key or object name are logged here;
			// any other exception goes up to the caller.
			Engine.Log($"bad command '{line}': {e.Message}", false);
		}
	}

	static void Show()
	{
		// GUI.calls is cleared and refilled by the OnGUI pass of each frame, so this lists the
		// last frame's calls.
		foreach (var (kind, what, text, rect) in GUI.calls)
			Engine.Log($"{kind} {what}{(text == "" ? "" : $" \"{text.Replace("\n", "\\n")}\"")} {rect}", false);
		foreach (Text t in Engine.All<Text>())
			Engine.Log($"Text {t.name}: \"{t.text}\"", false);
		foreach (Slider s in Engine.All<Slider>())
			Engine.Log($"Slider {s.name}: {s.value:0.##}{(s.gameObject.activeInHierarchy ? "" : " (hidden)")}", false);
		foreach (AudioSource s in Engine.Live<AudioSource>().Where(s => s.isPlaying))
			Engine.Log($"playing {s.name}: {(s.clip ? s.clip.name : "no clip")}", false);
	}

	static void Where(GameObject go)
	{
		Transform t = go.transform;
		string moving = go.rigidbody ? $" velocity {go.rigidbody.velocity}" : "";
		string state = go.GetComponent<Animator>() is Animator a ? $" state {a.state} {a.stateTime:0.00}s" : "";
		Engine.Log($"{go.name} at {t.position} rotation {t.eulerAngles}{moving}{state} {(go.activeInHierarchy ? "active" : "inactive")}", false);
	}
}
