// Each part of the game, through the example's commands as a player types them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the engine's static state and Console's output, hence the assembly attribute that
/// runs them one at a time; each starts with a level command, which destroys the previous test's
/// objects.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Points Console at a fresh writer, so the result holds only these commands' output, level
	/// lines and Debug.Log messages included.
	/// </summary>
	static string Run (params string[] commands)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string command in commands) Program.Do(command);
		return output.ToString();
	}

	// One value of a `show` line, such as Value("wood1", "alpha").
	static string Value (string name, string key) => Run("show " + name).Trim().Split(' ').First(w => w.StartsWith(key + "=")).Substring(key.Length + 1);

	static float Number (string name, string key) => float.Parse(Value(name, key), CultureInfo.InvariantCulture);

	static void At (string name, string x, string y)
	{
		Assert.Equal(x, Value(name, "x"));
		Assert.Equal(y, Value(name, "y"));
	}

	/// <summary>
	/// Presses at the object's start and drags to the target with no release; invariant formatting
	/// keeps `-3.2` from becoming `-3,2` in other locales.
	/// </summary>
	static string Fit (string name, float x, float y, float toX, float toY) =>
		Run(FormattableString.Invariant($"down {name} {x} {y}"), FormattableString.Invariant($"drag {name} {toX} {toY}"));

	[Fact]
	public void MenuOpensAndTheButtonsKeepRotating ()
	{
		Run("level 0", "wait 2");
		At("title", "1.23", "4.07");
		At("playbtn", "1.91", "-1.38");
		At("ratebtn", "1.92", "-2.53");
		Assert.Equal("MainMenu", UnityEngine.GameObject.Find("pb").transform.parent.name);
		Assert.Equal("MainMenu", UnityEngine.GameObject.Find("rb").transform.parent.name);
		// Read three frames apart: a button standing still would show the same rot twice.
		string play = Value("playbtn", "rot"), rate = Value("ratebtn", "rot");
		Run("wait 0.1");
		Assert.NotEqual(play, Value("playbtn", "rot"));
		Assert.NotEqual(rate, Value("ratebtn", "rot"));
	}

	[Fact]
	public void PlayLoadsLevel1 ()
	{
		Assert.Contains("level 1", Run("level 0", "wait 2", "tap playbtn"));
		Assert.Equal(1, UnityEngine.Application.loadedLevel);
	}

	[Fact]
	public void RateReachesTheRateService ()
	{
		Assert.Contains("TsAdsManager.RateUs", Run("level 0", "wait 2", "tap ratebtn"));
	}

	[Fact]
	public void SbePulsesBetweenItsSizeAnd1Point1 ()
	{
		Run("level 0");
		// Eight readings 0.1 s apart; each must lie from 1 to 1.1 and they must fall on both sides
		// of 1.05, so the scale moves rather than standing at either end.
		float[] scales = Enumerable.Range(0, 8).Select(i => { Run("wait 0.1"); return Number("playbtn", "scale"); }).ToArray();
		Assert.All(scales, s => Assert.InRange(s, 1f, 1.1f));
		Assert.True(scales.Max() > 1.05f && scales.Min() < 1.05f);
	}

	[Fact]
	public void Level1SawsThreeTreesThenGoesOn ()
	{
		// Pressed and dragged toward (1, 1) with no hit: Arrow1 shows, and the release sends the
		// saw back and hides it.
		Run("level 1", "down wcutter 0 -3.2", "drag wcutter 1 1");
		Assert.Equal("1.00", Value("Arrow1", "alpha"));
		Run("up wcutter");
		At("wcutter", "0.00", "-3.20");
		Assert.Equal("0", Value("wcutter", "sound"));
		Assert.Equal("0.00", Value("Arrow1", "alpha"));
		float[] x = { 2.99f, -0.28f, -3.17f }, y = { -1.38f, 0.22f, -1.27f };
		for (int i = 1; i <= 3; i++)
		{
			Fit("wcutter", 0, -3.2f, x[i - 1], y[i - 1]);
			// Sends tree i's collider to the saw's collider child as a trigger contact, as if the
			// dragged saw had touched the tree.
			Run("hit collider tree" + i);
			Assert.Equal("1", Value("wp", "particles"));
			At("wp", x[i - 1].ToString("0.00", CultureInfo.InvariantCulture), y[i - 1].ToString("0.00", CultureInfo.InvariantCulture));
			Assert.Equal("0", Value("wcutter", "drag"));
			Run("wait 10");
			// The next button stays at x 10 after the first two trees and moves in only after the
			// third.
			Assert.Equal(i < 3, Value("nextbtn", "x") == "10.00");
			Assert.Equal(i == 3 ? "13.83" : "-20.01", Value("ctree" + i, "rot"));
			At("wcutter", "0.00", "-3.20");
			Assert.Equal("0.00", Value("wcutter", "rot"));
			Assert.Equal("0", Value("wcutter", "sound"));
			Assert.Equal("1", Value("wcutter", "drag"));
			Assert.Equal("1", Value("wcutter", "collider"));
		}
		At("ctree3", "-6.11", "0.62");
		At("nextbtn", "3.87", "0.46");
		Assert.Contains("level 2", Run("tap nextbtn"));
	}

	[Fact]
	public void Level2LoadsThreeLogsAndTheTruckLeaves ()
	{
		Run("level 2", "down wood1 2.5 -3.2");
		Assert.Equal("1.00", Value("Arrow", "alpha"));
		Run("drag wood1 0 0", "up wood1");
		At("wood1", "2.50", "-3.20");
		Assert.Equal("0.00", Value("Arrow", "alpha"));
		for (int i = 1; i <= 3; i++)
		{
			// Each log lands at x -2 and y 0.4i - 0.6, that is -0.20, 0.20, then 0.60; the truck
			// stays at x 0 until the third.
			Fit("wood" + i, 1.5f + i, -3.2f, -0.84f, 0.54f);
			Run("hit truckcollider wood" + i, "wait 1.5");
			At("wood" + i, "-2.00", (0.4f * i - 0.6f).ToString("0.00", CultureInfo.InvariantCulture));
			Assert.Equal("0", Value("wood" + i, "drag"));
			Assert.Equal("0.00", Value("truck", "x"));
		}
		Run("wait 2");
		Assert.NotEqual("0.00", Value("truck", "x"));
		// Loaded logs ride as the truck's children, so wood1 stays 2 left of the truck, as it was
		// at -2 with the truck at 0.
		Assert.Equal(Number("truck", "x") - 2, Number("wood1", "x"), 2);
		Run("wait 2");
		At("nextbtn", "3.87", "0.46");
		Assert.Contains("level 3", Run("tap nextbtn"));
	}

	[Fact]
	public void Level3ChopsThreeLogsThenGoesOn ()
	{
		Run("level 3", "tap men", "wait 3.1");
		Assert.Equal("0", Value("men", "anim"));
		Assert.Equal("0.00", Value("wp1", "alpha"));
		for (int log = 1; log <= 3; log++)
		{
			while (Value("men", "button") == "0") Run("wait 0.5");
			// Each log takes two taps: the first shows wp1, the second shows wp2 and starts pa3's
			// sound and particles.
			Run("tap men", "wait 3.1");
			Assert.Equal("1.00", Value("wp1", "alpha"));
			Assert.Equal("0.00", Value("wp2", "alpha"));
			Run("tap men", "wait 3.1");
			Assert.Equal("1.00", Value("wp2", "alpha"));
			Assert.Equal("1", Value("pa3", "sound"));
			Assert.Equal("1", Value("pa3", "particles"));
		}
		Run("wait 2");
		At("nextbtn", "3.87", "0.46");
		Assert.Contains("level 4", Run("tap nextbtn"));
	}

	[Fact]
	public void Level4FitsThirteenPiecesThenGoesOn ()
	{
		Run("level 4", "wait 0.1");
		string scale = Value("wood1", "scale");
		Run("wait 0.1");
		Assert.NotEqual(scale, Value("wood1", "scale"));
		// x -2.6 is not over ws1 at -3.6, so the release sends wood1 back, ws1 stays hidden and
		// the pulse goes on.
		Fit("wood1", -3.6f, -3.2f, -2.6f, 1);
		Run("up wood1", "wait 0.1");
		At("wood1", "-3.60", "-3.20");
		Assert.Equal("0.00", Value("ws1", "alpha"));
		Assert.NotEqual("1.00", Value("wood1", "scale"));
		for (int i = 1; i <= 13; i++)
		{
			// Straight up onto its shadow at y 1: the shadow shows, the piece hides and stops
			// pulsing at scale 1.
			Fit("wood" + i, i * 0.6f - 4.2f, -3.2f, i * 0.6f - 4.2f, 1);
			Assert.Equal("1.00", Value("ws" + i, "alpha"));
			Assert.Equal("0.00", Value("wood" + i, "alpha"));
			Assert.Equal("0", Value("wood" + i, "drag"));
			Assert.Equal("1.00", Value("wood" + i, "scale"));
		}
		// 1.2 s covers the next button's 0.6 s delay and 0.5 s move.
		Run("wait 1.2");
		At("nextbtn", "3.87", "0.46");
		Assert.Contains("level 5", Run("tap nextbtn"));
	}

	[Fact]
	public void Level5UsesTheToolsThenPlacesTenItems ()
	{
		Run("level 5", "down tape -4.5 2");
		At("Arrow", "0.26", "-0.83");
		Assert.Equal("1.00", Value("Arrow", "alpha"));
		Run("drag tape -4 3", "up tape");
		At("tape", "-4.50", "2.00");
		Assert.Equal("0.00", Value("Arrow", "alpha"));
		Fit("tape", -4.5f, 2, 0, -1);
		At("tape", "-0.72", "-0.72");
		Assert.Equal("1", Value("tape", "anim"));
		Assert.Equal("0", Value("tape", "drag"));
		Fit("pencil", -4.5f, 1, 0, -1);
		// Only two tools have acted and items come after the third, so item1 is not yet pulsing.
		Run("wait 0.5");
		Assert.Equal("1.00", Value("item1", "scale"));
		Run("down grinder -4.5 0");
		Assert.Equal("1", Value("grinder", "sound"));
		Run("drag grinder 0 -1");
		Assert.Equal("1", Value("wcp", "particles"));
		Assert.Equal("0", Value("grinder", "sound"));
		string placed = "";
		for (int i = 1; i <= 10; i++)
		{
			Assert.DoesNotContain("the house is complete", placed);
			// placed keeps only the latest Fit's output, so the completion line must first appear
			// with the tenth item.
			placed = Fit("item" + i, 4.5f, 3.5f - i * 0.6f, i * 0.5f - 2.75f, 2.5f);
			Assert.Equal("1.00", Value("itemshadow" + i, "alpha"));
		}
		Assert.Contains("the house is complete", placed);
	}

	[Fact]
	public void AnUnknownCommandOrNameIsReported ()
	{
		Assert.Contains("unknown command: jump", Run("level 0", "jump"));
		Assert.Contains("no such object: tree9", Run("show tree9"));
		Assert.Contains("unknown command: wait x", Run("wait x"));
		Assert.Contains("unknown command: level 9", Run("level 9"));
		// The rejected `level 9` left level 0 loaded.
		Assert.Equal(0, UnityEngine.Application.loadedLevel);
	}
}
