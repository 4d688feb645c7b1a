/*
 * Each test loads a scene with Start, then advances play with Do commands ("wait", "tap", "axis",
 * "tilt", "key") and Until conditions, and checks the resulting scene state through Find, Count,
 * Drawn, Printed, Scene and the player's Car. level2 tests cover the ghost replay, the finish
 * arrow and teleport, the dashboard dials, enemy break-up, bullets and props; carscene3 tests
 * cover the test track's timer, gears, failure, checkpoint retry and menu buttons.
 */
using UnityEngine;
using Xunit;

public class KitTests : Play
{
	[Fact]
	public void CrossingTheSecondFinishSpawnsAGhostThatReplaysTheRecordedRouteThenGoes()
	{
		Start("level2");
		Until(() => Car.transform.position.z > 27, 5);
		// Before the second finish is crossed, no ghost clone exists yet, so the spawn below can
		// only come from the taps that follow.
		Assert.Null(Find("ghostcar(Clone)"));
		Until(() => JControlledCar.stopvehicle, 3);
		// Fire is tapped twice, 0.3 s apart, once the car has stopped.
		Do("tap fire", "wait 0.3", "tap fire");
		Until(() => Find("ghostcar(Clone)") != null, 5);
		GameObject ghost = Find("ghostcar(Clone)");
		// The ghost first appears at z 20 to 32 and is at z 30 to 60 one second later, which shows
		// it moves forward along the recorded route rather than standing still.
		Assert.InRange(ghost.transform.position.z, 20, 32);
		Do("wait 1");
		Assert.InRange(ghost.transform.position.z, 30, 60);
		// The condition is written as !ghost because a destroyed Unity object compares false while
		// the C# reference is still held.
		Until(() => !ghost, 10);
		Assert.False(ghost);
	}

	[Fact]
	public void AGhostWithAnInvalidStampIsDestroyed()
	{
		Start("level2");
		Do("wait 0.5");
		JGhostCar ghost = (JGhostCar)Object.Instantiate(((JSpawnGhosts)Object.FindObjectOfType(typeof(JSpawnGhosts))).original);
		// The ghost is activated directly with a stamp the spawner never gave it, and it must be
		// gone within 0.1 s.
		ghost.Activate(1000, 1010);
		Do("wait 0.1");
		Assert.False(ghost);
	}

	[Fact]
	public void TheArrowPointsAtTheFinishAndTheTeleportMovesTheCarOn()
	{
		Start("level2");
		Do("wait 0.5", "tilt 0.3", "wait 0.5", "tilt 0");
		// After a short tilt toward the finish, the arrow's yaw must lie between 270 and 359
		// degrees.
		Assert.InRange(Find("arrow").transform.eulerAngles.y, 270, 359);
		Start("level2");
		PlayThrough(() => Car.transform.position.z > 68);
		float z = Car.transform.position.z, jump = 0;
		// The car's z is sampled every 0.03 s for 30 steps, about 0.9 s, and the largest
		// single-step advance is kept; z is re-read after each wait, so one step covering more
		// than 4 units counts as a teleport, not driving.
		for (int i = 0; i < 30; i++, z = Car.transform.position.z)
		{
			Do("wait 0.03");
			jump = System.Math.Max(jump, Car.transform.position.z - z);
		}
		Assert.True(jump > 4);
	}

	static void Turned(Transform dial, float x, float y)
	{
		Quaternion want = Quaternion.Euler(x, y, 0);
		// Forward vectors are compared instead of Euler angles, so -36 and 324 degrees match; a
		// gap under 0.02 is roughly 1.1 degrees.
		Assert.True((dial.localRotation * Vector3.forward - want * Vector3.forward).magnitude < 0.02f, dial.name + " " + dial.localEulerAngles);
	}

