/*
 * Holds the player's progress, money, item counts, counters and settings as fields of
 * iGUICode_World, and gives two routines over them. DataReset puts scenes, cars, items, money and
 * counters back to a fresh-start state in memory. DataSave writes the fields to storage through
 * ES2, one value per key. Every key is XML_DB.g_obs_SaveFile followed by a string taken by index
 * from XML_DB.g_lis_BaseValue_S, so the index, not the field name, decides where a value is
 * stored. DataReset writes nothing itself, so its values reach storage only when DataSave runs
 * after it.
 */
using UnityEngine; 
using System;
using CodeStage.AntiCheat.ObscuredTypes;



public partial class iGUICode_World : MonoBehaviour 
{
    private string g_lang_table_name = "Language_world_"; 
	
	//
	//global use 
	//
	private bool g_b_DailyRewardFirstTime = true;
	/// <summary>
	/// Starts at -1, the same value DataReset stores in each car's nColor.
	/// </summary>
	private int  g_n_Cur_Sel_Car_Color  = -1;
	
	private int g_n_InterAd_Mode              = -1;
	private string g_str_interstitalAdvHash   = string.Empty;
	/// <summary>
	/// Stored by DataSave as a string under the key at index 61.
	/// </summary>
	private string g_s_InstallVersion         = "0.0.0";
	
	private string  g_str_User_ID      = string.Empty;
	private string  g_str_User_Name    = string.Empty;
	private string  g_str_User_Profile = string.Empty;
	
	//
	//UI Parameters, no save/load
	//
	private int g_n_Car_Detail_Sel = -1;
    public int g_nMax_Scene = 4; //for init
    public int g_nMax_Car = 4; //for init
	private int g_nLastClickImageID = -1;
	private int g_nLastClickImageStage = -1;
	

	//
	//Save to local for speed up
	//
	private int g_nSet_SW_Snd     = 1;
	private int g_nSet_SW_Music   = 1;
	private int g_nSet_SW_Vibra   = 1;
	private int g_nRec_Sensitive  = 2;

	/// <summary>
	/// These ObscuredInt fields from the CodeStage Anti-Cheat library convert implicitly to int.
	/// DataSave relies on that when it copies each one into a plain int before calling
	/// ES2.Save&lt;int&gt;.
	/// </summary>
	private ObscuredInt  g_obs_nMoney  = 0;
	/// <summary>
	/// Both start at 5, and DataReset sets them back to 5, not 0, while the matching accumulated
	/// counters go to 0.
	/// </summary>
	private ObscuredInt  g_obs_Now_nFBShare  = 5;	
	private ObscuredInt  g_obs_Now_nAdvClick = 5;	
	/// <summary>
	/// Saved as a string under index 25. DataReset does not clear it, so a reset keeps the stored
	/// name.
	/// </summary>
	private string    g_Rec_Name = string.Empty;
	
	/// <summary>
	/// DataReset zeroes all four item counts. DataSave writes them under indices 1 to 4, right
	/// after money at index 0.
	/// </summary>
	private ObscuredInt g_nRec_Item_Gun       = 0;
	private ObscuredInt g_nRec_Item_Speed     = 0;	
	private ObscuredInt g_nRec_Item_Missile   = 0;
	private ObscuredInt g_nRec_Item_Mine      = 0;
	
	private ObscuredInt g_nRec_Acc_MoneyAdd          = 0;
	private ObscuredInt g_nRec_Acc_Score_Arcade      = 0;	
	private ObscuredInt g_nRec_Acc_Score_Career      = 0;	
	/// <summary>
	/// DataSave writes this under index 249, but DataReset does not clear it, unlike the arcade and
	/// career totals.
	/// </summary>
	private ObscuredInt g_nRec_Acc_Score_Multi       = 0;	
	
	private ObscuredInt g_nRec_Acc_AdvClick  = 0;	
	private ObscuredInt g_nRec_Acc_FBShare   = 0;	
	private bool g_bCheck_FBNew     = true;
	
