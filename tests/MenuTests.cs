/*
 * Drives the main menu and level-select scenes from the base class's fresh start, then checks
 * saved prefs, button tints and positions, the loaded scene index and Game.Quit. The menu tests
 * begin in scene 0. The level-select tests first call Load(1) with a chosen "level" pref. Touch
 * points sit near the button positions in the class summary.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>menu.cs and levels.cs. Menu: play (128,576), options (128,474), exit (128,370), ok1..ok3
/// at x 704 and y 504/396/288, back (1024,72). Level select: n1..n6 on the top row from (85,443),
/// 192 px apart; L (10,625), R (1180,625), back (10,0).</summary>
public class MenuTests : Play
{
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so an unwritten pref reads the same as one
	/// set to 0.
	/// </summary>
	private static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	[Fact]
	public void FirstRunSavesDefaultsAndALaterVisitKeepsTheChoice()
	{
		// Checked before any input, so the menu wrote these defaults while the first scene loaded.
		Assert.Equal(new[] { 1, 0, 0, 1, 1 }, new[] { "level", "sounds", "lowtex", "videff", "opti" }.Select(Pref));
		// Opens options, flips lowtex, closes the panel, presses play, then uses back in level
		// select to return to the menu.
		Do("250 500", "*1", "760 420", "*1", "1100 110", "*1", "200 610", "*85", "50 40", "*90");
		Assert.Equal(0, Application.loadedLevel);
		// Both values survive the second menu visit, so defaults are written only when the prefs
		// are absent.
		Assert.Equal(1, Pref("lowtex"));
		Assert.Equal(1, Pref("level"));
	}

	[Fact]
	public void BackgroundDriftsAndTurnsBackBetweenMinus15AndMinus1()
	{
		var xs = new List<float>();
		for (int frame = 0; frame < 130; frame++)
		{
			Do("*1");
			xs.Add(Part<GUITexture>("maine").pixelInset.x);
			// maine2's y tracks twice maine's x on every frame, within 3 decimals.
			Assert.Equal(2 * xs[frame], Part<GUITexture>("maine2").pixelInset.y, 3);
		}
		int turn = xs.IndexOf(xs.Min());
		Assert.InRange(xs.Min(), -15.3f, -15);
		Assert.InRange(xs.Skip(turn).Max(), -1, -0.7f);
		// The last frame lies below the peak after the turn, so the drift has reversed a second
		// time.
		Assert.True(xs.Last() < xs.Skip(turn).Max());
		// Width grows as x falls: at x = -15 it is 1310, so the image stays wider than the 1280
		// screen.
		Assert.Equal(1280 - 2 * xs.Last(), Part<GUITexture>("maine").pixelInset.width, 2);
	}

	[Fact]
	public void PlayFadesAndLoadsLevelsIgnoringTouchesMeanwhile()
	{
		Do("200 610");
		Assert.Equal(0.3f, Tint("play").b);
		Assert.True(Part<AudioSource>("Menu").isPlaying);
		// Options touches during the fade are ignored: the panel stays at x -1 and no scene loads
		// before frame 80.
		Do("*70", "250 500*5");
		Assert.Equal(-1, At("options_pos").x);
		Assert.Equal(0, Application.loadedLevel);
		Do("*10");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitFadesThenQuits()
	{
		Do("200 400", "*75");
		Assert.False(Game.Quit);
		Do("*10");
		Assert.True(Game.Quit);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void OptionsPanelFlipsEachPrefOncePerTouchAndShieldsTheMenu()
	{
		Do("250 500", "*1");
		Assert.Equal(0, At("options_pos").x);
		// Holding ok1 for 30 frames flips sounds only once.
		Do("760 530*30", "*1", "760 420", "*1", "760 310", "*1");
		Assert.Equal((1, 1, 0), (Pref("sounds"), Pref("lowtex"), Pref("videff")));
		Assert.Equal((0.1f, 1f, 0.1f), (Tint("ok1").a, Tint("ok2").a, Tint("ok3").a));
		// While the panel is open, play touches leave act at 0.
		Do("200 610*3", "*90");
		Assert.Equal(0, Find("Menu").GetComponent<menu>().act);
		Do("1100 110", "*1");
		Assert.Equal(-1, At("options_pos").x);
		Do("200 610");
		// With sounds now 1, play no longer starts the menu audio.
		Assert.False(Part<AudioSource>("Menu").isPlaying);
	}

	[Fact]
	public void StagesShowUnlockedLevelsAndArrowsStepOnceAndWrap()
	{
		Load(1, ("level", 2));
		Do("*1");
		// Only numbers up to the "level" pref show at alpha 0.45; later ones stay hidden.
		Assert.Equal(new[] { 0.45f, 0.45f, 0 }, new[] { "n1", "n2", "n3" }.Select(n => Tint(n).a));
		Do("1220 670*5", "*1");
		Assert.Equal((1f, 0f, 0f), (Tint("egypt").a, Tint("sewer").a, Tint("n1").a));
		Do("1220 670", "*1");
		Assert.Equal(1, Tint("sewer").a);
		Do("50 670", "*1");
		Assert.Equal(1, Tint("egypt").a);
		Load(1, ("level", 20));
		Do("1220 670", "*1");
		Assert.Equal(new[] { 1f, 1f, 0 }, new[] { "n1", "n2", "n3" }.Select(n => Tint(n).a));
	}

	[Fact]
	public void UnlockedLevelLoadsItsSceneLockedDoesNothingBackLoadsMenu()
	{
		Load(1, ("level", 2));
		// n3 is past level 2, so touching it loads nothing.
		Do("480 500", "*100");
		Assert.Equal(1, Application.loadedLevel);
		Do("350 500");
		Assert.Equal(0.03f, Tint("n2").b);
		Do("*90");
		Assert.Equal(3, Application.loadedLevel);
		Load(1);
		Do("50 40", "*90");
		Assert.Equal(0, Application.loadedLevel);
	}
}
