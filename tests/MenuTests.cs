/*
 * Each test loads a scene through Play, which resets time scale, audio pause and the Random seed
 * and captures console output on every Load. It then advances simulated time with Engine.Run and
 * clicks objects by name. Level 0 must hand over to level 1. Level 1 holds a horse carousel, a
 * horse choice that carries into the race, Help and Escape exits, link buttons and idle
 * animations.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void SplashGivesWayToTheMenu()
	{
		Load(0);
		Engine.Run(0.9f);
		// At 0.9 s the splash is still level 0, and by 1.1 s it must be level 1, so the switch
		// falls between those times.
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SlidersAndCarousel()
	{
		Load(1);
		Engine.Run(0.1f);
		Horsedata data = Get<Horsedata>("Horsedata");
		for (int i = 0; i < data.horses.Count; i++)
		{
			UISlider[] sliders = data.horses[i].GetComponentsInChildren<UISlider>();
			// Each horse's sliders, in child order, must show its own speed and then its stamina.
			Assert.Equal(new[] { data.horseproperties[i].speed, data.horseproperties[i].stamina }, sliders.Select(s => s.value));
		}
		float[] start = data.horses.Select(h => h.transform.localPosition.x).ToArray();
		Assert.False(Shown("Left"));
		Scenes.Click("Right");
		Engine.Run(0.1f);
		// The second click comes only 0.1 s into the first slide, yet the check expects a single
		// 10-unit shift, so a click during a slide adds no step.
		Scenes.Click("Right");
		Engine.Run(0.5f);
		Assert.Equal(start.Select(x => x - 10), data.horses.Select(h => h.transform.localPosition.x));
		Assert.True(Shown("Left"));
		Scenes.Click("Left");
		Engine.Run(0.6f);
		Assert.Equal(start, data.horses.Select(h => h.transform.localPosition.x));
		Assert.False(Shown("Left"));
		// Four more clicks from the start reach -40 and hide Right, so the carousel has five
		// stops.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(Shown("Right"));
			Scenes.Click("Right");
			Engine.Run(0.6f);
		}
		Assert.False(Shown("Right"));
		Assert.Equal(start.Select(x => x - 40), data.horses.Select(h => h.transform.localPosition.x));

		Scenes.Click("Toggle");
		Assert.False(Shown("Play"));
		Scenes.Click("Toggle");
		Scenes.Click("Play");
		Assert.Equal("(17.0, 40.0, -20.0)", GameObject.Find("Camera").transform.localPosition.ToString());
	}

	[Fact]
	public void SelectHelpAndEscape()
	{
		Race(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Amber coat", Ui.SelectedHorse.name);
		Assert.Equal("Amber silks", Ui.SelectedJockey.name);
		Assert.Equal(0.8f, Ui.horsespeed, 5);
		// Stamina is expected as 0.6 / 35, while speed is expected as 0.8 unscaled.
		Assert.Equal(0.6f / 35, Ui.horsestamina, 5);
		Engine.Run(4);
		Assert.Equal("Amber coat", Player.Find("Arab_HorseB1").renderer.material.name);
		Assert.Equal("Amber silks", Player.Find("Jokey").renderer.material.name);
		Assert.Equal(8, Player.GetComponent<Horsemoment>().Horsespeed, 3);

		Load(1);
		Engine.Run(0.1f);
		Scenes.Click("Help");
		Engine.Run(Engine.Step);
		Assert.Equal(3, Application.loadedLevel);

		Load(1);
		Engine.Run(0.1f);
		Engine.Press(KeyCode.Escape);
		Engine.Run(Engine.Step);
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void OtherGamesOpenTheirLinks()
	{
		Load(1);
		Engine.Run(0.1f);
		foreach (string name in new[] { "Baseball", "Ultimateracer", "Electricsparks", "Mazegame", "Othergames" })
			Scenes.Click(name);
		Othergames games = Get<Othergames>("Othergames");
		// Each click prints an OpenURL line in click order, and the lines must equal links
		// followed by url.
		Assert.Equal(games.links.Append(games.url).Select(url => "OpenURL " + url), Lines("OpenURL"));
	}

	[Fact]
	public void MenuHorsesChangeIdleEveryTwoSeconds()
	{
		Load(1);
		Animator horse = Get<Animator>("Storm");
		var seen = Enumerable.Range(0, 10).Select(i =>
		{
			Engine.Run(2);
			return horse.GetInteger("Random");
		}).ToList();
		// Ten samples taken 2 s apart must each lie within 0 to 2 and must not all match; the seed
		// set by Load makes this repeatable.
		Assert.All(seen, r => Assert.InRange(r, 0, 2));
		Assert.True(seen.Distinct().Count() > 1);
	}
}
