using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the game through the host, with Random seeded and the saved data in a new temporary file.
public class Play {
	public const string Score = "swipe 390 300 400 300", Wide = "swipe 400 300 700 300";
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Play(string prefs = null) {
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs ?? Path.GetTempFileName());
		System.Console.SetOut(output);
		host = new Host(1);
	}

	public string Run(params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) host.Run(c);
		return output.ToString().Substring(start);
	}

	public static T Find<T>() where T : Component {
		return Object.FindObjectOfType<T>();
	}

}
