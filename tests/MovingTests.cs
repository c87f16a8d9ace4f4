/*
 * Plays level 1 (build index 2) and checks camera panning and zoom, dragging and rotating objects,
 * blocked placement, trigger zones, the lamp and the water spin. State flags are read from object
 * positions: _Triger, Start_bool and Gravi report through their y value.
 */
using UnityEngine;
using Xunit;

/// <summary>moveobjects.cs, Trigger.cs, qw.cs, CameraMove.cs, lamp.cs and WaterRotate*.cs in level 1.
/// The camera starts at (7,3,-10): the box hangs at screen (391,454), the cube at (889,454), and a
/// finger moved 57 px moves a held object about 1 unit; "Plane" is behind everything else.</summary>
public class MovingTests : Play
{
	public MovingTests()
	{
		// Play's Load maps level 1 to build index 2.
		Load(2);
	}

	[Fact]
	public void OneFingerPansThePivotAgainstItWithinTheLevelAndTheCameraFollows()
	{
		Do("640 600", "711 671", "*1");
		// A 71 px drag up-right moves the pivot from (7,3) down-left by one unit on each axis,
		// against the finger.
		Assert.Equal((6f, 2f), (At("CameraPivot").x, At("CameraPivot").y));
		Assert.Equal((6f, 2f, -10f), (At("Main Camera").x, At("Main Camera").y, At("Main Camera").z));
		Do("640 600", "100 100", "*1");
		// Long drags stop the pivot at (10,7) and, below, at (4,1), whatever the finger distance.
		Assert.Equal((10f, 7f), (At("CameraPivot").x, At("CameraPivot").y));
		Do("640 100", "1270 710", "*1");
		Assert.Equal((4f, 1f), (At("CameraPivot").x, At("CameraPivot").y));
	}

	[Fact]
	public void TwoFingersZoomTheCameraWithinMinus16AndMinus6()
	{
		Do("540 300 740 300", "440 300 840 300");
		// Spreading the fingers from 200 to 400 px apart moves z by 200/(1280/5.5) ≈ 0.859, to
		// about -9.141.
		Assert.Equal(-10 + 200 / (1280 / 5.5f), At("Main Camera").z, 3);
		Do("0 300 1280 300", "*1");
		Assert.Equal(-6, At("Main Camera").z);
		Do("0 300 1280 300", "600 300 680 300", "*1", "0 300 1280 300", "600 300 680 300", "*1");
		// Two full pinches would pass -16, so z stops at that limit, just as spreading stops at
		// -6.
		Assert.Equal(-16, At("Main Camera").z);
	}

	[Fact]
	public void DragGrabsWithoutAJumpGhostsTheObjectKeepsItInBoundsAndReleasesItSolid()
	{
		Do("380 470*2");
		// The box keeps its place when grabbed instead of jumping to the finger.
		Assert.Equal((3f, 4.5f), (At("box").x, At("box").y));
		Assert.True(Part<Collider>("box").isTrigger);
		Assert.NotNull(Part<Trigger>("box"));
		Assert.Equal(new Color(0.3f, 1, 1, 0.7f), Part<Renderer>("box").material.color);
		Assert.False(Part<Rigidbody>("box").isKinematic);
		Assert.True(Part<AudioSource>("Controls").isPlaying);
		Assert.Equal(new Vector3(3, 4.5f, 0), At("ParSyst(Clone)"));
		Do("437 470");
		// A 57 px move gives about one unit, matching the summary.
		Assert.Equal(3 + 57 / 56.9f, At("box").x, 1);
		Do("380 0");
		Assert.Equal(-1, At("box").y);
		Do("1000 470*30");
		// The box stops at x 13.3 and the pivot follows past its start of 7.
		Assert.Equal(13.3f, At("box").x, 3);
		Assert.True(At("CameraPivot").x > 7);
		Do("*1");
		Assert.False(Part<Collider>("box").isTrigger);
		Assert.Null(Part<Trigger>("box"));
		Assert.Equal(("Diffuse", new Color(1, 1, 1, 1)), (Part<Renderer>("box").material.shader.name, Part<Renderer>("box").material.color));
		Assert.True(Part<Rigidbody>("box").useGravity);
		float released = At("box").y;
		Do("*5");
		// After release, gravity pulls the box down within 5 frames.
		Assert.True(At("box").y < released);
	}

	[Fact]
	public void SecondFingerTurnsTheHeldObjectBySideAndShowsTheHintWhileDown()
	{
		Do("380 470*2", "380 470 200 400", "380 470 200 364");
		Assert.Equal(12, Find("box").transform.eulerAngles.z, 3);
		// The hint is 50×96 px, centred on the second finger's first point (200,400).
		Assert.Equal(new Rect(175, 352, 50, 96), Part<GUITexture>("rotate").pixelInset);
		Assert.Equal(0.25f, Tint("rotate").a);
		Do("380 470");
		Assert.Equal(0, Tint("rotate").a);
		Do("380 470 700 400", "380 470 700 364");
		// The same 36 px move on the right-hand side turns the other way, back to 0.
		Assert.Equal(0, Find("box").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void BlockedPlaceTurnsRedHangsAndLocksStartAndGravityUntilMovedClear()
	{
		Do("380 470*2", "880 470*2");
		Assert.Equal(1, At("_Triger").y);
		Assert.Equal(new Color(1, 0.15f, 0.15f, 0.7f), Part<Renderer>("box").material.color);
		// A blocked box hangs with gravity off and zero velocity.
		Assert.Equal((false, Vector3.zero), (Part<Rigidbody>("box").useGravity, Part<Rigidbody>("box").velocity));
		Do("*1", "80 60", "*1", "250 60", "*1");
		// The start (80,60) and gravity (250,60) buttons stay locked, and start dims to alpha
		// 0.13.
		Assert.Equal((0f, 0f, 0.13f), (At("Start_bool").y, At("Gravi").y, Tint("start").a));
		Do("905 454*2", "618 380*2");
		Assert.Equal(0, At("_Triger").y);
		Do("*1", "80 60", "*1");
		Assert.Equal(1, At("Start_bool").y);
	}

	[Fact]
	public void TriggerZoneFromQwReportsABodyInsideIt()
	{
		Assert.NotNull(Part<Trigger>("zone"));
		Find("cube").transform.position = At("zone");
		Do("*1");
		Assert.Equal(1, At("_Triger").y);
		// Back at its start point, outside the zone, the cube clears the flag.
		Find("cube").transform.position = new Vector3(11, 4.5f, 0);
		Do("*1");
		Assert.Equal(0, At("_Triger").y);
	}

	[Fact]
	public void LampStaysOnItsCubeAndWaterLayersTurnAboutY()
	{
		Do("889 454*2", "800 400*2", "*60");
		Assert.Equal(At("cube"), At("lamp"));
		// The lamp really moved: the cube started at x 11.
		Assert.NotEqual(11, At("lamp").x);
		Assert.Equal(-64 * 0.9f / 60, Find("water").transform.localEulerAngles.y, 3);
		// Both expected angles share the -64/60 factor, so water2 turns 0.4 times as fast as
		// water, in the same direction.
		Assert.Equal(-64 * 0.36f / 60, Find("water2").transform.localEulerAngles.y, 3);
	}
}