	private ObscuredInt g_nRec_Daily_AddCoin  = 0;
	private ObscuredInt g_nRec_Daily_AdvClick = 0;	
	private ObscuredInt g_nRec_Daily_FBShare  = 0;	
	/// <summary>
	/// Saved under index 40 and zeroed by DataReset along with the other daily counters.
	/// </summary>
	private ObscuredInt g_nRec_Daily_Cars     = 0; //new	
	private ObscuredInt g_nRec_Daily_Scene    = 0;	
	private ObscuredInt g_nRec_Daily_Score_Arcade = 0;	
	/// <summary>
	/// Saved under index 43. DataReset leaves it unchanged while it clears the other daily
	/// counters.
	/// </summary>
	private ObscuredInt g_nRec_Daily_TimeStart    = 0;
	private ObscuredInt g_nRec_Daily_Score_Career = 0;	
	/// <summary>
	/// Saved under index 248. DataReset does not change it.
	/// </summary>
	private ObscuredInt g_nRec_Daily_Score_Multi  = 0;	
	
	
	
	//
	//Check
	//
	private ObscuredInt g_nRec_UID    = -1;
	
	/// <summary>
	/// DataSave copies this ObscuredString into a plain string before saving it under index 200.
	/// </summary>
	private ObscuredString g_strUDID   = string.Empty;
	private ObscuredString  g_str_hash        = string.Empty;

	//
	//Rank
	//
	private int  g_n_Rank_Input_Type = -1;
	/// <summary>
	/// Starts at 1 and is saved as a plain int under index 32. DataReset does not touch it.
	/// </summary>
	private int  g_nRec_rank_sel_type = 1;		
		
	//
	//Money
	//
	private bool g_b_BillReady = true;
	
	//
	//Init
	//
	private bool g_bReqGameInit = true;
	
	//
	//Setting 
	//
	public  string g_str_Lang        = "ENG";
	private string g_str_PlatformType= "google";
	private string g_str_PlatformVer = string.Empty;
	//
	//x26 4 new ver
	//
	public string g_str_0_ver_platform_google      = "1.1.5";
	public string g_str_1_ver_platform_china       = "1.1.5";
	public string g_str_2_ver_platform_ios         = "1.1.5";
	public string g_str_3_ver_platform_wp          = "1.1.5";
	public string g_str_4_ver_platform_amazon      = "1.1.5";
	public string g_str_5_ver_platform_samsung     = "1.1.5";
	
	public int    getLimitScore = 15;
	
	//for coins
	private string     g_str_last_page      = string.Empty;
	private string     g_str_AddCoins_PrevMenu = string.Empty;
	
	//
	//Multiplayer
	//
	private int  g_nTrackTotal = 8;



	//
	//Fackbook 
	//
	private string g_str_facebook_0 = "http://www.studio.example";
	private string g_str_facebook_1 = "Armored Car HD (Racing Game)";
	private string g_str_facebook_2 = "http://www.studio.example/logoacarhd2.jpg";
	private string g_str_facebook_3 = "The best battle racing game in the world.";
			
	//
	//Effect
	//
	private float g_f_Open_FadeOutRate = 1f;
	
	//
	//Input Name
	//
	private int	g_n_WordGUIStatus      = -1; //-1=off 0=layout 1=word 2= number
	
	/// <summary>
	/// Saved as a string under index 48 on every DataSave.
	/// </summary>
	private string g_str_Version_Status = "normal";
	
	/// <summary>
	/// Starts at 1 and is saved as an int under index 46.
	/// </summary>
	private int    g_nAntiSO = 1;
	
	
    /// <summary>
    /// Static, so one value is shared by every iGUICode_World instance and can be read without one.
    /// </summary>
    public   static string screenshotFilename = "someScreenshot.png";

    private void Register_UID()
    {
        if(g_nRec_UID > 0)
            return;
    }   


    //===========================================
    //Reset Data
    //===========================================

