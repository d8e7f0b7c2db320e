/*
 * Checks that the tutorial scene pauses at hurdles, that a waypoint follower built in code turns
 * and advances, and that TestCode collects and clears child transforms. It also checks how the
 * enumerable extensions handle ties and empty input.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PartsTests
{
	[Fact]
	public void TutorialStopsAtEachHurdle()
	{
		Load(3);
		for (int hurdle = 0; hurdle < 3; hurdle++)
		{
			// Each hurdle freezes time, and up to 20 s of play is allowed to reach it.
			Until(() => Time.timeScale == 0, 20);
			Assert.True(AudioListener.pause && Shown("Jump"));
			Assert.Contains(hurdle == 0 ? "Perfect jump time will give you" : "Tap on Jump button", Text("Message"));
			// Jump must restore time scale 1, hide the button and set the Animator's Jump flag.
			Scenes.Click("Jump");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Shown("Jump"));
			Assert.True(GameObject.Find("Horse").GetComponent<Animator>().GetBool("Jump"));
		}
		Until(() => Shown("Message") && Text("Message").Contains("Good Now Lets Play game"), 2);
		Engine.Run(2.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void WaypointFollowerTurnsAndAdvances()
	{
		Load(0);
		GameObject path = new GameObject("Path");
		foreach (Vector3 point in new[] { new Vector3(10, 0, 0), new Vector3(20, 0, 10) })
		{
			Transform waypoint = new GameObject("Point").transform;
			waypoint.parent = path.transform;
			waypoint.localPosition = point;
		}
		Waypointfollow runner = new GameObject("Runner").AddComponent<Waypointfollow>();
		runner.waypointparent = path;
		runner.speed = 10;
		Engine.Run(0.3f);
		// After 0.3 s the runner has turned from the origin toward (10, 0, 0).
		Assert.True(runner.transform.forward.x > 0.5f);
		runner.transform.position = new Vector3(10, 0, 0.06f);
		Engine.Run(Engine.Step);
		Assert.Equal(0, runner.currentWaypoint);
		// A distance of 0.06 from the waypoint keeps index 0 but 0.04 advances it, so the reach
		// distance lies between those two values.
		runner.transform.position = new Vector3(10, 0, 0.04f);
		Engine.Run(Engine.Step);
		Assert.Equal(1, runner.currentWaypoint);
		runner.transform.position = new Vector3(20, 0, 10.04f);
		Engine.Run(Engine.Step);
		// Reaching the last waypoint wraps the index to 0. The way back from (20, 0, 10) to (10,
		// 0, 0) has a forward x of about -0.71.
		Assert.Equal(0, runner.currentWaypoint);
		Engine.Run(0.3f);
		Assert.True(runner.transform.forward.x < -0.5f);
	}

	[Fact]
	public void TestCodeCollectsAndClearsPoints()
	{
		Load(0);
		GameObject points = new GameObject("Points");
		foreach (string name in new[] { "a", "b", "c" })
			new GameObject(name).transform.parent = points.transform;
		TestCode code = points.AddComponent<TestCode>();
		code.waypoints = new List<Transform>();
		points.SendMessage("AddPoints");
		Assert.Equal(new[] { "0", "1", "2" }, code.waypoints.Select(w => w.name));
		// AddPoints renames the children to their indices and stores the child transforms
		// themselves.
		Assert.Equal(points.transform.GetChild(2), code.waypoints[2]);
		points.SendMessage("Clearlist");
		Assert.Empty(code.waypoints);
	}

	[Fact]
	public void EnumerableOverridesKeepTheFirstOfTies()
	{
		var items = new[] { (5, "a"), (3, "b"), (3, "c"), (8, "d"), (8, "e") };
		// Keys 3 and 8 each tie and the earlier item wins, so the results are b, d, index 1 for
		// the first 7, and index 1 for the first -1.
		Assert.Equal("b", items.MinBy(i => i.Item1).Item2);
		Assert.Equal("d", items.MaxBy(i => i.Item1).Item2);
		Assert.Equal(1, new[] { 2, 7, 7, 4 }.MaxIndex());
		Assert.Equal(1, new[] { 3, 1, 1, 5 }.MaxIndexBy(x => -x));
		var none = new (int, string)[0];
		// Empty input gives the default tuple or -1 instead of throwing.
		Assert.Equal(default, none.MinBy(i => i.Item1));
		Assert.Equal(default, none.MaxBy(i => i.Item1));
		Assert.Equal(-1, new int[0].MaxIndex());
		Assert.Equal(-1, new int[0].MaxIndexBy(x => x));
	}
}
