/*
 * Checks the levelcomplete, Levelfail and Gamewin scenes: the score and money saved, the ad and
 * share requests printed, and where retry, next and home lead. Some tests start a result scene
 * directly and set JControlledCar's static fields after Start. The scene then reads those fields
 * during the waits that follow.
 */
using UnityEngine;
using Xunit;

public class ResultTests : Play
{
	[Fact]
	public void LevelCompleteRatesSavesAndShowsTheResultAndNextGoesOnThroughVehicleSelection()
	{
		// Amount is given here as a string; after the level it reads back as the int 1000.
		Start("level2", "Amount string false");
		PlayThrough();
		Assert.Equal("levelcomplete", Scene);
		Do("wait 2.2");
		Assert.True(Printed("[ads] ad asked for LEVEL_COMPLETE"));
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(2500, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Amount));
		Assert.True(Drawn("2500") && Drawn("1000") && Drawn("10"));
		Do("tap mgames");
		Assert.True(Printed("[ads] more games asked for"));
		Do("tap nextlevel", "wait 2.5");
		Assert.Equal("Levelselection", Scene);
		Do("tap bus1", "wait 0.1");
		Assert.Equal("LEVEL3", Scene);
	}

	[Fact]
	public void TheRatingsTimeBandsGiveTheLevelScore()
	{
		// These are paired arrays: 100 seconds gives 1000, 150 gives 800 and 200 gives 600, with
		// four kills each time.
		int[] seconds = { 100, 150, 200 }, scores = { 1000, 800, 600 };
		for (int i = 0; i < 3; i++)
		{
			Start("levelcomplete", "LevelsUnlocked int 5");
			JControlledCar.currentlevel = 2;
			JControlledCar.timeseconds = seconds[i];
			JControlledCar.totalzombieskilled = 4;
			Do("wait 2.2");
			Assert.True(Drawn(scores[i].ToString()));
			Assert.Equal(scores[i], PlayerPrefs.GetInt(gameEnum.Score));
			// Finishing level 2 with five levels already unlocked leaves LevelsUnlocked at 5.
			Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		}
	}

	[Fact]
	public void LevelCompleteRetryAndHome()
	{
		Start("levelcomplete");
		// Retry opens the scene for currentlevel, here LEVEL4.
		JControlledCar.currentlevel = 4;
		Do("wait 2.5", "tap retry", "wait 2.5");
		Assert.Equal("LEVEL4", Scene);
		Start("levelcomplete");
		Do("wait 2.5", "tap home", "wait 1.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LevelFailAsksForTheAdAndOffersRetryMoreGamesAndHome()
	{
		Start("Levelfail");
		JControlledCar.currentlevel = 4;
		Do("wait 3", "tap mgames");
		Assert.True(Printed("[ads] ad asked for LEVEL_FAIL"));
		Assert.True(Printed("[ads] more games asked for"));
		Do("tap retry", "wait 2.5");
		Assert.Equal("LEVEL4", Scene);
		Start("Levelfail");
		Do("wait 3", "tap home", "wait 1.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void GameWinSharesAndGoesHome()
	{
		Start("Gamewin");
		Do("wait 2", "tap fbg");
		Assert.True(Printed("[ads] ad asked for LEVEL_COMPLETE"));
		Assert.True(Printed("[share] share asked for"));
		Do("tap home");
		Assert.Equal("Menu", Scene);
	}
}
