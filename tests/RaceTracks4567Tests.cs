using System.Linq;
using UnityEngine;
using Xunit;

// Races on tracks 4-7 (levels 6-9, iGUICode_Scence4-7) from the menu. Their rivals outrun car 0, so
// the save holds what a player has by then: car 3 with engine and gears at level 4, and the track
// unlocked as a win on the one before leaves it.
public class RaceTracks4567Tests
{
	static string S(int n) { return XML_DB.g_lis_BaseValue_S[n].sValue; }
	static string Text(string name) { return RaceTrack0Tests.Text(name); }

	static void Click(int track, string clicks)
	{
		foreach (string c in clicks.Replace(">", string.Join(" ", Enumerable.Repeat("image109", track))).Split(' ')) Play.Do("click " + c);
	}

	// "button13 > button7" (arcade) or "button14 button2 >" (career); ">" picks the track.
	static void StartRace(int track, string clicks)
	{
		string folder = Play.Start();
		ES2.Save(0, XML_DB.g_obs_SaveFile + S(13) + S(15) + track);
		ES2.Save(0, XML_DB.g_obs_SaveFile + S(13) + S(17) + 3);
		ES2.Save(4, XML_DB.g_obs_SaveFile + S(13) + S(20) + 3);
		ES2.Save(4, XML_DB.g_obs_SaveFile + S(13) + S(21) + 3);
		ES2.Save(3, XML_DB.g_obs_SaveFile + S(45));
		Play.Start(folder);
		Click(track, clicks + " button29");
		Play.Do("frames 2");
		Assert.Equal(track + 2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void RaceFromTheMenuToTheResultAndBack(int track)
	{
		StartRace(track, "button13 > button7");
		Play.Do("frames 200");
		Play.Do("keydown E");
		Play.Do("frames 1");
		Play.Do("keyup E");
		Assert.Equal("4", Text("label57")); // auto-drive spends a speed item
		RaceTrack0Tests.DriveToFinish();
		string rank = Text("label6");
		string prize = XML_DB.g_lis_Scene[track].PrizeType0.Split('_')[int.Parse(rank) - 1];
		Assert.Equal(prize, Text("label8"));
		Assert.Equal(rank, Text("label5"));
		Assert.Equal(track < 7, Play.El("label22").enabled); // next track unlocked; 7 is the last
		Assert.Equal(track < 7, Play.El("button5").enabled);

		Play.Do("click button3");
		Play.Do("frames 200");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal((XML_DB.g_lis_BaseValue_I[0].nValue + int.Parse(prize)).ToString("c0"), Text("label55"));
		Click(track, "button13 >");
		Assert.Equal("rank_" + rank, ((iGUI.iGUIImage)Play.El("image113")).image.name);
	}

	[Fact]
	public void CareerRacesHaveTheirCarsAndNextTrackLoadsTheNext()
	{
		StartRace(4, "button14 button2 >");
		for (int track = 4; ; track++)
		{
			Assert.Equal(6, Object.FindAll().Count(g => g.activeSelf && g.GetComponent<CarAI_CKIT>() != null));
			RaceTrack0Tests.DriveToFinish();
			if (track == 7) break;
			Assert.True(Play.El("label22").enabled);
			Play.Do("click button5");
			Play.Do("frames 2");
			Assert.Equal(track + 3, Application.loadedLevel);
		}
		Assert.False(Play.El("button5").enabled);
		Assert.Equal(1, ES2.Load<int>(XML_DB.g_obs_SaveFile + S(214))); // the career is complete
		Play.Do("click button3");
		Play.Do("frames 2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	public void EveryFacebookLoginGetsItsOwnWait(int track)
	{
		StartRace(track, "button13 > button7");
		RaceTrack0Tests.EachLoginWaits();
	}
}
