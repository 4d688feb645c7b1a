/*
 * Plays levels through the host and checks the car, gearbox, combat, health, pause and sound as a
 * player meets them. Each test begins with Start, which loads the scene with the prefs given. It
 * then steps time and input with Do, Until and PlayThrough. Until polls every 0.1 seconds and
 * gives up silently, so a condition that never holds only shows up as a failure in the assertion
 * after it. Car is looked up again on every use, so it always reads the car of the scene loaded
 * now.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void TheVehicleIsSpawnedFollowedAndDrivesItselfThroughTheGears()
	{
		Start("level2");
		Do("wait 0.1");
		// Instantiated objects keep Unity's (Clone) suffix, so the name shows which prefab the
		// level spawned.
		Assert.Equal("vehicle6(Clone)", Car.name);
		Assert.True(Car.transform.position.z < 1);
		Do("wait 3");
		Assert.True(Car.transform.position.z > 15);
		Assert.True(Car.CurrentGear >= 2);
		// A camera z below the car's z means the camera trails behind the car along the road.
		Assert.True(Camera.main.transform.position.z < Car.transform.position.z);
		// Drawn then checks that the same string was also drawn on screen, not just set on the
		// text mesh.
		Assert.Equal("00:03", Find("timer").GetComponent<TextMesh>().text);
		Assert.True(Drawn("00:03"));
	}

	[Fact]
	public void TiltSteersAndHeldReverseDrivesBackwards()
	{
		Start("level2");
		Do("wait 1", "tilt 0.3", "wait 0.5");
		// Yaw must lie between 5 and 90 degrees; a turn the other way would read near 360 and
		// fail.
		Assert.True(Car.transform.eulerAngles.y > 5 && Car.transform.eulerAngles.y < 90);
		Do("tilt 0", "press Reverse", "wait 3");
		Assert.Equal(0, Car.CurrentGear);
		// A negative dot product of velocity with the car's forward vector means it moves opposite
		// to where it faces.
		Assert.True(Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward) < 0);
		Do("release", "wait 2");
		Assert.True(Car.CurrentGear >= 1);
	}

	[Fact]
	public void KeysShiftSwitchTheGearboxCycleTheDriveAndFlipTheCarBack()
	{
		Start("level2");
		Do("wait 0.1", "key g");
		Assert.False(Car.automatic);
		Do("key page up", "key page up");
		Assert.Equal(3, Car.CurrentGear);
		Do("key page down");
		Assert.Equal(2, Car.CurrentGear);
		Do("key t");
		Assert.Equal(JWheelType.Front, Car.wheelDrive);
		Do("key t", "key t");
		Assert.Equal(JWheelType.Back, Car.wheelDrive);
		// Setting the rotation straight to 170 degrees about z lays the car nearly upside down; y
		// is kept to show that key r lifts it by more than half a unit.
		Car.transform.rotation = Quaternion.Euler(0, 0, 170);
		float y = Car.transform.position.y;
		Do("key r");
		// The third argument makes xUnit compare to one decimal place, so a roll of 0.04 still
		// rounds to 0 and passes.
		Assert.Equal(0, Car.transform.eulerAngles.z, 1);
		Assert.True(Car.transform.position.y > y + 0.5f);
	}

	[Fact]
	public void TheAutomaticGearboxShiftsUpAboveAndDownBelowItsRpm()
	{
		Start("level2");
		Do("wait 0.1");
		int gear = Car.CurrentGear;
		Assert.Equal(1, gear);
		// Until allows 4 seconds, or 40 polls, for the shift into second; just after it, the motor
		// RPM must sit under shiftUpRPM.
		Until(() => Car.CurrentGear == 2, 4);
		Assert.True(Car.MotorRPM < Car.shiftUpRPM);
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 0.5");
		Assert.Equal(1, Car.CurrentGear);
	}

	[Fact]
	public void LevelOneShowsTheThemeSplashWithTheCarHeldThenTheTiltPrompt()
	{
		Start("level1");
		Do("wait 1");
		Assert.NotNull(Find("gametheme"));
		Assert.True(Car.rigidbody.isKinematic);
		Assert.Equal(Vector3.zero, Car.transform.position);
		Do("wait 5.5");
		Assert.Null(Find("gametheme"));
		Assert.NotNull(Find("gamecontrols"));
		Do("wait 1");
		Assert.False(Car.rigidbody.isKinematic);
		Assert.True(Car.transform.position.z > 1);
		Do("tap gamecontrols");
		Assert.Null(Find("gamecontrols"));
	}

	[Fact]
	public void AnObstacleCostsTwoHealth()
	{
		Start("level2");
		// The test polls up to 5 seconds until the car is past z 25, then expects health to be
		// exactly 98.
		Until(() => Car.transform.position.z > 25, 5);
		Assert.Equal(98, JControlledCar.health);
	}

	[Fact]
	public void ATriggerStopsTheCarShowsTheAlertAndWakesItsZombiesAndTheGunWorksOnlyThere()
	{
		Start("level2");
		// A fire tap while the car still drives finds no fire object at all.
		Do("wait 1", "tap fire");
		Assert.Null(Find("fire"));
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 0.1");
		Assert.NotNull(Find("Alertimage"));
		// GameObject.Find returns only active objects, so zombie1a is awake at this stop and
		// zombie2a is not.
		Assert.NotNull(Find("zombie1a"));
		Assert.Null(Find("zombie2a"));
		Assert.Null(Find("Reverse"));
		Assert.True(Car.GetComponentsInChildren<shoot>()[0].enabled);
		Do("wait 3");
		Assert.Null(Find("Alertimage"));
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
	}

	[Fact]
	public void ShotZombiesDieCountKillsAndMoneyOnceAndTheCarDrivesOn()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		// One tap kills the first zombie: kills go to 1 and amount to 100, and the car stays
		// stopped while a zombie is left.
		Do("wait 0.5", "tap fire", "wait 0.5");
		Assert.True(Printed("dead"));
		Assert.False(Find("zombie1a").GetComponent<CharacterController>().enabled);
		Assert.Equal(1, JControlledCar.totalzombieskilled);
		Assert.Equal(100, JControlledCar.amount);
		Assert.True(JControlledCar.stopvehicle);
		Do("tap fire", "wait 0.5");
		Assert.Equal(2, JControlledCar.totalzombieskilled);
		// The second kill is saved to PlayerPrefs, marks the target achieved and clears the stop,
		// so the car drives on.
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.Zombieskilled));
		Assert.True(leveltarget.targetachieved);
		Assert.False(JControlledCar.stopvehicle);
		Do("wait 1");
		Assert.True(Car.rigidbody.velocity.z > 1);
		Assert.Equal(2, JControlledCar.totalzombieskilled);
		Assert.Null(Find("fire"));
		Do("wait 6");
		Assert.Null(Find("zombie1a"));
	}

	[Fact]
	public void ASmallerBulletNeedsMoreHits()
	{
		Start("Levelselection");
		// Picking bus1 in vehicle selection before LEVEL 2 differs from starting level2 directly,
		// where one tap kills. Here four taps leave the count at 0 and the fifth makes it 1.
		Do("wait 0.1", "tap bus1", "wait 1.2", "tap LEVEL 2");
		Until(() => JControlledCar.stopvehicle, 7);
		Do("wait 0.5");
		for (int i = 0; i < 4; i++) Do("tap fire", "wait 0.3");
		Assert.Equal(0, JControlledCar.totalzombieskilled);
		Do("tap fire", "wait 0.3");
		Assert.Equal(1, JControlledCar.totalzombieskilled);
	}

	[Fact]
	public void UnshotZombiesWalkToTheCarAndHurtItUntilTheLevelFails()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		// Eight seconds without firing lets the zombies hurt the car. Until then waits up to 30
		// seconds for the scene to change to Levelfail with health 0.
		Do("wait 8");
		Assert.True(JControlledCar.health < 98);
		Assert.NotNull(Find("hurteffect"));
		Until(() => Scene != "level2", 30);
		Assert.Equal("Levelfail", Scene);
		Assert.Equal(0, JControlledCar.health);
	}

	[Fact]
	public void OneMissileZoomAndAimingByDrag()
	{
		Start("level2");
		Until(() => JControlledCar.stopvehicle, 6);
		Do("wait 0.2", "tap rocket");
		Assert.Equal(0, JControlledCar.missiles);
		Assert.NotNull(Find("missile(Clone)"));
		Do("wait 3.5", "tap rocket");
		Assert.Null(Find("missile(Clone)"));
		Do("tap zoom", "wait 0.3");
		Assert.True(shoot.iszoom);
		Assert.True(Camera.main.fieldOfView < 25);
		Do("drag gunpad 30 0");
		Assert.True(Find("Sphere1").transform.localEulerAngles.y > 1);
	}

	[Fact]
	public void LevelOnePromptsAtTheFirstStopAndWellDoneAfterIt()
	{
		Start("level1");
		Until(() => JControlledCar.stopvehicle, 12);
		Do("wait 0.1");
		Assert.NotNull(Find("shootnow"));
		Do("wait 3");
		Assert.NotNull(Find("tapshoot"));
		Do("tap fire", "wait 0.3", "tap fire", "wait 0.3");
		Assert.NotNull(Find("welldone"));
	}

	[Fact]
	public void ClearingTheRoadCompletesTheLevelAndLevelTenWinsTheGame()
	{
		Start("level2");
		// PlayThrough taps fire at every stop and otherwise waits 0.1 seconds, for up to 600 steps
		// or until the scene changes.
		PlayThrough();
		Assert.Equal("levelcomplete", Scene);
		Assert.Equal(10, JControlledCar.totalzombieskilled);
		// This Start passes no prefs, and level10 is played the same way but must end in Gamewin.
		Start("level10");
		PlayThrough();
		Assert.Equal("Gamewin", Scene);
	}

	[Fact]
	public void PauseFreezesTimeAndSoundThenResumes()
	{
		Start("level2");
		Do("wait 1", "tap playarea/pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		float z = Car.transform.position.z;
		Do("wait 1");
		// Exact equality: with timeScale at 0, the car must not move at all during the second.
		Assert.Equal(z, Car.transform.position.z);
		Assert.False(Drawn("playarea/pause"));
		Do("tap resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Find("pausescreen"));
		Do("wait 0.5");
		Assert.True(Car.transform.position.z > z);
	}

	[Fact]
	public void PauseRetryReloadsTheLevelAndQuitGoesToTheMenu()
	{
		Start("level3");
		Do("wait 2", "tap playarea/pause", "wait 0.1", "tap retry");
		Assert.Equal("level3", Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Car.transform.position.z < 1);
		Do("tap playarea/pause", "wait 0.1", "tap quit");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void MuteTogglesTheSoundInSettingsAndKeepsItOffAfterThePauseScreen()
	{
		Start("settings");
		Do("wait 3", "tap mute");
		Assert.Equal(0, AudioListener.volume);
		Do("tap mute");
		Assert.Equal(1, AudioListener.volume);
		Start("level2");
		// Mute tapped on the pause screen keeps the volume at 0 after resume sets time back to 1,
		// and again after retry reloads the level.
		Do("wait 1", "tap playarea/pause", "tap mute", "tap resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Do("tap playarea/pause", "wait 0.1", "tap retry");
		Assert.Equal(0, AudioListener.volume);
	}
}
