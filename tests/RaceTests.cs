/*
 * Each test starts a race through Play.Race, which picks a menu horse and clicks Select, then
 * steps time and reads labels, printed sounds and component fields. The tests cover the countdown,
 * faults on missed bars, perfect jumps and stamina, AI jump levels, the finish board's order and
 * times, and pausing and the game-over buttons. Horses and Board both work through the Gamemanger
 * on the object named Finish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

public class RaceTests
{
	/// <summary>
	/// The order follows Gamemanger.horses, so position arrays taken from two calls line up element
	/// by element.
	/// </summary>
	static Transform[] Horses()
	{
		return Get<Gamemanger>("Finish").horses.Select(h => h.transform).ToArray();
	}

	[Fact]
	public void CountdownStartsTheRace()
	{
		Race();
		Soundmanger sounds = Get<Soundmanger>("Soundmanger");
		foreach (string shown in new[] { "3", "2", "1" })
		{
			// Each digit is checked halfway through its second, and each second prints one timer
			// click.
			Engine.Run(0.5f);
			Assert.Equal(shown, Text("Countdown"));
			Engine.Run(0.5f);
		}
		Assert.Equal(3, Count("Sound: Timer click"));
		Engine.Run(0.2f);
		// At about 3.2 s Go... is shown, but both audio sources stay off until about 3.44 s.
		Assert.Equal("Go...", Text("Countdown"));
		Assert.False(sounds.mysource1.enabled || sounds.mysource2.enabled);
		Engine.Run(0.24f);
		Assert.True(sounds.mysource1.enabled && sounds.mysource2.enabled);
		// The horses stay at z 0 until the start and have moved by about 4.54 s.
		Assert.All(Horses(), h => Assert.Equal(0, h.position.z));
		Engine.Run(1.1f);
		Assert.All(Horses(), h => Assert.True(h.position.z > 0));
		Assert.False(Shown("Countdown"));
		Assert.Equal(1.02f, Timer.timer_ref.Totaltime, 2);
		// The text uses the format from the finish board: for 1.02, 1.02 / 60 floors to 0, 1.02 %
		// 60 floors to 1, and 61.2 % 60 = 1.2 floors to 1, giving 0:1:1.
		Assert.Equal("0:1:1", Text("Gametimer"));
	}

	[Fact]
	public void MissedHurdleCountsAFault()
	{
		Race();
		Engine.Run(0.1f);
		// The AI horses come later, so that the player is the first to touch each bar.
		foreach (Aihorse ai in UnityEngine.Object.FindObjectsOfType<Aihorse>())
			ai.GetComponent<Horsemoment>().Horsespeed = 5;
		GameObject bar = GameObject.Find("Bar");
		Rigidbody effect = bar.transform.GetChild(1).rigidbody;
		Horsemoment player = Player.GetComponent<Horsemoment>();
		// The player never jumps, so the first bar the player reaches counts a fault and knocks
		// its effect body forward.
		Until(() => Text("Fault") == "1");
		Assert.Equal("Missed Timing", Text("Feedback"));
		Assert.False(effect.isKinematic);
		Assert.True(effect.velocity.z > 0);
		Engine.Run(0.2f);
		// After a missed jump the speed reads 8.9, against 9.1 after a perfect one.
		Assert.Equal(8.9f, player.Horsespeed, 3);
		Engine.Run(0.7f);
		Assert.False(Shown("Feedback"));
		Engine.Run(1.2f);
		Assert.Equal(1, bar.transform.childCount);
		Until(() => Player.position.z > 91);
		// By z 91 three bars have been missed.
		Assert.Equal("3", Text("Fault"));
	}

	[Fact]
	public void PerfectJumpAndStamina()
	{
		Race();
		HorseControl control = Player.GetComponent<HorseControl>();
		Transform marker = Player.Find("Indicator");
		Until(() => Player.position.z > 25);
		Vector3 facing = marker.forward;
		Scenes.Click("Jump");
		Assert.Equal(1, Count("Sound: Horse jump"));
		// The jump click takes stamina to 0.85 at once and prints one jump sound.
		Assert.Equal(0.85f, control.Stamina, 3);
		Engine.Run(Engine.Step);
		Assert.Equal(4.5f, marker.localPosition.y, 3);
		Assert.NotEqual(facing, marker.forward);
		Until(() => Text("Feedback") == "Perfect", 1);
		Engine.Run(0.2f);
		Assert.Equal(9.1f, Player.GetComponent<Horsemoment>().Horsespeed, 3);
		Assert.InRange(control.Stamina, 0.9f, 0.92f);
		// An empty string rather than null means the Fault label is shown but holds no count.
		Assert.Equal(string.Empty, Text("Fault"));
		Engine.Run(1);
		Assert.Equal(3, marker.localPosition.y, 3);

		control.Stamina = 0.1f;
		int jumps = Count("Sound: Horse jump");
		// The first Jump fails on low stamina, and the second fails while the first Pause click is
		// in effect; neither sets the Jump flag or plays a sound.
		Scenes.Click("Jump");
		Scenes.Click("Pause");
		control.Stamina = 1;
		Scenes.Click("Jump");
		Scenes.Click("Pause");
		Assert.False(control.GetComponent<Animator>().GetBool("Jump"));
		Assert.Equal(jumps, Count("Sound: Horse jump"));

		control.Stamina = 0.5f;
		Engine.Run(1);
		// One second regains 0.5 / 35 of stamina, and the bar follows the value.
		Assert.Equal(0.5f + 0.5f / 35, control.Stamina, 3);
		Assert.Equal(control.Stamina, control.StaminaBar.value, 3);
	}

	[Fact]
	public void AiHorsesJumpByTheirLevel()
	{
		Race();
		Engine.Run(0.1f);
		Aihorse perfect = Get<Aihorse>("Thunder"), good = Get<Aihorse>("Blaze"), bad = Get<Aihorse>("Comet"), none = Get<Aihorse>("Shadow");
		// These are the bounds on collider height after Prepareforjump for each AI level; the
		// level that never jumps stays at 0.
		var heights = new Dictionary<Aihorse, (float, float)> { [perfect] = (0.5f, 1), [good] = (1.5f, 2.5f), [bad] = (3, 4), [none] = (0, 0) };
		foreach (var level in heights)
		{
			level.Key.Prepareforjump();
			Assert.InRange(level.Key.GetComponent<CapsuleCollider>().height, level.Value.Item1, level.Value.Item2);
		}

		// The stamina field is private, so it is read by reflection.
		FieldInfo stamina = typeof(Aihorse).GetField("stamina", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (float z in Scenes.Hurdles)
		{
			// The player jumps 5 units before each hurdle z in Scenes.Hurdles.
			Until(() => Player.position.z > z - 5);
			Scenes.Click("Jump");
			if (z == Scenes.Hurdles[0])
			{
				Until(() => perfect.GetComponent<Animator>().GetBool("Jump"));
				Assert.Equal(1 - Gamemanger.gamemaner_ref.Staminascostonjump, (float)stamina.GetValue(perfect), 3);
			}
		}
		Until(() => heights.Keys.All(h => h.transform.position.z > 95));
		Assert.Equal((3, 0), (perfect.success, perfect.fault));
		Assert.Equal((3, 3), (bad.success, bad.fault));
		Assert.Equal((3, 0), (none.success, none.fault));
	}

	[Fact]
	public void FinishBoardRanksByFaults()
	{
		Load(1);
		Engine.Run(46);
		Scenes.Click("Select");
		Engine.Run(0.1f);
		Gamemanger game = Get<Gamemanger>("Finish");
		// The AI faults are set before the finish so that the board order can be predicted.
		game.aihorsefaultdection = new List<int> { 2, 3, 5, 6 };
		List<string> names = game.horsenames.ToList();
		Until(() => Player.position.z > Scenes.Finish - 0.6f);
		string playertime = Text("Gametimer");
		Until(() => Shown("Gameover"));
		Engine.Run(2);

		// Rows are read top to bottom by y, with the player expected second and faults rising from
		// 2 to 6.
		UILabel[] rows = game.aihoreslable.OrderByDescending(r => r.transform.localPosition.y).ToArray();
		string Field(int row, string name) => rows[row].transform.Find(name).GetComponent<UILabel>().text;
		names.Insert(1, "You");
		Assert.Equal(names, rows.Select((r, i) => Field(i, "Name")));
		Assert.Equal(new[] { "2", "3", "4", "5", "6" }, rows.Select((r, i) => Field(i, "Fault")));
		Assert.Equal(playertime, Field(1, "Time"));
		// Timings equal to 200 are left out and the rest are formatted like Gametimer, giving four
		// AI arrival times for rows 0, 2, 3 and 4.
		List<string> arrivals = game.horsetiming.Where(t => t != 200).Select(t => Mathf.FloorToInt(t / 60) + ":" + Mathf.FloorToInt(t % 60) + ":" + Mathf.FloorToInt(t * 60 % 60)).ToList();
		Assert.Equal(4, arrivals.Count);
		Assert.Equal(arrivals, new[] { 0, 2, 3, 4 }.Select(i => Field(i, "Time")));
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void PauseAndBoardButtons()
	{
		Race();
		Engine.Run(5);
		Engine.Press(KeyCode.Escape);
		Engine.Run(Engine.Step);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause && Shown("Blackalpha"));
		Vector3[] where = Horses().Select(h => h.position).ToArray();
		Engine.Run(1);
		// While paused, one second of Engine.Run moves no horse.
		Assert.Equal(where, Horses().Select(h => h.position));
		Engine.Press(KeyCode.Escape);
		Engine.Run(Engine.Step);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause || Shown("Blackalpha"));

		Scenes.Click("Pause");
		Board("Retry");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("3", Text("Countdown"));
		Board("Quit");
		Assert.True(Engine.Quitting);
		// Quitting is cleared so that the Menu button is checked from a fresh state.
		Engine.Quitting = false;
		Board("Menu");
		Assert.Equal(1, Application.loadedLevel);
	}

	static void Board(string button)
	{
		// OnClick is sent straight to the named child of the game-over screen, and then two steps
		// let the load or quit take effect.
		Get<Gamemanger>("Finish").gameoverscreen.transform.Find(button).SendMessage("OnClick");
		Engine.Run(Engine.Step * 2);
	}
}
