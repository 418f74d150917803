// Plain stand-ins for the outside services, which are not rebuilt: ads (SmartAd), billing
// (SmartIAP), Facebook sign-in and posts (FacebookSNS), online rooms (GoogleGPGS). Each reports
// through its listener's static fields, as the scripts read them. -1 in a listener field means
// nothing has been reported yet.
using System;

public class SmartAdListener
{
	public static bool g_b_receiveinterstitialAd;
	public static int g_nAdmob_Click = -1;
	public static int g_nAdmob_InterAdvClick = -1;
	public static long g_l_time_app_pause;
	public static long g_l_time_app_resume;
}

// No ads are served: banners show nothing, and an interstitial ad is reported as received once
// one is asked for. The ad is never shown, so no click is reported.
public class SmartAd
{
	static readonly SmartAd instance = new SmartAd();
	public static SmartAd Instance() { return instance; }
	public void LoadBannerAd() { }
	public void ShowBannerAd() { }
	public void HideBannerAd() { }
	public void LoadInterstitialAd(bool show) { SmartAdListener.g_b_receiveinterstitialAd = true; }
	public void ShowInterstitialAd() { Console.WriteLine("ad: interstitial (stand-in, nothing shown)"); }
}

public class SmartIAPListener
{
	public static int g_n_complete;
	public static int g_n_post_pass;
	public static int g_n_post_fail;
	public static string g_itm_sku = string.Empty;
	public static string g_item_orderID = string.Empty;
	public static string g_item_payload = string.Empty;
	public static string g_item_purchaseTime = string.Empty;
	public static string g_str_server_verify = string.Empty;
}

// Billing stand-in: every purchase answers unpaid, and nothing is reported as complete.
public class SmartIAP
{
	static readonly SmartIAP instance = new SmartIAP();
	public static SmartIAP Instance() { return instance; }
	public void Purchase(string sku) { Console.WriteLine("billing: " + sku + " not paid (stand-in)"); }
}

public class FacebookSNSListener
{
	public static int g_n_UserInfoArrived;
	public static int g_n_loginFail;
	public static int g_n_storypost = -1;
	public static int g_n_imagepost;
	public static int g_n_imagepostfail;
	public static string g_str_User_ID = string.Empty;
	public static string g_str_User_Name = string.Empty;
	public static string g_str_User_Profile = string.Empty;
}

// Sign-in and posts stand-in: a login reports this machine's local user, and a post is reported as
// done; nothing leaves the machine.
public class FacebookSNS
{
	static readonly FacebookSNS instance = new FacebookSNS();
	public static FacebookSNS Instance() { return instance; }

	public void Login()
	{
		FacebookSNSListener.g_str_User_ID = "local-" + Environment.UserName;
		FacebookSNSListener.g_str_User_Name = Environment.UserName;
		FacebookSNSListener.g_str_User_Profile = string.Empty;
		FacebookSNSListener.g_n_UserInfoArrived = 1;
	}

	public void Logout() { FacebookSNSListener.g_n_UserInfoArrived = 0; }

	public void PostImage(byte[] image, string message)
	{
		Console.WriteLine("facebook: image posted (stand-in): " + message);
		FacebookSNSListener.g_n_imagepost = 1;
	}

	public void PostStoryWithFeedDialog(string to, string title, string caption, string description, string link, string picture, string source)
	{
		Console.WriteLine("facebook: story posted (stand-in): " + link);
		FacebookSNSListener.g_n_storypost = 0; // the menu reads 0 as a story posted and not yet rewarded
	}
}

public class GoogleGPGSListener
{
	public static int g_n_Allow2Room;
	// Hands a message sent to the room to the game on this machine.
	public static Action<string> g_act_MessageReceived;
}

public class GoogleRoom
{
	public string roomId = string.Empty;
}

// Online rooms stand-in: there is no game service here, so no room is joined unless one is set
// (currentRoom); leaving a room clears it. The room's only member on this machine is the player,
// so a message to the current room is printed and handed to the player's game, sender included.
public class GoogleGPGS
{
	static readonly GoogleGPGS instance = new GoogleGPGS();
	public static GoogleGPGS Instance() { return instance; }
	public GoogleRoom currentRoom;
	public string GetSelfParticipantId() { return "local-" + Environment.UserName; }
	public GoogleRoom GetCurrentRoom() { return currentRoom; }
	public void LeaveRoom(string roomId) { if (currentRoom != null && currentRoom.roomId == roomId) currentRoom = null; }
	public void SendMessageToAll(string roomId, string message)
	{
		Console.WriteLine("room " + roomId + ": " + message + " (stand-in)");
		if (currentRoom != null && currentRoom.roomId == roomId && GoogleGPGSListener.g_act_MessageReceived != null)
			GoogleGPGSListener.g_act_MessageReceived(message);
	}
}
