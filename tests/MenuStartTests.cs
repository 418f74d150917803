/*
 * Checks the first run and a restart in the same data folder: the starting coins and language
 * prompt on a new save, the saved coins and language on return, and the text lookups that give
 * "none" for unknown keys.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuStartTests
{
	[Fact]
	public void NewPlayerReachesTheMainMenuWithTheStartingMoney()
	{
		Play.Start();
		// No error may be recorded during the 200 start-up frames.
		Assert.Empty(Loop.Errors);
		Assert.False(Play.El("container1").enabled);
		Assert.True(Play.El("container2").isShown);
		Assert.True(Play.El("container25").isShown); // no language saved yet: the prompt
		Assert.Equal(XML_DB.g_lis_BaseValue_I[0].nValue.ToString("c0"), Play.El("label55").label.text);
		Assert.Equal(100f, ((iGUI.iGUIProgressBar)Play.El("progressBar2")).value);
	}

	[Fact]
	public void ReturningPlayerGetsTheSavedMoneyAndLanguage()
	{
		string folder = Play.Start();
		Play.Do("click image44");
		Play.Do("click button61");
		Play.Do("click button4");
		Play.Do("click image66");
		Play.Do("click button54");
		string money = Play.El("label55").label.text;
		// The shop purchase makes the balance differ from the starting coins, so the check after
		// the restart can tell a loaded save from a fresh one.
		Assert.NotEqual(XML_DB.g_lis_BaseValue_I[0].nValue.ToString("c0"), money);

		Play.Start(folder);
		Assert.Equal(money, Play.El("label55").label.text);
		Assert.Equal("RUS", XML_DB.g_str_Lang);
		Assert.False(Play.El("container25").isShown);
	}

	[Fact]
	public void LanguageLookupReadsTheLanguageFile()
	{
		Play.Start();
		Play.Do("click image46");
		Assert.Contains("IND", iGUICode_World.XML_Get_ITEM_Text("button22", 0));
		Assert.Equal(Play.El("button22").label.text, iGUICode_World.XML_Get_ITEM_Text("button22", 0));
		Assert.Equal("none", iGUICode_World.XML_Get_ITEM_Text("button22", 99));
		Assert.Equal("none", iGUICode_World.Get_VAR_Text("no such var", 0));
		Assert.Contains("\n", iGUICode_World.Get_VAR_Text("label6", 0));
	}
}