	[Fact]
	public void DashboardDialsFollowTheCar()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 1.5", "key g");
		Transform dash = Car.transform.Find("dashboard");
		Turned(dash.Find("rpmdial"), 0, 0);
		Turned(dash.Find("geardial"), -36, 0);
		Turned(dash.Find("drivedial"), 102, 0);
		Turned(dash.Find("speedo"), 0, 0);
		Do("wait 1");
		Turned(dash.Find("modedial"), 35, 0);
		// For a total distance of 250, 250 % 100 = 50 and 50 * 0.36 = 18, so digit0 must be turned
		// to -18 degrees.
		Turned(dash.Find("digit0"), -((int)Car.TotalDistance % 100) * 0.36f, 0);
		Turned(dash.Find("digit1"), 0, 0);
	}

	[Fact]
	public void TheTestTrackCarShiftsByWheelRpmTimesTheRunAndFinishesToTheNextLevel()
	{
		Start("carscene3");
		carscene3 car = Find("car").GetComponent<carscene3>();
		Do("axis Vertical 1", "wait 3");
		// The timer shows unpadded minutes and seconds, so 3 s reads "TIME :0:3" and 61 s reads
		// "TIME :1:1".
		Assert.Equal("TIME :0:3", Find("gtext").guiText.text);
		Until(() => car.currentgear > 0, 5);
		Assert.Equal(1, car.currentgear);
		Until(() => car.finishgui, 20);
		Assert.True(car.ischecked);
		Assert.StartsWith("Level completed", Find("gtext").guiText.text);
		Do("tap NEXT LEVEL", "wait 0.1");
		Assert.Equal("LEVEL2", Scene);
	}

	[Fact]
	public void FallingOffTheTestTrackFailsAndRetriesFromTheCheckpointOrTheStart()
	{
		Start("carscene3");
		Transform car = Find("car").transform;
		Do("axis Vertical -1");
		Until(() => Drawn("Retry"), 15);
		// Time.timeScale is 0 while the Retry button is drawn and goes back to 1 after Retry is
		// tapped.
		Assert.Equal(0, Time.timeScale);
		Do("tap Retry", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("TIME :0:0", Find("gtext").guiText.text);
		// In xUnit, the third argument of Assert.Equal for doubles is a number of decimal places,
		// not a tolerance, so -11 is compared after rounding to one decimal.
		Assert.Equal(-11, car.position.x, 1);
		Assert.True(car.position.z < 1);
		Do("axis Vertical 1");
		Until(() => car.position.z > 35, 15);
		Do("axis Vertical -1");
		Until(() => Drawn(" RETRY"), 20);
		Do("tap RETRY", "wait 0.1");
		// Once the car has passed z 35, RETRY puts it back at the checkpoint at z 30 instead of at
		// the start.
		Assert.Equal(30, car.position.z, 1);
		Do("tap LEVELS", "wait 0.1");
		Assert.Equal("LEVELSELECTION", Scene);
	}

	[Fact]
	public void TestTrackResetAndHome()
	{
		Start("carscene3");
		Transform car = Find("car").transform;
		Do("wait 61");
		Assert.Equal("TIME :1:1", Find("gtext").guiText.text);
		Do("axis Vertical 1", "wait 3", "tap RESET");
		Assert.Equal(0, car.position.z, 1);
		Do("tap HOME", "wait 0.1");
		Assert.Equal("START", Scene);
	}

	[Fact]
	public void OneMissileBreaksTheEnemyVehicleApart()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 0.2");
		Assert.NotNull(Find("point"));
		Do("tap rocket", "wait 0.5");
		// Half a second after the rocket is tapped, the chassis has a Rigidbody and the missile
		// clone is gone; the point object disappears one second later.
		Assert.NotNull(Find("chassis").GetComponent<Rigidbody>());
		Assert.Null(Find("missile(Clone)"));
		Do("wait 1");
		Assert.Null(Find("point"));
	}

	[Fact]
	public void ThirtySphereBulletsBreakTheEnemyVehicleApart()
	{
		Start("level2");
		Do("wait 0.1");
		GameObject enemy = Find("enemyvehicle");
		for (int i = 0; i < 30; i++)
		{
			// The chassis gets no Rigidbody from the first 29 bullets; only after the 30th does
			// the check after the loop find one.
			Assert.Null(Find("chassis").GetComponent<Rigidbody>());
			Object.Instantiate(Resources.Load("Sphere"), enemy.transform.position, Quaternion.identity);
			Do("wait 0.04");
		}
		Assert.Equal(30, Count("hitting"));
		Assert.NotNull(Find("chassis").GetComponent<Rigidbody>());
	}

	[Fact]
	public void AKitBulletKillsABodyAndTheActionCameraFollowsTheDeadBody()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		GameObject zombie = Find("zombie1a");
		Transform gun = Find("Sphere1").transform;
		Object.Instantiate(Resources.Load("AS_Bullet"), gun.position, gun.rotation);
		Do("wait 0.5");
		Assert.False(zombie);
		GameObject dead = Find("deadbody(Clone)");
		Assert.NotNull(dead);
		AS_ActionCamera cam = Camera.main.GetComponent<AS_ActionCamera>();
		Assert.Same(dead, cam.ObjectTarget);
		// The action camera sits exactly at the dead body's position plus its offset, with no
		// easing.
		Assert.Equal(dead.transform.position + cam.offset, cam.transform.position);
		Do("wait 5");
		Assert.Null(Find("deadbody(Clone)"));
	}

	[Fact]
	public void LevelPropsMoveLandSoundAndBlink()
	{
		Start("level2");
		Do("wait 0.5");
		float x = Find("obstacle").transform.position.x;
		Do("wait 0.5");
		Assert.NotEqual(x, Find("obstacle").transform.position.x);
		Do("wait 1.5");
		Assert.True(Printed("hit"));
		Assert.Null(Find("Parachute"));
		Assert.NotNull(Find("parachutezombie"));
		Assert.Equal(1, Find("shell").GetComponent<AudioSource>().playedShots);
		Assert.NotNull(Find("spark(Clone)"));
		Do("wait 5");
		Assert.Null(Find("parachutezombie"));
		Assert.Null(Find("spark(Clone)"));
		Assert.Equal(0, Find("track2").transform.position.z, 1);
		PlayThrough(() => Car.transform.position.z > 110);
		Do("wait 0.1");
		// Once the car passes z 110, track2 is moved from z 0 to z 430.
		Assert.Equal(430, Find("track2").transform.position.z, 1);
	}

	[Fact]
	public void TheAlertBlinks()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 0.1");
		float a = Find("Alertimage").guiTexture.color.a;
		Do("wait 0.1");
		// The alert's alpha must change within 0.1 s.
		Assert.NotEqual(a, Find("Alertimage").guiTexture.color.a);
	}

	[Fact]
	public void EffectsKitHandsSpeedOnAndRemovesItsOneShotObject()
	{
		Start("level2");
		Assert.NotNull(Find("effectonce"));
		Do("wait 0.1");
		Assert.Null(Find("effectonce"));
		NcEffectBehaviour.AdjustSpeedRuntime(Find("effect"), 2);
		Assert.True(Printed("[effects] speed 2 on effectlink"));
		Assert.NotNull(Find("effect").GetComponent<EffectScriptSample>());
		Assert.NotNull(Find("effect").GetComponent<NcDisableDelayActive>());
		Assert.NotNull(Find("joystick").GetComponent<bjoystick>());
	}
}
