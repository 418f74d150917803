/*
 * Drives the game's menu through Play's scripted clicks, typing, key presses and frame steps, then
 * checks element visibility, label text, the saved uid and how many requests GameServer recorded
 * per route. GameServer's Version, Status and ClockShift are static, so tests that change them
 * restore the defaults in finally blocks. ResultPopup is the shared setup that leaves the record
 * popup open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuServerTests
{
	static string S(int i) { return XML_DB.g_lis_BaseValue_S[i].sValue; }
	/// <summary>
	/// Yields null when row i's name element is hidden; otherwise it yields the name and score
	/// joined by a space.
	/// </summary>
	static string Row(int i) { return Play.El("Name_" + i).isShown ? Play.El("Name_" + i).label.text + " " + Play.El("Score_" + i).label.text : null; }
	static int SavedUid() { return ES2.Load<int>(XML_DB.g_obs_SaveFile + S(34)); }
	/// <summary>
	/// Locks on the Posts list itself, the same object the other tests lock, and counts only exact
	/// Route matches.
	/// </summary>
	static int PostCount(string route) { lock (GameServer.Posts) return GameServer.Posts.Count(p => p.Route == route); }

	// A new player past the language prompt, with a result of 1000 (the menu's K key) in the record popup.
	static void ResultPopup()
	{
		Play.Start();
		Play.Do("click image44");
		Play.Do("click button61");
		Play.Do("keydown K");
		Play.Do("frames 2");
		Play.Do("keyup K");
		Assert.True(Play.El("container19").isShown);
	}

	[Fact]
	public void VersionCheckAtStartShowsTheNewerVersionAndAnUpgradeQuits()
	{
		// Restored in finally so later tests start with no newer version and a normal status.
		GameServer.Version = "9.9.9";
		GameServer.Status = "upgrade";
		try
		{
			Play.Start();
			Assert.Contains("9.9.9", Play.El("label57").label.text);
			Assert.True(Play.El("container24").isShown);
			Play.Do("click button60");
			Assert.True(Application.isQuitting);
		}
		finally { GameServer.Version = null; GameServer.Status = "normal"; Application.isQuitting = false; }
	}

	[Fact]
	public void TheDailyCountdownRunsToTheServersMidnightEightHoursAheadOfUtc()
	{
		long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// 00:29:30 on the server's day, 23 h 30 min 30 s before it ends.
		GameServer.ClockShift = 1770 - (now + 8 * 3600) % 86400;
		try
		{
			ResultPopup();
			Play.Do("frames 2");
			// The remaining time is 86400 - 1770 = 84630 s, or 23 h 30 min 30 s, so the label
			// begins with the DailyTime text followed by 23 hours and 30 minutes.
			Assert.StartsWith(iGUICode_World.XML_Get_ITEM_Text("DailyTime", 0) + "23 \" 30 ' ", Play.El("label51").label.text);
		}
		finally { GameServer.ClockShift = 0; }
	}

	[Fact]
	public void APostedNameShowsInTheRankingView()
	{
		ResultPopup();
		Play.Do("type textfield1 Ann");
		Play.Do("click button41");
		Play.Do("frames 40");
		Assert.False(Play.El("container19").isShown);
		Assert.Equal(1, SavedUid());

		Play.Do("click button6");
		// List index 6 shows the board that holds Ann's result; button48 switches to a view that
		// is empty, and button47 switches back.
		Play.Do("select dropDownList1 6");
		Assert.Equal("Ann 1000", Row(0));
		Assert.Null(Row(1));
		Assert.True(Play.El("carpic0").isShown);
		Play.Do("click button48");
		Assert.Null(Row(0));
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("LB_T_17", 2), Play.El("label17").label.text);
		Assert.False(Play.El("image201").isShown);
		Play.Do("click button47");
		Assert.Equal("Ann 1000", Row(0));
		Play.Do("click button42");
		Assert.True(Play.El("container2").isShown);
	}

	[Fact]
	public void TheRecordPopupRefusesATwoCharacterNameAndClosesWithoutPosting()
	{
		ResultPopup();
		Play.Do("type textfield1 Al");
		Play.Do("click button41");
		Assert.True(Play.El("button41").isShown);
		Play.Do("click image188");
		Play.Do("frames 2");
		Assert.False(Play.El("container19").isShown);
		// No score post means closing with image188 abandons the record.
		Assert.Equal(0, PostCount("score"));
	}

	[Fact]
	public void WithTheServerStoppedThePopupAndTheRankingViewShowTheirNotices()
	{
		ResultPopup();
		// Stopped only after the popup opens, so that only the post and the ranking fetch fail.
		GameServer.Stop();
		Play.Do("type textfield1 Ann");
		Play.Do("click button41");
		Assert.True(Play.El("image203").isShown);
		Assert.True(Play.El("button41").isShown);
		Play.Do("click image188");
		Play.Do("frames 2");
		Play.Do("click button6");
		Assert.True(Play.El("image201").isShown);
		Assert.Null(Row(0));
	}

	[Fact]
	public void APurchasePostsItselfAndItsCoinsAndItsRecordGoesToItsBoard()
	{
		Play.Start();
		Play.Do("click image44");
		Play.Do("click button61");
		SmartIAPListener.g_item_orderID = S(241);
		SmartIAPListener.g_itm_sku = S(72);
		SmartIAPListener.g_str_server_verify = S(240);
		// These flags mark the order as completed and verified; two frames later the game posts it
		// once and opens the record popup.
		SmartIAPListener.g_n_post_pass = SmartIAPListener.g_n_complete = 1;
		Play.Do("frames 2");
		Assert.Equal(1, PostCount("purchase"));
		Assert.Equal(1, PostCount("coins"));
		Assert.True(Play.El("container19").isShown);

		Play.Do("type textfield1 Bob");
		Play.Do("click button41");
		Assert.False(Play.El("container19").isShown);
		Assert.Equal(1, SavedUid());
		Play.Do("click button6");
		Play.Do("select dropDownList1 2");
		// Board 2 shows the score held in BaseValue_I[5].
		Assert.Equal("Bob " + XML_DB.g_lis_BaseValue_I[5].nValue, Row(0));
	}
}
