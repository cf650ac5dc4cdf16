// Runs the host's commands on a fresh engine for the tests, and reads what they print.
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The engine is one shared state: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Commands commands = new Commands();

	public Play(string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "motorbike-test-prefs.txt");
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Random.InitState(1);
		Engine.Out = output;
		commands.Start(scene);
	}

	/// <summary>Runs command lines and returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) commands.Run(line);
		Engine.Flush();
		return output.ToString().Substring(start);
	}

	public bool Done => commands.Done;
	public static GameObject Find(string name) => Commands.Find(name);
	public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	public static int Count(string prefix) => Engine.scene.Count(g => g.name.StartsWith(prefix));
}
