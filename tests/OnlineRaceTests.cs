using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The online race (mode 10). The room lobby is not in the game: a test joins the room as the lobby
// would (members, host, the rooms service's current room, the race's mode) and loads the track.
public class OnlineRaceTests
{
	static readonly string Self = GoogleGPGS.Instance().GetSelfParticipantId();
	static string Text(string name) { return Play.El(name).label.text; }
	static string[] Prizes(int track) { return XML_DB.g_lis_Scene[track].PrizeType0.Split('_'); }

	// A room of three: rival1, the player, rival2; roomHost 3 makes the player its host.
	static void JoinRoomAndRace(int roomHost, int level = 2)
	{
		Play.Start();
		GoogleGPGS.Instance().currentRoom = new GoogleRoom { roomId = "room" };
		work_ggs.g_lis_RoomMemeber = new[] { "rival1", Self, "rival2" }.Select((id, i) => new work_ggs.clsRoomMember { bUse = true, strStatus = "Fight", ParticipantId = id, strName = id, nCarPos = i }).ToList();
		work_ggs.g_n_RoomHost = roomHost;
		work_ggs.g_n_RoomCloseReq = 0;
		ES2.Save(10, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[108].sValue);
		Application.LoadLevel(level);
		Play.Do("frames 2");
	}

	static void FromHost(string code, string data = "")
	{
		work_ggs.Net_Msg_Send_Reliable(work_ggs.Convert2JSON(code, string.Empty, "rival1", data));
	}

	[Fact]
	public void Button112ShowsTheRoomsScreen()
	{
		Play.Start();
		Assert.False(iGUICode_ggs.root2.enabled);
		Play.Do("click button112");
		Assert.True(iGUICode_ggs.root2.enabled);
		Assert.False(Play.El("root1").enabled);
	}

	[Fact]
	public void TheHostCountsDownRanksSendsTheOrderAndTheMenuPostsTheScore()
	{
		JoinRoomAndRace(3);
		var sent = new List<string>();
		var receive = GoogleGPGSListener.g_act_MessageReceived;
		GoogleGPGSListener.g_act_MessageReceived = m => { sent.Add(m); receive(m); };
		try
		{
			Play.Do("frames 55");
			Assert.Empty(sent);
			Play.Do("frames 100");
			Assert.True(Play.El("image11").isShown);
			Play.Do("keydown W");
			for (int i = 0; i < 60 && !Play.El("container2").enabled; i++) Play.Do("frames 30");
			Play.Do("keyup W");
		}
		finally { GoogleGPGSListener.g_act_MessageReceived = receive; }
		int score = int.Parse(Prizes(0)[0]) * 2;
		Assert.Equal("1", Text("label6"));
		Assert.Equal(Self, Text("label39"));
		Assert.Equal(score, work_ggs.g_Result_Score_Got);
		Assert.Contains(sent, m => m.StartsWith("{\"code\":\"110\",\"to\":\"\",\"from\":\"" + Self + "\",\"data\":\"" + Self + "~rival"));
		Assert.Equal(0, work_ggs.g_Net_n_Result_Come); // the host's own order is not taken again

		Play.Do("click button3");
		Play.Do("frames 200");
		Assert.True(Play.El("container19").isShown);
		Assert.Equal(score.ToString(), Text("label2"));
		Assert.Equal((XML_DB.g_lis_BaseValue_I[0].nValue + score).ToString("c0"), Text("label55"));
		Play.Do("type textfield1 Ann");
		Play.Do("click button41");
		Play.Do("frames 40");
		lock (GameServer.Posts) Assert.Contains(GameServer.Posts, p => p.Route == "indiv" && p.Form.ContainsValue("multi"));
		Assert.Equal(6, work_ggs.g_n_Stage_Game);
		Assert.True(iGUICode_ggs.root2.enabled);
		Assert.False(Play.El("root1").enabled);
	}

	// An online race is not run again alone: the pause menu's replay, like the result's, is not offered,
	// and the race goes on to its result.
	[Fact]
	public void ThePauseMenuOffersNoReplayInAnOnlineRace()
	{
		JoinRoomAndRace(3, 5);
		Play.Do("frames 155");
		Play.Do("click image5");
		Play.Do("click button14");
		Play.Do("click button6");
		Play.Do("keydown W");
		for (int i = 0; i < 60 && !Play.El("container2").enabled; i++) Play.Do("frames 30");
		Play.Do("keyup W");
		Assert.Equal("1", Text("label6"));
	}

	[Theory]
	[InlineData(false, "image5 button15", 3)] // the player leaves the race: stage 2
	[InlineData(true, "button21", 13)] // the room closes: stage 12
	public void TheMenuFollowsTheStageTheRaceLeaves(bool roomCloses, string clicks, int stage)
	{
		JoinRoomAndRace(3);
		Play.Do("frames 100");
		work_ggs.g_n_RoomCloseReq = roomCloses ? 1 : 0; // as the rooms service reports a closed room
		Play.Do("frames 10");
		Assert.Equal(roomCloses, Play.El("container6").isShown);
		Assert.Equal(roomCloses, GoogleGPGS.Instance().GetCurrentRoom() == null);
		foreach (string c in clicks.Split(' ')) Play.Do("click " + c);
		Play.Do("frames 200");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(stage, work_ggs.g_n_Stage_Game);
		Assert.True(iGUICode_ggs.root2.enabled);
		Assert.False(Play.El("root1").enabled);
		Assert.True(Play.El("container6").enabled);
	}

	// A player who is not the host starts on the host's countdown and ends on the host's order,
	// even one of more IDs than the six result rows (tracks 2, 3, 4, 6, 7).
	[Theory]
	[InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(8)] [InlineData(9)]
	public void APlayerTakesTheHostsCountdownAndOrder(int level)
	{
		JoinRoomAndRace(0, level);
		Play.Do("frames 100");
		Assert.False(Play.El("image11").isShown);
		FromHost("CountDown");
		Play.Do("frames 70");
		Assert.True(Play.El("image11").isShown);
		FromHost("110", "rival1~" + Self + "~rival2~a~b~c~d");
		Play.Do("frames 10");
		Assert.True(Play.El("container2").isShown);
		Assert.Equal("2", Text("label6"));
		Assert.Equal(int.Parse(Prizes(level - 2)[1]) * 2, work_ggs.g_Result_Score_Got);
	}
}