    private void DataReset()
    {
		// Changes only in-memory state. The first scene and first car stay unlocked, while the
		// other scenes and cars are locked, their upgrades are zeroed, and items, money and most
		// counters are cleared.
		int i;
		for (i=0; i < lis_SceneData.Count; i++)
		{
			// Every scene gets rank 4, lock 1 and trial 1. With four scenes, indices 0 to 3 all
			// end at rank 4, and only index 0 is unlocked again after the loop.
			lis_SceneData[i].nRank  = 4;
			lis_SceneData[i].nLock  = 1;
			lis_SceneData[i].nTrial = 1;
		}
		// Runs after the loop so it overrides the lock just set. It throws if lis_SceneData is
		// empty.
		lis_SceneData[0].nLock = 0;
		
		//DataInit_Cars
		for (i=0; i < lis_CarData.Count; i++)
		{
			// Each car has three parallel groups of six parts (nL_, nSel_, nB_), and all three are
			// zeroed. nColor goes to -1.
			lis_CarData[i].nLock     = 1;
			lis_CarData[i].nTrial    = 1;
			lis_CarData[i].nColor	 = -1;			
			lis_CarData[i].nL_Engine = 0;
			lis_CarData[i].nL_Turbo  = 0;
			lis_CarData[i].nL_Gears  = 0;
			lis_CarData[i].nL_Wheels = 0;
			lis_CarData[i].nL_Brake  = 0;
			lis_CarData[i].nL_Susp   = 0;
			lis_CarData[i].nSel_Engine = 0;
			lis_CarData[i].nSel_Turbo  = 0;
			lis_CarData[i].nSel_Gears  = 0;
			lis_CarData[i].nSel_Wheels = 0;
			lis_CarData[i].nSel_Brake  = 0;
			lis_CarData[i].nSel_Susp   = 0;
			
			lis_CarData[i].nB_Engine = 0;
			lis_CarData[i].nB_Turbo  = 0;
			lis_CarData[i].nB_Gears  = 0;
			lis_CarData[i].nB_Wheels = 0;
			lis_CarData[i].nB_Brake  = 0;
			lis_CarData[i].nB_Susp   = 0;		
		}

		// As with scenes, this comes after the loop so car 0 stays available. It needs a non-empty
		// lis_CarData.
		lis_CarData[0].nLock     = 0;		

		g_nRec_Item_Gun     = 0;
		g_nRec_Item_Speed   = 0;
		g_nRec_Item_Missile = 0;
		g_nRec_Item_Mine    = 0;
		
		g_obs_nMoney         = 0;
		// These two go back to their starting value of 5, not 0.
		g_obs_Now_nFBShare   = 5;
		g_obs_Now_nAdvClick  = 5;
		g_nRec_Acc_AdvClick  = 0;
		g_nRec_Acc_FBShare   = 0;
		
		g_nRec_Acc_Score_Arcade  = 0;
		g_nRec_Acc_Score_Career  = 0;
		
		g_nRec_Acc_MoneyAdd  = 0;
		g_nRec_Daily_AddCoin = 0;
		g_nRec_Daily_AdvClick = 0;
		g_nRec_Daily_FBShare = 0;
		g_nRec_Daily_Cars    = 0;
		g_nRec_Daily_Scene   = 0;
		g_nRec_Daily_Score_Arcade  = 0;
		g_nRec_Daily_Score_Career  = 0;
		
		// Called last, so it runs after g_obs_nMoney is already 0.
		Update_Label_moeny_now();		
    }

