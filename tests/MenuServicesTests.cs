/*
 * Drives the menu scene through Play.Start and Play.Do command strings, then asserts on element
 * state and the coin label. Ready brings a player to the main menu and returns the save folder, so
 * a later Ready(folder) or Play.Start(folder) acts as a restart on the same save. Paid and
 * AdClicked write the static fields of the billing and ad listeners, then run frames for the scene
 * to react. Printed captures console output. Expected texts and amounts come from the XML_DB value
 * tables by index rather than literals, so the tests follow whatever data is loaded.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuServicesTests
{
	static string S(int i) { return XML_DB.g_lis_BaseValue_S[i].sValue; }
	static int I(int i) { return XML_DB.g_lis_BaseValue_I[i].nValue; }
	/// <summary>
	/// NumberStyles.Currency with en-US rules lets a thousands separator or currency sign in
	/// label55 still parse to the integer balance.
	/// </summary>
	static int Money() { return int.Parse(Play.El("label55").label.text, NumberStyles.Currency, CultureInfo.GetCultureInfo("en-US")); }
	static string Text(string name) { return Play.El(name).label.text; }
	static bool Shown(string name) { return Play.El(name).isShown; }

	// A player at the main menu with English chosen and the first daily reward closed.
	static string Ready(string folder = null)
	{
		folder = Play.Start(folder);
		// The language prompt is only answered when it is showing, so this helper works both on a
		// fresh folder and on a restart where the language is already kept.
		if (Shown("container25")) { Play.Do("click image43"); Play.Do("click button61"); }
		Play.Do("frames 2");
		Play.Do("click button87");
		return folder;
	}

	// What the billing service reports for a purchase of sku once its server check is done.
	static void Paid(string sku, string verify, string order, bool posted = true)
	{
		SmartIAPListener.g_n_complete = 1;
		// Pass and fail are set as opposite flags; posted false marks the server post as failed,
		// the case where only the order id is checked.
		SmartIAPListener.g_n_post_pass = posted ? 1 : 0;
		SmartIAPListener.g_n_post_fail = posted ? 0 : 1;
		SmartIAPListener.g_str_server_verify = verify;
		SmartIAPListener.g_item_orderID = order;
		SmartIAPListener.g_itm_sku = sku;
		Play.Do("frames 2");
	}

	static string Printed(params string[] commands)
	{
		var was = Console.Out;
		var sw = new StringWriter();
		// Console.Out is restored in finally, so a failing command does not leave later tests
		// writing into this StringWriter.
		Console.SetOut(sw);
		try { foreach (string c in commands) Play.Do(c); }
		finally { Console.SetOut(was); }
		return sw.ToString();
	}

	[Fact]
	public void CoinShopCreditsOnlyAVerifiedPurchase()
	{
		Ready();
		Play.Do("click button18");
		Assert.True(Shown("container21"));
		int money = Money();
		// Before any billing result arrives, the click only logs a not-paid line and the balance
		// stays as it was.
		Assert.Contains("billing: " + S(128) + " not paid", Printed("click button35", "frames 5"));
		Assert.Equal(money, Money());

		// A verify string of "ok " plus S(240) with an order id built from S(241) is accepted
		// here; the balance grows by I(9) and the gift popup opens.
		Paid(S(128), "ok " + S(240), S(241) + ".1");
		Assert.Equal(money + I(9), Money());
		Assert.True(Shown("container19"));
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("label67", 1), Text("label67"));
		Play.Do("click button40");
		Assert.False(Shown("container21"));
		Assert.False(Play.El("container11").passive);
	}

	[Fact]
	public void PurchaseChecksDecideThePayment()
	{
		Ready();
		int money = Money();
		// Neither call pays: the first carries a different verify value, the second an order id
		// not built from S(241).
		Paid(S(124), S(242), S(241) + ".1");
		Paid(S(124), S(240), "order.2");
		Assert.Equal(money, Money());
		Assert.Equal(1, SmartIAPListener.g_n_complete); // the unmatched order waits
		Paid(S(124), "", S(241) + ".3", posted: false); // server unreachable: the order id alone
		Assert.Equal(money + I(5), Money());

		// A balance changed behind the check value pays nothing.
		string folder = Ready();
		// Writes a junk string under the save-file key plus S(102), then restarts on that folder.
		ES2.Save("tampered", XML_DB.g_obs_SaveFile + S(102));
		Ready(folder);
		money = Money();
		Paid(S(124), S(240), S(241) + ".4");
		Assert.Equal(money, Money());
	}

	static void AdClicked(long away)
	{
		// Pause at 100 and resume at 100 + away; the tests show a gap of 10 pays and 9 does not.
		SmartAdListener.g_l_time_app_pause = 100;
		SmartAdListener.g_l_time_app_resume = 100 + away;
		SmartAdListener.g_nAdmob_InterAdvClick = 0;
		Play.Do("frames 2");
	}

	[Fact]
	public void AdClickRewardsCoinsThenCoolsDown()
	{
		Ready();
		Play.Do("click button73");
		Assert.True(Shown("container29"));
		Play.Do("click button83");
		Assert.True(Shown("container27"));
		// The interstitial request must be printed before the click reward is measured.
		Assert.Contains("ad: interstitial", Printed("click button71"));
		int money = Money();
		AdClicked(10);
		Assert.Equal(money + I(11), Money());
		Assert.True(Shown("label128"));
		Play.Do("click button72");
		Assert.False(Shown("container27"));
		Assert.True(Shown("container19")); // the gift record popup
		Play.Do("click button83");
		Assert.False(Shown("container27"));
		Play.Do("click button82");
		Assert.False(Shown("container29"));
	}

	[Fact]
	public void AdRewardNeedsTimeAwayAndItsCooldownSurvivesARestart()
	{
		string folder = Ready();
		Play.Do("click button70");
		Play.Do("click button83");
		Play.Do("click button71");
		int money = Money();
		AdClicked(9);
		Assert.Equal(money, Money());
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("label126", 4), Text("label126"));

		Play.Do("click button83");
		Play.Do("click button71");
		AdClicked(10);
		Ready(folder);
		Play.Do("click button70");
		Play.Do("frames 1");
		// The cooldown reads minutes'seconds; right after the restart it is 30'0 or 29'xx, which
		// shows the cooldown was saved.
		Assert.Matches(@"^(30'0|29'\d+) ", Text("button83"));
		Play.Do("click button83");
		Assert.False(Shown("container27"));
	}

	[Fact]
	public void FacebookShareCountsAndConvertsToCoins()
	{
		Ready();
		Assert.Contains("facebook: story posted", Printed("click button57", "frames 2"));
		Assert.True(Shown("container19"));
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("label67", 5), Text("label67"));
		Assert.Equal("1", Text("label54"));

		Play.Do("click button85");
		Assert.True(Shown("container28"));
		Assert.Equal("6", Text("label132"));
		Play.Do("click image62");
		Assert.Equal("6", Text("label132"));
		// From 6, image62 does not raise the count and four image63 taps lower it; converting pays
		// 2 × I(12) and label132 then reads 4.
		for (int i = 0; i < 4; i++) Play.Do("click image63");
		int money = Money();
		Play.Do("click button77");
		Assert.Equal(money + 2 * I(12), Money());
		Assert.Equal("4", Text("label132"));
		Play.Do("click button78");
		Assert.False(Shown("container28"));
	}

	[Fact]
	public void ShareConversionStopsAtZeroAndIsKept()
	{
		string folder = Ready();
		Play.Do("click button85");
		// Six image63 taps bring the count to 0, so converting pays nothing; one image62 tap then
		// allows a conversion of I(12).
		for (int i = 0; i < 6; i++) Play.Do("click image63");
		Assert.Equal("0", Text("label132"));
		int money = Money();
		Play.Do("click button77");
		Assert.Equal(money, Money());
		Play.Do("click image62");
		Play.Do("click button77");

		Ready(folder);
		// After the restart the paid amount and the remaining count of 4 are both still there.
		Assert.Equal(money + I(12), Money());
		Play.Do("click button85");
		Assert.Equal("4", Text("label132"));
	}

	[Fact]
	public void DailyRewardIsGivenOncePerDayAndShownAgain()
	{
		string folder = Play.Start();
		Play.Do("frames 2");
		Assert.False(Shown("container30")); // not while the language prompt is open
		Play.Do("click image43");
		Play.Do("click button61");
		Play.Do("frames 2");
		Assert.True(Shown("container30"));
		string speed = Text("label141");
		// The speed bonus is +10 to +20 and label144's bonus +50 to +100; the speed parsed here
		// must add to base I(2) in label8.
		Assert.Matches(@"^\+(1[0-9]|20)$", speed);
		Assert.Matches(@"^\+([5-9][0-9]|100)$", Text("label144"));
		Play.Do("click button87");
		Play.Do("click button4");
		Assert.Equal((I(2) + int.Parse(speed)).ToString(), Text("label8"));

		Play.Start(folder);
		Play.Do("frames 2");
		Assert.False(Shown("container30"));
		Play.Do("click button88");
		Play.Do("frames 1");
		Assert.True(Shown("container30"));
		Assert.Equal(speed, Text("label141"));
		// A 24-hour countdown in hours''minutes'seconds form, either exactly 24''0'0 or 23''59'xx.
		Assert.Matches(@"(24''0'0|23''59'\d+) ", Text("label145"));

		// Backdates the time saved under key S(68) by two days in seconds (ticks / 10^7), so the
		// next start offers the reward again.
		ES2.Save(DateTime.Now.Ticks / 10000000 - 2 * 86400, XML_DB.g_obs_SaveFile + S(68));
		Play.Start(folder);
		Play.Do("frames 2");
		Assert.True(Shown("container30"));
	}

	[Fact]
	public void SettingsAreSwitchedShownAndKept()
	{
		string folder = Ready();
		foreach (string b in new[] { "button22", "button23", "button24", "button25", "button81", "button81", "button81", "button24" })
			Play.Do("click " + b);
		// Each click cycles its button's option; shown holds the option index each button should
		// display after these clicks, checked after the restart through XML_Get_ITEM_Text.
		string[] shown = { "0", "0", "2", "0", "0" };
		string[] names = { "button22", "button23", "button24", "button25", "button81" };
		Assert.False(GameHost.World.bgmMusic.isPlaying);

		Ready(folder);
		for (int i = 0; i < names.Length; i++)
			Assert.Equal(iGUICode_World.XML_Get_ITEM_Text(names[i], int.Parse(shown[i])), Text(names[i]));
		Assert.False(GameHost.World.bgmMusic.isPlaying);
		Play.Do("click button25");
		Assert.True(GameHost.World.bgmMusic.isPlaying);
	}

	[Fact]
	public void LanguageFlagShowsItsTextsAndIsKeptOnlyWhenClosed()
	{
		string folder = Play.Start();
		Play.Do("click image47");
		Assert.Contains("BIG5", Text("button22"));
		// The chosen flag turns fully opaque while the other dims to 0.35.
		Assert.Equal(1f, Play.El("image47").opacity);
		Assert.Equal(0.35f, Play.El("image43").opacity);
		Play.Do("click button61");
		Assert.False(Shown("container25"));
		Play.Do("click button62");
		Assert.True(Shown("container25"));
		Play.Do("click image76"); // not closed: not kept

		// The choice confirmed by button61 was kept; the later image76 click, with the prompt
		// still open, was not.
		Play.Start(folder);
		Assert.False(Shown("container25"));
		Assert.Equal("BIG5", XML_DB.g_str_Lang);
		Assert.Contains("BIG5", Text("button22"));
	}

	[Fact]
	public void HelpAndInfoPagesOpenAndLinksOpenTheirAddresses()
	{
		Ready();
		Play.Do("click button8");
		Assert.True(Shown("container3"));
		Play.Do("click button20");
		Assert.True(Shown("container23"));
		Assert.False(Shown("image14"));
		Play.Do("click button20");
		Assert.False(Shown("container23"));
		Play.Do("click button19");
		Assert.True(Shown("container2"));
		Assert.False(Shown("container3"));
		Play.Do("click button9");
		Assert.True(Shown("container5"));
		// Four link images each print an OpenURL line; two targets come from S(82) and S(83), two
		// are fixed pages.
		string urls = Printed("click image174", "click image177", "click image105", "click image178");
		Assert.Contains("OpenURL " + S(83), urls);
		Assert.Contains("OpenURL " + S(82), urls);
		Assert.Contains("OpenURL https://play.google.com/", urls);
		Assert.Contains("OpenURL https://www.facebook.com/", urls);
		Play.Do("click button21");
		Assert.False(Shown("container5"));
	}

	[Fact]
	public void ExitAsksFirstOnAndroidOnly()
	{
		Ready();
		// Off Android the exit button is disabled.
		Assert.False(Play.El("button10").enabled);
		string os = SystemInfo.operatingSystem;
		try
		{
			SystemInfo.operatingSystem = "Android OS 9 / API-28";
			// Ready runs again after the OS string is changed, so the scene starts under it.
			Ready();
			Play.Do("click button10");
			Assert.True(Shown("container26"));
			Play.Do("click button64");
			Assert.False(Shown("container26"));
			Assert.False(Application.isQuitting);
			Play.Do("click button10");
			Play.Do("click button63");
			Assert.True(Application.isQuitting);
		}
		finally { SystemInfo.operatingSystem = os; Application.isQuitting = false; }
	}
}
