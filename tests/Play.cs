using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes through the engine stand-in as the example does, and reads what a
/// player would see.
/// </summary>
static class Play
{
	static StringWriter printed = new StringWriter();

	// Loads the scene with time running and Random seeded, and keeps what the game prints.
	public static void Load(int level)
	{
		Scenes.Register();
		Time.timeScale = 1;
		AudioListener.pause = false;
		UnityEngine.Random.seed = 7;
		printed = new StringWriter();
		Console.SetOut(printed);
		Engine.Load(level);
	}

	// Selects the menu horse with this index and loads the race.
	public static void Race(int horse = 0)
	{
		Load(1);
		Engine.Run(0.1f);
		for (int i = 0; i < horse; i++)
		{
			Scenes.Click("Right");
			Engine.Run(0.6f);
		}
		Scenes.Click("Select");
		Engine.Run(Engine.Step);
	}

	public static void Until(Func<bool> done, float seconds = 60)
	{
		for (int i = 0; i < seconds / Engine.Step && !done(); i++)
			Engine.Run(Engine.Step);
		Assert.True(done());
	}

	public static int Count(string line)
	{
		return printed.ToString().Split('\n').Count(l => l.Trim() == line);
	}

	public static string[] Lines(string start)
	{
		return printed.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Shown(name) ? Get<UILabel>(name).text : null;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static Transform Player { get { return GameObject.Find("Player").transform; } }
}
