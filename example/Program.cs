using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game at the splash and runs the loop on typed commands, one a line: wait S,
/// click NAME, key escape, show. Ends at the end of the input or when the game quits.
/// </summary>
static class Program
{
	static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			float seconds;
			KeyCode key;
			if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Engine.Run(seconds);
			else if (words[0] == "click" && words.Length > 1)
				Scenes.Click(words[1]);
			else if (words[0] == "key" && words.Length > 1 && Enum.TryParse(words[1], true, out key))
				Engine.Press(key);
			else if (words[0] == "show")
				Show();
			else if (words[0] != string.Empty)
				Console.WriteLine("Commands: wait S, click NAME, key escape, show");
		}
	}

	// A line for each active label, bar and horse.
	static void Show()
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			Console.WriteLine("  " + label.name + ": " + label.text);
		foreach (UIProgressBar bar in UnityEngine.Object.FindObjectsOfType<UIProgressBar>())
			Console.WriteLine("  " + bar.name + " " + bar.GetType().Name + ": " + bar.value.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (Animator horse in UnityEngine.Object.FindObjectsOfType<Animator>())
			Console.WriteLine("  " + horse.name + " at " + horse.transform.position);
	}
}