    /// <summary>
    /// Writes every stored field with one ES2.Save call per value. Two fields given the same index
    /// would overwrite each other, and changing an index stores the value under a different key
    /// from before.
    /// </summary>
    private void DataSave()
    {
		// Called before the first ES2.Save, so it acts before any value reaches storage.
		SecureCheck_value(0);		
		
        string cSave = XML_DB.g_lis_BaseValue_S[77].sValue;		
		
		int v;

		//
		//custom item level
		//
		v = g_obs_nMoney;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[0].sValue);
		v = g_nRec_Item_Gun;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[1].sValue);
		v = g_nRec_Item_Speed;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[2].sValue);
		v = g_nRec_Item_Missile;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[3].sValue);
		v = g_nRec_Item_Mine;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[4].sValue);
		
		// Fields already of type int or long are passed directly, without going through v.
		ES2.Save<int>(g_nSet_View, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[5].sValue);
		ES2.Save<int>(g_nSet_Ctrl, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[6].sValue);
		ES2.Save<int>(g_nSet_SW_Snd, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[7].sValue);
		ES2.Save<int>(g_nSet_SW_Music, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[8].sValue);
		ES2.Save<int>(g_nSet_SW_Vibra, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[9].sValue);
		
		ES2.Save<int>(g_nSet_SW_fog, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[10].sValue);
		ES2.Save<int>(g_nSet_viewrange, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[11].sValue);
		
		string cGPS, cLock;
		// A scene key is SaveFile + S[13] + a field prefix (S[14] rank, S[15] lock, S[16] trial) +
		// the scene index. For scene 2 the rank key is SaveFile + S[13] + S[14] + "2", so each
		// scene's values stay separate.
		for (int i=0; i < lis_SceneData.Count; i++)
		{
			cGPS = XML_DB.g_lis_BaseValue_S[14].sValue + i.ToString();
			ES2.Save<int>(lis_SceneData[i].nRank, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cLock = XML_DB.g_lis_BaseValue_S[15].sValue + i.ToString();
			ES2.Save<int>(lis_SceneData[i].nLock, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cLock);
			cLock = XML_DB.g_lis_BaseValue_S[16].sValue + i.ToString();
			ES2.Save<int>(lis_SceneData[i].nTrial, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cLock);
		}

		// Each car writes 15 values: lock, trial, colour, six nL_ levels and six nB_ values. Keys
		// follow the same S[13] + prefix + index pattern as scenes. The nSel_ fields that
		// DataReset zeroes are not written here.
		for (int i=0; i < lis_CarData.Count; i++)
		{
			//
			//save car
			//
			cGPS =XML_DB.g_lis_BaseValue_S[17].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nLock, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[18].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nTrial, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[19].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nColor, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[20].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Gears, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[21].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Engine, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[22].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Wheels, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[23].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Brake, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[24].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Turbo, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			// Suspension uses prefix index 221, and the nB_ group uses 229 to 234, outside the 17
			// to 24 run used by the other car fields.
			cGPS =XML_DB.g_lis_BaseValue_S[221].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nL_Susp, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			
			cGPS =XML_DB.g_lis_BaseValue_S[229].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Gears, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[230].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Engine, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[231].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Wheels, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[232].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Brake, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[233].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Turbo, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			cGPS =XML_DB.g_lis_BaseValue_S[234].sValue + i.ToString();
			ES2.Save<int>(lis_CarData[i].nB_Susp, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[13].sValue+cGPS);
			
		}
		
		// The name is stored as a string, so ES2.Save<string> is used instead of the int overload.
		ES2.Save<string>(g_Rec_Name, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[25].sValue);		

		
		// The career total uses index 215, set apart from the neighbouring 26 to 31 run used by
		// the other accumulated values.
		v = g_nRec_Acc_Score_Arcade;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[26].sValue);
		v = g_nRec_Acc_Score_Career;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[215].sValue);
		v = g_nRec_Acc_MoneyAdd;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[27].sValue);
		v = g_nRec_Acc_AdvClick;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[28].sValue);
		v = g_nRec_Acc_FBShare;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[29].sValue);
		v = g_obs_Now_nAdvClick;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[30].sValue);
		v = g_obs_Now_nFBShare;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[31].sValue);
		//
		ES2.Save<int>(g_nRec_rank_sel_type, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[32].sValue);
		//UID
		String  s;
		s = g_strUDID;
		ES2.Save<string>(s, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[200].sValue);
		v = g_nRec_UID;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[34].sValue);
		// These time values are long and go through ES2.Save<long>, so the same type must be used
		// wherever they are read back.
		ES2.Save<long>(g_nSysTimeDelta, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[35].sValue);
		ES2.Save<long>(g_nLastTime_GetServerInit, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[36].sValue);
		
		v = g_nRec_Daily_AddCoin;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[37].sValue);
		v = g_nRec_Daily_AdvClick;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[38].sValue);
		v = g_nRec_Daily_FBShare;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[39].sValue);
		v = g_nRec_Daily_Cars;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[40].sValue);
		v = g_nRec_Daily_Scene;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[41].sValue);
		v = g_nRec_Daily_Score_Arcade;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[42].sValue);
		// The daily career score uses index 216, while the other daily values sit at 37 to 43.
		v = g_nRec_Daily_Score_Career;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[216].sValue);
		v = g_nRec_Daily_TimeStart;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[43].sValue);
		
		ES2.Save<int>(g_nRec_LastUpdateSystemTime, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[44].sValue);
		
		
		
		ES2.Save<int>(g_nCarSel, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[45].sValue);
		ES2.Save<int>(g_nAntiSO, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[46].sValue);
		ES2.Save<int>(g_nRec_Device_Warn_Level, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[47].sValue);
		ES2.Save<string>(g_str_Version_Status, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[48].sValue);
		
		// cSave is pointed at the table string at index 203, and that string itself is stored as
		// the value under key 207. No field is involved.
		cSave = XML_DB.g_lis_BaseValue_S[203].sValue;
		ES2.Save<string>(cSave, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[207].sValue);

		ES2.Save<string>(g_str_facebook_0, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[49].sValue);
		ES2.Save<string>(g_str_facebook_1, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[50].sValue);
		ES2.Save<string>(g_str_facebook_2, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[51].sValue);
		ES2.Save<string>(g_str_facebook_3, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[52].sValue);
		
		// Stores the table string at index 202 as the value under the key at index 201.
		cSave = XML_DB.g_lis_BaseValue_S[202].sValue;
		ES2.Save<string>(cSave, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[201].sValue);
		
		// The string and the three long values that follow are saved under consecutive indices 57
		// to 60.
		ES2.Save<string>(g_str_interstitalAdvHash, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[57].sValue);
		ES2.Save<long>(g_l_interstitalAdv, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[58].sValue);
		ES2.Save<long>(g_l_interstitalAdvVungle, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[59].sValue);
		ES2.Save<long>(g_l_interstitalAdvChartboost, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[60].sValue);
		ES2.Save<string>(g_s_InstallVersion, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[61].sValue);
		ES2.Save<int>(g_n_BattleCount, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[62].sValue);
		ES2.Save<int>(g_n_Acc_AdvFBsCoins, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[63].sValue);
		// Saved under index 217, outside the 61 to 68 run around it.
		ES2.Save<int>(g_n_Total2Money, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[217].sValue);
		ES2.Save<int>(g_n_daily_reward_speed, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[64].sValue);
		ES2.Save<int>(g_n_daily_reward_mine, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[65].sValue);
		ES2.Save<int>(g_n_daily_reward_gun, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[66].sValue);
		ES2.Save<int>(g_n_daily_reward_missile, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[67].sValue);
		ES2.Save<long>(g_nLastTime_DailyReward, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[68].sValue);
		
		cSave = XML_DB.g_lis_BaseValue_S[202].sValue;
		ES2.Save<string>(cSave, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[201].sValue);
		
		// Converts the ObscuredString hash to a plain string through cSave before saving it under
		// index 102.
		cSave = g_str_hash;
		ES2.Save<string>(cSave, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[102].sValue);
		
		
		
		
		// The login flag and the three user strings go to indices 235 to 238. Strings left at
		// string.Empty are still written.
		ES2.Save<int>(g_n_FB_Logon, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[235].sValue);
		ES2.Save<string>(g_str_User_ID, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[236].sValue);
		ES2.Save<string>(g_str_User_Name, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[237].sValue);
		ES2.Save<string>(g_str_User_Profile, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[238].sValue);
		
		// The multiplayer scores are the last values written, at indices 248 and 249.
		v = g_nRec_Daily_Score_Multi;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[248].sValue);
		v = g_nRec_Acc_Score_Multi;
		ES2.Save<int>(v, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[249].sValue);
    }
}
