using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// The online play state that the menu and the race scenes share.
/// </summary>
public class work_ggs
{
	public static bool g_b_Hide_Ranking = false;
	public static bool g_b_Hide_Game_FB = false;
	// The stage of an online game, which the menu follows (2 to 3, 5 to 6, 12 to 13).
	public static int g_n_Stage_Game = 0;
	// The score of the last online race, until the menu has shown it.
	public static int g_Result_Score_Got = 0;
	public static int g_nRec_Daily_Score_Multi = 0;
	public static int g_nRec_Acc_Score_Multi = 0;

	// The race's game mode (10 online), set by the race scene when its cars are made.
	public static int g_n_GameMode = 0;
	// 3 on the room's host, who sends the countdown and the result order.
	public static int g_n_RoomHost = 0;
	// 1 once the countdown start has come; the race scene sets it back to 0.
	public static int g_n_CountDownStart = 0;
	// 1 when the player's own car is home; the race scene sets 2 once the result is shown, and the
	// next countdown sets 0.
	public static int g_n_Battle_Finish = 0;
	// 1 when the host's result order (g_Net_str_Rank, participant IDs joined with '~') has come.
	public static int g_Net_n_Result_Come = 0;
	public static string g_Net_str_Rank = string.Empty;
	// 1 when the room has closed.
	public static int g_n_RoomCloseReq = 0;
	public static List<clsRoomMember> g_lis_RoomMemeber = new List<clsRoomMember>();

	/// <summary>
	/// One player of the room: whether the slot is used, the player's state ("Fight" once racing),
	/// name and picture, start position, car, place in the race, the car's colour and upgrade
	/// levels, and the car made for the player in the race.
	/// </summary>
	public class clsRoomMember
	{
		public bool bUse;
		public string strStatus = string.Empty;
		public string ParticipantId = string.Empty;
		public string strName = string.Empty;
		public Texture TexProfilePic;
		public int nCarPos, nSelCar, nRank;
		public int Car_nColor, Car_nEngine, Car_nTurbo, Car_nGears, Car_nWheels, Car_nBrake, Car_nSusp;
		public CarAI_CKIT CAR__AI;
	}

	/// <summary>
	/// A message to the room: its code, the participant it is for (empty for all), the sender and
	/// the data, as a JSON object.
	/// </summary>
	public static string Convert2JSON(string _strCode, string _strTo, string _strFrom, string _strData)
	{
		return JsonSerializer.Serialize(new { code = _strCode, to = _strTo, from = _strFrom, data = _strData });
	}

	static work_ggs()
	{
		GoogleGPGSListener.g_act_MessageReceived = Net_Msg_Receive;
	}

	/// <summary>
	/// A message from the room: the host's countdown starts the race; the host's result order
	/// ("110") ends it for the players whose result is not shown yet (the host's is).
	/// </summary>
	public static void Net_Msg_Receive(string _strMsg)
	{
		using JsonDocument tmpDoc = JsonDocument.Parse(_strMsg);
		JsonElement tmpMsg = tmpDoc.RootElement;
		string strCode = tmpMsg.GetProperty("code").GetString();
		if (strCode == "CountDown")
		{
			g_n_Battle_Finish = 0;
			g_n_CountDownStart = 1;
		}
		else if (strCode == "110" && g_n_Battle_Finish == 0)
		{
			g_Net_str_Rank = tmpMsg.GetProperty("data").GetString();
			g_Net_n_Result_Come = 1;
		}
	}

	/// <summary>
	/// Sends a message to the other players of the current room; with no room there is no one to
	/// send to.
	/// </summary>
	public static void Net_Msg_Send_Reliable(string _strMsg)
	{
		GoogleRoom tmpRoom = GoogleGPGS.Instance().GetCurrentRoom();
		if (tmpRoom != null)
			GoogleGPGS.Instance().SendMessageToAll(tmpRoom.roomId, _strMsg);
	}

	public static void Send2AllCountDown()
	{
		Net_Msg_Send_Reliable(Convert2JSON("CountDown", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), string.Empty));
	}

	public static void Send2All_Back2ChatRoom_CompleteGame()
	{
		Net_Msg_Send_Reliable(Convert2JSON("Back2ChatRoom_CompleteGame", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), string.Empty));
	}

	public static void Send2All_Back2ChatRoom_UnfinishedGame()
	{
		Net_Msg_Send_Reliable(Convert2JSON("Back2ChatRoom_UnfinishedGame", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), string.Empty));
	}
}
