/*
 * Drives races on track 0 end to end through Play: StartRace clicks through the menu and button29
 * to load level 2, then tests hold keys, step frames, and read labels, the player's CarAI_CKIT
 * fields and values saved through ES2 under keys built by Key. DriveToFinish and EachLoginWaits
 * are internal so that the other track test classes reuse them. The frame counts after the
 * countdown, pauses and logins depend on the game's timings, so a change to those timings changes
 * these counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Races on track 0 (level 2, iGUICode_Scence0), started from the menu as a new player would.
public class RaceTrack0Tests
{
	/// <summary>
	/// Builds an ES2 key as the save-file prefix plus the string at index s; longer keys such as
	/// Key(13) + S(15) + "1" add further parts.
	/// </summary>
	static string Key(int s) { return XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[s].sValue; }
	internal static string Text(string name) { return Play.El(name).label.text; }
	/// <summary>
	/// Finds the player's car by its clone name, so it works only while a race level is loaded.
	/// </summary>
	internal static CarAI_CKIT Car() { return GameObject.Find("Car0(Clone)").GetComponent<CarAI_CKIT>(); }

	// Arcade: "button13 button7"; career: "button14 button2"; then button29 starts the race.
	internal static void StartRace(string clicks = "button13 button7")
	{
		Play.Start();
		foreach (string c in (clicks + " button29").Split(' ')) Play.Do("click " + c);
		// Two frames let the race level load before the caller acts.
		Play.Do("frames 2");
	}

	internal static void DriveToFinish()
	{
		Play.Do("keydown W");
		// Holds W for at most 60 steps of 30 frames, 1800 frames in all, and stops early once the
		// result container shows.
		for (int i = 0; i < 60 && !Play.El("container2").enabled; i++) Play.Do("frames 30");
		Play.Do("keyup W");
		Assert.True(Play.El("container2").enabled);
	}

	[Theory]
	[InlineData("button13 button7", "0  /  1", 4)]
	[InlineData("button14 button2", "0  /  3", 6)] // career (mode 3) gets its cars too
	public void RaceStartsFromTheMenuWithTheProgressBar(string clicks, string laps, int cars)
	{
		Play.Start();
		foreach (string c in (clicks + " button29").Split(' ')) Play.Do("click " + c);
		Assert.True(Play.El("container22").isShown);
		Assert.True(Play.El("progressBar1").isShown);
		Play.Do("frames 20");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(laps, Text("label1"));
		// Counts active objects with CarAI_CKIT: 4 in the arcade and 6 in the career.
		Assert.Equal(cars, Object.FindAll().Count(g => g.activeSelf && g.GetComponent<CarAI_CKIT>() != null));
	}

	[Fact]
	public void CountdownThenTheKeysDriveTheCarAndSpendItems()
	{
		StartRace();
		Play.Do("frames 60");
		// The countdown images change at 60, 95 and 125 frames; at 155 image12 shows and image11
		// is off.
		Assert.Equal("CoutDown_3", ((iGUI.iGUIImage)Play.El("image11")).image.name);
		Play.Do("frames 35");
		Assert.Equal("CoutDown_2", ((iGUI.iGUIImage)Play.El("image11")).image.name);
		Play.Do("frames 30");
		Assert.Equal("CoutDown_1", ((iGUI.iGUIImage)Play.El("image11")).image.name);
		Play.Do("frames 30");
		Assert.True(Play.El("image12").isShown);
		Assert.False(Play.El("image11").enabled);

		Play.Do("keydown W");
		Play.Do("frames 60");
		Assert.True(int.Parse(Text("label4")) > 30);
		Play.Do("keydown D");
		Play.Do("frames 1");
		// One frame with D held must turn the steer angle fully to 1.
		Assert.Equal(1f, Car().g_fRT_SteerAngle);
		Play.Do("keyup D");
		Play.Do("keyup W");
		Play.Do("keydown S");
		int speed = int.Parse(Text("label4"));
		Play.Do("frames 20");
		// Twenty frames of S must lower the speed label by more than 10.
		Assert.True(int.Parse(Text("label4")) < speed - 10);
		Play.Do("keyup S");

		foreach (string k in new[] { "Q", "E", "F", "R", "V" }) { Play.Do("keydown " + k); Play.Do("frames 1"); Play.Do("keyup " + k); }
		Play.Do("frames 10");
		// Turbo and auto-drive each spend a speed item; each weapon spends its own.
		Assert.Equal(new[] { "4", "4", "4", "3" }, new[] { "label54", "label55", "label56", "label57" }.Select(Text));
		Assert.True(Car().g_b_SpeedUp);
		Assert.False(Play.El("button10").enabled);
		Assert.True(Play.El("progressBar2").isShown);
		// The auto-drive time must still be above 14 after 10 frames.
		Assert.True(Car().g_float_Auto_Driving_RemainTime > 14f);
		Play.Do("frames 150");
		// After 150 more frames button10 is back, so the turbo effect has ended.
		Assert.True(Play.El("button10").enabled);
		Assert.Equal("0:", Text("label3").Substring(0, 2));
	}

	[Fact]
	public void FinishShowsTheResultAndTheMenuAddsPrizeScoreAndRank()
	{
		StartRace();
		DriveToFinish();
		string rank = Text("label6");
		// The prize is the "_" field at rank - 1 of PrizeType0; for rank "2" it is the second
		// field.
		string prize = XML_DB.g_lis_Scene[0].PrizeType0.Split('_')[int.Parse(rank) - 1];
		Assert.Equal(rank, Text("label5"));
		Assert.Equal(prize, Text("label8"));
		Assert.Matches(@"^0:\d\d:\d\d$", Text("label7"));
		Assert.True(Play.El("label22").enabled); // track 1 unlocked
		// The lock entry for track 1 reads 0 after the finish, matching label22.
		Assert.Equal(0, ES2.Load<int>(Key(13) + XML_DB.g_lis_BaseValue_S[15].sValue + "1"));
		Assert.Equal(int.Parse(prize), ES2.Load<int>(Key(84)));
		Assert.Equal(5, ES2.Load<int>(Key(2)));

		Play.Do("click button3");
		Play.Do("frames 200");
		Assert.Equal(1, Application.loadedLevel);
		// Back at the menu (level 1), the balance is the starting coins plus the prize.
		Assert.Equal((XML_DB.g_lis_BaseValue_I[0].nValue + int.Parse(prize)).ToString("c0"), Text("label55"));
		Assert.Equal(prize, Text("label2"));
		Assert.True(Play.El("container19").enabled);
		Play.Do("click button13");
		Assert.Equal("rank_" + rank, ((iGUI.iGUIImage)Play.El("image113")).image.name);
		Assert.EndsWith(rank, Text("label21"));
	}

	[Fact]
	public void ResultRetriesTheRaceOrAsksForTheNextTrack()
	{
		StartRace();
		DriveToFinish();
		Play.Do("click button4");
		Assert.False(Play.El("container2").enabled);
		Play.Do("frames 20");
		// A retry resets the lap count to 0 and runs the car; after 200 frames its run stage is 1.
		Assert.Equal(0, Car().g_nCircle);
		Assert.True(Car().g_bRun);
		Play.Do("frames 200");
		Assert.Equal(1, Car().g_nRunStage);

		DriveToFinish();
		GameHost.Command("click button5");
		// The frame step's output must begin with "level 3", so the next-track button loads track
		// 1.
		Assert.StartsWith("level 3", GameHost.Command("frames 1"));
	}

	[Fact]
	public void PauseResumeRestartQuitAndTheRaceSettings()
	{
		StartRace();
		Play.Do("frames 200");
		Play.Do("click image5");
		Assert.True(Play.El("container3").enabled);
		Assert.Equal(0f, Time.timeScale);
		float time = Car().g_fCircleTime;
		Play.Do("frames 30");
		// While paused the time scale is 0 and the lap time stays the same over 30 frames.
		Assert.Equal(time, Car().g_fCircleTime);
		Play.Do("click button6");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.El("container3").enabled);

		Play.Do("click image29");
		// Each settings click changes a car field and saves the matching value at once.
		Assert.Equal(0, Car().g_n_AnitSlipOut);
		Assert.Equal(0, ES2.Load<int>(Key(46)));
		Play.Do("click button20");
		Assert.Equal(1.25f, Car().g_f_Sensitive);
		Assert.Equal(3, ES2.Load<int>(Key(33)));
		Play.Do("click image3");
		Assert.Equal(gDat_Battle.g_nSet_View, ES2.Load<int>(Key(5)));
		Play.Do("click image37");
		Assert.Equal(1, Car().g_PlayerControlType);
		Assert.Equal(1, ES2.Load<int>(Key(6)));

		Play.Do("click image5");
		Play.Do("click button14");
		Assert.Equal(1f, Time.timeScale);
		Play.Do("frames 1");
		// Restart sets the time scale back to 1 and the run stage to 0 after one frame.
		Assert.Equal(0, Car().g_nRunStage);
		Play.Do("click image5");
		Play.Do("click button15");
		Play.Do("frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ScreenshotIsSharedAndTheProfileShown()
	{
		StartRace();
		DriveToFinish();
		Play.Do("click button16");
		// The share button stays passive while the screenshot is taken; image33 shows after 70
		// frames.
		Assert.True(Play.El("button16").passive);
		Play.Do("frames 70");
		Assert.True(Play.El("image33").isShown);
		Play.Do("click button16");
		Play.Do("frames 5");
		Assert.True(Play.El("label23").enabled);
		Assert.Equal(1, ES2.Load<int>(Key(29)));

		Play.Do("click button18");
		Play.Do("frames 3");
		Assert.True(Play.El("image34").isShown);
		Assert.Equal(1, ES2.Load<int>(Key(235)));
	}

	[Fact]
	public void EveryFacebookLoginGetsItsOwnWait()
	{
		StartRace();
		EachLoginWaits();
	}

	// A login that times out, then a second one: it waits again instead of giving up at once.
	internal static void EachLoginWaits()
	{
		Play.Do("click button18");
		string waiting = Text("button18");
		FacebookSNSListener.g_n_UserInfoArrived = 0; // the service has not answered
		Play.Do("frames 130");
		// After 130 frames the label has left the waiting text, so the first wait has ended.
		Assert.NotEqual(waiting, Text("button18"));
		Play.Do("click button18");
		FacebookSNSListener.g_n_UserInfoArrived = 0;
		Play.Do("frames 2");
		// The second login must show the waiting text again after 2 frames and not give up at
		// once.
		Assert.Equal(waiting, Text("button18"));
	}
}
