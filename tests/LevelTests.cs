/*
 * Drives level 1 (build index 2) with touches on its buttons and checks the flags that the scripts
 * keep in the y of Start_bool, Gravi and winner, along with element alphas, prefs, bodies and
 * sounds. Each test loads the level with the prefs it needs, then plays lines in which a bare "*N"
 * means N frames with no touch. Screen points follow GUITexture.HitTest on the insets from
 * Scenes.Level, so "80 60" lands inside start's rect, x 20 to 160 and y 20 to 100.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>GUI.cs, MoveHero.cs, Gravity.cs and start.cs in level 1 (build index 2). Buttons: start
/// (20,20), grav (180,20), stop (340,20), menu (1140,620); paused: resume (496,540), main menu
/// (460,432), restart (496,320), exit (568,206); won: main menu (36,36), next level (884,36).</summary>
public class LevelTests : Play
{
	[Fact]
	public void LevelStartAppliesTheSoundTextureAndEffectsPrefs()
	{
		Load(2, ("sounds", 0), ("lowtex", 1), ("videff", 0));
		// Particle objects are removed only by the destroys carried out at the end of a frame, so
		// one frame must run before Find can return null.
		Do("*1");
		Assert.True(Part<AudioSource>("Music").isPlaying);
		Assert.Equal(2, QualitySettings.masterTextureLimit);
		Assert.All(new[] { "ParSyst11", "ParSyst22", "ParSyst33" }, p => Assert.Null(Find(p)));
		Assert.Equal(0, PlayerPrefs.GetInt("videff"));
		Load(2, ("sounds", 1), ("videff", 1));
		Do("*1");
		Assert.False(Part<AudioSource>("Music").isPlaying);
		Assert.NotNull(Find("ParSyst11"));
	}

	[Fact]
	public void StartRollsTheHeroRightAndStopPutsItBackAtTheStart()
	{
		Load(2);
		Do("80 60", "*30");
		Assert.Equal(1, At("Start_bool").y);
		Assert.InRange(At("HERO").x, 1.8f, 3);
		Assert.Equal(At("HERO").x, At("CameraPivot").x);
		Assert.Equal(At("HERO").x, At("Main Camera").x);
		Assert.True(Part<AudioSource>("HERO").isPlaying);
		Assert.Equal((0f, 0.25f), (Tint("start").a, Tint("stop").a));
		// 400 60 lies inside stop's rect, x 340 to 480 and y 20 to 100.
		Do("400 60", "*1");
		Assert.Equal(0, At("Start_bool").y);
		// These are the exact values that Scenes.Level gives HERO, so stop puts the hero back
		// rather than leaving it where it rolled to.
		Assert.Equal((1.6f, 1.3f), (At("HERO").x, At("HERO").y));
		Assert.True(Part<Rigidbody>("HERO").isKinematic);
	}

	[Fact]
	public void HeroFallsIntoTheOpenGapAndWaitsAtTheStart()
	{
		Load(2);
		Do("80 60");
		// The hero reaches the open gap at x 6 to 8 and drops into the pit; the loop ends when
		// Start_bool falls back to 0, or after 300 frames.
		for (int frame = 0; frame < 300 && At("Start_bool").y == 1; frame++)
			Do("*1");
		Assert.Equal(0, At("Start_bool").y);
		Assert.Equal(0.43f, Tint("hit").a, 3);
		Assert.NotNull(Find("ParSyst2(Clone)"));
		Assert.Equal((1.6f, true), (At("HERO").x, Part<Rigidbody>("HERO").isKinematic));
		Do("*44");
		Assert.True(Tint("hit").a <= 0);
		Do("*190");
		Assert.NotNull(Find("ParSyst2(Clone)"));
		// The clone is still present 234 frames (3.9 s) after the fall and gone 10 frames later,
		// so its delayed Destroy comes due within that span.
		Do("*10");
		Assert.Null(Find("ParSyst2(Clone)"));
	}

	[Fact]
	public void BridgedGapWinsKeepsHigherProgressAndTakesOneFingerOnTheWinScreen()
	{
		Load(2, ("level", 5));
		// With the camera at (7, 3, -10), where Scenes.Level puts it, 391 454 reaches the box near
		// x 3.2, y 4.4, and 618 306 points at about x 6.6, y 2.1 on the drag plane, over the gap.
		Do("391 454*3", "618 306*10", "*60", "80 60", "*200");
		Assert.Equal(1, At("winner").y);
		Assert.Null(Part<Rigidbody>("HERO"));
		Assert.Null(Part<MoveHero>("HERO"));
		Assert.False(Part<AudioSource>("HERO").isPlaying);
		Assert.Equal((0.5f, 1f, 1f), (Tint("win").a, Tint("main_menu").a, Tint("next_level").a));
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		// Two fingers on next level change nothing; the single touch that follows loads the menu
		// at build index 0.
		Do("1000 70 1000 70", "*1");
		Assert.Equal(2, Application.loadedLevel);
		Do("200 70");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GravityButtonFlipsGraviAndLetsMovedObjectsHangUntilStart()
	{
		Load(2);
		Do("250 60", "*1");
		Assert.Equal((1f, 0.4f), (At("Gravi").y, Tint("grav").a));
		Do("391 454*3", "618 306*10", "*30");
		Assert.False(Part<Rigidbody>("box").useGravity);
		Assert.Equal(1.9f, At("box").y, 2);
		Assert.Equal(0, Part<Rigidbody>("box").velocity.y);
		Do("250 60", "*1", "250 60", "*1");
		Assert.Equal((1f, 0.4f), (At("Gravi").y, Tint("grav").a));
		Do("80 60", "*1");
		Assert.Equal((0f, 0.25f), (At("Gravi").y, Tint("grav").a));
		Do("*10");
		Assert.True(Part<Rigidbody>("box").useGravity);
		// If the box falls freely from 1.9 for ten frames, it drops 9.81 × (1 + … + 10) / 3600 ≈
		// 0.15, to about 1.75.
		Assert.True(At("box").y < 1.8f);
	}

	[Fact]
	public void PauseStopsTheHeroAndOffersResumeRestartMainMenuAndExit()
	{
		Load(2);
		Do("80 60", "*20", "1200 660", "*1");
		Assert.Equal((0f, 1.6f), (At("Start_bool").y, At("HERO").x));
		Assert.Equal((1f, 0.4f), (Tint("resume").a, Tint("black_pixel").a));
		// Pressing start does nothing while the game is paused.
		Do("80 60", "*1");
		Assert.Equal(0, At("Start_bool").y);
		Do("640 570", "*1", "80 60", "*1");
		Assert.Equal((1f, 0f), (At("Start_bool").y, Tint("resume").a));
		Do("1200 660", "*1", "640 350");
		// Build index 2 prints as "scene 1", so two such lines mean that restart loaded level 1 a
		// second time.
		Assert.Equal(2, Printed.ToString().Split('\n').Count(l => l.Trim() == "scene 1"));
		Do("1200 660", "*1", "640 460");
		Assert.Equal(0, Application.loadedLevel);
		Load(2);
		Do("1200 660", "*1", "640 240");
		// Exit sets Application.quitting, which Game.Frame turns into Quit at the end of that
		// frame.
		Assert.True(Game.Quit);
	}
}
