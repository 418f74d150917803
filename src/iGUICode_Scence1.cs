/*
 * Runs the in-race HUD and race flow of a Unity racing scene. It spawns the player and opponent
 * cars, runs the start countdown, and turns keyboard and touch input into control codes on the
 * player's CarAI_CKIT. At the end it shows the results screen with awards and saved progress.
 * Update is the hub: once XML_DB and gDat_Battle report loading done, it runs InitG and the
 * language setup once, then calls the per-frame helpers every frame and the ranking and result
 * checks every tenth frame. Car 0 in gobjs_Car is the local player, and most helpers read its
 * CarAI_CKIT. Persistent values go through ES2 under keys made of XML_DB.g_obs_SaveFile plus an
 * entry of XML_DB.g_lis_BaseValue_S, and mode 10 exchanges weapon use and the final order with
 * other room members through work_ggs.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// One component per race scene. Awake stores it for getInstance, and the static language list and
/// its lookup helpers are shared by every caller in the process.
/// </summary>
public class iGUICode_Scence1 : MonoBehaviour{
		/// <summary>
		/// Widget references for the iGUI layout; HideInInspector keeps them out of the Inspector
		/// while they stay public serialized fields. Groups used below: image15 to image20 are
		/// minimap markers for cars 0 to 5, image60 to image65 are overhead pictures indexed by
		/// room member, image67 to image72 with label39 to label50 form the six multiplayer result
		/// rows, and label54 to label57 show gun, missile, mine and speed item counts.
		/// </summary>
		[HideInInspector] 
		public iGUILabel label58;
		[HideInInspector]
		public iGUILabel label57;
		[HideInInspector]
		public iGUILabel label56;
		[HideInInspector]
		public iGUILabel label55;
		[HideInInspector]
		public iGUILabel label54;
		[HideInInspector]
		public iGUILabel label53;
		/// <summary>
		/// Handled by button21_ClickUp, which leaves for build index 1 and raises the room-close
		/// request on work_ggs.
		/// </summary>
		[HideInInspector]
		public iGUIButton button21;
		[HideInInspector]
		public iGUILabel label52;
		[HideInInspector]
		public iGUILabel label51;
		[HideInInspector]
		public iGUIImage image73;
		/// <summary>
		/// Enabled by Update when work_ggs reports a room-close request; the pause menu is hidden
		/// at the same time.
		/// </summary>
		[HideInInspector]
		public iGUIContainer container6;
		[HideInInspector]
		public iGUILabel label50;
		[HideInInspector]
		public iGUILabel label49;
		[HideInInspector]
		public iGUILabel label48;
		[HideInInspector]
		public iGUILabel label47;
		[HideInInspector]
		public iGUILabel label46;
		[HideInInspector]
		public iGUILabel label45;
		[HideInInspector]
		public iGUILabel label44;
		[HideInInspector]
		public iGUILabel label43;
		[HideInInspector]
		public iGUILabel label42;
		[HideInInspector]
		public iGUILabel label41;
		[HideInInspector]
		public iGUILabel label40;
		[HideInInspector]
		public iGUILabel label39;
		[HideInInspector]
		public iGUIImage image72;
		[HideInInspector]
		public iGUIImage image71;
		[HideInInspector]
		public iGUIImage image70;
		[HideInInspector]
		public iGUIImage image69;
		[HideInInspector]
		public iGUIImage image68;
		[HideInInspector]
		public iGUIImage image67;
		[HideInInspector]
		public iGUILabel label38;
		[HideInInspector]
		public iGUILabel label37;
		[HideInInspector]
		public iGUILabel label36;
		[HideInInspector]
		public iGUILabel label35;
		[HideInInspector]
		public iGUILabel label34;
		[HideInInspector]
		public iGUILabel label33;
		[HideInInspector]
		public iGUILabel label32;
		[HideInInspector]
		public iGUILabel label31;
		[HideInInspector]
		public iGUILabel label30;
		[HideInInspector]
		public iGUIImage image66;
		/// <summary>
		/// Enabled together with the result rows in both multiplayer result paths.
		/// </summary>
		[HideInInspector]
		public iGUIContainer container5;
		[HideInInspector]
		public iGUIImage image65;
		[HideInInspector]
		public iGUIImage image64;
		[HideInInspector]
		public iGUIImage image63;
		[HideInInspector]
		public iGUIImage image62;
		[HideInInspector]
		public iGUIImage image61;
		[HideInInspector]
		public iGUIImage image60;
		[HideInInspector]
		public iGUIImage image59;
		[HideInInspector]
		public iGUIImage image58;
		[HideInInspector]
		public iGUIImage image57;
		[HideInInspector]
		public iGUIImage image56;
		[HideInInspector]
		public iGUIImage image55;
		[HideInInspector]
		public iGUIImage image54;
		[HideInInspector]
		public iGUIImage image53;
		[HideInInspector]
		public iGUIImage image52;
		[HideInInspector]
		public iGUIImage image51;
		[HideInInspector]
		public iGUIImage image50;
		[HideInInspector]
		public iGUIImage image49;
		[HideInInspector]
		public iGUIImage image48;
		[HideInInspector]
		public iGUIImage image47;
		[HideInInspector]
		public iGUIImage image46;
		[HideInInspector]
		public iGUIImage image45;
		[HideInInspector]
		public iGUIImage image44;
		[HideInInspector]
		public iGUIImage image43;
		[HideInInspector]
		public iGUIImage image42;
		[HideInInspector]
		public iGUIImage image41;
		[HideInInspector]
		public iGUIImage image40;
		[HideInInspector]
		public iGUIImage image39;
		[HideInInspector]
		public iGUIImage image38;
		[HideInInspector]
		public iGUIImage image37;
		[HideInInspector]
		public iGUIImage image36;
		[HideInInspector]
		public iGUIImage image35;
		[HideInInspector]
		public iGUIImage image34;
		[HideInInspector]
		public iGUIImage image33;
		[HideInInspector]
		public iGUIImage image32;
		[HideInInspector]
		public iGUIImage image31;
		[HideInInspector]
		public iGUIImage image30;
		[HideInInspector]
		public iGUIImage image29;
		[HideInInspector]
		public iGUIImage image28;
		[HideInInspector]
		public iGUIImage image27;
		[HideInInspector]
		public iGUIImage image26;
		[HideInInspector]
		public iGUIImage image25;
		[HideInInspector]
		public iGUIImage image24;
		[HideInInspector]
		public iGUIImage image23;
		[HideInInspector]
		public iGUIImage image22;
		[HideInInspector]
		public iGUIImage image21;
		[HideInInspector]
		public iGUIImage image20;
		[HideInInspector]
		public iGUIImage image19;
		[HideInInspector]
		public iGUIImage image18;
		[HideInInspector]
		public iGUIImage image17;
		[HideInInspector]
		public iGUIImage image16;
		[HideInInspector]
		public iGUIImage image15;
		[HideInInspector]
		public iGUIImage image14;
		[HideInInspector]
		public iGUIImage image13;
		[HideInInspector]
		public iGUIImage image12;
		[HideInInspector]
		public iGUIImage image11;
		[HideInInspector]
		public iGUIImage image10;
		[HideInInspector]
		public iGUIImage image9;
		[HideInInspector]
		public iGUIImage image8;
		[HideInInspector]
		public iGUIImage image7;
		[HideInInspector]
		public iGUIImage image6;
		[HideInInspector]
		public iGUIImage image5;
		[HideInInspector]
		public iGUIImage image4;
		[HideInInspector]
		public iGUIImage image3;
		[HideInInspector]
		public iGUIImage image2;
		[HideInInspector]
		public iGUIImage image1;
		[HideInInspector]
		public iGUILabel label29;
		[HideInInspector]
		public iGUILabel label28;
		[HideInInspector]
		public iGUILabel label27;
		[HideInInspector]
		public iGUILabel label26;
		[HideInInspector]
		public iGUILabel label25;
		[HideInInspector]
		public iGUILabel label24;
		[HideInInspector]
		public iGUILabel label23;
		[HideInInspector]
		public iGUILabel label22;
		[HideInInspector]
		public iGUILabel label21;
		[HideInInspector]
		public iGUILabel label20;
		[HideInInspector]
		public iGUILabel label19;
		[HideInInspector]
		public iGUILabel label18;
		[HideInInspector]
		public iGUILabel label17;
		[HideInInspector]
		public iGUILabel label16;
		[HideInInspector]
		public iGUILabel label15;
		[HideInInspector]
		public iGUILabel label14;
		[HideInInspector]
		public iGUILabel label13;
		[HideInInspector]
		public iGUILabel label12;
		[HideInInspector]
		public iGUILabel label11;
		[HideInInspector]
		public iGUILabel label10;
		[HideInInspector]
		public iGUILabel label9;
		[HideInInspector]
		public iGUILabel label8;
		[HideInInspector]
		public iGUILabel label7;
		[HideInInspector]
		public iGUILabel label6;
		[HideInInspector]
		public iGUILabel label5;
		[HideInInspector]
		public iGUILabel label4;
		[HideInInspector]
		public iGUILabel label3;
		[HideInInspector]
		public iGUILabel label2;
		[HideInInspector]
		public iGUILabel label1;
		/// <summary>
		/// Cycles the steering sensitivity index 0 to 4; see button20_ClickUp.
		/// </summary>
		[HideInInspector]
		public iGUIButton button20;
		[HideInInspector]
		public iGUIButton button19;
		/// <summary>
		/// Toggles the profile picture display; its caption follows g_n_Show_FB_Profile_Pic.
		/// </summary>
		[HideInInspector]
		public iGUIButton button18;
		[HideInInspector]
		public iGUIButton button17;
		/// <summary>
		/// Two-step share button: the first press captures the results screen, the second posts it.
		/// </summary>
		[HideInInspector]
		public iGUIButton button16;
		[HideInInspector]
		public iGUIButton button15;
		[HideInInspector]
		public iGUIButton button14;
		[HideInInspector]
		public iGUIButton button13;
		[HideInInspector]
		public iGUIButton button12;
		[HideInInspector]
		public iGUIButton button11;
		/// <summary>
		/// Speed-up button. Its enabled state gates Act_SpeedUp_KeyDown and the touch handler.
		/// Every use disables it, and SpeedUP_Menu_Effect enables it again once the car's turbo
		/// allows.
		/// </summary>
		[HideInInspector]
		public iGUIButton button10;
		[HideInInspector]
		public iGUIButton button9;
		[HideInInspector]
		public iGUIButton button8;
		[HideInInspector]
		public iGUIButton button7;
		[HideInInspector]
		public iGUIButton button6;
		[HideInInspector]
		public iGUIButton button5;
		[HideInInspector]
		public iGUIButton button4;
		[HideInInspector]
		public iGUIButton button3;
		[HideInInspector]
		public iGUIButton button2;
		[HideInInspector]
		public iGUIButton button1;
		/// <summary>
		/// container4 is the fade overlay that Opening_Show dims, container3 the pause menu,
		/// container2 the results screen and container1 the racing HUD. reStartGame and the result
		/// paths switch container1 and container2 as a pair.
		/// </summary>
		[HideInInspector]
		public iGUIContainer container4;
		[HideInInspector]
		public iGUIContainer container3;
		[HideInInspector]
		public iGUIContainer container2;
		[HideInInspector]
		public iGUIContainer container1;
		[HideInInspector]
		public iGUISwitch switch1;
		/// <summary>
		/// Shows the turbo cooling count while speed-up is locked; SpeedUP_Menu_Effect shows and
		/// hides it.
		/// </summary>
		[HideInInspector]
		public iGUIProgressBar progressBar2;
		[HideInInspector]
		public iGUIProgressBar progressBar1;
		[HideInInspector]
		public iGUIRoot root1;

    /// <summary>
    /// Started at the end of the countdown only when the music switch is on; stopped when the race
    /// restarts from the pause menu.
    /// </summary>
    public AudioSource bgmMusic;

	/// <summary>
	/// Static so the lookup helpers can be called without an instance. It is created in Start and
	/// refilled by SQL_2_LANG, so lookups return their defaults until the first Update has loaded
	/// it.
	/// </summary>
	public static List<clsLang> g_lis_Lang;
	/// <summary>
	/// Prefix of the language resource; with g_str_Lang "ENG" the loaded asset is
	/// "xml/Language_game_ENG".
	/// </summary>
	private string g_lang_table_name = "Language_game_";
	/// <summary>
	/// Number of cars in the current race, rewritten by Create_Cars and Create_Cars_Mode10. Every
	/// loop over gobjs_Car uses it as the bound, so it must never exceed the cars actually spawned.
	/// </summary>
	private int g_nTotalCar = 6;
	/// <summary>
	/// Index 0 to 4 into the sensitivity table 0.5, 0.75, 1.0, 1.25, 1.5 used when spawning and in
	/// button20_ClickUp; saved under the sensitivity key.
	/// </summary>
	private int g_nRec_Sensitive = 2;
	ObscuredInt	g_Rec_nMoney = 0;
	private int g_n_Car_Color;
	private int g_nTestValue = 123;
	private int g_nSet_SW_Snd = 1;
	private int g_nSet_SW_Music = 1;
	private int g_nSet_SW_Vibra = 1;
    /// <summary>
    /// Item counts kept as ObscuredInt, which holds the value masked in memory. They are copied
    /// into the player's car at spawn and copied back from the car before saving at results or
    /// exit.
    /// </summary>
    ObscuredInt g_nRec_Item_Speed = 0;
    ObscuredInt g_nRec_Item_Gun = 0;
    ObscuredInt g_nRec_Item_Missile = 0;
    ObscuredInt g_nRec_Item_Mine = 0;
    /// <summary>
    /// Running accumulated score. InitG loads it from the old-score key, and it is written back to
    /// both the old and current score keys.
    /// </summary>
    ObscuredInt g_nRec_Acc_Score_New = 0;
    ObscuredInt g_nRec_Item_AutoDrive = 0;
	/// <summary>
	/// 1 when anti-slip is on, 0 when off; pushed into the player's car by AntiSlipOut_Update and
	/// saved on toggle.
	/// </summary>
	private int g_nAntiSlipOut = 1;
	
	/// <summary>
	/// Language code loaded from save. "BIG5" and "GB" pick localized result art, and any other
	/// value falls back to the "ENG" art.
	/// </summary>
	private string g_str_Lang = "ENG";
	/// <summary>
	/// One "BTN" entry from the language XML. Name matches a widget's variableName or a lookup key,
	/// VAR is a second key used only for font size, SEQ selects one of several texts for the same
	/// key, and fDFS is a font size scaled later by aspect ratio.
	/// </summary>
	public class clsLang
	{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}	
	/// <summary>
	/// Six result rows built in Start, shared by both multiplayer result paths.
	/// </summary>
	public static List<clsResultGUIItems> g_lis_ResultGUIItems;
	/// <summary>
	/// Overhead picture slot; the list index equals the room member index in
	/// work_ggs.g_lis_RoomMemeber.
	/// </summary>
	public class clsGGSGUIItems
	{
		public iGUIImage img_Pic;
	}
	public static List<clsGGSGUIItems> g_lis_GGSGUIItems;
	/// <summary>
	/// A result row's widgets plus scratch values: strParticiptant and fRacLength hold the
	/// participant and distance while the rows are sorted.
	/// </summary>
	public class clsResultGUIItems
	{
		public iGUIImage img_Pic;
		public iGUILabel lblName;
		public iGUILabel lblScore;
		
		public string strParticiptant;
		public float fRacLength;
	}

	/// <summary>
	/// One-shot guard for InitPlaySet, so cars are spawned only on the first frame after loading.
	/// </summary>
	private bool g_nInitPlay = true;
	/// <summary>
	/// Loaded from save. Modes 1 to 3 are single races built by Create_Cars, and mode 10 is a room
	/// race built from work_ggs members.
	/// </summary>
	private int g_nGameMode = 1;
	
	/// <summary>
	/// Tutorial arrow opacity. It starts above 1, so the arrows stay fully opaque for the first
	/// frames of the fade.
	/// </summary>
	private float g_fEduOpt = 1.5f;	
	/// <summary>
	/// World size covered by the minimap texture, read from the scene table. The ratios below turn
	/// world units into minimap pixels.
	/// </summary>
	private float g_fMapWidth = 100.0f;
	private float g_fMap_Mid_X;
	private float g_fMap_Mid_Y;
	private float g_fMap_Mid_X_Ratio;
	private float g_fMap_Mid_Y_Ratio;
	/// <summary>
	/// CPU speed state for Monitor_CPU_Car_Speed: -1 or 1. It flips only when the player's rank
	/// crosses the thresholds, which avoids re-sending the same factor every check.
	/// </summary>
	private int g_n_CPU_CAR_Speed = -1;
		
	private int g_Rec_Now_nAdvClick;  
	private int g_nSel_PlatformID;  
	
	private bool g_b_Trigger_Gun;
	private bool g_b_Trigger_Missile;
	private bool g_b_Trigger_AutoDrive;
	private bool g_b_Trigger_Mine;
	
	/// <summary>
	/// Frame counter of the room host in mode 10, used to resend the countdown start while waiting.
	/// </summary>
	private int g_nMultiplayer_Start_CountDownCount;

	private	float	g_f_prev_FOV	= 0.0f;
	
//Facebook stage
	private int g_n_Facebook_Stage = 0;   //0: Normal, 1: Capture Screen   2: Publish it
	private int g_n_Facebook_logon_status = 0;  //0: normal  1: Saving  2: Save Complete.
	private int g_n_FB_wait_login_count = 0;
	
	private List<iGUILabel> g_lis_igui_lbl;
	private List<iGUIButton> g_lis_igui_btn;

	private int g_n_Show_FB_Profile_Pic = 0;	//0:hide, 1:show, 2: waiting for login
	private int g_n_Start_Screen_Capture = 0;   //0: normal: 1:dummy scene capture   2:capture done
	private	bool	g_b_Monitor_Speed_Start = false;
	/// <summary>
	/// Consecutive frames the player has been slower than 20 km/h; drives the reposition button.
	/// </summary>
	private	int	g_n_repos_time_count = 0;
    /// <summary>
    /// Makes the brake sound play once per brake press instead of every frame.
    /// </summary>
    private bool g_b_brake_sound_play = false;
	private int g_n_FB_Logon = 0;
	private string g_str_User_ID;
	private string g_str_User_Name;
	private string g_str_User_Profile;
	private	int	g_Race_nLastSetBlock_scene = 0;

	private	int	g_Rec_Now_nFBShare   = 0;
	private int g_nRec_FBShare = 0;   
	private int g_nRec_Daily_FBShare = 0;
	
	/// <summary>
	/// Allocated with seven slots in InitG; slot 0 is the player's car and slots up to
	/// g_nTotalCar-1 hold the others.
	/// </summary>
	private GameObject[] gobjs_Car;
	private string g_strPlayer_Time;
	private int g_nPlayer_Rank;
	private int g_nPlayerMoveDir;
	private bool g_bReqGotoTrackSel = false;
	private bool g_b_Hide_Add_Button = false;		//google iap
	private bool g_b_Hide_ADC_Button = false;		//google adc
	private bool g_b_Hide_FB_Button = false;		//google fb
	private float g_f_FB_ShareDone_Opacity = 0.0f;
	/// <summary>
	/// View setting before the results screen forced view 3.
	/// </summary>
	int g_nPrev_View_Type = 0;
	
	private int g_nScreenCapture_TimeCount = 0;
	
	private int g_nSpeedUpStage;
	private int g_nFB_Share_Status = 0;		//0: normal, 1: checking CONN	2:done
	/// <summary>
	/// Pulse value for the result banner; cycles between 0.2 and 2.5.
	/// </summary>
	private float g_f_Anim_Opacity = 0.0f;
	/// <summary>
	/// When true, the player's car is not under player control and the race is set to one lap.
	/// </summary>
	private bool g_b_AutoRun = false;
	private int g_nSet_Ctrl;
	private int g_nPlayerControlType;	//0: 搖桿   1:觸控

	/// <summary>
	/// Frame counter for the speed-up flash; reset when speed-up ends.
	/// </summary>
	private int g_nGlobalRunCount;
	/// <summary>
	/// 0 until CountDown starts the cars, then 1. Several input handlers and AndroidControlling
	/// ignore input while it is 0.
	/// </summary>
	private int g_nBattleStart;
	/// <summary>
	/// Seconds since the countdown began. It is only advanced while g_nBattleStart is 0 and the
	/// stage is below 9.
	/// </summary>
	private float g_fBattleStartCountDown = 0;
	/// <summary>
	/// Countdown stage: 0 waiting, 1 to 3 showing the digits, 8 race started with the start banner
	/// shown, 9 done. In mode 10, stage 20 holds the countdown until the network start arrives.
	/// </summary>
	private int g_nBattleStartCountDownStage = 0; 
	
	private int g_nTrackSel;

	/// <summary>
	/// 1 while the pause menu is open; most input handlers return at once in that state.
	/// </summary>
	int g_nPopUpMenuStage = 0;

	/// <summary>
	/// Player's car index into XML_DB.g_lis_Car, loaded from save in InitG.
	/// </summary>
	private int g_nCarSel;
	/// <summary>
	/// Steering wheel icon angle, eased toward its target each frame in Menu_Wheel_Anim.
	/// </summary>
	private float g_f_Pic_tiring_angle;
	/// <summary>
	/// Brake state shared by the brake handlers.
	/// </summary>
	private bool g_bBrake;
	private string g_strLabel4content;
	private int g_nLang;
	private int g_nLoadStep;
	private bool g_bWin;

	/// <summary>
	/// Sets up the minimap for the current scene: loads its texture, works out its centre and its
	/// pixels-per-world-unit scale, and hides markers for unused car slots. It must run after the
	/// cars are created, because it reads g_nTotalCar.
	/// </summary>
	private void Update_Image_PosMap(){
		
		int nSceneID = gDat_Battle.g_s_nSceneID;
		image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture;
		g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;
		
		// Example: a 200 by 200 pixel map at (200, 0) with PosMapSize 100 gives centre (300, 100)
		// and both ratios 2.
		Rect rt = image4.getAbsoluteRect();
		g_fMap_Mid_X = rt.x + rt.width/2.0f;
		g_fMap_Mid_Y = rt.y + rt.height/2.0f;
		g_fMap_Mid_X_Ratio = rt.width/g_fMapWidth;
		g_fMap_Mid_Y_Ratio = rt.height/g_fMapWidth;
		
		// Hides the markers from slot g_nTotalCar up to slot 5. With 4 cars, cnt takes 4 and 5 and
		// hides image19 and image20; with 6 cars nothing is hidden.
		for( int cnt = g_nTotalCar;cnt < 6;cnt ++)
		{
			switch(cnt)
			{
				case 2:
					image17.setEnabled(false);
					break;	
				case 3:
					image18.setEnabled(false);
					break;
				case 4:
					image19.setEnabled(false);
					break;
				case 5:
					image20.setEnabled(false);
					break;
				case 6:
					image21.setEnabled(false);
					break;	
				
			}
		}	
	}
	
	/// <summary>
	/// Counts frames so Update can run the heavier checks once every ten frames.
	/// </summary>
	int g_nRunCount = 0;
	int g_nTg_Dist;
	int g_nTg_Award;
	
	/// <summary>
	/// Opacity of the fade overlay container4. It is reset to 1 on retry and restart, then lowered
	/// by Opening_Show.
	/// </summary>
	private float g_f_Open_FadeOutRate = 1.0f;
	
	private string	g_str_niceTime = "none";
	
	private int g_n_facebook_wait_Count = 90;
    /// <summary>
    /// CaptureScreenshot writes this name. ResultMenu_Anim_Capture and Publish_Image_On_Facebook
    /// read it back from Application.persistentDataPath.
    /// </summary>
    public static string screenshotFilename="FWHD_Screenshot.png";
	
	/// <summary>
	/// Shows the anti-slip icon for the current flag and copies the flag into the player's car, so
	/// the HUD and car behaviour stay in step.
	/// </summary>
	private void AntiSlipOut_Update()
	{
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");			
		if(g_nAntiSlipOut==1)
		{
			image29.image = Resources.Load("game/antislipout_green") as Texture;
		}
		else
		{
			image29.image = Resources.Load("game/antislipout_grey") as Texture;
		}
		carComp.g_n_AnitSlipOut = g_nAntiSlipOut;
	}
	
	
	/// <summary>
	/// Makes Update call InitG and the language setup only once.
	/// </summary>
	private bool g_bReq_Init = true;
	void Touch_Disp_Update()
	{
	}
	
	/// <summary>
	/// Stores the instance before any Start runs, so other objects can reach it through
	/// getInstance. Keeps the screen awake, and targets 30 fps, which the frame-counted timers in
	/// this class assume.
	/// </summary>
	void Awake()
	{
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
	}
	
	/// <summary>
	/// Holds the most recently woken component; getInstance returns null before any Awake.
	/// </summary>
	private static iGUICode_Scence1 instance;
	public static iGUICode_Scence1 getInstance() {
		return instance;
	}
		
	//ImageButton
	public void image3_Click (iGUIImage caller){
		if(g_nPopUpMenuStage == 1)	return;
		
		gDat_Battle.g_nSet_View++;
		if(gDat_Battle.g_nSet_View > 2)		gDat_Battle.g_nSet_View = 0;
			
		ES2.Save<int>(gDat_Battle.g_nSet_View,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
		print("setview save 1   " + gDat_Battle.g_nSet_View);
		if(gDat_Battle.g_nSet_View == 0)
			image3.image = Resources.Load("game/eye_3") as Texture;	
		else if(gDat_Battle.g_nSet_View == 1)
			image3.image = Resources.Load("game/eye_1_T0") as Texture;	
		else if(gDat_Battle.g_nSet_View == 2)
			image3.image = Resources.Load("game/eye_1_T1") as Texture;	
	}
	
	/// <summary>
	/// Opens the pause menu. The sensitivity caption is refreshed and the mode text shown.
	/// </summary>
	public void image5_Click (iGUIImage caller){
		if(g_nPopUpMenuStage == 1)	return;
		
		button20.label.text = XML_Get_ITEM_Text("button20",g_nRec_Sensitive);
		XML_DB.SndEffect_Play(4);
			
		container3.setEnabled(true);
		// Restart is offered only outside mode 10, and only outside mode 10 does the game freeze.
		// Time.timeScale 0 makes Time.deltaTime 0, which also halts the countdown and race timers.
		button14.setEnabled(g_nGameMode != 10);
		if(g_nGameMode != 10)
		{
			Time.timeScale = 0;
		}
		// From here on, every Act_ handler returns until a pause menu button sets the stage back
		// to 0.
		g_nPopUpMenuStage = 1;
		
		label29.label.text = XML_Get_ITEM_Text("label29",g_nGameMode);
	}
	
	/// <summary>
	/// Toggles the player control type between 0 and 1, passes it to the car and saves it under the
	/// control key that InitG reads back into g_nSet_Ctrl.
	/// </summary>
	public void image37_Click(iGUIImage caller){
		if(g_nPopUpMenuStage == 1)	return;
		XML_DB.SndEffect_Play(4);

		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");			
		if(g_nPlayerControlType == 0)
		{
			g_nPlayerControlType = 1;
		}
		else
		{
			g_nPlayerControlType = 0;	
		}
		
		Touch_Disp_Update();
		carComp.g_PlayerControlType = g_nPlayerControlType;
		ES2.Save<int>(g_nPlayerControlType,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);	
	}
	
	/// <summary>
	/// Releasing left clears the direction only if it is still -1, so releasing left while right is
	/// held does not cancel right.
	/// </summary>
	void Act_Move_Left_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
		if(g_nBattleStart==0)	return;
		// Car_Moving turns -1, 1 and 0 into car control codes 0, 1 and -1 each frame, and only for
		// control type 0.
		if(g_nPlayerMoveDir == -1)	g_nPlayerMoveDir = 0;
		image7.setScale(1.0f);	
	}
	
	void Act_Move_Left_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		if(g_nBattleStart==0)	return;
		
		g_nPlayerMoveDir = -1;	
		image7.setScale(1.2f);	
	}
		
	public void button1_ClickUp (iGUIButton caller){
	}
		public void button1_ClickDown (iGUIButton caller){
	}
	
	/// <summary>
	/// Same rule as the left release. Before the race starts, CountDown zeroes g_nPlayerMoveDir
	/// every frame, so a direction set here takes effect only after the start.
	/// </summary>
	void Act_Move_Right_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
		
		if(g_nPlayerMoveDir == 1)	g_nPlayerMoveDir = 0;	
		image6.setScale(1.0f);
	}
	
	void Act_Move_Right_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		
		g_nPlayerMoveDir = 1;	
		image6.setScale(1.2f);
	}
	
	public void button2_ClickUp (iGUIButton caller){
	}
		
	public void button2_ClickDown (iGUIButton caller){
	}
		
	void Act_SpeedUp_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
	}


	/// <summary>
	/// Speed-up needs the button enabled and at least one speed item on the car. It sends control
	/// code 5 and, in mode 10, a type 5 weapon message with the car's pose.
	/// </summary>
	void Act_SpeedUp_KeyDown()
	{
		if(g_nPopUpMenuStage == 1 || !button10.enabled)	return;
		
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_nItem_Speed>0)
		{
			carComp.Car_Touch_Ctrl(5);
			SendWeapon2Other(5,carComp.transform.position,carComp.transform.rotation); 
			g_nSpeedUpStage = 1;
		}
		
			// Runs even when no item was used, so a press with zero items still locks the button
			// until the turbo allows it again.
			button10.setEnabled(false);
			button10.label.text = string.Empty;
	}
	
	public void button10_ClickUp (iGUIButton caller){
	}
		
	public void button10_ClickDown (iGUIButton caller){
	}

	
	void Act_Gun_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
	}

	/// <summary>
	/// Fires the gun with control code 2 when the car has ammo. It shows the car's remaining count
	/// and, in mode 10, sends a type 2 weapon message.
	/// </summary>
	void Act_Gun_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_nItem_Gun>0)
		{
			carComp.Car_Touch_Ctrl(2);
			label54.label.text = carComp.g_nItem_Gun.ToString();
			SendWeapon2Other(2,carComp.transform.position,carComp.transform.rotation); 
		}
		
		// Copies the car's count back into the saved record after every press, so the button
		// caption matches the car even when nothing fired.
		g_nRec_Item_Gun = carComp.g_nItem_Gun;
		button11.label.text = g_nRec_Item_Gun.ToString();
	}
	
	public void button11_ClickUp (iGUIButton caller){
		Act_Gun_KeyUp();
	}
		
	public void button11_ClickDown (iGUIButton caller){
		
		Act_Gun_KeyDown();
	}
	
	
	/// <summary>
	/// Accelerator press sends control code 8. Unlike the release handler, it has no race-start
	/// check.
	/// </summary>
	void Act_Speed_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		CarAI_CKIT carComp;
		button9.setScale(1.2f);
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		carComp.Car_Touch_Ctrl(8);
	}
	
	void Act_Speed_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
		if(g_nBattleStart==0)	return;
		
		CarAI_CKIT carComp;
		button9.setScale(1.0f);
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		carComp.Car_Touch_Ctrl(9);
	}
		
	/// <summary>
	/// Brake press sends control code 6. The sound plays once per press, pitched by speed relative
	/// to the car's maximum.
	/// </summary>
	void Act_Brake_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		if(g_nBattleStart==0)	return;
		
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(!g_b_brake_sound_play)
		{
			g_b_brake_sound_play = true;
			// velocity times 3.6 turns m/s into km/h. Example: 20 m/s is 72 km/h, and with a 144
			// km/h maximum the rate is 0.5.
			float rate = carComp.rigidbody.velocity.magnitude * 3.6f / carComp.g_f_MaxSpeed;
			XML_DB.SndEffect_Play(5,rate);
		}

        g_bBrake = true;
		button8.setScale(1.2f);
		carComp.Car_Touch_Ctrl(6);
	}
	
	/// <summary>
	/// Brake release clears the sound latch and sends control code 7. AndroidControlling calls it
	/// every frame in which the brake is not touched.
	/// </summary>
	void Act_Brake_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
		if(g_nBattleStart==0)	return;
		
		CarAI_CKIT carComp;
		g_b_brake_sound_play = false;
		g_bBrake = false;
		button8.setScale(1.0f);
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		carComp.Car_Touch_Ctrl(7);	
	}

	public void button8_ClickUp (iGUIButton caller){
	}
		
	public void button8_ClickDown (iGUIButton caller){
	}

	/// <summary>
	/// Toggles the brake on each call: on sends code 6 with the brake sound, off sends code 7. The
	/// button scale depends on control type, 1.2 and 1.0 for type 0, 1.8 and 1.5 otherwise.
	/// </summary>
	void Act_Brake_Left()
	{
		CarAI_CKIT carComp;
		if(!g_bBrake){
            g_bBrake = true;
		}
		else{
            g_bBrake = false;
		}
		
		if(g_bBrake)
		{
			if(g_nPlayerControlType==0)
			{
				button8.setScale(1.2f);
				button9.setScale(1.2f);
			}
			else
			{
				button8.setScale(1.8f);
				button9.setScale(1.8f);
			}
			
			XML_DB.SndEffect_Play(5);
			carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
			carComp.Car_Touch_Ctrl(6);
		}
		else{
			if(g_nPlayerControlType==0)
			{
				button8.setScale(1.0f);
				button9.setScale(1.0f);
			}
			else
			{
				button8.setScale(1.5f);
				button9.setScale(1.5f);
			}
			
			carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
			carComp.Car_Touch_Ctrl(7);
		}
	}

	public void button9_ClickUp (iGUIButton caller){
	}
		
	public void button9_ClickDown (iGUIButton caller){
	}
	
	void Act_Missile_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
	}
	
	/// <summary>
	/// Missile press: sends control code 3 when the car has missiles and a type 3 weapon message in
	/// mode 10, then syncs the record and caption from the car.
	/// </summary>
	void Act_Missile_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		
		if(carComp.g_nItem_Missile>0)
		{
			carComp.Car_Touch_Ctrl(3);
			
			label55.label.text = carComp.g_nItem_Missile.ToString();
			SendWeapon2Other(3,carComp.transform.position,carComp.transform.rotation); 
		}
		
		g_nRec_Item_Missile = carComp.g_nItem_Missile;
		button12.label.text = g_nRec_Item_Missile.ToString();
	}
	
	public void button12_ClickUp (iGUIButton caller){
		Act_Missile_KeyUp();
	}
		
	public void button12_ClickDown (iGUIButton caller){
		
		Act_Missile_KeyDown();
	}
	
	void Act_Mine_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
	}
	
	/// <summary>
	/// Mine press: sends control code 4 when the car has mines and a type 4 weapon message in mode
	/// 10, then syncs the record and caption from the car.
	/// </summary>
	void Act_Mine_KeyDown()
	{	
		if(g_nPopUpMenuStage == 1)	return;
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		
		if(carComp.g_nItem_Mine>0)
		{
			carComp.Car_Touch_Ctrl(4);
			
			label56.label.text = carComp.g_nItem_Mine.ToString();
			SendWeapon2Other(4,carComp.transform.position,carComp.transform.rotation); 			
		}
		
		g_nRec_Item_Mine = carComp.g_nItem_Mine;
		button13.label.text = g_nRec_Item_Mine.ToString();
	}
	
	void Act_AutoDrive_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)	return;
	}
	
	/// <summary>
	/// Auto drive spends one speed item and adds 15 seconds to the car's auto-driving time.
	/// Menu_Wheel_Anim shows that time while anti-slip is on.
	/// </summary>
	void Act_AutoDrive_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)	return;
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_nItem_Speed>0)
		{
			carComp.g_float_Auto_Driving_RemainTime += 15;
			carComp.g_nItem_Speed--;
			label57.label.text = carComp.g_nItem_Speed.ToString();
		}
	}
	
	public void button13_ClickUp (iGUIButton caller){
		Act_Mine_KeyUp();
	}
		
	public void button13_ClickDown (iGUIButton caller){
		
		Act_Mine_KeyDown();
	}
	
	/// <summary>
	/// Rebuilds the race in place for a retry. It saves the accumulated score, resets the share and
	/// profile-picture state, the camera and the view, destroys and respawns the cars, switches
	/// back to the HUD and rewinds the countdown. Respawning goes through Create_Cars, which only
	/// handles modes 1 to 3.
	/// </summary>
	void reStartGame()
	{
        // Both the old and current score keys get the running total, so InitG reloads it as the
        // starting total.
        int nValue = (int)g_nRec_Acc_Score_New;
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				
		g_n_Show_FB_Profile_Pic = 0;
		image34.setEnabled(false);	
		button18.label.text = XML_Get_ITEM_Text("button18",0);

		camfollow.CamFOV = 50;
		camfollow.distance = 9;
		
		gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
		print("setview load 1   " + gDat_Battle.g_nSet_View);

		image13.setEnabled(false);	
		image14.setEnabled(false);	
		
		// Traps stay off until CountDown turns them on at the start.
		CreateTraps.g_b_Allow = false;
		
		// Destroy every car before Create_Cars overwrites gobjs_Car, or the old cars would be left
		// in the scene.
		for(int i=0;i<g_nTotalCar;i++)
		{
			Destroy(gobjs_Car[i]);
		}
		
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text("button16",0);
		
		Create_Cars();
		container1.setEnabled(true);
		container2.setEnabled(false);

		// Rewinding the timer, start flag and stage lets CountDown run the full 3, 2, 1 sequence
		// again.
		g_fBattleStartCountDown = 0;
		g_nBattleStart = 0;
		g_nBattleStartCountDownStage = 0; 
	}

	/// <summary>
	/// Builds the room race from work_ggs members whose status is "Fight". The local player is
	/// moved to slot 0 and each car gets that member's part levels and start marker. Precondition:
	/// every such member's nCarPos has a matching "Pos" tagged object.
	/// </summary>
	void Create_Cars_Mode10()
	{
		if(g_nGameMode != 10)	return;
		
		GameObject  pos;
		int		i;
		
		int nSceneID = gDat_Battle.g_s_nSceneID;
			int nSeletCarID = 0;
			
			g_nTotalCar = 0;
			
			List<int>	lis_RoomMemberID = new List<int>();
			g_nTotalCar = 0;
			for(int cnt=0;cnt<work_ggs.g_lis_RoomMemeber.Count;cnt++)
			{
				if(work_ggs.g_lis_RoomMemeber[cnt].bUse)
				{
					if(work_ggs.g_lis_RoomMemeber[cnt].strStatus=="Fight")
					{
						lis_RoomMemberID.Add(cnt);
						// When the local participant is found after others, its index is swapped
						// into slot 0. Example: members 0 and 1 fight and 1 is local; the list
						// becomes [0, 1], then the swap gives [1, 0].
						if(work_ggs.g_lis_RoomMemeber[cnt].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId())
						{
							if(g_nTotalCar > 0)
							{
								int nValue = lis_RoomMemberID[0];
								lis_RoomMemberID[0] = lis_RoomMemberID[g_nTotalCar];
								lis_RoomMemberID[g_nTotalCar] = nValue;
							}
						}
						// Every fighter's picture is loaded, but only other players' pictures are
						// shown; Multiplayer_Other_Pic_Pos_update later moves them over the cars.
						g_lis_GGSGUIItems[cnt].img_Pic.image =work_ggs.g_lis_RoomMemeber[cnt].TexProfilePic;
						if(work_ggs.g_lis_RoomMemeber[cnt].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
						{
							g_lis_GGSGUIItems[cnt].img_Pic.setEnabled(true);
						}
						g_nTotalCar ++;
					}
				}
			}
		
			if(nSceneID >=0 && nSceneID<XML_DB.g_lis_Scene.Count)
			{
				for(i=0;i<g_nTotalCar;i++)
				{
					int nRoomMemberID ;
					nRoomMemberID=lis_RoomMemberID[i];
					
					// The start marker comes from the member's assigned car position, not from the
					// loop index as in Create_Cars.
					int nMembersPos = work_ggs.g_lis_RoomMemeber[nRoomMemberID].nCarPos;
					pos = GameObject.FindWithTag("Pos"+nMembersPos.ToString());
					
					Vector3 vecPos = pos.transform.position;
					Vector3 vecRot = new Vector3(0.0f,pos.transform.eulerAngles.y,0.0f);		
					
					Vector3 vecRot2 = new Vector3(0.0f,0.0f,0.0f);
					Quaternion quaRot = Quaternion.Euler(vecRot2);
					GameObject go = null;
					
					int nSceneID2 = gDat_Battle.g_s_nSceneID;
					
						// Spawning one unit above the marker keeps the car from starting inside
						// the ground.
						vecPos.y += 1;
					
							nSeletCarID = work_ggs.g_lis_RoomMemeber[nRoomMemberID].nSelCar;
							go = (GameObject)Resources.Load("PreFab/" + XML_DB.g_lis_Car[nSeletCarID].PreFabName, typeof(GameObject));
							gobjs_Car[i] = (GameObject)MonoBehaviour.Instantiate(go, vecPos, quaRot);
							
							CarAI_CKIT	carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
							work_ggs.g_lis_RoomMemeber[nRoomMemberID].CAR__AI = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
							carComp.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[nRoomMemberID].ParticipantId;
							carComp.g_n_GGS_id = nRoomMemberID;
							
							carComp.g_n_Car_Sel = nSeletCarID;
							carComp.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nColor;
							carComp.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nEngine;
							carComp.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nTurbo;
							carComp.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nGears;
							carComp.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nWheels;
							carComp.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nBrake;
							carComp.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[nRoomMemberID].Car_nSusp;
							carComp.g_n_AnitSlipOut = 1;

							// Car 0 is driven by the player. The other cars have gravity and drag
							// off and rotation frozen.
							if(i==0)
							{
								carComp.g_bPlayerControl = true;
							}
							else
							{
								carComp.g_bPlayerControl = false;
								carComp.rigidbody.useGravity = false;
								carComp.rigidbody.angularDrag = 0.0f;
            					carComp.rigidbody.drag = 0.0f;

	           					carComp.rigidbody.freezeRotation = true;
							}
							carComp.g_nGameMode = g_nGameMode;
							carComp.Update_Inside_Property();

							carComp.g_v3_Start_Pos = vecPos;
							carComp.g_v3_Start_Rot = vecRot;
							
							carComp.Set_Init_Rot(pos.transform.eulerAngles.y);							

							carComp.nLine = i+1;
							
							carComp.g_nSet_SW_Snd = g_nSet_SW_Snd;
							carComp.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
							carComp.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
							
							// Room races are one lap.
							carComp.g_nRace_TotalCircle = 1;
							carComp.nSpeed = (int)XML_DB.g_lis_Car[nSeletCarID].Speed;
							if(i==0)
							{
								carComp.g_PlayerControlType = g_nPlayerControlType;
								// Sensitivity table: index 0 to 4 gives 0.5, 0.75, 1.0, 1.25, 1.5;
								// an index outside that range leaves the car's default.
								switch(g_nRec_Sensitive)
								{
									case 0:
										carComp.g_f_Sensitive = 0.5f;
										break;
									case 1:
										carComp.g_f_Sensitive = 0.75f;
										break;
									case 2:
										carComp.g_f_Sensitive = 1.0f;
										break;
									case 3:
										carComp.g_f_Sensitive = 1.25f;
										break;
									case 4:
										carComp.g_f_Sensitive = 1.5f;
										break;
								}
							}					
							
							// The other cars get 1000 of each item.
							if(i!=0)
							{
								//cpu
								carComp.g_nItem_Gun = 1000;
								carComp.g_nItem_Speed = 1000;
								carComp.g_nItem_Missile = 1000;
								carComp.g_nItem_Mine = 1000;
							}
							
							// The player's car takes its item counts from the saved records, and
							// the camera starts following it.
							if(i==0)
							{
								label54.label.text = g_nRec_Item_Gun.ToString();
								label55.label.text = g_nRec_Item_Missile.ToString();
								label56.label.text = g_nRec_Item_Mine.ToString();
								label57.label.text = g_nRec_Item_Speed.ToString();
								
								carComp.g_nItem_Gun = g_nRec_Item_Gun;
								carComp.g_nItem_Speed = g_nRec_Item_Speed;								
								carComp.g_nItem_Missile = g_nRec_Item_Missile;
								carComp.g_nItem_Mine = g_nRec_Item_Mine;
								
								carComp.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID2].AntiSODir;								
								carComp.g_PlayerControlType = g_nPlayerControlType;
								Camera.main.GetComponent<camfollow>().target = gobjs_Car[0].transform;
							}
					}					
				}
	}

	/// <summary>
	/// Builds a single race. The car count comes from the mode and scene, car 0 is the player's
	/// saved car, and the others come from the scene's NPC_Car list with random part levels near
	/// their car index. Preconditions: "Pos0" up to "Pos" plus the count minus 1 exist, NPC_Car
	/// holds at least count minus 1 entries, and Car_LineID holds at least count entries.
	/// </summary>
	void Create_Cars()
	{
		// Only modes 1 to 3 build cars here; mode 10 uses Create_Cars_Mode10.
		if(g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)	return;
		
		GameObject  pos;
		int		i;
		
		int nSceneID = gDat_Battle.g_s_nSceneID;
			
			int nSeletCarID = 0;
			
			string[] strValue;
			
				if(g_nGameMode == 10)
				{
					g_nTotalCar = 6;
				}
			
				if(g_nGameMode == 3)
				{
					g_nTotalCar = 6;
				}
			// The scene switch below runs after this line, so in modes 1 and 2 with scenes 0 to 7
			// the scene's count replaces the auto-run value.
			if(g_b_AutoRun)
				g_nTotalCar = 2;
			
			// Cars per scene in modes 1 and 2: scenes 0 and 1 have 4, scenes 2 and 3 have 5,
			// scenes 4 to 7 have 6. Other scene IDs keep the earlier value.
			if(g_nGameMode==1||g_nGameMode==2)
			{
				switch(gDat_Battle.g_s_nSceneID)
				{
					case 0:
						g_nTotalCar = 4;
						break;	
					case 1:
						g_nTotalCar = 4;
						break;
					case 2:
						g_nTotalCar = 5;
						break;	
					case 3:
						g_nTotalCar = 5;
						break;	
					case 4:
						g_nTotalCar = 6;
						break;	
					case 5:
						g_nTotalCar = 6;
						break;	
					case 6:
						g_nTotalCar = 6;
						break;	
					case 7:
						g_nTotalCar = 6;
						break;	
				}
			}
		
			if(nSceneID >=0 && nSceneID<XML_DB.g_lis_Scene.Count)
			{
				for(i=0;i<g_nTotalCar;i++)
				{
					// Car i starts at the object tagged "Pos" plus i.
					pos = GameObject.FindWithTag("Pos"+i.ToString());
					Vector3 vecPos = pos.transform.position;
					Vector3 vecRot = new Vector3(0.0f,pos.transform.eulerAngles.y,0.0f);		
					
					Vector3 vecRot2 = new Vector3(0.0f,0.0f,0.0f);
					Quaternion quaRot = Quaternion.Euler(vecRot2);
					GameObject go = null;
					
					int nSensitive;
					string strValue1;
					
					// NPC_Car is a '_'-separated list of car indices; car i uses entry i-1, since
					// car 0 is the player.
					strValue = XML_DB.g_lis_Scene[nSceneID].NPC_Car.Split('_');
					
					int nSceneID2 = gDat_Battle.g_s_nSceneID;
					
						vecPos.y += 1;
					
					if(i==0)
					{
						nSeletCarID = g_nCarSel;
					}
					else
					{
						strValue1 = strValue[i-1];
						nSeletCarID = int.Parse(strValue1);
					}
							
							go = (GameObject)Resources.Load("PreFab/" + XML_DB.g_lis_Car[nSeletCarID].PreFabName, typeof(GameObject));
							gobjs_Car[i] = (GameObject)MonoBehaviour.Instantiate(go, vecPos, quaRot);
							
							int nLevelValue = 0;
							CarAI_CKIT	carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
							carComp.g_n_Car_Sel = nSeletCarID;
					
							// The player's part levels come from the saved car-select keys CS0 to
							// CS6.
							if(i == 0)
							{
								carComp.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
								carComp.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
								carComp.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
								carComp.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
								carComp.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
								carComp.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
								carComp.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
							}
							else
							{
								//Car Status
								carComp.g_n_CS0_Color = Mathf.FloorToInt(UnityEngine.Random.Range(0,4));
								if(carComp.g_n_CS0_Color >= 4)
								{
									carComp.g_n_CS0_Color = 3;
								}
								
								
								// Opponent part levels are drawn from the integer Random.Range,
								// which excludes its upper bound. The low bound is the car index
								// minus 1 (at least 0); the high bound is the car index plus 1,
								// capped by the car count and by the scene ID plus 1.
								nLevelValue = nSeletCarID - 1;
								if(nLevelValue<0) nLevelValue = 0;
								
								int nLevelValue1 = nSeletCarID + 1;
								if(nLevelValue1>=XML_DB.g_lis_Car.Count) nLevelValue1 = XML_DB.g_lis_Car.Count;
								if(nLevelValue1>=gDat_Battle.g_s_nSceneID + 1) nLevelValue1 = gDat_Battle.g_s_nSceneID + 1;
								
								// Example: car index 2 in scene 4 gives levels 1 or 2. Car index 1
								// in scene 0 gives bounds 0 and 1, so always 0. When the bounds
								// are equal, the lower value is returned.
								carComp.g_n_CS1_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));
								carComp.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));
								carComp.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));
								carComp.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));
                                carComp.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));
								carComp.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(nLevelValue,nLevelValue1));	
								
							}
							
							// Called once all part levels are set, in both spawn paths.
							carComp.Update_Inside_Property();
							
							carComp.g_v3_Start_Pos = vecPos;
							carComp.g_v3_Start_Rot = vecRot;
							
							// Cars spawn with no rotation and get the marker's yaw here.
							carComp.Set_Init_Rot(pos.transform.eulerAngles.y);							

							// Lane numbers start at 1.
							carComp.nLine = i+1;
							// Cleared for every car; only car 0 gets control back further down.
							carComp.g_bPlayerControl = false;
							
							carComp.g_nSet_SW_Snd = g_nSet_SW_Snd;
							carComp.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
							carComp.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
							if(g_nGameMode==10)
							{
								carComp.g_nRace_TotalCircle = 3;	
							}
							// Laps in modes 1 and 2 by scene: scenes 0 and 1 are one lap, scenes 2
							// to 4 two laps, scenes 5 to 7 three laps, and other scenes three.
							// Mode 3 is three laps, and auto run forces one lap after this.
							if(g_nGameMode==1||g_nGameMode==2)
							{
								carComp.g_nRace_TotalCircle = 3;
								switch(gDat_Battle.g_s_nSceneID)
								{
									case 0:
									carComp.g_nRace_TotalCircle = 1;
									break;	
									case 1:
									carComp.g_nRace_TotalCircle = 1;
									break;
									case 2:
									carComp.g_nRace_TotalCircle = 2;
									break;	
									case 3:
									carComp.g_nRace_TotalCircle = 2;
									break;	
									case 4:
									carComp.g_nRace_TotalCircle = 2;
									break;	
									case 5:
									carComp.g_nRace_TotalCircle = 3;
									break;	
									case 6:
									carComp.g_nRace_TotalCircle = 3;
									break;	
									case 7:
									carComp.g_nRace_TotalCircle = 3;
									break;	
								}
							}
							else if(g_nGameMode==3)
							{
								carComp.g_nRace_TotalCircle = 3;
							}
							
							if(g_b_AutoRun)
							{
								carComp.g_nRace_TotalCircle = 1;
							}
							
							if(i==0)
							{
								carComp.nSpeed = (int)XML_DB.g_lis_Car[nSeletCarID].Speed;
								
								carComp.g_PlayerControlType = g_nPlayerControlType;
								switch(g_nRec_Sensitive)
								{
									case 0:
										carComp.g_f_Sensitive = 0.5f;
										break;
									case 1:
										carComp.g_f_Sensitive = 0.75f;
										break;
									case 2:
										carComp.g_f_Sensitive = 1.0f;
										break;
									case 3:
										carComp.g_f_Sensitive = 1.25f;
										break;
									case 4:
										carComp.g_f_Sensitive = 1.5f;
										break;
								}
							}
							else
							{
								carComp.nSpeed = (int)XML_DB.g_lis_Car[nSeletCarID].Speed;
							}						
							
							// Armor and control come straight from the car table for every car.
							carComp.g_nArmor = XML_DB.g_lis_Car[nSeletCarID].Acc;
							carComp.g_nControl = XML_DB.g_lis_Car[nSeletCarID].Control;
							
							if(i!=0)
							{
								//cpu
								carComp.g_nItem_Gun = 1000;
								carComp.g_nItem_Speed = 1000;
								carComp.g_nItem_Missile = 1000;
								carComp.g_nItem_Mine = 1000;
							}
							
							carComp.g_fRaceTrackLineID = 0.0f;
							carComp.g_nGameMode = g_nGameMode;
							// Every car starts with 500 life.
							carComp.g_nLife = 500;
							// Car_LineID entry i is a track line for opponents, while entry 0 is
							// the player's auto-slip driving range, which Menu_Wheel_Anim also
							// uses.
							strValue = XML_DB.g_lis_Scene[nSceneID2].Car_LineID.Split('_');
							strValue1 = strValue[i];
							if(i>0){	//npc
								nSensitive = int.Parse(strValue1);
								carComp.g_fRaceTrackLineID = float.Parse(strValue[i]);
								carComp.Init_Set_TargetPos();
							}
							else{	//player								
								carComp.g_f_AutoSlip_DrivingRange = float.Parse(strValue[0]);												
							}
							
							if(i==0)
							{
								label54.label.text = g_nRec_Item_Gun.ToString();
								label55.label.text = g_nRec_Item_Missile.ToString();
								label56.label.text = g_nRec_Item_Mine.ToString();
								label57.label.text = g_nRec_Item_Speed.ToString();
								
								carComp.g_nItem_Gun = g_nRec_Item_Gun;
								carComp.g_nItem_Speed = g_nRec_Item_Speed;
								carComp.g_nItem_Missile = g_nRec_Item_Missile;
								carComp.g_nItem_Mine = g_nRec_Item_Mine;
								
								carComp.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID].AntiSODir;
								
								// Auto run leaves the player's car to the AI.
								if(g_b_AutoRun)
									carComp.g_bPlayerControl = false;
								else
								carComp.g_bPlayerControl = true;
								
								carComp.g_PlayerControlType = g_nPlayerControlType;
								Camera.main.GetComponent<camfollow>().target = gobjs_Car[0].transform;
							}
						
					}
					
				}
	}
	
	/// <summary>
	/// Collects the widgets that Update_Direct_Button_Change and Update_Direct_Label_Change
	/// localize. A widget missing here keeps its designer text.
	/// </summary>
	void Add_LabBtn_To_Bank()
	{
		g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		g_lis_igui_lbl.Add(label18);
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label20);
		g_lis_igui_lbl.Add(label21);
		g_lis_igui_lbl.Add(label22);
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		g_lis_igui_lbl.Add(label27);
		g_lis_igui_lbl.Add(label28);
		g_lis_igui_lbl.Add(label29);
		g_lis_igui_lbl.Add(label30);
		g_lis_igui_lbl.Add(label31);
		g_lis_igui_lbl.Add(label32);
		g_lis_igui_lbl.Add(label51);
		g_lis_igui_lbl.Add(label52);
		
		g_lis_igui_btn.Add(button1);
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);
		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);
		g_lis_igui_btn.Add(button20);
		g_lis_igui_btn.Add(button21);
	}
	
	/// <summary>
	/// Loads saved settings and records, fitting HUD icons and label scale to them. A key that does
	/// not exist leaves the field's default, such as mode 1 or "ENG". It runs once from Update,
	/// before InitPlaySet spawns the cars, which read several of these values.
	/// </summary>
	void InitG()
	{
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue))
            g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue))
            g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue))
            g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue))
            g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue))
            g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue))
            g_n_Car_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue))
            g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue))
            g_nSet_SW_Snd = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue))
            g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);
       if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue))
            g_nSet_SW_Vibra = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue))
            g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue))
            g_nTrackSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);
			
      if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue))
            g_str_Lang = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);  
	  if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue))
            g_nAntiSlipOut = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);          

	  if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue))
            g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);          
	  if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue))
            g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);          
	  if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue))
            g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);          

      if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue))
            g_nRec_Sensitive = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);       
			
	  if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue))
            g_nSel_PlatformID = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);       
			
		print("===========");	
	  print(g_str_Lang);      
	  print("game mode   " + g_nGameMode);      
      
        // The saved control setting becomes the live control type; image37_Click toggles it later.
        g_nPlayerControlType = g_nSet_Ctrl;
		if(g_nPlayerControlType == 1)
		{
			image37.image = Resources.Load("game/zhongli") as Texture;	
		}
		else
		{
			image37.image = Resources.Load("game/chuping") as Texture;	
		}

		Touch_Disp_Update();
		
		if(gDat_Battle.g_nSet_View == 0)
			image3.image = Resources.Load("game/eye_3") as Texture;	
		else if(gDat_Battle.g_nSet_View == 1)
			image3.image = Resources.Load("game/eye_1_T0") as Texture;	
		else if(gDat_Battle.g_nSet_View == 2)
			image3.image = Resources.Load("game/eye_1_T1") as Texture;	
		
		Application.targetFrameRate = 30;
		
		float fDFS_R = Screen.width / 800.0f;
		
		// Label scale grows with screen width: 800 px gives 1.0, 1280 px gives 1.5 and 480 px
		// about 0.67.
		fDFS_R = 1.0f + 0.5f*(Screen.width - 800)/480.0f;
		label1.setScale(fDFS_R);
		label2.setScale(fDFS_R);
		label3.setScale(fDFS_R);
		label4.setScale(fDFS_R);
		label5.setScale(fDFS_R);
		label6.setScale(fDFS_R);
		label7.setScale(fDFS_R);
		label8.setScale(fDFS_R);
		label26.setScale(fDFS_R);
		label9.setScale(fDFS_R);
		label10.setScale(fDFS_R);
		label11.setScale(fDFS_R);
		label12.setScale(fDFS_R);
		
			// Seven slots; the spawn paths shown fill at most six for single races and one per
			// fighting member in mode 10.
			gobjs_Car = new GameObject[7];

		button11.label.text = g_nRec_Item_Gun.ToString();
		button12.label.text = g_nRec_Item_Missile.ToString();
		button13.label.text = g_nRec_Item_Mine.ToString();
		
        // The old-score key is the source of truth at start and is copied into the current score
        // key.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue))
        {
            g_nRec_Acc_Score_New = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            int nValue = (int)g_nRec_Acc_Score_New;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

        }
		
		if(g_nAntiSlipOut==1)
		{
			image29.image = Resources.Load("game/antislipout_green") as Texture;
		}
		else
		{
			image29.image = Resources.Load("game/antislipout_grey") as Texture;
		}
		
		if(g_nGameMode == 1)
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18",0);
		}
		else if(g_nGameMode == 2)
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18",0);
		}
		else if(g_nGameMode == 3)
		{
		}
		
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text("button16",0);
		button18.label.text = XML_Get_ITEM_Text("button18",0);
		
		// Adds one to the daily round counter, but only if that key already exists.
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
		{
			int nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
			nValue += 1;
			ES2.Save<int>(nValue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
		}
		
		// Mode 10 parks the countdown at stage 20, which CountDown and Opening_Show both skip,
		// until Update receives the network start.
		if (g_nGameMode == 10)
		{
			g_nBattleStartCountDownStage = 20;
		}
	}

	/// <summary>
	/// Builds the widget banks and the six overhead-picture and six result-row slots, hiding them
	/// all. Start runs before the first Update, so g_lis_Lang exists before Language_Update fills
	/// it.
	/// </summary>
	void Start () {
		if(work_ggs.g_b_Hide_Game_FB)
		{
			button16.setEnabled(false);
			button18.setEnabled(false);
		}
		
		g_lis_Lang = new List<clsLang>();
		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		Add_LabBtn_To_Bank();
		
		root1.dynamicFontResizing = true;		
		
		image13.setEnabled(false);	image14.setEnabled(false);	
		
		//google obj
		g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
		int cnt;
		// Six slots match the six picture widgets; a room member index of 6 or more would have no
		// slot.
		for(cnt = 0;cnt<6;cnt++)
		{
			clsGGSGUIItems ggIItem = new clsGGSGUIItems();
			g_lis_GGSGUIItems.Add(ggIItem);
		}
		g_lis_GGSGUIItems[0].img_Pic = image60;
		g_lis_GGSGUIItems[1].img_Pic = image61;
		g_lis_GGSGUIItems[2].img_Pic = image62;
		g_lis_GGSGUIItems[3].img_Pic = image63;
		g_lis_GGSGUIItems[4].img_Pic = image64;
		g_lis_GGSGUIItems[5].img_Pic = image65;
		for(cnt = 0;cnt<g_lis_GGSGUIItems.Count;cnt++)
		{
			g_lis_GGSGUIItems[cnt].img_Pic.setEnabled(false);
		}	
		
		//result items
		g_lis_ResultGUIItems = new List<clsResultGUIItems>();
		// Rows start hidden and empty, and are filled only by the multiplayer result paths.
		for(cnt = 0;cnt<6;cnt++)
		{
			clsResultGUIItems resultItem = new clsResultGUIItems();
			g_lis_ResultGUIItems.Add(resultItem);
		}
		g_lis_ResultGUIItems[0].img_Pic = image67;
		g_lis_ResultGUIItems[1].img_Pic = image68;
		g_lis_ResultGUIItems[2].img_Pic = image69;
		g_lis_ResultGUIItems[3].img_Pic = image70;
		g_lis_ResultGUIItems[4].img_Pic = image71;
		g_lis_ResultGUIItems[5].img_Pic = image72;
		
		g_lis_ResultGUIItems[0].lblName = label39;
		g_lis_ResultGUIItems[1].lblName = label40;
		g_lis_ResultGUIItems[2].lblName = label41;
		g_lis_ResultGUIItems[3].lblName = label42;
		g_lis_ResultGUIItems[4].lblName = label43;
		g_lis_ResultGUIItems[5].lblName = label44;
		
		g_lis_ResultGUIItems[0].lblScore = label45;
		g_lis_ResultGUIItems[1].lblScore = label46;
		g_lis_ResultGUIItems[2].lblScore = label47;
		g_lis_ResultGUIItems[3].lblScore = label48;
		g_lis_ResultGUIItems[4].lblScore = label49;
		g_lis_ResultGUIItems[5].lblScore = label50;
		
		for(cnt = 0;cnt<g_lis_ResultGUIItems.Count;cnt++)
		{
			g_lis_ResultGUIItems[cnt].img_Pic.setEnabled(false);
			g_lis_ResultGUIItems[cnt].lblName.label.text = string.Empty;
			g_lis_ResultGUIItems[cnt].lblScore.label.text = string.Empty;
		}	
	}
	
	/// <summary>
	/// Rotates the rev needle to 58 degrees plus 0.03 per RPM. Example: 3000 RPM gives 58 + 90 =
	/// 148 degrees.
	/// </summary>
	void Meter_update()
	{
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.gcomp_JCtrl)
		{
			float fMeterValue = Mathf.Abs(carComp.gcomp_JCtrl.EngineRPM) * 0.030f;
			image41.setRotation(58 + fMeterValue);
		}	
	}
	
	/// <summary>
	/// Places each car's minimap marker by scaling world x and z with the ratios from
	/// Update_Image_PosMap. x is negated, so world +x moves a marker left and world +z moves it
	/// down the screen.
	/// </summary>
	void MapPos_update()
	{
		Rect rt;
		float	fX,fY;
		Vector2	vecMovePos;
		vecMovePos = new Vector2();
		
		rt = image15.getAbsoluteRect();
		for(int cnt=0;cnt < g_nTotalCar;cnt++)
		{
			switch(cnt)
			{
				case 0: 
					rt = image15.getAbsoluteRect();
					break;
				case 1: 
					rt = image16.getAbsoluteRect();
					break;
				case 2: 
					rt = image17.getAbsoluteRect();
					break;
				case 3: 
					rt = image18.getAbsoluteRect();
					break;
				case 4: 
					rt = image19.getAbsoluteRect();
					break;
				case 5: 
					rt = image20.getAbsoluteRect();
					break;
				case 6: 
					rt = image21.getAbsoluteRect();
					break;
			}  	
			// Example: ratio 2, car at x 10 and z 5, centre (300, 100) and a 10 px marker gives
			// position (300 - 20 - 5, 100 + 10 - 5) = (275, 105).
			fX = gobjs_Car[cnt].transform.position.x * g_fMap_Mid_X_Ratio;
			fY = gobjs_Car[cnt].transform.position.z * g_fMap_Mid_Y_Ratio;
			
			rt.x = fX;
			rt.y = fY;
			
			vecMovePos.x = -rt.x + g_fMap_Mid_X - rt.width/2.0f;
			vecMovePos.y = rt.y + g_fMap_Mid_Y - rt.height/2.0f;
			
			switch(cnt)
			{
				case 0: 
					image15.setPosition(vecMovePos);
					break;
				case 1: 
					image16.setPosition(vecMovePos);
					break;
				case 2: 
					image17.setPosition(vecMovePos);
					break;
				case 3: 
					image18.setPosition(vecMovePos);
					break;
				case 4: 
					image19.setPosition(vecMovePos);
					break;
				case 5: 
					image20.setPosition(vecMovePos);
					break;
				case 6: 
					image21.setPosition(vecMovePos);
					break;
			}  	
		}
	}
	
	void Sim_Keyboard()
	{
		if (Input.GetKeyDown (KeyCode.V)){
			Act_Mine_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.V)){
			Act_Mine_KeyUp();
		}
		if (Input.GetKeyDown (KeyCode.F)){
			Act_Gun_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.F)){
			Act_Gun_KeyUp();
		}
		
		if (Input.GetKeyDown (KeyCode.R)){
			Act_Missile_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.R)){
			Act_Missile_KeyUp();
		}
		if (Input.GetKeyDown (KeyCode.E)){
			Act_AutoDrive_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.E)){
			Act_AutoDrive_KeyUp();
		}
		if (Input.GetKeyDown (KeyCode.Q)){
			Act_SpeedUp_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.Q)){
			Act_SpeedUp_KeyUp();
		}
		
		if (Input.GetKeyDown (KeyCode.W)){
			Act_Speed_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.W)){
			Act_Speed_KeyUp();
		}
		
		if (Input.GetKeyDown (KeyCode.S)){
			Act_Brake_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.S)){
			Act_Brake_KeyUp();
		}
		
		if (Input.GetKeyDown (KeyCode.D)){
			Act_Move_Right_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.D)){
			Act_Move_Right_KeyUp();
		}
		if (Input.GetKeyDown (KeyCode.A)){
			Act_Move_Left_KeyDown();
		}
		if (Input.GetKeyUp (KeyCode.A)){
			Act_Move_Left_KeyUp();
		}
	}
	
	
	/// <summary>
	/// Adjusts opponent speed by the player's rank, with a gap between thresholds so the factor
	/// does not flip every check. Monitoring starts once the player passes half of the waypoints;
	/// the call that switches it on does nothing else. Scene 0 uses 1.0 once the player leads (rank
	/// below 2) and 0.85 once the rank is above 3. Other scenes use 1.0 below rank 3 and 0.9 above
	/// rank 4.
	/// </summary>
	void Monitor_CPU_Car_Speed(int _PlayerRank)
	{
		if(!g_b_Monitor_Speed_Start)
		{
			CarAI_CKIT target;
			target = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
			if(target.g_Race_nLastSetBlock> (gDat_Battle.lis_WayPoint.Count)*0.5f)
				g_b_Monitor_Speed_Start = true;
			return;
		}
		
		bool bDo = false;
		CarAI_CKIT carComp;
		float fValue = 1.0f;
		if(gDat_Battle.g_s_nSceneID == 0)
		{
			if(g_n_CPU_CAR_Speed == -1 )
				if(_PlayerRank<2)
				{
					g_n_CPU_CAR_Speed = 1;
					bDo = true;
					fValue = 1.0f;
				}
			if(g_n_CPU_CAR_Speed == 1 )
				if(_PlayerRank>3)
				{
					g_n_CPU_CAR_Speed = -1;
					bDo = true;
					fValue = 0.85f;
				}
		}
		else
		{
			if(g_n_CPU_CAR_Speed == -1 )
				if(_PlayerRank < 3)
				{
					g_n_CPU_CAR_Speed = 1;
					bDo = true;
					fValue = 1.0f;
				}
			if(g_n_CPU_CAR_Speed == 1 )
				if(_PlayerRank > 4)
				{
					g_n_CPU_CAR_Speed = -1;
					bDo = true;
					fValue = 0.9f;

				}			
		}
		
		// The factor is written to every opponent, slots 1 up to g_nTotalCar-1, and only when the
		// state changed.
		if(bDo)
		{
			for(int cnt = 1; cnt < g_nTotalCar;cnt ++)
			{
				carComp = (CarAI_CKIT)gobjs_Car[cnt].GetComponent("CarAI_CKIT");
				carComp.g_f_CPU_Car_Speed_T2 = fValue;
			}
		}		
	}
	
	
	
	/// <summary>
	/// Runs the screenshot and share-result state machine every frame. Capture waits two frames at
	/// full banner size before CaptureScreenshot. When a post completes, the share counters are
	/// raised and saved, the control digest is recomputed and a notice fades in.
	/// </summary>
	void Check_FB_Share()
	{
		if(work_ggs.g_b_Hide_Game_FB)
			return;
		
		// States 1 and 2 hold the banner at scale 1 for two frames, so the shot in state 3 shows
		// it unscaled.
		if(g_n_Start_Screen_Capture == 1){
			g_n_Start_Screen_Capture = 2;
			image27.setScale(1);
		}
		else if(g_n_Start_Screen_Capture == 2){
			g_n_Start_Screen_Capture = 3;
			image27.setScale(1);
		}
		else if(g_n_Start_Screen_Capture == 3){
			Application.CaptureScreenshot(screenshotFilename); 
			g_n_Start_Screen_Capture = 0;
		}

		// A failed post is promoted to the posted flag, so failure and success both take the
		// completion branch below.
		if(g_nFB_Share_Status==1 && FacebookSNSListener.g_n_imagepostfail==1)
			FacebookSNSListener.g_n_imagepost = 1;
			
		if(g_nFB_Share_Status==1 && FacebookSNSListener.g_n_imagepost==1)
		{
			g_nFB_Share_Status = 2;
			FacebookSNSListener.g_n_imagepost = 2;			
			
			// Counters missing from save start at 0 before being raised by one.
			int nRec_Daily_FBShare_Cnt = 0;
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue))
			{
				nRec_Daily_FBShare_Cnt = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			}
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue))
				g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue))
				g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue))
				g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			
			// Same digest rule as Get_Award: the three stored values are summed as integers, then
			// the entry at index 210 is appended, and the hash is saved under the entry at index
			// 102. nValue2 is raised first, so the digest matches the value just saved.
			int nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
			int nValue2 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			int nValue3 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

			g_nRec_FBShare+= 1;
			g_Rec_Now_nFBShare+= 1;
			g_nRec_Daily_FBShare+= 1;
			nRec_Daily_FBShare_Cnt+= 1;
			nValue2+= 1;
			
			ES2.Save<int>(nValue2,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			
			string strCombineMoney = (string)XML_DB.g_lis_BaseValue_S[210].sValue;
			string strCheck_md5Str = Md5Sum(nValue + nValue2 + nValue3 + strCombineMoney).ToLower();
			ES2.Save<string> (strCheck_md5Str,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
			
			ES2.Save<int>(g_nRec_FBShare,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			ES2.Save<int>(g_nRec_Daily_FBShare,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			ES2.Save<int>(nRec_Daily_FBShare_Cnt,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);			

			g_f_FB_ShareDone_Opacity = 0.0f;
			label23.setOpacity(0.0f);
			label23.setEnabled(true);
		}
		else if(g_nFB_Share_Status==2)
		{
			// The notice fades in by 0.02 per frame, stays full after 50 frames and hides after
			// 100 frames, when the share button becomes clickable again.
			g_f_FB_ShareDone_Opacity += 0.02f;
			if(g_f_FB_ShareDone_Opacity < 1.0f)
			{
				label23.setOpacity(g_f_FB_ShareDone_Opacity);
			}
			else
			{
				label23.setOpacity(1.0f);
			}
			if(g_f_FB_ShareDone_Opacity > 2.0f)
			{
				g_nFB_Share_Status = 3;
				label23.setOpacity(0.0f);
				label23.setEnabled(false);
				button16.passive = false;
			}
			
			button16.label.text = XML_Get_ITEM_Text("button16",0);
		}
	}

	void Editor_Input()
	{
	}
	
	/// <summary>
	/// Spawns the cars on the first call only. Both builders are called because each returns early
	/// outside its own modes, and the minimap must follow them because it reads g_nTotalCar. The
	/// mode is also published to work_ggs for SendWeapon2Other.
	/// </summary>
	void InitPlaySet()
	{
		if(g_nInitPlay)
		{
			g_nInitPlay = false;
		
			Create_Cars();
			Create_Cars_Mode10();
			Update_Image_PosMap();
			
			int nSceneID = gDat_Battle.g_s_nSceneID;
			work_ggs.g_n_GameMode = g_nGameMode;
			if(g_nPlayerControlType == 1)
            {
                Touch_Disp_Update();
            }

		}
	}
		

	/// <summary>
	/// Fades the tutorial arrows by 0.04 per frame. From 1.5 they reach zero after 38 frames and
	/// are then disabled. Control type 0 fades the two steering arrows, and type 1 fades image2.
	/// </summary>
	void Arrow_Anim()
	{
		if(g_fEduOpt>0.0f)
		{
            g_fEduOpt -= 0.04f;
            if (g_nPlayerControlType == 0)
            {
                image8.setOpacity(g_fEduOpt);
                image9.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0)
                {
                    image8.setEnabled(false);
                    image9.setEnabled(false);
                }
            }
            else
            {
                image2.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0)
                {
                    image2.setEnabled(false);
                }
            }
		}
		
	}
	
	void AndroidSpecKey()
	{
	}
	
	/// <summary>
	/// While the results screen is up, pulses the banner and runs the share capture timeline. At 15
	/// frames after the share press it shows the capturing notice; after 60 frames it loads the
	/// saved shot into the preview and arms the second press of button16.
	/// </summary>
	void ResultMenu_Anim_Capture()
	{
		if(container2.enabled)
		{
			g_f_Anim_Opacity += 0.05f;
			// The pulse climbs by 0.05 per frame from 0.2 to 2.5; the banner scale follows it only
			// up to 1.
			if(g_f_Anim_Opacity > 2.5f)	g_f_Anim_Opacity = 0.2f;
			if(g_n_Start_Screen_Capture == 0)
			{
				if(g_f_Anim_Opacity < 1.0f)
					image27.setScale(g_f_Anim_Opacity);
				else
					image27.setScale(1.0f);
			}
			else{
				image27.setScale(1.0f);
			}
			
			if(g_n_Facebook_Stage == 1){
				image27.setScale(1);
			}
						
			g_nScreenCapture_TimeCount += 1;

			if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15){
				label23.label.text = XML_Get_ITEM_Text("label23",1);
				label23.setOpacity(1);
				label23.setEnabled(true);
			}
			else if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60){
				label23.setOpacity(0);
				label23.setEnabled(false);
				
				g_n_Facebook_Stage = 2;
				button16.passive = false;
				string filePath = Application.persistentDataPath + "/" + screenshotFilename;
           		byte[] bytes = File.ReadAllBytes(filePath);
				print(bytes);

                image33.setEnabled(true);
                // LoadImage replaces the 4 by 4 placeholder with the PNG's own size.
                Texture2D tex = new Texture2D(4, 4);
                tex.LoadImage(bytes);
                image33.image = tex;
                g_n_Facebook_logon_status = 1;
                button16.label.text = XML_Get_ITEM_Text("button16",5);
            }
	
		}
	}
	
	/// <summary>
	/// Time-driven start sequence. At 2 s it shows 3, then 2 between 3 and 4 s and 1 between 4 and
	/// 5 s, each with its sound. Between 5 and 6 s it starts every car, allows traps, shows the
	/// start banner and starts the music. After 8 s it hides the banner. Each stage fires once
	/// because it checks the stage it expects.
	/// </summary>
	void CountDown()
	{
		
		if(g_nBattleStart == 0 && g_nBattleStartCountDownStage< 9) //yet battle start
		{
			g_nPlayerMoveDir = 0;
			g_fBattleStartCountDown += Time.deltaTime;
				if(g_fBattleStartCountDown>=2.0f && g_nBattleStartCountDownStage == 0)
				{
					image11.setEnabled(true);
					image11.setOpacity(1.0f);
					image11.image = Resources.Load("game/CoutDown_3") as Texture;
					image11.fadeTo(0.0f,1.0f);
					g_nBattleStartCountDownStage = 1;
					XML_DB.SndEffect_Play(0);	
				}
			if(g_fBattleStartCountDown > 3.0f && g_fBattleStartCountDown < 4.0f){
				if(g_nBattleStartCountDownStage == 1){
					image11.setOpacity(1.0f);
					image11.image = Resources.Load("game/CoutDown_2") as Texture;
					image11.fadeTo(0.0f,1.0f);
					g_nBattleStartCountDownStage = 2;
					XML_DB.SndEffect_Play(1);
				}
				image11.image = Resources.Load("game/CoutDown_2") as Texture;
			
			}
			else if(g_fBattleStartCountDown > 4.0f && g_fBattleStartCountDown < 5.0f){
				if(g_nBattleStartCountDownStage == 2){
					image11.setOpacity(1.0f);
					image11.image = Resources.Load("game/CoutDown_1") as Texture;
					image11.fadeTo(0.0f,1.0f);
					g_nBattleStartCountDownStage = 3;
					XML_DB.SndEffect_Play(2);
				}						
			}
			else if(g_fBattleStartCountDown > 5.0f && g_fBattleStartCountDown < 6.0f){
				// Every car gets RunStart(1) in the same frame, so all cars leave together.
				if(g_nBattleStartCountDownStage == 3)
				{
					g_nBattleStartCountDownStage = 8;
					for(int cnt=0;cnt<g_nTotalCar;cnt++)
					{
						CarAI_CKIT carComp;
						carComp = (CarAI_CKIT)gobjs_Car[cnt].GetComponent("CarAI_CKIT");			
						carComp.RunStart(1);
						g_nBattleStart = 1;
					}
					
					// Traps stay off for the whole countdown and come on with the start.
					CreateTraps.g_b_Allow = true;
					image11.setEnabled(false);
					image12.setEnabled(true);
					image12.setOpacity(1.0f);
					image12.setScale(1.0f);
					image12.fadeTo(0.0f,1.0f);
					image12.scaleTo(3.0f,1.0f);
					XML_DB.SndEffect_Play(3);
					
					//bg
					if(g_nSet_SW_Music == 1)
					{
						// Music plays only when the music switch loaded in InitG is on.
						bgmMusic.Play();
						bgmMusic.loop = true;
					}
				}
			}
			else if(g_fBattleStartCountDown > 8.0f){
				if(g_nBattleStartCountDownStage == 8)
				{
					g_nBattleStartCountDownStage = 9;
					image12.setEnabled(false);
				}
			}
		}
	}

	/// <summary>
	/// While speed-up is active, flashes image13 on every third call. While the turbo is cooling,
	/// it shows the cooling count, and it enables button10 again once the car allows turbo. It does
	/// nothing while the pause menu is open.
	/// </summary>
	void SpeedUP_Menu_Effect()
	{
		if(container3.enabled)	return;
		
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_b_SpeedUp)
		{
		 	g_nGlobalRunCount += 1;
            
            if (g_nGlobalRunCount % 3 == 0){
		 		image13.setEnabled(true);
				image14.setEnabled(false);
            }
            else if (g_nGlobalRunCount % 6 == 3){
                image13.setEnabled(false);
                image14.setEnabled(true);
			}
			else{
				image13.setEnabled(false);
				image14.setEnabled(false);
			}
					
		}
		else{
			g_nGlobalRunCount = 0;
			image13.setEnabled(false);	
			image14.setEnabled(false);	
		}
		
		if(carComp.g_turbo_n_coolingTime_Count!=0 && carComp.g_turbo_b_allow==false)
		{
			progressBar2.setEnabled(true);
			progressBar2.value = carComp.g_turbo_n_coolingTime_Count;
		}
		if(!button10.enabled && carComp.g_turbo_b_allow)
		{
			button10.setEnabled(true);
			progressBar2.setEnabled(false);
		}
	}


	/// <summary>
	/// Shows the reposition button after the player's car has stayed below 20 km/h for more than 30
	/// frames, about a second at the 30 fps target. It hides the button as soon as speed is back.
	/// The check is skipped while the car's last block is -1.
	/// </summary>
	void Repos_icon()
	{
		float fVelocity;
		CarAI_CKIT carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_Race_nLastSetBlock == -1)
		{
			return;
		}
		
		fVelocity = Mathf.Round(carComp.rigidbody.velocity.magnitude * 3.6f); 
		if(fVelocity < 20)
		{
			g_n_repos_time_count += 1;
			if(g_n_repos_time_count > 30){
				button19.setEnabled(true);
			}
		}
		else{
			g_n_repos_time_count = 0;
			if(button19.enabled){
				button19.setEnabled(false);
			}
		}	
	}
	
	/// <summary>
	/// Turns the held direction into a steering code for control type 0 each frame and, while the
	/// HUD is shown, mirrors the car's wrong-way flag onto image35.
	/// </summary>
	void Car_Moving()
	{
		CarAI_CKIT carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(g_nPlayerControlType == 0)
		{
			if(g_nPlayerMoveDir == -1)							carComp.Car_Touch_Ctrl(0);
			if(g_nPlayerMoveDir == 1)							carComp.Car_Touch_Ctrl(1);
			if(g_nPlayerMoveDir == 0)							carComp.Car_Touch_Ctrl(-1);
		}
		
		if(container1.enabled)
		{
			if(carComp.g_b_WrongDir==true)
			{
				image35.setEnabled(true);
			}
			else
			{
				image35.setEnabled(false);
			}
		}
	}
	
	/// <summary>
	/// Refreshes the HUD every tenth frame: item counts when the car asks for it, lap, speed in
	/// km/h and lap time.
	/// </summary>
	void Racing_Menu_Info()
	{
		int minutes,seconds,fraction;
		
		CarAI_CKIT carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		
		// The car sets g_bReqUIUpdate after its item counts change; clearing it here makes the
		// copy happen once per change.
		if(carComp.g_bReqUIUpdate){
			carComp.g_bReqUIUpdate = false;
			
			g_nRec_Item_Gun = carComp.g_nItem_Gun;
			g_nRec_Item_Speed = carComp.g_nItem_Speed;
			g_nRec_Item_Missile = carComp.g_nItem_Missile;
			g_nRec_Item_Mine = carComp.g_nItem_Mine;
			label54.label.text = g_nRec_Item_Gun.ToString();
			label55.label.text = g_nRec_Item_Missile.ToString();
			label56.label.text = g_nRec_Item_Mine.ToString();
			label57.label.text = g_nRec_Item_Speed.ToString();
		}
		
		label1.label.text = carComp.g_nCircle.ToString() + "  /  " + carComp.g_nRace_TotalCircle.ToString();
		label4.label.text = Mathf.Round(carComp.rigidbody.velocity.magnitude * 3.6f).ToString();

		// Example: 83.456 s gives minutes 1, seconds 23 and hundredths 45, shown as "1:23:45".
		minutes = Mathf.FloorToInt(carComp.g_fCircleTime / 60.0f); 
		seconds = Mathf.FloorToInt(carComp.g_fCircleTime - minutes * 60);
		fraction = Mathf.FloorToInt((carComp.g_fCircleTime - minutes * 60 - seconds) * 100);		
		g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, fraction);
		label3.label.text = g_str_niceTime;
		
	}
	
	/// <summary>
	/// Live rank while the player's car runs and results are hidden: start at the car count and
	/// subtract one for each opponent the player is ahead of by total distance. Example: five cars,
	/// player at 1200 and others at 1000, 1300, 900 and 1250 gives rank 3.
	/// </summary>
	void Running_diff_mode()
	{
		g_bWin = false;
		int	i,nRank;

		CarAI_CKIT carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");

		if(carComp.g_bRun && container2.enabled == false)
		{
			nRank = g_nTotalCar;
			float fValue0 = carComp.g_Race_fAccDistance + carComp.g_Race_fRunLength;
			
			if(g_nGameMode==1||g_nGameMode==2||g_nGameMode==3 || g_nGameMode==10)
			{
				nRank = g_nTotalCar;
				for(i=1;i<g_nTotalCar;i++)
				{
					carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
					float fValue1 = carComp.g_Race_fAccDistance + carComp.g_Race_fRunLength;
					if(fValue0 > fValue1) nRank--;		
				}
				
				label2.label.text = nRank.ToString();
				
				if(g_nGameMode==1||g_nGameMode==2||g_nGameMode==3)
				{
					Monitor_CPU_Car_Speed(nRank);
				}
				
				g_nPlayer_Rank = nRank;
			}
				
			g_strPlayer_Time = g_str_niceTime;
		}
	}
	
	/// <summary>
	/// Single-race results, run once when the player's car stops and the results screen is hidden,
	/// since enabling container2 blocks later calls. The rank comes from accumulated race time:
	/// start at the car count and subtract one for each opponent with a larger time. Example: four
	/// cars, two with larger times gives rank 2; equal times do not count.
	/// </summary>
	void Result_Mode()
	{
		int i,nRank;
		CarAI_CKIT	carComp;
		
		//result
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		
			if(!carComp.g_bRun && container2.enabled == false)
			{
			if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
			{
				container1.setEnabled(false);
				container2.setEnabled(true);	
				
				// The view is forced to 3 for the results; the old setting is kept in
				// g_nPrev_View_Type.
				g_nPrev_View_Type = gDat_Battle.g_nSet_View;
				gDat_Battle.g_nSet_View = 3;						
			
				if(g_b_Hide_FB_Button)
				{
					button16.setEnabled(false);
					button18.setEnabled(false);
				}
				
				float fValue0 = carComp.g_faccRaceTime;
				
				nRank = g_nTotalCar;
				for(i=1;i<g_nTotalCar;i++)
				{
					carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
					
					float fValue1 = carComp.g_faccRaceTime;
					if(fValue1 > fValue0) nRank--;		
				}
				
				g_nPlayer_Rank = nRank;

				#region  Calc Player Ranking
				// Best rank per scene, stored under the rank key with the scene ID appended. It
				// starts at 8 when none is saved and is saved only when the new rank is lower.
				int nRank_History = 8;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID))
					nRank_History = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
				
				if(g_nPlayer_Rank < nRank_History)
				{
					ES2.Save<int>(g_nPlayer_Rank,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
					nRank_History = g_nPlayer_Rank;
				}
				#endregion
				
				label5.label.text = nRank_History.ToString();
				label6.label.text = g_nPlayer_Rank.ToString();
				label7.label.text = g_strPlayer_Time;
				carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
				// Ranks 1 to 3 win. PrizeType0 must hold at least three '_'-separated integers,
				// since the rank minus 1 indexes it.
				if(g_nPlayer_Rank < 4)
				{
					int nValue = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
					{
						nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nValue += 1;
					ES2.Save<int>(nValue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					
					string[] strValue123 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
					label8.label.text = strValue123[g_nPlayer_Rank-1];
					
					int nawardddd = 0;
					
					nawardddd = int.Parse(strValue123[g_nPlayer_Rank-1]);
                    Get_Award(nawardddd);
					
					// Modes 2 and 3 also add the prize to the running score and save it to both
					// score keys.
					if(g_nGameMode>1)
					{
                        g_nRec_Acc_Score_New += int.Parse(strValue123[g_nPlayer_Rank-1]);
                        label26.label.text = g_nRec_Acc_Score_New.ToString();
                        int nValue_RAS = (int)g_nRec_Acc_Score_New;
                        ES2.Save<int>(nValue_RAS, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
                        ES2.Save<int>(nValue_RAS, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    }				
					button5.setEnabled(false);
					label22.setEnabled(false);
					// The next-track button is offered unless this is the last scene. The unlock
					// notice label22 shows only the first time, because the per-track flag is
					// saved as 0 right after.
					if(gDat_Battle.g_s_nSceneID<XML_DB.g_lis_Scene.Count - 1)
					{
						button5.setEnabled(true);
						
						int nDefined_TrackSel = gDat_Battle.g_s_nSceneID + 1;
						
						string sKeyValue = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nDefined_TrackSel.ToString();
						int nIsFirst = 1;
						string sGetKey = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + sKeyValue;
						if(ES2.Exists(sGetKey))
						{
			        		nIsFirst = ES2.Load<int>(sGetKey);
						}
                        if (nIsFirst == 1)
						{
							label22.setEnabled(true);
							nIsFirst = 0;
							ES2.Save<int>(nIsFirst, sGetKey);
						}

					}
				}
				
				
				// The player's car counts are the authority, copied back before saving.
				carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
				g_nRec_Item_Gun = carComp.g_nItem_Gun;
				g_nRec_Item_Speed = carComp.g_nItem_Speed;
				g_nRec_Item_Missile = carComp.g_nItem_Missile;
				g_nRec_Item_Mine = carComp.g_nItem_Mine;
				
				
				int nvaluex = (int)g_nRec_Item_Gun;
				
				ES2.Save<int>(nvaluex,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				nvaluex = (int)g_nRec_Item_Speed;
				ES2.Save<int>(nvaluex,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				nvaluex = (int)g_nRec_Item_Missile;
				ES2.Save<int>(nvaluex,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				nvaluex = (int)g_nRec_Item_Mine;
				ES2.Save<int>(nvaluex,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
                
                // Mode 1 resets the saved running score and hides retry and next-track along with
                // the score widgets.
                if (g_nGameMode == 1)
                {
                    ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    button4.setEnabled(false);
					button5.setEnabled(false);
					image38.setEnabled(false);
					label25.setEnabled(false);
					label26.setEnabled(false);
					label27.setEnabled(false);
                    Color myColor8 = new Color();
                    myColor8.r = 0;
                    myColor8.g = 255;
                    myColor8.b = 255;
                    myColor8.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28",1);
                    label28.setColor(myColor8);
                }
                
				else if(g_nGameMode == 2)
				{
                    Color myColor9 = new Color();
                    myColor9.r = 0;
                    myColor9.g = 255;
                    myColor9.b = 132;
                    myColor9.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28",2);
                    label28.setColor(myColor9);
                }
				
				else if(g_nGameMode == 3)
				{
					button4.setEnabled(false);
	
                    Color myColor10 = new Color();
                    myColor10.r = 255;
                    myColor10.g = 128;
                    myColor10.b = 128;
                    myColor10.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28",3);
                    label28.setColor(myColor10);
					
					// In mode 3 a loss resets the saved running score, and a win on the last scene
					// saves the success flag as 1.
					if(g_nPlayer_Rank>=4)
					{
						ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					}
					
					
					if(gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count && g_nPlayer_Rank<4)
					{
						ES2.Save<int>(1,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
					}
				}
								
				image27.setEnabled(true);
				// Result art comes in "ENG", "BIG5" or "GB" versions; rank 4 or worse always uses
				// the failure art and hides the rank badge.
				string strLang = "ENG";
				if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
				{
					strLang = g_str_Lang;
				}
				
				switch(g_nPlayer_Rank)
				{
					case 1:
						image27.image = Resources.Load("game/over_ui_ordinary_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_1") as Texture;
						break;								
					case 2:
						image27.image = Resources.Load("game/over_ui_perfect_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_2") as Texture;
						break;
					case 3:
						image27.image = Resources.Load("game/over_ui_good_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_3") as Texture;
						break;
				}
				
				if(g_nPlayer_Rank > 3)
				{
					image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
					image28.setEnabled(false);
				}
			}
			}
	}

	/// <summary>
	/// Applies a finishing order received from the room. The '~'-separated participant list is
	/// split with the same separator that Result_Mode_Multiplayer uses when sending. The routine
	/// then fills the rows, finds the local rank, and awards and saves exactly as the sending side
	/// does. Clearing the incoming flag makes it run once per message.
	/// </summary>
	void Result_Mode_Multiplayer_Come()
	{
		if(work_ggs.g_Net_n_Result_Come==1)
		{
			work_ggs.g_n_Battle_Finish = 2;
			
			container1.setEnabled(false);
			container2.setEnabled(true);	
			container5.setEnabled(true);

			g_nPrev_View_Type = gDat_Battle.g_nSet_View;
			gDat_Battle.g_nSet_View = 3;
			
			image49.setEnabled(false);	
			label19.setEnabled(false);	
			label5.setEnabled(false);	
			
			work_ggs.g_Net_n_Result_Come = 0;
			
			string strValue = work_ggs.g_Net_str_Rank;
			string[] strParticipants = strValue.Split('~');
			int cnt;
			// Extra participants beyond the six rows are ignored.
			for(cnt = 0;cnt<strParticipants.Length && cnt<g_lis_ResultGUIItems.Count;cnt++)
			{
				g_lis_ResultGUIItems[cnt].strParticiptant = strParticipants[cnt];
			}
		
			int nMemberCount;
			
			string[] strValues = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
			for(cnt=0;cnt<g_lis_ResultGUIItems.Count;cnt++)
			{
				if(cnt < g_nTotalCar)
				{
					for(nMemberCount=0;nMemberCount<work_ggs.g_lis_RoomMemeber.Count;nMemberCount++)
					{
						if(work_ggs.g_lis_RoomMemeber[nMemberCount].bUse)
						{
							if(g_lis_ResultGUIItems[cnt].strParticiptant == work_ggs.g_lis_RoomMemeber[nMemberCount].ParticipantId)
							{
								g_lis_ResultGUIItems[cnt].img_Pic.image =work_ggs.g_lis_RoomMemeber[nMemberCount].TexProfilePic;
								g_lis_ResultGUIItems[cnt].img_Pic.setEnabled(true);
								g_lis_ResultGUIItems[cnt].lblName.label.text = work_ggs.g_lis_RoomMemeber[nMemberCount].strName;
								if(g_lis_ResultGUIItems[cnt].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
								{
									g_nPlayer_Rank = cnt + 1; 
								}
							}
						}
					}
					// Only the first three rows show a prize, taken from the scene's PrizeType0
					// list.
					if(cnt < 3)
					{
						g_lis_ResultGUIItems[cnt].lblScore.label.text = strValues[cnt];
					}
				}
			}
				
			
				// A rank of 0 means the local player was not found, so no award is given.
				if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
				{
					int nValue = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
					{
						nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nValue += 1;
					ES2.Save<int>(nValue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					
					label6.label.text = g_nPlayer_Rank.ToString();
					label8.label.text = strValues[g_nPlayer_Rank-1];
					
					int nawardddd = 0;
					// The room prize scales with the number of opponents. Example: prize 300 with
					// four cars gives 900.
					nawardddd = int.Parse(strValues[g_nPlayer_Rank-1])*(g_nTotalCar - 1);
					work_ggs.g_Result_Score_Got = nawardddd;
					
					Get_Award(nawardddd);
				
					int nTotalRaceDist,nTotalScore;
					nTotalScore = 0;
					// The award is added to both mode 10 totals, each starting from 0 when not yet
					// saved.
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
						nTotalScore = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					
					nTotalScore += nawardddd;
					ES2.Save<int>(nTotalScore,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					
					
					nTotalRaceDist = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
						nTotalRaceDist = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
					
					nTotalRaceDist += nawardddd;
					ES2.Save<int>(nTotalRaceDist,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
					button5.setEnabled(false);
					label22.setEnabled(false);
				}		
				
				
				CarAI_CKIT carComp;
				carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
				g_nRec_Item_Gun = carComp.g_nItem_Gun;
				g_nRec_Item_Speed = carComp.g_nItem_Speed;
				g_nRec_Item_Missile = carComp.g_nItem_Missile;
				g_nRec_Item_Mine = carComp.g_nItem_Mine;
		
				int nvalue = (int)g_nRec_Item_Gun;
	
				
				ES2.Save<int>(nvalue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				nvalue = (int)g_nRec_Item_Speed;
				ES2.Save<int>(nvalue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				nvalue = (int)g_nRec_Item_Missile;
				ES2.Save<int>(nvalue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				nvalue = (int)g_nRec_Item_Mine;
				ES2.Save<int>(nvalue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

				if (g_nGameMode == 10)
                {
                    ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    button4.setEnabled(false);
					button5.setEnabled(false);
					image38.setEnabled(false);
					label25.setEnabled(false);
					label26.setEnabled(false);
					label27.setEnabled(false);
                    Color myColor10 = new Color();
                    myColor10.r = 255;
                    myColor10.g = 128;
                    myColor10.b = 0;
                    myColor10.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28",10);
                    label28.setColor(myColor10);
                }
				
				image27.setEnabled(true);
				string strLang = "ENG";
				if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
				{
					strLang = g_str_Lang;
				}
				
				switch(g_nPlayer_Rank)
				{
					case 1:
						image27.image = Resources.Load("game/over_ui_ordinary_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_1") as Texture;
						break;								
					case 2:
						image27.image = Resources.Load("game/over_ui_perfect_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_2") as Texture;
						break;
					case 3:
						image27.image = Resources.Load("game/over_ui_good_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_3") as Texture;
						break;
				}
				
				if(g_nPlayer_Rank > 3)
				{
					image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
					image28.setEnabled(false);
				}
		}
	}

	
	/// <summary>
	/// Computes mode 10 results locally once work_ggs reports the battle finished; setting the flag
	/// to 2 keeps it from running again. It orders the cars by total distance, longest first. The
	/// room host then broadcasts the order, and every peer fills the rows, finds its rank and
	/// awards.
	/// </summary>
	void Result_Mode_Multiplayer()
	{
		
		if(g_nGameMode==10 && work_ggs.g_n_Battle_Finish==1)
		{
			work_ggs.g_n_Battle_Finish = 2;
		int i,nRank;
		CarAI_CKIT	carComp;
		
				work_ggs.g_n_Battle_Finish = 2;
				
				container1.setEnabled(false);
				container2.setEnabled(true);	
				container5.setEnabled(true);

				g_nPrev_View_Type = gDat_Battle.g_nSet_View;
				gDat_Battle.g_nSet_View = 3;						
			
				if(g_b_Hide_FB_Button)
				{
					button16.setEnabled(false);
					button18.setEnabled(false);
				}
				
				image49.setEnabled(false);	
				label19.setEnabled(false);	
				label5.setEnabled(false);	
				
				// Distance is accumulated distance plus the current run length, the same measure
				// as Running_diff_mode.
				for(i=0;i<g_nTotalCar;i++)
				{
					carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
					g_lis_ResultGUIItems[i].fRacLength = carComp.g_Race_fAccDistance + carComp.g_Race_fRunLength;
					g_lis_ResultGUIItems[i].strParticiptant = carComp.g_str_ParticipantId;
				}
				
				// Pairwise swap sort in descending order. Example: distances 500, 900, 700 end as
				// 900, 700, 500, with participants moved alongside.
				for(i=0;i<g_nTotalCar-1;i++)
				{
					for(int j=i+1;j<g_nTotalCar;j++)
					{
						if(g_lis_ResultGUIItems[i].fRacLength < g_lis_ResultGUIItems[j].fRacLength)
						{
							float fValue = g_lis_ResultGUIItems[i].fRacLength;	
							string strValue = g_lis_ResultGUIItems[i].strParticiptant;	
							g_lis_ResultGUIItems[i].fRacLength = g_lis_ResultGUIItems[j].fRacLength;
							g_lis_ResultGUIItems[i].strParticiptant = g_lis_ResultGUIItems[j].strParticiptant;
							g_lis_ResultGUIItems[j].fRacLength = fValue;
							g_lis_ResultGUIItems[j].strParticiptant = strValue;
						}
					}
				}
				
				// Only the side with RoomHost value 3 sends the order, as message "110" with
				// participant IDs joined by '~'.
				if(work_ggs.g_n_RoomHost == 3)
				{
					string str_Res = string.Empty;
					for(i=0;i<g_nTotalCar;i++)
					{
						str_Res += g_lis_ResultGUIItems[i].strParticiptant;
						if(i<g_nTotalCar-1)
						{
							str_Res += "~";
						}
					}
					
					string strCmdMsg = work_ggs.Convert2JSON("110",string.Empty,GoogleGPGS.Instance().GetSelfParticipantId(),str_Res);
					work_ggs.Net_Msg_Send_Reliable(strCmdMsg);
				}
				
				string[] strValues = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
				
				for(i=0;i<g_lis_ResultGUIItems.Count;i++)
				{
					if(i < g_nTotalCar)
					{
						for(int j=0;j<work_ggs.g_lis_RoomMemeber.Count;j++)
						{
							if(work_ggs.g_lis_RoomMemeber[j].bUse)
							{
								if(g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
								{
									g_lis_ResultGUIItems[i].img_Pic.image =work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
									g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
									g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
									if(g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
									{
										g_nPlayer_Rank = i + 1; 
									}
								}
							}
						}
						if(i < 3)
						{
							g_lis_ResultGUIItems[i].lblScore.label.text = strValues[i]; 
						}
					}
				}
		
				
				carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
			
				// Same award rules as Result_Mode_Multiplayer_Come: ranks 1 to 3, prize times
				// opponents, added to both mode 10 totals.
				if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
				{
					int nValue = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
					{
						nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nValue += 1;
					ES2.Save<int>(nValue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					
					label6.label.text = g_nPlayer_Rank.ToString();
					
					label8.label.text = strValues[g_nPlayer_Rank-1];
					
					int nawardddd = 0;
					nawardddd = int.Parse(strValues[g_nPlayer_Rank-1])*(g_nTotalCar - 1);
					work_ggs.g_Result_Score_Got = nawardddd;
					
					Get_Award(nawardddd);
				
					int nTotalRaceDist,nTotalScore;
					nTotalScore = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
						nTotalScore = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					
					nTotalScore += nawardddd;
					ES2.Save<int>(nTotalScore,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					
					
					nTotalRaceDist = 0;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
						nTotalRaceDist = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
					
					nTotalRaceDist += nawardddd;
					ES2.Save<int>(nTotalRaceDist,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
					button5.setEnabled(false);
					label22.setEnabled(false);
				}
				
				
				carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
				g_nRec_Item_Gun = carComp.g_nItem_Gun;
				g_nRec_Item_Speed = carComp.g_nItem_Speed;
				g_nRec_Item_Missile = carComp.g_nItem_Missile;
				g_nRec_Item_Mine = carComp.g_nItem_Mine;
				
				
				int nValuexx = (int)g_nRec_Item_Gun;
				
				ES2.Save<int>(nValuexx,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				nValuexx = (int)g_nRec_Item_Speed;
				ES2.Save<int>(nValuexx,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				nValuexx = (int)g_nRec_Item_Missile;
				ES2.Save<int>(nValuexx,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				nValuexx = (int)g_nRec_Item_Mine;
				ES2.Save<int>(nValuexx,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
                
                if (g_nGameMode == 10)
                {
                    ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    button4.setEnabled(false);
					button5.setEnabled(false);
					image38.setEnabled(false);
					label25.setEnabled(false);
					label26.setEnabled(false);
					label27.setEnabled(false);
                    Color myColor8 = new Color();
                    myColor8.r = 255;
                    myColor8.g = 128;
                    myColor8.b = 0;
                    myColor8.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28",10);
                    label28.setColor(myColor8);
                }
				
				
				image27.setEnabled(true);
				string strLang = "ENG";
				if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
				{
					strLang = g_str_Lang;
				}
				
				switch(g_nPlayer_Rank)
				{
					case 1:
						image27.image = Resources.Load("game/over_ui_ordinary_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_1") as Texture;
						break;								
					case 2:
						image27.image = Resources.Load("game/over_ui_perfect_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_2") as Texture;
						break;
					case 3:
						image27.image = Resources.Load("game/over_ui_good_" + strLang) as Texture;
						image28.image = Resources.Load("track/rank_3") as Texture;
						break;
				}
				
				if(g_nPlayer_Rank > 3)
				{
					image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
					image28.setEnabled(false);
				}
	}
	}
	
	/// <summary>
	/// Eases the steering icon toward its target by 35 percent of the gap per frame. With anti-slip
	/// on, the target is ten times the car's auto-slip range and the remaining auto-drive seconds
	/// are shown; otherwise it is thirty times the steering angle. Example: from 0 toward 20 the
	/// angle goes 7, then 11.55.
	/// </summary>
	void Menu_Wheel_Anim()
    { 
	    CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp.g_n_AnitSlipOut == 1)
		{
	        g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle,10.0f * carComp.g_f_AutoSlip_DrivingRange,0.35f);
			int nTimeRemaint = (int)carComp.g_float_Auto_Driving_RemainTime;
			label58.label.text = nTimeRemaint.ToString();
			label58.setEnabled(true);
			image22.setEnabled(true);
		}
		else
		{
	        g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle,30.0f * carComp.g_fRT_SteerAngle,0.35f);
			label58.setEnabled(false);
			image22.setEnabled(false);
		}
		image22.setRotation(g_f_Pic_tiring_angle);
	}
		

	/// <summary>
	/// Visible means within 300 units of the main camera and less than 90 degrees from its forward
	/// direction; being occluded is not checked.
	/// </summary>
	bool Check_Visible_In_Camera(Vector3 vPosObj)
	{
		Vector3 Umeas;
		float fAngle;
		Umeas = vPosObj - Camera.main.transform.position;
		fAngle = Vector3.Angle (Camera.main.transform.forward, Umeas);
		
		if(Vector3.Magnitude(Umeas) > 300)	return false;		// out of distance
		
		if (fAngle < 90)
			return true;
		
		return false;
	}

	/// <summary>
	/// In mode 10, places each other player's picture above that player's car on screen, or hides
	/// it when the car is out of view. The picture slot index is the room member index.
	/// </summary>
	void Multiplayer_Other_Pic_Pos_update()
	{
		int i,j;
		if(g_nGameMode == 10)
		{
			for(i=0;i<g_nTotalCar;i++)
			{
				CarAI_CKIT	carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
				if(carComp)
				{
					for(j=0;j<work_ggs.g_lis_RoomMemeber.Count;j++)
					{
						if(work_ggs.g_lis_RoomMemeber[j].bUse)
						if(work_ggs.g_lis_RoomMemeber[j].ParticipantId == carComp.g_str_ParticipantId)
						if(work_ggs.g_lis_RoomMemeber[j].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
						{
							Vector3 vPos = carComp.transform.position;
							
							if(Check_Visible_In_Camera(vPos))
							{
								// The lift grows with distance and is clamped: 150 units gives
								// 2.5, and anything beyond 300 units stays at 5.
								float fDistance = Vector3.Magnitude(vPos - Camera.main.transform.position);
								float fValue = 5f * fDistance / 300.0f;
								fValue = Mathf.Clamp(fValue , 1.5f , 5.0f);
							
								vPos.y+= fValue;
								Vector3 objectPos = Camera.main.WorldToScreenPoint (vPos);
							
								if(g_lis_GGSGUIItems[j].img_Pic)
								{
									Rect rt2 = g_lis_GGSGUIItems[j].img_Pic.getAbsoluteRect();
									Vector2 vPos2 = new Vector2();
									// WorldToScreenPoint counts y from the bottom, iGUI from the
									// top, so the flip puts the picture's lower edge at the point
									// and centres it horizontally.
									vPos2.x = objectPos.x - rt2.width / 2.0f;
									vPos2.y = Screen.height - objectPos.y - rt2.height;
									
									g_lis_GGSGUIItems[j].img_Pic.setPosition(vPos2);
									g_lis_GGSGUIItems[j].img_Pic.setEnabled(true);
								}	
							}
							else if(g_lis_GGSGUIItems[j].img_Pic)
							{
								g_lis_GGSGUIItems[j].img_Pic.setEnabled(false);
							}
							
						}
					}	
				} 
			}
		}
	}
	 
	/// <summary>
	/// Per-frame driver. Nothing runs until XML_DB and gDat_Battle have finished loading; then the
	/// first frame initializes, every frame runs input, animation and timers, and every tenth frame
	/// runs the HUD text, ranking, result and room-close checks.
	/// </summary>
	void Update () 
	{
		int i;
		string str_Result = string.Empty;
		if(container2.enabled)
		{
			str_Result = string.Empty;
			for(i=0;i<work_ggs.g_lis_RoomMemeber.Count;i++)
			{
				if(work_ggs.g_lis_RoomMemeber[i].bUse)
				{
					str_Result += i.ToString() + " used " + work_ggs.g_lis_RoomMemeber[i].bUse.ToString();
					str_Result += " participant id " + work_ggs.g_lis_RoomMemeber[i].ParticipantId;
					str_Result += " rank " + work_ggs.g_lis_RoomMemeber[i].nRank;
					str_Result += " name " + work_ggs.g_lis_RoomMemeber[i].strName;
					str_Result += "\n";
				}
			}
		}
		if(XML_DB.g_bLoad_Done && gDat_Battle.g_bLoad_Done)
		{
			// InitG must run before InitPlaySet later in this frame, because it allocates
			// gobjs_Car and loads the mode, car and settings.
			if(g_bReq_Init)
			{
				g_bReq_Init = false;
				InitG();
				
				if(gDat_Battle.g_nSet_View == 0)
					image3.image = Resources.Load("game/eye_3") as Texture;	
				else if(gDat_Battle.g_nSet_View == 1)
					image3.image = Resources.Load("game/eye_1_T0") as Texture;	
				else if(gDat_Battle.g_nSet_View == 2)
					image3.image = Resources.Load("game/eye_1_T1") as Texture;	
					print("set view  " + gDat_Battle.g_nSet_View);

				// The two direct-change calls must follow Language_Update, because they read
				// g_lis_Lang.
				Language_Update();
				Update_Direct_Button_Change();
				Update_Direct_Label_Change();

			}
			
			// A network start request rewinds the countdown from parked stage 20 to 0, so
			// CountDown starts it.
			if(work_ggs.g_n_CountDownStart==1)
			{
				work_ggs.g_n_CountDownStart = 0;
				g_nBattleStartCountDownStage = 0;
			}
			
			// While parked in mode 10, the room host resends the countdown start every 61 frames
			// until the race begins.
			if(g_nBattleStart==0 && g_nGameMode == 10 && g_nBattleStartCountDownStage==20 && work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart==0)
			{
				g_nMultiplayer_Start_CountDownCount++;
				if(g_nMultiplayer_Start_CountDownCount > 60)
				{
					work_ggs.Send2AllCountDown();
					g_nMultiplayer_Start_CountDownCount = 0;
				}
			}
			
			Editor_Input();
			
			
			Check_FB_Share();
       		Sim_Keyboard();
       		AndroidControlling();
       		InitPlaySet();
       		
       		Arrow_Anim();
       		
       		AndroidSpecKey();
       		ResultMenu_Anim_Capture();
       		CountDown();    		
       		MapPos_update();   
       		
       		Meter_update();

       		SpeedUP_Menu_Effect();

       		Car_Moving();
       		Repos_icon();

       		Menu_Wheel_Anim();       		
       		 
       		Opening_Show();
       		Checking_FB_UserInfo();

			Multiplayer_Other_Pic_Pos_update();
			
			// Race time advances only for cars that are running and in run stage 1; Result_Mode
			// ranks by this value.
			for(i=0;i<g_nTotalCar;i++)
			{
				CarAI_CKIT carComp;
				carComp = (CarAI_CKIT)gobjs_Car[i].GetComponent("CarAI_CKIT");
				if(carComp.g_bRun)
				if(carComp.g_nRunStage == 1)
				{
					carComp.g_faccRaceTime += Time.deltaTime;
				}
			}
			
			RandGet_Display();
			
			// Frames 1 to 9 of each group of ten return here, so everything below runs every tenth
			// frame.
			g_nRunCount += 1;
			if(g_nRunCount < 10)	return;
			g_nRunCount = 0;
			
			Racing_Menu_Info();
				
			Running_diff_mode();
       		Result_Mode();
			Result_Mode_Multiplayer();
			Result_Mode_Multiplayer_Come();
			
			//server side close connection req
			if(work_ggs.g_n_RoomCloseReq == 1)
			{
				// On a room-close request the closed panel is shown, the pause menu hidden, the
				// current room left if there is one, and room entry blocked in GoogleGPGSListener.
				g_nRunCount = 0;
				work_ggs.g_n_RoomCloseReq = 0;
				container6.setEnabled(true);	
				container3.setEnabled(false);	
					
					GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
					if(room!=null)
					{
						GoogleGPGS.Instance().LeaveRoom(room.roomId); 
					}
				
				GoogleGPGSListener.g_n_Allow2Room = 0;
			}
		}
		
	}
	
	/// <summary>
	/// Counts down the car's item-pickup counters by one per frame and pulses the matching icon to
	/// 1.5 scale, except every third count when it is 1.0. An icon rests at whatever scale it had
	/// when its counter reached 0.
	/// </summary>
	void RandGet_Display()
	{
		CarAI_CKIT	carComp0 = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		if(carComp0.g_n_RandGet_Speed > 0)
		{
			carComp0.g_n_RandGet_Speed--;
			if((carComp0.g_n_RandGet_Speed%3) == 0)
			{
				image55.setScale(1.0f);
			}
			else{
				image55.setScale(1.5f);
			}
		}	
		if(carComp0.g_n_RandGet_Gun > 0)
		{
			carComp0.g_n_RandGet_Gun--;
			if((carComp0.g_n_RandGet_Gun%3) == 0)
			{
				image56.setScale(1.0f);
			}
			else{
				image56.setScale(1.5f);
			}
		}	
		if(carComp0.g_n_RandGet_Missile > 0)
		{
			carComp0.g_n_RandGet_Missile--;
			if((carComp0.g_n_RandGet_Missile%3) == 0)
			{
				image57.setScale(1.0f);
			}
			else{
				image57.setScale(1.5f);
			}
		}	
		if(carComp0.g_n_RandGet_Mine > 0)
		{
			carComp0.g_n_RandGet_Mine--;
			if((carComp0.g_n_RandGet_Mine%3) == 0)
			{
				image58.setScale(1.0f);
			}
			else{
				image58.setScale(1.5f);
			}
		}	
	}
	
	/// <summary>
	/// Adds an award to the saved points and, if the key exists, to the stage points. It then
	/// recomputes the control digest. The digest input is points plus the two share counters summed
	/// as integers, then the base-value entry at index 210 appended as text; example: 100, 2 and 3
	/// with "X" hash "105X". The lowercase hex result is saved under the entry at index 102, and
	/// Check_FB_Share follows the same rule.
	/// </summary>
	void Get_Award(int _Amount)
	{
				        int nValue = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
						int nValue2 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
						int nValue3 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
					
						nValue+= _Amount;
						if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue))
						{
			        		int nValue4 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
							nValue4+= _Amount;
							ES2.Save<int>(nValue4,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
						}
						
						
						ES2.Save<int>(nValue,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
						
						string strCombineMoney = (string)XML_DB.g_lis_BaseValue_S[210].sValue;
						string strCheck_md5Str = Md5Sum(nValue + nValue2 + nValue3 + strCombineMoney).ToLower();
						ES2.Save<string> (strCheck_md5Str,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);

	}

    /// <summary>
    /// Tool that exports waypoints: finds objects "SB_000" to "SB_299", casts rays right and left
    /// from 0.2 units above each, and writes one WAYPOINT line with the centre, right hit and left
    /// hit to a fixed file path.
    /// </summary>
    public void button7_ClickUp(iGUIButton caller)
    {
        StreamWriter sw = null;
        sw = File.CreateText("e:\\scene000.TXT");
        sw.WriteLine("<SCENE>");

        string strLine = "aaaa";

        GameObject go;
        Vector3 vPos;
        Vector3 vRight,vLeft;
        vRight = new Vector3();
        vLeft = new Vector3();
        Ray r;
        r = new Ray();

        RaycastHit hit;
        int i;
        // Names are zero-padded to three digits, so 7 becomes "SB_007" and 42 becomes "SB_042".
        for (i = 0; i < 300; i++)
        {
            if (i < 10)
            {
                go = GameObject.Find("SB_00" + i.ToString());
            }
            else if (i >= 10 && i < 100)
            {
                go = GameObject.Find("SB_0" + i.ToString());
            }
            else
            {
                go = GameObject.Find("SB_" + i.ToString());
            }
            if (go)
            {
                vPos = go.transform.position;
                vPos.y += 0.2f;

                r.origin = vPos;
                r.direction = go.transform.right;

                // A ray that hits nothing leaves the previous waypoint's point, or zero for the
                // first one.
                if (Physics.Raycast(r, out hit, 1000))
                {
                    vRight = hit.point;
                }

                r.direction = -go.transform.right;
                if (Physics.Raycast(r, out hit, 1000))
                {
                    vLeft = hit.point;
                }

                strLine = string.Format("<WAYPOINT ID=\"" + i.ToString() + "\" x0=\"" + vPos.x.ToString() + "\" y0=\"" + vPos.y.ToString() + "\" z0=\"" + vPos.z.ToString() + "\" x1=\"" + vRight.x.ToString() + "\" y1=\"" + vRight.y.ToString() + "\" z1=\"" + vRight.z.ToString() + "\" x2=\"" + vLeft.x.ToString() + "\" y2=\"" + vLeft.y.ToString() + "\" z2=\"" + vLeft.z.ToString() + "") + "\" >" + i.ToString() + "</WAYPOINT>";

                sw.WriteLine(strLine);
            }

        }
        sw.WriteLine("</SCENE>");
        sw.Close();
    }
	
    /// <summary>
    /// Returns to the menu at build index 1. Single modes (below 5) first save items, the running
    /// score, the back-to-menu flag and the last mode. Mode 10 tells the room the game completed.
    /// </summary>
    public void button3_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

		if(g_nGameMode <5)
		{	
		   CarAI_CKIT carComp;
		   carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");

			g_nRec_Item_Gun = carComp.g_nItem_Gun;
			g_nRec_Item_Speed = carComp.g_nItem_Speed;
			g_nRec_Item_Missile = carComp.g_nItem_Missile;
			g_nRec_Item_Mine = carComp.g_nItem_Mine;
		
			g_nTestValue = 888;
			ES2.Save<int>(1,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
            int nValue = (int)g_nRec_Acc_Score_New;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			nValue = (int)g_nRec_Item_Gun;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			nValue = (int)g_nRec_Item_Speed;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			nValue = (int)g_nRec_Item_Missile;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			nValue = (int)g_nRec_Item_Mine;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

			g_bReqGotoTrackSel = true;
		}
		
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 5;
        	work_ggs.Send2All_Back2ChatRoom_CompleteGame(); 
		}
		
		Application.LoadLevel(1);
    }

    /// <summary>
    /// Retry: saves the player's current items, shows the fade overlay from full opacity and
    /// rebuilds the race in place through reStartGame.
    /// </summary>
    public void button4_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

        CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		g_nRec_Item_Gun = carComp.g_nItem_Gun;
		g_nRec_Item_Speed = carComp.g_nItem_Speed;
		g_nRec_Item_Missile = carComp.g_nItem_Missile;
		g_nRec_Item_Mine = carComp.g_nItem_Mine;
        int nValue = (int)g_nRec_Item_Gun;
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        nValue = (int)g_nRec_Item_Speed;
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        nValue = (int)g_nRec_Item_Missile;
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        nValue = (int)g_nRec_Item_Mine;
        ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
        g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
		reStartGame();
    }

    /// <summary>
    /// Next track. If the next track's flag is 0 (Result_Mode sets it on first win), items and
    /// score are saved and the level is loaded: track s+1 is build index s+3, so track t lives at
    /// index t+2. Otherwise it saves and goes to the menu at index 1, which includes a missing key,
    /// since the flag then defaults to 1.
    /// </summary>
    public void button5_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

		int nNPC_Car = gDat_Battle.g_s_nSceneID + 3;
		int nTrackId = gDat_Battle.g_s_nSceneID + 1;
		// The last scene maps to itself.
		if(nTrackId >= XML_DB.g_lis_Scene.Count)	nTrackId = XML_DB.g_lis_Scene.Count-1;
	
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		g_nRec_Item_Gun = carComp.g_nItem_Gun;
		g_nRec_Item_Speed = carComp.g_nItem_Speed;
		g_nRec_Item_Missile = carComp.g_nItem_Missile;
		g_nRec_Item_Mine = carComp.g_nItem_Mine;

		string sKeyValue = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nTrackId.ToString();
		int nIsFirst = 1;
		string sGetKey = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + sKeyValue;
		if(ES2.Exists(sGetKey))
		{
	        nIsFirst = ES2.Load<int>(sGetKey);
		}
		if(gDat_Battle.g_s_nSceneID<XML_DB.g_lis_Scene.Count && nIsFirst==0)
		{
            int nValue = (int)g_nRec_Item_Gun;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nValue = (int)g_nRec_Item_Speed;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nValue = (int)g_nRec_Item_Missile;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nValue = (int)g_nRec_Item_Mine;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            nValue = (int)g_nRec_Acc_Score_New;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            Application.LoadLevel(nNPC_Car);
		}
		else
		{
			g_nTestValue = 888;
			ES2.Save<int>(1,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            int nValue = (int)g_nRec_Acc_Score_New;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            nValue = (int)g_nRec_Item_Gun;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nValue = (int)g_nRec_Item_Speed;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nValue = (int)g_nRec_Item_Missile;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nValue = (int)g_nRec_Item_Mine;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
            nValue = (int)g_nRec_Acc_Score_New;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            g_bReqGotoTrackSel = true;
			
		Application.LoadLevel(1);
		}
    }

    /// <summary>
    /// Closes the pause menu and restores normal time so input and timers resume.
    /// </summary>
    public void button6_ClickUp(iGUIButton caller)
    {
		g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);		
		container3.setEnabled(false);		
		Time.timeScale = 1;
		
		g_nPopUpMenuStage = 0;
    }
	
	/// <summary>
	/// Restart from the pause menu; only reachable outside mode 10, because image5_Click disables
	/// this button there. Time is restored after reStartGame.
	/// </summary>
	public void button14_ClickUp(iGUIButton caller)
    {
		g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
				
		bgmMusic.Stop();
		container3.setEnabled(false);		
		g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
		reStartGame();
		Time.timeScale = 1;
    }
	
	/// <summary>
	/// Quit from the pause menu. Single modes save items and the menu flags, mode 10 tells the room
	/// the game was left unfinished, and both load build index 1.
	/// </summary>
	public void button15_ClickUp(iGUIButton caller)
    {
		g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
		container3.setEnabled(false);	
		if(g_nGameMode <5)
		{	
			Time.timeScale = 1;	
			g_nTestValue = 888;
			ES2.Save<int>(1,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			CarAI_CKIT carComp;
			carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");

			g_nRec_Item_Gun = carComp.g_nItem_Gun;
			g_nRec_Item_Speed = carComp.g_nItem_Speed;
			g_nRec_Item_Missile = carComp.g_nItem_Missile;
			g_nRec_Item_Mine = carComp.g_nItem_Mine;
            int nValue = (int)g_nRec_Item_Gun;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nValue = (int)g_nRec_Item_Speed;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nValue = (int)g_nRec_Item_Missile;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nValue = (int)g_nRec_Item_Mine;
            ES2.Save<int>(nValue, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            g_bReqGotoTrackSel = true;
		}
		
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 2;
        	work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
		}
		
		Application.LoadLevel(1);
    }
	
    /// <summary>
    /// Applies localized text and font size to the banked buttons. A language entry whose Name
    /// matches the widget name with SEQ 0 sets both text and size; one whose VAR matches sets only
    /// the size. It reads g_lis_Lang, so it must run after Language_Update.
    /// </summary>
    void Update_Direct_Button_Change()
    {
        int j, i;
		// Font sizes scale with aspect ratio relative to 16:9: 1920 by 1080 gives about 1.0, 1024
		// by 768 about 0.75.
		float fValue1 = Screen.width/(float)Screen.height;
		fValue1 = fValue1 / 1.777f;
		
		for (i = 0; i < g_lis_igui_btn.Count; i++)
        {
            if (g_lis_igui_btn[i] != null)
                for (j = 0; j < g_lis_Lang.Count; j++)
                {
                    if (g_lis_Lang[j].Name == g_lis_igui_btn[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_btn[i].label.text = g_lis_Lang[j].sTEXT;
                        g_lis_igui_btn[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fValue1);
                    }
                        if (g_lis_Lang[j].VAR == g_lis_igui_btn[i].variableName && g_lis_Lang[j].SEQ == 0)
                        {
                            g_lis_igui_btn[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fValue1);
                        }
                }

        }
    }

    /// <summary>
    /// Same lookup rules as Update_Direct_Button_Change, applied to the banked labels.
    /// </summary>
    void Update_Direct_Label_Change()
    {
        int j, i;
		float fValue1 = Screen.width/(float)Screen.height;
		fValue1 = fValue1 / 1.777f;
		
        for (i = 0; i < g_lis_igui_lbl.Count; i++)
        {
            if (g_lis_igui_lbl[i] != null)
                for (j = 0; j < g_lis_Lang.Count; j++)
                {
                    if (g_lis_Lang[j].Name == g_lis_igui_lbl[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_lbl[i].label.text = g_lis_Lang[j].sTEXT;
                        g_lis_igui_lbl[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fValue1);
                    }
                        if (g_lis_Lang[j].VAR == g_lis_igui_lbl[i].variableName && g_lis_Lang[j].SEQ == 0)
                        {
                            g_lis_igui_lbl[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fValue1);
                        }
                }

        }
    }
    //ImageButton
    public void image29_Click(iGUIImage caller)
    {
        // Anti-slip toggle: flips the flag between 0 and 1, refreshes the icon and car, and saves
        // it. Ignored while paused.
        if(g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play(4);
		if(g_nAntiSlipOut == 0)
        {
			g_nAntiSlipOut = 1;			
		}
		else
		{
			g_nAntiSlipOut = 0;
		}
		AntiSlipOut_Update();
        ES2.Save<int>(g_nAntiSlipOut,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
    }

    /// <summary>
    /// Posts the saved screenshot with a fixed message. The link in the message depends on platform
    /// ID: 2, 4 and every other ID except 5 have their own text, and ID 5 posts nothing.
    /// </summary>
    private void Publish_Image_On_Facebook()
    {
        string filePath = Application.persistentDataPath + "/" + screenshotFilename;
        byte[] bytes = File.ReadAllBytes(filePath);
        if (g_nSel_PlatformID == 2)
        {
            string strMsg;
            strMsg = "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://apps.example/armored-off-road-racing";
            FacebookSNS.Instance().PostImage(bytes, strMsg);
        }
        else if(g_nSel_PlatformID == 4)
        {
            string strMsg;
            strMsg = "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://shop.example/armored-off-road-racing";
            FacebookSNS.Instance().PostImage(bytes, strMsg);
        }
        else if(g_nSel_PlatformID != 5)
        {
					string strMsg;
					strMsg = "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://play.example/armored-off-road-racing";
					FacebookSNS.Instance().PostImage(bytes, strMsg);
        }
    }

    /// <summary>
    /// Share button. With no network it shows notice 2 and stops. The first press starts the
    /// capture timeline and makes the button passive until ResultMenu_Anim_Capture has the preview.
    /// The next press posts the image, sets share status 1 for Check_FB_Share to finish, and
    /// returns to stage 0.
    /// </summary>
    public void button16_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            label23.opacity = 1.0f;
            label23.setEnabled(true);
            label23.label.text = XML_Get_ITEM_Text("label23", 2);
            return;
        }

        label23.setEnabled(false);
        if (g_n_Facebook_Stage == 0)
        {
            g_n_Start_Screen_Capture = 1;
            g_n_Facebook_Stage = 1;
            g_nScreenCapture_TimeCount = 0;
            button16.label.text = XML_Get_ITEM_Text("button16", 1);
            button16.passive = true;
        }
        else
        {
            image33.setEnabled(false);
            button16.passive = true;
            Publish_Image_On_Facebook();
            g_nFB_Share_Status = 1;
		
            button16.label.text = XML_Get_ITEM_Text("button16", 6);
            g_n_Facebook_Stage = 0;
            if (!work_ggs.g_b_Hide_Ranking)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 0);
            }
            else
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 3);
            }
            g_n_Facebook_logon_status = 0;
        }
    }

    /// <summary>
    /// True when GetHtmlFromUri returns a non-empty string; an IOException counts as not connected.
    /// </summary>
    public bool IsConnected(string hostedURL)
    {
        try
        {
            string content = GetHtmlFromUri(hostedURL);
            if (content == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (IOException)
        {
            return false;
        }
    }
    /// <summary>
    /// Fetches the start of a response body. Any exception or a status outside 200 to 298 gives an
    /// empty string.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;

        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                    {
                        // All 80 array slots are appended even if fewer characters arrived, so a
                        // successful response gives a non-empty 80-character string.
                        char[] cs = new char[80];
                        sr.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }

    public void button17_ClickUp(iGUIButton caller)
    {
    }

    /// <summary>
    /// Returns the SHA-256 digest of the ASCII bytes of input as 64 uppercase hex digits;
    /// characters outside ASCII become '?'. Callers lowercase it before saving.
    /// </summary>
    public string Md5Sum(string input)
    {
        System.Security.Cryptography.SHA256 md5 = System.Security.Cryptography.SHA256.Create();
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }
	
	/// <summary>
	/// Profile picture toggle with states 0 hidden, 1 shown and 2 waiting for login; presses during
	/// 2 are ignored. When a login was saved earlier, the stored ID loads the picture at once.
	/// Otherwise it starts a login, and Checking_FB_UserInfo finishes or times out the wait.
	/// </summary>
	public void button18_ClickUp(iGUIButton caller)
	{
		if(g_n_Show_FB_Profile_Pic == 2)	//waiting for start
		{
            return;
		}
		
		XML_DB.SndEffect_Play(4);
        if (g_n_Show_FB_Profile_Pic == 0)
        {
            g_n_Show_FB_Profile_Pic = 1;
            
            button18.label.text = XML_Get_ITEM_Text("button18", 1);
            
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue))
            {
                g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
            }
            
            if(g_n_FB_Logon==1)
            {
                string strIDTemp = ES2.Load <string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
                
                StartCoroutine(Load_Facebook_Image(strIDTemp));
            }
            else
            {
                g_n_Show_FB_Profile_Pic = 2;
                g_n_FB_wait_login_count = 0;
                FacebookSNS.Instance().Login();
            }
        }
        else
        {
            button18.label.text = XML_Get_ITEM_Text("button18", 0);
            g_n_Show_FB_Profile_Pic = 0;
            image34.setEnabled(false);
        }
	}

    /// <summary>
    /// Kept as a field so the displayed picture keeps a reference after the coroutine ends.
    /// </summary>
    Texture2D Texx2D;
    /// <summary>
    /// Coroutine: requests the large profile picture for the given ID, waits for the download,
    /// copies it into Texx2D and shows it. The loop runs once because of the break.
    /// </summary>
    private IEnumerator Load_Facebook_Image(string _strFBID)
    {
        Texx2D = new Texture2D(4, 4);
        string url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";
        while (true)
        {
			
            WWW www = new WWW(url);
            yield return www;
            www.LoadImageIntoTexture(Texx2D);
            image34.image = Texx2D;
            image34.setEnabled(true);
            break;
        }
    }

    /// <summary>
    /// Touch control, run every frame while racing and the results are hidden. Each touch sets at
    /// most one flag, in the priority order of the else-if chain. Brake and accelerate are
    /// level-triggered every frame, and accelerate is considered only when not braking. The weapons
    /// are edge-triggered through the g_b_Trigger latches, so a held finger fires once per touch.
    /// </summary>
    private void AndroidControlling()
    {
        if (container2.enabled)
            return;

        if (gobjs_Car.Length <= 0)
            return;

        if (g_nBattleStart != 1)
            return;
        CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		
		Vector3 v3Pos;
		bool bTriggerTouch = false;
		bool bTriggerBrake = false;
		bool bTriggerSpeeding = false;
		bool bTriggerSpeedUp  = false;
		bool bTriggerReposition = false;
		bool bTriggerGun = false;
		bool bTriggerMissile = false;
		bool bTriggerAutoDrive = false;
		bool bTriggerMine = false;
		foreach ( Touch touch in Input.touches )
		{
			bTriggerTouch = true;
			v3Pos = touch.position;
			// Touch y counts from the bottom and iGUI rects from the top, so y is flipped before
			// the hit tests.
			v3Pos.y = Screen.height - v3Pos.y;
			if(button8.rect.Contains(v3Pos))
			{
				bTriggerBrake = true;
			}
			else if(button9.rect.Contains(v3Pos))
			{
				bTriggerSpeeding = true;
			}
			else if(button10.rect.Contains(v3Pos))
			{
				bTriggerSpeedUp = true;
			}
			else if(button19.rect.Contains(v3Pos))
			{
				bTriggerReposition = true;
			}
			else if(image56.rect.Contains(v3Pos))
			{
				bTriggerGun = true;
			}
			else if(image57.rect.Contains(v3Pos))
			{
				bTriggerMissile = true;
			}
			else if(image58.rect.Contains(v3Pos))
			{
				bTriggerMine = true;
			}
			else if(image55.rect.Contains(v3Pos))
			{
				bTriggerAutoDrive = true;
			}
		}
		if(bTriggerBrake)
		{
			Act_Brake_KeyDown();
		}
		else
		{
			Act_Brake_KeyUp();
		}
		if(!bTriggerBrake)
		{
			if(bTriggerSpeeding)
			{
				Act_Speed_KeyDown();
			}
			else{
				Act_Speed_KeyUp();
			}
		}
		// Speed-up and reposition also require their buttons to be enabled, matching the cooldown
		// and slow-speed rules shown on screen.
		if(bTriggerSpeedUp && button10.enabled)
		{
			Act_SpeedUp_KeyDown();
		}
		if(bTriggerReposition && button19.enabled)
		{
			carComp.Reposition_ClosePoint();
		}
		if(bTriggerGun)
		{
			if(g_b_Trigger_Gun == false)
			{
				g_b_Trigger_Gun = true;	
				Act_Gun_KeyDown();
			}
		}
		else if(g_b_Trigger_Gun == true)
		{
			g_b_Trigger_Gun = false;	
			Act_Gun_KeyUp();
		}
		if(bTriggerMissile)
		{
			if(g_b_Trigger_Missile == false)
			{
				g_b_Trigger_Missile = true;	
				Act_Missile_KeyDown();
			}
		}
		else if(g_b_Trigger_Missile == true)
		{
			g_b_Trigger_Missile = false;	
			Act_Missile_KeyUp();
		}
		if(bTriggerAutoDrive)
		{
			if(g_b_Trigger_AutoDrive == false)
			{
				g_b_Trigger_AutoDrive = true;	
				Act_AutoDrive_KeyDown();
			}
		}
		else if(g_b_Trigger_AutoDrive == true)
		{
			g_b_Trigger_AutoDrive = false;	
			Act_AutoDrive_KeyUp();
		}
		if(bTriggerMine)
		{
			if(g_b_Trigger_Mine == false)
			{
				g_b_Trigger_Mine = true;	
				Act_Mine_KeyDown();
			}
		}
		else if(g_b_Trigger_Mine == true)
		{
			g_b_Trigger_Mine = false;	
			Act_Mine_KeyUp();
		}
	}

    public void button19_ClickUp(iGUIButton caller)
    {
    }

	/// <summary>
	/// Cycles the sensitivity index 0, 1, 2, 3, 4 and back to 0, applies the matching factor to the
	/// player's car at once and saves it.
	/// </summary>
	public void button20_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		g_nRec_Sensitive++;
		if(g_nRec_Sensitive > 4)	g_nRec_Sensitive = 0;
		
		button20.label.text = XML_Get_ITEM_Text("button20",g_nRec_Sensitive);
		
		CarAI_CKIT carComp;
		carComp = (CarAI_CKIT)gobjs_Car[0].GetComponent("CarAI_CKIT");
		switch(g_nRec_Sensitive)
		{
			case 0:
				carComp.g_f_Sensitive = 0.5f;
				break;
			case 1:
				carComp.g_f_Sensitive = 0.75f;
				break;
			case 2:
				carComp.g_f_Sensitive = 1.0f;
				break;
			case 3:
				carComp.g_f_Sensitive = 1.25f;
				break;
			case 4:
				carComp.g_f_Sensitive = 1.5f;
				break;
		}
		ES2.Save<int>(g_nRec_Sensitive,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
	}
		
	/// <summary>
	/// Reloads the language table for the current g_str_Lang.
	/// </summary>
	void Language_Update()
	{
		SQL_2_LANG();
	}
	
	/// <summary>
	/// Loads the TextAsset for the current language and turns each "BTN" element's Name, Var, SEQ,
	/// DFS and TEXT attributes into a clsLang entry. It clears the list first, so a reload replaces
	/// entries instead of adding copies.
	/// </summary>
	void SQL_2_LANG()
	{
		g_lis_Lang.Clear();
		
		TextAsset textAsset = (TextAsset) Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
		string xmlString = textAsset.ToString();
		XMLInStream inStream = new XMLInStream(xmlString);
		
		inStream
        	.List("BTN",
              delegate (XMLInStream entryStream)
              {
				string strName2;
				int nValue;
				string strVar;
				string strText;
				
				float fDFS;
				
				 entryStream.Attribute("Name", out strName2).
					 Attribute("Var", out strVar).
			         Attribute("SEQ", out nValue).
			         Attribute("DFS", out fDFS).
						 Attribute("TEXT", out strText);
					clsLang newLang = new clsLang();
					newLang.Name = strName2;
					newLang.SEQ = nValue;
					newLang.VAR = strVar;
					newLang.fDFS = fDFS;
					// '~' in TEXT marks a line break.
					newLang.sTEXT = XML_TO_STRING_ADD_LineBreak(strText);
					g_lis_Lang.Add(newLang);
              }
          );	
        
	}
	
	/// <summary>
	/// Replaces each '~' with a newline: "A~B~C" becomes "A\nB\nC", and text without '~' comes back
	/// unchanged.
	/// </summary>
	string XML_TO_STRING_ADD_LineBreak(string strSource)
	{		
		string strOutput;
		
		string[] strFSplits = strSource.Split('~');
		
		strOutput = strFSplits[0];
		for(int cnt=1;cnt<strFSplits.Length;cnt++)
		{
			strOutput += "\n" + strFSplits[cnt];
		}
		
		return strOutput;
	}
	
	/// <summary>
	/// True when any entry has this VAR and SEQ.
	/// </summary>
	public static bool CHK_VAR_Exist(string strVar,int nSeq)
	{
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the text of the first entry with this VAR and SEQ, or "none".
	/// </summary>
	public static string Get_VAR_Text(string strVar,int nSeq)
	{
		string strValue = "none";
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strValue;
	}
	
	/// <summary>
	/// Returns the first matching entry's size scaled by aspect ratio as in
	/// Update_Direct_Button_Change; with no match it returns 0.5 unscaled.
	/// </summary>
	public static float Get_VAR_DFS(string strVar,int nSeq)
	{
		float fValue = 0.5f;
		float fValue1 = Screen.width/(float)Screen.height;
		fValue1 = fValue1 / 1.777f;
		
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].fDFS * fValue1;
			}
		}
		
		return fValue;
	}
	

	/// <summary>
	/// Returns the first entry's text with this Name and SEQ, or "none" when the list is empty or
	/// has no match; many captions in this class come from here.
	/// </summary>
	public static string XML_Get_ITEM_Text(string strName,int nSeq)
	{
		string strValue = "none";
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strValue;
	}
	
	/// <summary>
	/// Fades the overlay by 0.01 per frame, about 100 frames from full, then disables it. The fade
	/// is held while a mode 10 countdown is parked at stage 20.
	/// </summary>
	void Opening_Show()
	{
		if(!container4.enabled)	return;
		if(g_nBattleStartCountDownStage == 20)	return;
		
		g_f_Open_FadeOutRate -= 0.01f;
		container4.opacity = g_f_Open_FadeOutRate;
		if(g_f_Open_FadeOutRate < 0)
		{
			container4.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Tells the room about a weapon use, in mode 10 only. The payload is type, position x, y, z
	/// and rotation w, x, y, z joined by '_', sent reliably as message "140". Example: type 2 at
	/// (1, 2, 3) with identity rotation gives "2_1_2_3_1_0_0_0".
	/// </summary>
	void SendWeapon2Other(int _nType,Vector3 v3Pos,Quaternion quaRot){
		if(work_ggs.g_n_GameMode != 10)	return;
		
		
						string strValue;
						strValue = _nType.ToString();
						
						strValue += "_" + v3Pos.x.ToString();
						strValue += "_" + v3Pos.y.ToString();
						strValue += "_" + v3Pos.z.ToString();
						
						strValue += "_" + quaRot.w.ToString();
						strValue += "_" + quaRot.x.ToString();
						strValue += "_" + quaRot.y.ToString();
						strValue += "_" + quaRot.z.ToString();
						
						string strCmdMsg = work_ggs.Convert2JSON("140",string.Empty,GoogleGPGS.Instance().GetSelfParticipantId(),strValue);
						work_ggs.Net_Msg_Send_Reliable(strCmdMsg);
	}
	
	/// <summary>
	/// Polls the login listener. The first time user info arrives it saves the logon flag and user
	/// details and moves the listener flag to 2, so the save happens once. While waiting to show
	/// the picture, it loads the picture once info is there, gives up after 120 frames, and resets
	/// on a login failure.
	/// </summary>
	void Checking_FB_UserInfo()
	{
		if(FacebookSNSListener.g_n_UserInfoArrived == 1)
		{
			g_n_FB_Logon = 1;
			FacebookSNSListener.g_n_UserInfoArrived = 2;
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;
			
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
			
			ES2.Save<int>(g_n_FB_Logon, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
                    
			ES2.Save<string>(g_str_User_ID,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
			ES2.Save<string>(g_str_User_Name,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Name].sValue);
			ES2.Save<string>(g_str_User_Profile,XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Photo].sValue);
			
		}
		 
		if(g_n_Show_FB_Profile_Pic == 2)	//waiting for start
		{
			if(FacebookSNSListener.g_n_UserInfoArrived == 2)
			{
				g_n_Show_FB_Profile_Pic = 1;
				button18.label.text = XML_Get_ITEM_Text("button18",1);
				StartCoroutine(Load_Facebook_Image(g_str_User_ID));
			}
			
			g_n_FB_wait_login_count++;
			int nValue = 120 - g_n_FB_wait_login_count;
			if(g_n_FB_wait_login_count >= 120)
			{
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text("button18",0);
			}	
			
			
			if(FacebookSNSListener.g_n_loginFail==1)	//login fail
			{
				FacebookSNSListener.g_n_loginFail = 0;
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text("button18",0);
			}
		}
	}

    /// <summary>
    /// Leaves for build index 1 after the room closed, marking the stage in mode 10.
    /// g_n_RoomCloseReq is a static work_ggs field set after the load call, so its value carries
    /// over past this scene.
    /// </summary>
    public void button21_ClickUp(iGUIButton caller)
    {
        if (g_nGameMode == 10)
            work_ggs.g_n_Stage_Game = 12;
        Application.LoadLevel(1);
        work_ggs.g_n_RoomCloseReq = 1;
    }
}
