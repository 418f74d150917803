using System.Linq;
using UnityEngine;
using Xunit;
using static RaceTrack0Tests;

// Races on tracks 1-3 (levels 3-5, iGUICode_Scence1-3), reached as a player reaches them.
public class RaceTracks123Tests
{
	// A new player buys 6 speed items, then races track 0 in the arcade.
	static void StartWithItems() { StartRace("button4 image66 image94 button54 button33 button13 button7"); }

	// Holds W to the result, taking the turbo whenever it is ready on the last half lap: a podium.
	static void Finish()
	{
		Play.Do("keydown W");
		for (int i = 0; i < 600 && !Play.El("container2").enabled; i++)
		{
			var car = Car();
			if (car.g_nCircle == car.g_nRace_TotalCircle - 1 && car.g_Race_nLastSetBlock >= 8) { Play.Do("keydown Q"); Play.Do("frames 1"); Play.Do("keyup Q"); }
			Play.Do("frames 10");
		}
		Play.Do("keyup W");
		Assert.True(Play.El("container2").enabled);
	}

	static void Next(int level)
	{
		Play.Do("click button5");
		Play.Do("frames 2");
		Assert.Equal(level, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void TrackOpenedByAPodiumIsRacedFromTheMenuToTheResultAndBack(int track)
	{
		StartWithItems();
		for (int t = 0; t < track; t++) { Finish(); Assert.True(Play.El("label22").enabled); Next(t + 3); }
		Finish();
		string best = Text("label5");
		Assert.Equal(XML_DB.g_lis_Scene[track].PrizeType0.Split('_')[int.Parse(Text("label6")) - 1], Text("label8"));
		Play.Do("click button3");
		Play.Do("frames 200");
		Assert.Equal(1, Application.loadedLevel);

		foreach (string c in new[] { "button13" }.Concat(Enumerable.Repeat("image109", track))) Play.Do("click " + c);
		Assert.Equal("rank_" + best, ((iGUI.iGUIImage)Play.El("image113")).image.name);
		Play.Do("click button16");
		Play.Do("click button29");
		Play.Do("frames 200");
		Assert.Equal(track + 2, Application.loadedLevel);
		int items = int.Parse(Text("label57"));
		Play.Do("keydown E");
		Play.Do("frames 1");
		Play.Do("keyup E");
		Assert.Equal((items - 1).ToString(), Text("label57")); // auto-drive spends a speed item
		Assert.True(Car().g_float_Auto_Driving_RemainTime > 14f);
		Finish();
		GameHost.Command("click button5");
		Assert.StartsWith("level " + (track + 3), GameHost.Command("frames 1"));
	}

	// Career (mode 3) goes on by "next track" to each track the arcade podiums opened: six cars and
	// three laps on each, and a Facebook login that timed out leaves the next one its full wait.
	[Fact]
	public void CareerRacesSixCarsOnEachTrackAndEachFacebookLoginGetsItsWait()
	{
		StartWithItems();
		for (int t = 0; t < 3; t++) { Finish(); Next(t + 3); }
		Play.Do("click image5");
		Play.Do("click button15");
		Play.Do("frames 200");
		foreach (string c in "button14 button2 button29".Split(' ')) Play.Do("click " + c);
		Play.Do("frames 2");
		for (int t = 1; t <= 3; t++)
		{
			Finish();
			Next(t + 2);
			Play.Do("frames 20");
			Assert.Equal("0  /  3", Text("label1"));
			Assert.Equal(6, Object.FindAll().Count(g => g.activeSelf && g.GetComponent<CarAI_CKIT>() != null));
			RaceTrack0Tests.EachLoginWaits();
		}
	}
}
