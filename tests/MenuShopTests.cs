/*
 * Each test starts the game through Play in a new data folder, clicks menu elements by name and
 * compares on-screen labels with values computed from the loaded XML_DB tables, so expected prices
 * follow the data and not fixed numbers. Money is always checked as the label55 text against a
 * "c0" currency string. A restart with the same folder checks that a purchase or colour comes back
 * from the save. Several tests make a second spend after the first to check that later purchases
 * still go through.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Tracks, cars, car colours and the item shop, from a new player (the data's coins, 5 clicks, 5 shares).
public class MenuShopTests
{
	static string Money => Text("label55");
	static string Text(string name) => Play.El(name).label.text;
	static bool On(string name) => Play.El(name).enabled;
	/// <summary>
	/// Both sides use the same "c0" format and the current culture, so they compare as equal
	/// strings with no decimals.
	/// </summary>
	static string C(int v) => v.ToString("c0");
	static string S(int n) => XML_DB.g_lis_BaseValue_S[n].sValue;
	static int Coins => XML_DB.g_lis_BaseValue_I[0].nValue;
	static int Track1 => XML_DB.g_lis_Scene[1].Price;
	static int Car1 => XML_DB.g_lis_Car[1].Price;
	/// <summary>
	/// Reads the colour index from the first carSkin under the object tagged S(78) followed by "0".
	/// </summary>
	static int Skin() => GameObject.FindWithTag(S(78) + 0).GetComponentsInChildren<carSkin>()[0].g_nColor;

	[Fact]
	public void ChoosingATrackShowsItsMapLockAndPrice()
	{
		Play.Start();
		Play.Do("click button13");
		// After the swipe the picker is expected to show track 1: its map, its lock image and
		// button68 ending in Track1's price.
		Play.Do("swipe 180");
		Assert.Equal("map_1_2", ((iGUI.iGUIImage)Play.El("image99")).image.name);
		Assert.True(On("image107"));
		Assert.EndsWith(C(Track1), Text("button68"));
		Assert.False(Play.El("button68").passive);
		Play.Do("click image108");
		// A click on image108 must hide the lock, image108 itself and the price button together.
		Assert.False(On("image107") || On("image108") || On("button68"));
	}

	[Fact]
	public void UnlockingATrackWithCoinsTakesThePriceAndIsKept()
	{
		string folder = Play.Start();
		Play.Do("click image109");
		Play.Do("click button68");
		// Worked example: with Coins 1000 and Track1 300 the label must read C(700).
		Assert.Equal(C(Coins - Track1), Money);
		Assert.False(On("image107"));
		Assert.True(Play.El("container19").isShown);
		// A restart in the same folder must rebuild both the lower balance and the unlocked track
		// from the save.
		Play.Start(folder);
		Play.Do("click image109");
		Assert.Equal(C(Coins - Track1), Money);
		Assert.False(On("image107"));
	}

	[Fact]
	public void UnlockingWithCoinsAndClicksTakesBoth()
	{
		Play.Start();
		Play.Do("click image109");
		Play.Do("click button69");
		// Price_PLAY holds two numbers joined by "_", coins first and clicks second; for "200_3",
		// p is {200, 3}.
		int[] p = XML_DB.g_lis_Scene[1].Price_PLAY.Split('_').Select(int.Parse).ToArray();
		// With p = {200, 3}, label12 reads C(Coins - 200), then S(179), then 2 clicks left of 5,
		// then S(71) and 5.
		Assert.Equal(C(Coins - p[0]) + S(179) + (5 - p[1]) + S(71) + 5, Text("label12"));
		Assert.False(On("image107"));
	}

	[Fact]
	public void ChoosingACarIsGatedByItsTrackAndTheCarBefore()
	{
		Play.Start();
		Play.Do("click button5");
		Play.Do("click image143");
		Assert.Equal("2. " + XML_DB.g_lis_Car[1].nam_eng, Text("label47"));
		Assert.False(On("button30"));
		// Car 2's track is still locked, so its select button is off, label34 explains why and the
		// buy button is passive.
		Assert.True(Play.El("label34").isShown && Play.El("button66").passive);
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("label34", 1), Text("label34"));
		// The shown top speed is the first "_" field of the cardetail row with nT 1 and nLv 0,
		// followed by " km/h".
		Assert.Equal(XML_DB.g_lis_cardetail.First(d => d.nT == 1 && d.nLv == 0).strContent.Split('_')[0] + " km/h", Text("label42"));
		Play.Do("click image143");
		Assert.Equal(iGUICode_World.XML_Get_ITEM_Text("label34", 0), Text("label34"));
		Play.Do("click image142");
		Play.Do("click image142");
		// Two clicks on image142 are expected to land on a car that can be chosen, so button30
		// returns to container2.
		Play.Do("click button30");
		Assert.True(Play.El("container2").isShown && !Play.El("container15").isShown);
	}

	[Fact]
	public void BuyingACarTakesThePriceAndIsKept()
	{
		string folder = Play.Start();
		Play.Do("click image109");
		Play.Do("click button17"); // the older unlock: the check value stays sealed for the purchase
		Play.Do("click button5");
		Play.Do("click image143");
		// The car can be bought here only because track 1 was unlocked first with button17.
		Play.Do("click button66");
		Assert.Equal(C(Coins - Track1 - Car1), Money);
		Assert.True(On("button30") && !On("image146") && Play.El("container19").isShown);
		Play.Do("click button30");
		// After a restart, car 2 must still be selected, usable and paid for.
		Play.Start(folder);
		Assert.Equal(C(Coins - Track1 - Car1), Money);
		Assert.Equal("2. " + XML_DB.g_lis_Car[1].nam_eng, Text("label47"));
		Assert.True(On("button30"));
	}

	[Fact]
	public void OlderCarPurchaseTakesThePriceAndKeepsLaterSpendsOpen()
	{
		Play.Start();
		Play.Do("click image143");
		Play.Do("click button31");
		Assert.Equal(C(Coins - Car1), Money);
		Assert.True(On("button30"));
		Play.Do("click image109");
		Play.Do("click button68");
		// A track bought after the car must still take its full price.
		Assert.Equal(C(Coins - Car1 - Track1), Money);
	}

	[Fact]
	public void CarNamesFollowTheLanguageLoadedAtStart()
	{
		string folder = Play.Start();
		Play.Do("click image47");
		Play.Do("click button61");
		Play.Start(folder);
		Play.Do("click button5");
		// Names come from nam_big5 after the language chosen with image47 and button61 is loaded
		// at start.
		Assert.Equal("1. " + XML_DB.g_lis_Car[0].nam_big5, Text("label47"));
	}

	[Fact]
	public void ACarColourIsRefusedUntilAffordableThenBoughtAndKept()
	{
		string folder = Play.Start();
		Play.Do("click button5");
		Play.Do("click button74");
		Play.Do("click button92");
		Assert.Equal(2, Skin());
		// Colour 2 is only previewed at this point; the buy button is passive and a click on it
		// leaves the coins unchanged.
		Assert.True(Play.El("button95").passive);
		Play.Do("click button95");
		Assert.Equal(C(Coins), Money);
		for (int i = 0; i < 5; i++) Play.Do("click image62");
		Play.Do("click button77"); // 5 shares to coins
		Play.Do("click button92");
		Play.Do("click button95");
		int price = int.Parse(XML_DB.g_lis_Car[0].strColor_P.Split('_')[0]);
		// The balance gains 5 times BaseValue_I[12] from the shares and loses the first "_" field
		// of strColor_P.
		Assert.Equal(C(Coins + 5 * XML_DB.g_lis_BaseValue_I[12].nValue - price), Money);
		Play.Start(folder);
		Assert.Equal(2, Skin());
	}

	[Fact]
	public void BuyingItemsTakesTheAmountAndAddsTheCount()
	{
		Play.Start();
		Play.Do("click button4");
		Play.Do("click image66");
		Play.Do("click image94");
		var item = XML_DB.g_lis_Item[0];
		// Worked example: Quantity 5 and Price 20 give 120, shown in label14 as a plain number
		// without currency format.
		int amount = (item.Quantity + 1) * item.Price;
		Assert.Equal(amount.ToString(), Text("label14"));
		Play.Do("click button54");
		Assert.Equal(C(Coins - amount), Money);
		// The item count becomes BaseValue_I[2] plus the Quantity + 1 units paid for.
		Assert.Equal((XML_DB.g_lis_BaseValue_I[2].nValue + item.Quantity + 1).ToString(), Text("label8"));
		Play.Do("click button51");
		Play.Do("click button55");
		Play.Do("click button33");
		Assert.True(Play.El("container2").isShown && !Play.El("container10").enabled);
		Play.Do("click image109");
		Play.Do("click button68"); // the check value still holds for the next spend
		Assert.Equal(C(Coins - amount - Track1), Money);
	}
}
