using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Every [HideInInspector] iGUI field below is a widget of the scene's iGUI layout. The numbered
/// names say nothing about a widget's role, which shows only in the methods that touch it, so check
/// every use before moving or renaming one.
/// </summary>
public class iGUICode_Scence4 : MonoBehaviour
{

	/// <summary>
	/// label58 shows the player car's remaining auto-drive time cut to whole seconds. It is visible
	/// only while anti-slip-out is on (see Menu_Wheel_Anim).
	/// </summary>
	[HideInInspector]
	public iGUILabel label58;
	/// <summary>
	/// label57, label56, label55 and label54 show the speed, mine, missile and gun item counts of
	/// car slot 0. Create_Cars, Create_Cars_Mode10, the weapon actions and Racing_Menu_Info all
	/// rewrite them.
	/// </summary>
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
	/// button21 loads level 1 and then raises work_ggs.g_n_RoomCloseReq (see button21_ClickUp).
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
	/// container6 is enabled by Update when it sees work_ggs.g_n_RoomCloseReq, at the same time as
	/// the current room is left.
	/// </summary>
	[HideInInspector]
	public iGUIContainer container6;
	/// <summary>
	/// label50 down to label45 form the score column, and label44 down to label39 the name column,
	/// of the six result rows that Start wires into g_lis_ResultGUIItems, row 0 first.
	/// </summary>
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
	/// <summary>
	/// image72 down to image67 are the picture cells of those same six result rows.
	/// </summary>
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
	/// container5 is enabled only by the two multiplayer result paths, next to container2.
	/// </summary>
	[HideInInspector]
	public iGUIContainer container5;
	/// <summary>
	/// image65 down to image60 are the six floating profile pictures of g_lis_GGSGUIItems. They are
	/// indexed by room member position, not by car slot.
	/// </summary>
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
	/// <summary>
	/// image58, image57, image56 and image55 are the mine, missile, gun and auto-drive touch areas
	/// read by AndroidControlling. RandGet_Display pulses their scale when the car reports a pickup
	/// of that item.
	/// </summary>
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
	/// <summary>
	/// image41 is the rev needle that Meter_update rotates.
	/// </summary>
	[HideInInspector]
	public iGUIImage image41;
	[HideInInspector]
	public iGUIImage image40;
	[HideInInspector]
	public iGUIImage image39;
	[HideInInspector]
	public iGUIImage image38;
	/// <summary>
	/// image37 shows the active control type. InitG picks its texture from the saved control
	/// setting, and image37_Click toggles that setting.
	/// </summary>
	[HideInInspector]
	public iGUIImage image37;
	[HideInInspector]
	public iGUIImage image36;
	/// <summary>
	/// image35 is the wrong-way warning driven by Car_Moving.
	/// </summary>
	[HideInInspector]
	public iGUIImage image35;
	/// <summary>
	/// image34 shows the downloaded profile picture, and image33 below it shows the preview of the
	/// captured screenshot.
	/// </summary>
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
	/// <summary>
	/// image29 is the anti-slip-out toggle; its green or grey texture follows g_nAntiSlipOut.
	/// </summary>
	[HideInInspector]
	public iGUIImage image27;
	/// <summary>
	/// image28 shows the rank badge and image27 the result banner. ResultMenu_Anim_Capture also
	/// pulses image27 while the result screen is up, and Check_FB_Share resets its scale before a
	/// capture.
	/// </summary>
	[HideInInspector]
	public iGUIImage image26;
	[HideInInspector]
	public iGUIImage image25;
	[HideInInspector]
	public iGUIImage image24;
	[HideInInspector]
	public iGUIImage image23;
	/// <summary>
	/// image22 is the steering wheel picture that Menu_Wheel_Anim rotates.
	/// </summary>
	[HideInInspector]
	public iGUIImage image22;
	/// <summary>
	/// image21 down to image15 are the minimap markers for car slots 6 down to 0. MapPos_update
	/// moves them, and Update_Image_PosMap hides those of unused slots 2 to 5.
	/// </summary>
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
	/// <summary>
	/// image14 and image13 are the two speed-up flash frames toggled by SpeedUP_Menu_Effect; Start
	/// and reStartGame hide both.
	/// </summary>
	[HideInInspector]
	public iGUIImage image14;
	[HideInInspector]
	public iGUIImage image13;
	/// <summary>
	/// image12 is the GO banner and image11 the 3-2-1 digit that CountDown swaps and fades.
	/// </summary>
	[HideInInspector]
	public iGUIImage image12;
	[HideInInspector]
	public iGUIImage image11;
	[HideInInspector]
	public iGUIImage image10;
	/// <summary>
	/// image9 and image8 are the tutorial arrows for control type 0, and image2 is the arrow for
	/// any other type; Arrow_Anim fades them out once per scene.
	/// </summary>
	[HideInInspector]
	public iGUIImage image9;
	[HideInInspector]
	public iGUIImage image8;
	/// <summary>
	/// image7 and image6 are the left and right steering icons, scaled to 1.2 while their direction
	/// is held.
	/// </summary>
	[HideInInspector]
	public iGUIImage image7;
	[HideInInspector]
	public iGUIImage image6;
	[HideInInspector]
	public iGUIImage image5;
	/// <summary>
	/// image4 holds the minimap picture; its on-screen rectangle defines the map centre and scale.
	/// image3 is the camera view button.
	/// </summary>
	[HideInInspector]
	public iGUIImage image4;
	[HideInInspector]
	public iGUIImage image3;
	[HideInInspector]
	public iGUIImage image2;
	[HideInInspector]
	public iGUIImage image1;
	/// <summary>
	/// label29 titles the pause menu with the text row for the current game mode.
	/// </summary>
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
	/// button20 cycles steering sensitivity. button19 is the reposition button that Repos_icon
	/// shows when the car is stuck.
	/// </summary>
	[HideInInspector]
	public iGUIButton button20;
	[HideInInspector]
	public iGUIButton button19;
	/// <summary>
	/// button18 toggles the profile picture, and button16 runs the two-step screenshot share; both
	/// are hidden when work_ggs.g_b_Hide_Game_FB is set.
	/// </summary>
	[HideInInspector]
	public iGUIButton button18;
	[HideInInspector]
	public iGUIButton button17;
	[HideInInspector]
	public iGUIButton button16;
	/// <summary>
	/// button15 quits and button14 restarts from the pause menu, whose other action, button6,
	/// resumes the race.
	/// </summary>
	[HideInInspector]
	public iGUIButton button15;
	[HideInInspector]
	public iGUIButton button14;
	/// <summary>
	/// button13, button12 and button11 show the mine, missile and gun counts and fire those items
	/// when pressed.
	/// </summary>
	[HideInInspector]
	public iGUIButton button13;
	[HideInInspector]
	public iGUIButton button12;
	[HideInInspector]
	public iGUIButton button11;
	/// <summary>
	/// button10 is nitro, button9 the accelerator and button8 the brake. AndroidControlling
	/// hit-tests touches against their rects, and button10 stays hidden after use until the car
	/// allows turbo again.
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
	/// <summary>
	/// button5 continues to the next track, button4 retries and button3 returns to the menu from
	/// the result screen.
	/// </summary>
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
	/// container4 is the fade-in overlay handled by Opening_Show, container3 the pause menu,
	/// container2 the result screen and container1 the race HUD. Several methods use
	/// container2.enabled as a once-only guard for the result screen.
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
	/// progressBar2 shows the turbo cooling count while nitro is unavailable.
	/// </summary>
	[HideInInspector]
	public iGUIProgressBar progressBar2;
	[HideInInspector]
	public iGUIProgressBar progressBar1;
	[HideInInspector]
	public iGUIRoot root1;
	/// <summary>
	/// bgmMusic starts looping at the GO step of CountDown, and only when the music setting is 1.
	/// </summary>
	public AudioSource bgmMusic;
	/// <summary>
	/// One row of the language table. Name matches a widget's variableName for its text. VAR
	/// matches for font size only, or for the Get_VAR_* lookups. SEQ picks a variant, with 0 used
	/// for widget defaults. fDFS is the font size for a 16:9 screen, and sTEXT is the text with '~'
	/// already turned into line breaks.
	/// </summary>
	public class clsLang
	{
		public string	Name;
		public int		SEQ;
		public string	VAR;
		public float 	fDFS;
		public string	sTEXT;
		
		public clsLang() {}
	}
	/// <summary>
	/// Texx2D is reused by every run of Load_Facebook_Image, so a later download overwrites the
	/// texture shown in image34.
	/// </summary>
	Texture2D	Texx2D;
	/// <summary>
	/// Static so that the static text lookups at the end of the class can reach it. Start creates
	/// it and SQL_2_LANG rebuilds it.
	/// </summary>
	public static List<clsLang> g_lis_Lang;
	int		g_n_Car_Color;
	/// <summary>
	/// Holds one floating profile picture. Start creates six, indexed by room member position.
	/// </summary>
	public class clsGGSGUIItems
	{
		public iGUIImage img_Pic;
		
		public clsGGSGUIItems() {}
	}
	/// <summary>
	/// One result row: picture, name and score widgets, plus the participant id and race progress
	/// used to order the rows in mode 10.
	/// </summary>
	public class clsResultGUIItems
	{
		public iGUIImage img_Pic;
		public iGUILabel lblName;
		public iGUILabel lblScore;
		public string 	strParticiptant;
		public float	fRacLength;
		public clsResultGUIItems() {}
	}

	/// <summary>
	/// Relative file name passed to CaptureScreenshot; the preview and the post read it back from
	/// persistentDataPath.
	/// </summary>
	public static string screenshotFilename = "FWHD_Screenshot.png";

	public static List<clsResultGUIItems> g_lis_ResultGUIItems;
	public static List<clsGGSGUIItems> 	g_lis_GGSGUIItems;
	int		g_Rec_Now_nAdvClick = 0;
	int		g_nSel_PlatformID = 0;
	
	/// <summary>
	/// Minimap centre in screen pixels and pixels per world unit, set by Update_Image_PosMap and
	/// read by MapPos_update.
	/// </summary>
	float	g_fMap_Mid_X = 0;
	float	g_fMap_Mid_Y = 0;
	float	g_fMap_Mid_X_Ratio = 0;
	float	g_fMap_Mid_Y_Ratio = 0;

	/// <summary>
	/// Remembers whether each item area was touched last frame, so AndroidControlling fires each
	/// item once per touch.
	/// </summary>
	bool	g_b_Trigger_Gun = false;
	bool	g_b_Trigger_Missile = false;
	bool	g_b_Trigger_AutoDrive = false;
	bool	g_b_Trigger_Mine = false;

	/// <summary>
	/// Frame counter for the host's countdown resend in Update.
	/// </summary>
	int		g_nMultiplayer_Start_CountDownCount = 0;

	string 				g_lang_table_name = "Language_game_";	
	float				g_f_prev_FOV;
	/// <summary>
	/// Sensitivity index 0 to 4. The default 2 gives 1.0, and button20 saves the index.
	/// </summary>
	int 				g_nRec_Sensitive =2;
	/// <summary>
	/// Share button stage: 0 idle, 1 capture running, 2 preview ready.
	/// </summary>
	int 				g_n_Facebook_Stage = 0;
	int 				g_n_Facebook_logon_status = 0;
	int					g_n_FB_wait_login_count = 0;
	ObscuredInt		g_Rec_nMoney =0;
	List<iGUILabel>  	g_lis_igui_lbl;
	List<iGUIButton>  	g_lis_igui_btn;

	/// <summary>
	/// Profile picture toggle: 0 hidden, 1 shown or loading, 2 waiting for a login.
	/// </summary>
	int		g_n_Show_FB_Profile_Pic	= 0;
	/// <summary>
	/// Capture sequence step 1 to 3, handled by Check_FB_Share; 0 when idle.
	/// </summary>
	int 	g_n_Start_Screen_Capture =0;
	int 	g_n_facebook_wait_Count = 90;
	/// <summary>
	/// Opacity of the container4 overlay, reset to 1 before each restart.
	/// </summary>
	float 	g_f_Open_FadeOutRate =1.0f;
	/// <summary>
	/// Set once the player has passed half the waypoints; until then Monitor_CPU_Car_Speed only
	/// checks for that.
	/// </summary>
	bool    g_b_Monitor_Speed_Start = false;
	/// <summary>
	/// Consecutive slow frames counted by Repos_icon.
	/// </summary>
	int     g_n_repos_time_count = 0;
	/// <summary>
	/// Brake sound latch, set on press and cleared on release.
	/// </summary>
	bool 	g_b_brake_sound_play = false;
	/// <summary>
	/// Latest lap time text, written by Racing_Menu_Info.
	/// </summary>
	string	g_str_niceTime = "none";

	int 	g_n_FB_Logon = 0;
	string 	g_str_User_ID;
	string 	g_str_User_Name;
	string 	g_str_User_Profile;

	int 	g_Race_nLastSetBlock_scene = -1;
	/// <summary>
	/// True until the first Update after loading, which runs InitG and the language setup.
	/// </summary>
	bool	g_bReq_Init = true;

	int 	g_Rec_Now_nFBShare;
	int		g_nRec_FBShare;
	int		g_nRec_Daily_FBShare;
	/// <summary>
	/// Number of cars in the race, 6 by default. The car builders set it, and it bounds every
	/// per-car loop.
	/// </summary>
	int 	g_nTotalCar = 6;
	int 	g_nTestValue = 123;

	/// <summary>
	/// Car objects by slot; slot 0 is the local player in both builders. InitG creates the array
	/// with 7 slots.
	/// </summary>
	GameObject[] 	gobjs_Car;
	/// <summary>
	/// -1 for left, 0 for none and 1 for right; Car_Moving reads it every frame.
	/// </summary>
	int   g_nPlayerMoveDir = 0;
	bool 	g_bReqGotoTrackSel = false;

	/// <summary>
	/// The player's item stocks and running score, kept between races as ObscuredInt. They are
	/// copied into car slot 0 when it is built, and copied back out before each save.
	/// </summary>
	ObscuredInt		g_nRec_Item_Speed = 0;
	ObscuredInt		g_nRec_Item_Gun = 0;
	ObscuredInt		g_nRec_Item_Missile = 0;
	ObscuredInt		g_nRec_Item_Mine = 0;
	ObscuredInt 	g_nRec_Acc_Score_New = 0;
	ObscuredInt		g_nRec_Item_AutoDrive = 0;

	/// <summary>
	/// Loaded from the save by InitG. g_b_Hide_FB_Button hides the share and picture buttons on the
	/// result screen.
	/// </summary>
	bool	g_b_Hide_Add_Button = false;
	bool    g_b_Hide_ADC_Button = false;
	bool    g_b_Hide_FB_Button  = false;

	int		g_nScreenCapture_TimeCount = 0;
	/// <summary>
	/// When true, Create_Cars uses 2 cars, subject to the mode 1/2 scene table, plus one lap and no
	/// player control.
	/// </summary>
	bool	g_b_AutoRun = false;

	static iGUICode_Scence4 instance;
	int 	g_nSet_Ctrl;
	/// <summary>
	/// 1 while anti-slip-out is on; image29_Click saves it.
	/// </summary>
	int	g_nAntiSlipOut = 1;

	int		g_nCarSel;
	int		g_nSet_SW_Snd = 1;
	int		g_nSet_SW_Music = 1;
	int		g_nSet_SW_Vibra = 1;

	/// <summary>
	/// Player rank counted from 1. Running_diff_mode sets it live, and the result paths set the
	/// final value.
	/// </summary>
	int		g_nPlayer_Rank = 0;
	/// <summary>
	/// Language code used in the language resource name and as the banner texture suffix.
	/// </summary>
	string 	g_str_Lang = "ENG";
	
    /// <summary>
    /// True until InitPlaySet has built the cars.
    /// </summary>
    bool 	g_nInitPlay = true;
	/// <summary>
	/// Modes 1 to 3 are single-player and mode 10 is networked; several paths test for a mode below
	/// 5 to mean single-player.
	/// </summary>
	int 	g_nGameMode = 1;

	/// <summary>
	/// Tutorial arrow opacity. It starts above 1 so the arrows stay fully visible for a while
	/// before fading.
	/// </summary>
	float 	g_fEduOpt = 1.5f;
	/// <summary>
	/// 0 for on-screen steering buttons, 1 for the other control type (see Car_Moving).
	/// </summary>
	int		g_nPlayerControlType = 0;
	/// <summary>
	/// World width covered by the minimap, taken from the scene table.
	/// </summary>
	float	g_fMapWidth = 100.0f;
	int		g_nGlobalRunCount = 0;
	/// <summary>
	/// 0 before GO, 1 once CountDown starts the cars; input is gated on it.
	/// </summary>
	int 	g_nBattleStart = 0;
	/// <summary>
	/// 1 while the pause menu is open; every in-race control returns early then.
	/// </summary>
	int		g_nPopUpMenuStage = 0;
	string 	g_strPlayer_Time = "";
	
	/// <summary>
	/// Opacity of the share-done notice faded by Check_FB_Share.
	/// </summary>
	float   g_f_FB_ShareDone_Opacity = 0;

	int		g_nPrev_View_Type;
	int 	g_nSpeedUpStage = 0;

	/// <summary>
	/// Share post state: 1 posted and waiting, 2 notice fading, 3 done.
	/// </summary>
	int		g_nFB_Share_Status   = 0;
	
	/// <summary>
	/// Pulse value for the result banner scale.
	/// </summary>
	float 	g_f_Anim_Opacity = 0;
	/// <summary>
	/// Divides Update so that the HUD text and result logic run every tenth frame.
	/// </summary>
	int		g_nRunCount = 0;

	/// <summary>
	/// Seconds since the countdown began, accumulated from Time.deltaTime.
	/// </summary>
	float 	g_fBattleStartCountDown=0;
	/// <summary>
	/// Countdown stage: 0 to 3 while counting, 8 with GO shown, 9 when finished, 20 while waiting
	/// for a network start.
	/// </summary>
	int		g_nBattleStartCountDownStage = 0;
	/// <summary>
	/// CPU speed state for Monitor_CPU_Car_Speed: -1 initially or slowed, 1 at full speed.
	/// </summary>
	int		g_n_CPU_CAR_Speed = -1;

	int 	g_nTrackSel;
	int 	g_nTg_Dist;
	int 	g_nTg_Award;

	/// <summary>
	/// Current wheel picture angle, eased by Menu_Wheel_Anim.
	/// </summary>
	float	g_f_Pic_tiring_angle;
	bool	g_bBrake;
	string	g_strLabel4content;
	int		g_nLang;
	int		g_nLoadStep;
	bool	g_bWin;

	/// <summary>
	/// Sets up the minimap for the current scene. It loads map/&lt;PosMapName&gt; into image4 and
	/// takes PosMapSize as the world width the map covers. From these it derives the centre and
	/// pixels-per-unit values that MapPos_update uses every frame. It needs image4 laid out, since
	/// getAbsoluteRect supplies the on-screen size. InitPlaySet calls it after the cars exist, so
	/// g_nTotalCar is already final.
	/// </summary>
	void 	Update_Image_PosMap()
	{
		int sceneId;
		string[] cars;

		sceneId = gDat_Battle.g_s_nSceneID;
		image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[sceneId].PosMapName) as Texture;
		g_fMapWidth = XML_DB.g_lis_Scene[sceneId].PosMapSize;

		Rect _rc = image4.getAbsoluteRect();
		g_fMap_Mid_X = _rc.x  + _rc.width / 2;
		g_fMap_Mid_Y = _rc.y + _rc.height / 2;

		// Both ratios divide by the same world width, so the same square world area is stretched
		// onto the rect. A 200 x 160 pixel rect with PosMapSize 100 gives 2.0 px per unit across
		// and 1.6 px per unit down.
		g_fMap_Mid_X_Ratio = _rc.width / g_fMapWidth;
		g_fMap_Mid_Y_Ratio = _rc.height / g_fMapWidth;

		// Hides the markers of slots the race does not use. With g_nTotalCar 4, the loop runs for
		// slots 4 and 5 and disables image19 and image20. Slots 0 and 1 have no case, so their
		// markers stay.
		for(int i_car = g_nTotalCar; i_car <  6; i_car++)
		{
			switch(i_car)
			{
			case 2: image17.setEnabled(false); break;
			case 3: image18.setEnabled(false); break;
			case 4: image19.setEnabled(false); break;
			case 5: image20.setEnabled(false); break;
			case 6: image21.setEnabled(false); break; 
			}
		}
	}

	/// <summary>
	/// Applies g_nAntiSlipOut to the icon and to the player car's CarAI_CKIT. It is called after
	/// image29_Click has flipped the value, and it needs car slot 0 to exist.
	/// </summary>
	void AntiSlipOut_Update()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if (g_nAntiSlipOut == 1) {
			image29.image = Resources.Load ("game/antislipout_green") as Texture;
		} else {
			image29.image = Resources.Load ("game/antislipout_grey") as Texture;
		}

		Ctrl.g_n_AnitSlipOut = g_nAntiSlipOut;
	}

	void Touch_Disp_Update()
	{
	}

	/// <summary>
	/// Stores this component for getInstance before any Start runs.
	/// </summary>
	void 	Awake()
	{
		instance = this;

		// A sleep timeout of -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on for the
		// whole race.
		Screen.sleepTimeout = -1;
		// for save about 5-15% gpu
		Application.targetFrameRate = 30;
	}

	/// <summary>
	/// Returns the component stored by the most recent Awake; it is null until this scene's Awake
	/// has run.
	/// </summary>
	public static
	iGUICode_Scence4	getInstance(){
		return instance;
	}


	public void image3_Click (iGUIImage caller)
	{
		// Taps are ignored while the pause menu is open (g_nPopUpMenuStage 1), as with every other
		// in-race control.
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}

		// Cycles the camera view 0 → 1 → 2 → 0 in the shared gDat_Battle.g_nSet_View and saves it
		// at once, so reStartGame and the next race reload the same view. View 3 is set only by
		// the result screens and is never reached by this cycle.
		gDat_Battle.g_nSet_View ++;
		if(gDat_Battle.g_nSet_View > 2)
		{
			gDat_Battle.g_nSet_View = 0;
		}
		// to save the View.
		ES2.Save<int>(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
		print ("setview save 1   " + gDat_Battle.g_nSet_View);

		// The texture choice repeats the same three-way block in InitG and Update; keep all three
		// copies in step when adding a view.
		if (gDat_Battle.g_nSet_View == 0) {
			image3.image = Resources.Load ("game/eye_3") as Texture;
		} else if (gDat_Battle.g_nSet_View == 1) {
			image3.image = Resources.Load ("game/eye_1_T0") as Texture;
		} else if (gDat_Battle.g_nSet_View == 2) {
			image3.image = Resources.Load ("game/eye_1_T1") as Texture;
		}
	}

	public void image5_Click (iGUIImage caller)
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		// Opens the pause menu. The sensitivity button shows the text for the current index. In
		// mode 10, button14 (restart) is hidden and time keeps running; in other modes, time is
		// frozen. button6, button14 or button15 close the menu and set g_nPopUpMenuStage back to
		// 0.
		button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
		XML_DB.SndEffect_Play (4);
		container3.setEnabled (true);
		button14.setEnabled (g_nGameMode != 10);
		if(g_nGameMode != 10)
			Time.timeScale = 0;
		g_nPopUpMenuStage = 1;
		label29.label.text = XML_Get_ITEM_Text ("label29",g_nGameMode);
	}
	
	public void image37_Click (iGUIImage caller)
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		XML_DB.SndEffect_Play (4);
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Toggles between control type 0 and 1. The value goes to the car at once and is saved
		// under the same key that InitG reads into g_nSet_Ctrl on the next start.
		if(g_nPlayerControlType == 0) {
			g_nPlayerControlType = 1;
		}
		else {
			g_nPlayerControlType = 0;
		}

		Touch_Disp_Update();
		Ctrl.g_PlayerControlType = g_nPlayerControlType;
		ES2.Save<int>(g_nPlayerControlType, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
	}
	
	void Act_Move_Left_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}

		// Before the race starts (g_nBattleStart 0) the key is ignored; CountDown also forces
		// g_nPlayerMoveDir to 0 every frame until then.
		if(g_nBattleStart == 0)
		{
			return;
		}

		// Releasing the key clears the direction only while it is still left, so letting go of
		// left while right is held keeps the right turn.
		if(g_nPlayerMoveDir == -1)
		{
			g_nPlayerMoveDir = 0;
		}
		image7.setScale (1.0f);
	}
	void Act_Move_Left_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}

		if(g_nBattleStart == 0)
		{
			return;
		}
		g_nPlayerMoveDir = -1;
		image7.setScale (1.2f);
	}
	//----L-----
	public void button1_ClickUp (iGUIButton caller)
	{
	}
	public void button1_ClickDown (iGUIButton caller)
	{
	}
	void Act_Move_Right_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}

		// Same release rule as the left key: the direction is cleared only if it is still 1.
		if(g_nPlayerMoveDir == 1)
		{
			g_nPlayerMoveDir = 0;
		}
		image6.setScale (1.0f);
	}
	void Act_Move_Right_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		// Unlike the left key, there is no g_nBattleStart check here. CountDown zeroes
		// g_nPlayerMoveDir each frame before the start and runs before Car_Moving, so an early
		// press has no lasting effect.
		g_nPlayerMoveDir = 1;
		image6.setScale (1.2f);
	}
	//----R-----
	public void button2_ClickUp (iGUIButton caller)
	{
	}
	public void button2_ClickDown (iGUIButton caller)
	{
	}
	
	void Act_SpeedUp_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		return;
	}
	void Act_SpeedUp_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		// Nitro works only while button10 is visible. The button is hidden after every press, even
		// when no speed item was left, and SpeedUP_Menu_Effect shows it again once the car sets
		// g_turbo_b_allow.
		if (!button10.enabled)
			return;
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Nitro passes code 5 to Car_Touch_Ctrl. In mode 10 the same code, with the car's position
		// and rotation, goes to the other participants through SendWeapon2Other.
		if (Ctrl.g_nItem_Speed > 0)
		{
			Ctrl.Car_Touch_Ctrl (5);
			SendWeapon2Other(5, Ctrl.transform.position, Ctrl.transform.rotation);
			g_nSpeedUpStage = 1;
		}
		button10.setEnabled(false);
		button10.label.text = "";
	}
	//----SpeedUp-----
	public void button10_ClickUp (iGUIButton caller)
	{
	}
	public void button10_ClickDown (iGUIButton caller)
	{
	}

	void Act_Gun_KeyUp()
	{


		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		return;
	}
	void Act_Gun_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Fires only while stock is left. Car_Touch_Ctrl gets code 2, label54 is rewritten from
		// the car's count right after the call, and in mode 10 the shot is sent to the other
		// participants.
		if (Ctrl.g_nItem_Gun > 0)
		{
			Ctrl.Car_Touch_Ctrl (2);
			label54.label.text = Ctrl.g_nItem_Gun.ToString ();
			SendWeapon2Other(2, Ctrl.transform.position, Ctrl.transform.rotation);
		}
		// The car's count after the call becomes the stored gun stock, which the result and menu
		// paths later save.
		g_nRec_Item_Gun = (int)Ctrl.g_nItem_Gun;
		button11.label.text = g_nRec_Item_Gun.ToString ();
	}
	
	// same as KeyUp
	public void button11_ClickUp (iGUIButton caller)
	{
		Act_Gun_KeyUp();
	}
	public void button11_ClickDown (iGUIButton caller)
	{
		Act_Gun_KeyDown();
	}
	
	
	void Act_Speed_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		// Accelerator press. There is no g_nBattleStart check here, so code 8 reaches the car even
		// during the countdown; the release below does check it.
		button9.setScale (1.2f);

		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		Ctrl.Car_Touch_Ctrl (8);
	}
	void Act_Speed_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		if(g_nBattleStart == 0)
		{
			return;
		}

		button9.setScale (1.0f);
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		Ctrl.Car_Touch_Ctrl (9);
	}
	// button9 accelerator
	
	void Act_Brake_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		if(g_nBattleStart == 0)
		{
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();

		// The brake sound plays once per press. The flag stays set until Act_Brake_KeyUp, and this
		// matters because AndroidControlling calls this method every frame while the brake is
		// touched.
		if (!g_b_brake_sound_play) {
			g_b_brake_sound_play = true;
			float fSndLevel;
			
			// Volume is speed in km/h divided by the car's maximum speed: 25 m/s × 3.6 = 90 km/h,
			// and with g_f_MaxSpeed 180 this gives 0.5.
			fSndLevel = (Ctrl.rigidbody.velocity.magnitude * 3.6f) / Ctrl.g_f_MaxSpeed;
			
			XML_DB.SndEffect_Play(5,fSndLevel);
		}

		// g_bBrake records the held state. The car gets code 6 on press and code 7 on release.
		g_bBrake = true;
		button8.setScale (1.2f);
		Ctrl.Car_Touch_Ctrl (6);
	}

	void Act_Brake_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		if(g_nBattleStart == 0)
		{
			return;
		}

		g_b_brake_sound_play = false;
		g_bBrake = false;
		button8.setScale (1.0f);

		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		Ctrl.Car_Touch_Ctrl (7);
	}
	
	public void button8_ClickUp (iGUIButton caller)
	{
	}
	public void button8_ClickDown (iGUIButton caller)
	{
	}
	
	void Act_Brake_Left()
	{
		// only mode 2
		if (g_bBrake == false) {
			g_bBrake = true;
		}
		else {
			g_bBrake = false;
		}
		
		if (g_bBrake) {
			if(g_nPlayerControlType == 0)
			{
				button8.setScale (1.2f);
				button9.setScale (1.2f);
			}
			else
			{
				button8.setScale (1.8f);
				button9.setScale (1.8f);
			}
			XML_DB.SndEffect_Play(5);
			CarAI_CKIT Ctrl;
			Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			Ctrl.Car_Touch_Ctrl (6);		
		} else {
			if(g_nPlayerControlType == 0)
			{
				button8.setScale (1.0f);
				button9.setScale (1.0f);
			}
			else
			{
				button8.setScale (1.5f);
				button9.setScale (1.5f);
			}
			CarAI_CKIT Ctrl;
			Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			Ctrl.Car_Touch_Ctrl (7);		
		}
	}
	
	
	
	//----<T>-----
	public void button9_ClickUp (iGUIButton caller)
	{
	}
	public void button9_ClickDown (iGUIButton caller)
	{
	}

	void Act_Missile_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		return;
	}
	void Act_Missile_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		// Missile follows the gun path, with code 3, label55 and button12.
		if (Ctrl.g_nItem_Missile > 0)
		{
			Ctrl.Car_Touch_Ctrl (3);
			label55.label.text = Ctrl.g_nItem_Missile.ToString ();
			SendWeapon2Other(3, Ctrl.transform.position, Ctrl.transform.rotation);
		}
		g_nRec_Item_Missile = (int)Ctrl.g_nItem_Missile;
		button12.label.text = g_nRec_Item_Missile.ToString ();
	}
	
	// same as KeyUp
	public void button12_ClickUp (iGUIButton caller)
	{
		Act_Missile_KeyUp();
	}
	public void button12_ClickDown (iGUIButton caller)
	{
		Act_Missile_KeyDown();
	}
	void Act_Mine_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		return;
	}
	void Act_Mine_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		// 放置地雷
		if (Ctrl.g_nItem_Mine > 0)
		{
			Ctrl.Car_Touch_Ctrl (4);
			label56.label.text = Ctrl.g_nItem_Mine.ToString ();
			SendWeapon2Other(4, Ctrl.transform.position, Ctrl.transform.rotation);
		}
		// Mine stock is copied back the same way as the gun and missile stocks, into
		// g_nRec_Item_Mine and the button13 text.
		g_nRec_Item_Mine = (int)Ctrl.g_nItem_Mine;
		button13.label.text = g_nRec_Item_Mine.ToString ();
	}
	
	void Act_AutoDrive_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		return;
	}
	void Act_AutoDrive_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		// 1 coin = 15 sec
		if (Ctrl.g_nItem_Speed > 0)
		{	
			// Auto-drive spends the same speed item stock that nitro uses. With 3 items and 4.5 s
			// left, a press gives 19.5 s and leaves 2 items; with 0 items nothing happens.
			Ctrl.g_float_Auto_Driving_RemainTime += 15;
			Ctrl.g_nItem_Speed --;
			label57.label.text = Ctrl.g_nItem_Speed.ToString ();
		}
	}
	
	// same as KeyUp
	public void button13_ClickUp (iGUIButton caller)
	{
		Act_Mine_KeyUp();
	}
	public void button13_ClickDown (iGUIButton caller)
	{
		Act_Mine_KeyDown();
	}
	void reStartGame()
	{
		// Commits the running score to both the Old and the current score keys before the field is
		// rebuilt, so both keys agree when the next race begins.
		int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;

		ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
		ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		
		// Resets the profile picture toggle and its button text to the hidden state.
		g_n_Show_FB_Profile_Pic = 0;
		image34.setEnabled (false);
		button18.label.text = XML_Get_ITEM_Text ("button18",0);
		
		
		// Puts the camera back to FOV 50 and distance 9 and reloads the saved view, replacing view
		// 3 that the result screens set.
		camfollow.CamFOV = 50;
		camfollow.distance =9;
		gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);

		print ("setview load 1   " + gDat_Battle.g_nSet_View);
		image13.setEnabled (false);
		image14.setEnabled (false);
		
		// Traps stay off until CountDown allows them again at GO.
		CreateTraps.g_b_Allow = false;
		
		// The old cars are destroyed before Create_Cars refills the same gobjs_Car slots; Unity
		// removes them at the end of the frame.
		for(int k = 0; k < g_nTotalCar ; k++)
		{
			Destroy(gobjs_Car[k]);
		}
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text ("button16",0);


		// Create_Cars returns at once unless the mode is 1 to 3.
		Create_Cars();
		// Shows the race HUD, hides the results and rewinds the countdown to stage 0 at time 0, so
		// CountDown replays 3-2-1 and calls RunStart on the new cars.
		container1.setEnabled(true);
		container2.setEnabled(false);
		
		g_fBattleStartCountDown = 0.0f;
		g_nBattleStart = 0; // 0: no start no motion 1: start 2: start motion
		g_nBattleStartCountDownStage = 0;
	}

	void Create_Cars_Mode10()
	{	
		// Builds the networked field, for mode 10 only. Every room member that is in use with
		// status "Fight" gets a car, spawned on the start marker named by its own nCarPos and
		// built from its own car and part choices.
		if(g_nGameMode != 10)
		{
			return;
		}

		GameObject 	Car;
		int			i;
		string 		strPreFabName;
		string[] cars;
		


		int sceneId;
		int nNPC_Car_ID;
		int nCarID;
		nCarID = 0;
		sceneId = gDat_Battle.g_s_nSceneID;
		int nLine;
		g_nTotalCar = 0;
		i = 0;

		List<int>	the_list_index;


		the_list_index = new List<int>();
		g_nTotalCar = 0;
		// the_list_index maps car slot to room member index. When the local participant is found
		// after others, its entry is swapped into slot 0. For example, with members 0 and 1 remote
		// and member 2 local, the list is [0,1,2], and the swap at count 2 makes it [2,1,0]. A
		// local member found first needs no swap.
		for(i = 0; i < work_ggs.g_lis_RoomMemeber.Count; i ++)
		{
			if(work_ggs.g_lis_RoomMemeber[i].bUse == true && work_ggs.g_lis_RoomMemeber[i].strStatus == "Fight")
			{
				the_list_index.Add(i);
				if(work_ggs.g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0)
				{
					int the_temp;
					the_temp = the_list_index[0];
					the_list_index[0] = the_list_index[g_nTotalCar];
					the_list_index[g_nTotalCar] = the_temp;
				}
				// Profile pictures are stored by member index, not by slot, and only remote
				// members' pictures are switched on; Multiplayer_Other_Pic_Pos_update positions
				// them later.
				g_lis_GGSGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[i].TexProfilePic;
				if(work_ggs.g_lis_RoomMemeber[i].ParticipantId != 	GoogleGPGS.Instance().GetSelfParticipantId())
				{
					g_lis_GGSGUIItems[i].img_Pic.setEnabled (true);
				}
				g_nTotalCar ++;
			}
		}

		if (sceneId >= 0 && sceneId < XML_DB.g_lis_Scene.Count) {
			for(i = 0 ; i < g_nTotalCar ; i  ++) {
				int the_nth;
				int k = the_list_index[i];
				// The start position comes from the member's nCarPos, so the tag searched is "Pos"
				// plus that number rather than the slot index.
				the_nth = work_ggs.g_lis_RoomMemeber[k].nCarPos;
				// 1st
				Car = GameObject.FindWithTag("Pos" + the_nth.ToString());
				Vector3 v3Pos=Car.transform.position;
				Vector3   v3Eulers=new Vector3(0, Car.transform.eulerAngles.y, 0);
				Vector3   v3Eulers2 = new Vector3(0,0,0);
				// The prefab is spawned with no rotation, 1 unit above the marker. The marker's
				// heading is passed in through g_v3_Start_Rot and Set_Init_Rot instead.
				Quaternion QuaRot = Quaternion.Euler(v3Eulers2);

				int newSceneId = gDat_Battle.g_s_nSceneID;
				v3Pos.y +=1;
				int nIDX;
				
				nIDX = work_ggs.g_lis_RoomMemeber[k].nSelCar;
				GameObject Prefab = Resources.Load("PreFab/" +XML_DB.g_lis_Car[ nIDX ].PreFabName, typeof(GameObject)) as GameObject;
				gobjs_Car[i] = Instantiate(Prefab, v3Pos, QuaRot) as GameObject;
				int rd =0;
				CarAI_CKIT Ctrl;
				Ctrl =  gobjs_Car[i].GetComponent<CarAI_CKIT>();
				
				// The member record keeps a reference to its car's CarAI_CKIT, and the car keeps
				// the participant id and member index, so members and cars are linked both ways.
				work_ggs.g_lis_RoomMemeber[k].CAR__AI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				Ctrl.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[k].ParticipantId;
				Ctrl.g_n_GGS_id = k;

				Ctrl.g_n_Car_Sel = nIDX;
				Ctrl.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[k].Car_nColor;
				Ctrl.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[k].Car_nEngine;
				Ctrl.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[k].Car_nTurbo;
				Ctrl.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[k].Car_nGears;
				Ctrl.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[k].Car_nWheels;	
				Ctrl.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[k].Car_nBrake;
				Ctrl.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[k].Car_nSusp;
				
				Ctrl.g_n_AnitSlipOut = 1;
				// Only slot 0, the local player, is player controlled. Remote cars get no gravity,
				// zero drag and angular drag, and frozen rotation on their rigidbody.
				if (i == 0) {
					Ctrl.g_bPlayerControl = true;
				} else {
					Ctrl.g_bPlayerControl = false;	
					//for other player number1
					Ctrl.rigidbody.useGravity = false;
					Ctrl.rigidbody.angularDrag = 0;
					Ctrl.rigidbody.drag = 0;
					Ctrl.rigidbody.freezeRotation =true;
				}
				Ctrl.g_nGameMode = g_nGameMode;
				Ctrl.Update_Inside_Property();
				
				Ctrl.g_v3_Start_Pos =v3Pos;
				Ctrl.g_v3_Start_Rot = v3Eulers;
				Ctrl.Set_Init_Rot(Car.transform.eulerAngles.y);
				
				Ctrl.nLine = i + 1;
				Ctrl.g_nSet_SW_Snd = g_nSet_SW_Snd;
				Ctrl.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
				Ctrl.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
				
				// A mode 10 race is one lap.
				Ctrl.g_nRace_TotalCircle = 1;
				
				Ctrl.nSpeed = (int)(XML_DB.g_lis_Car[ nIDX ].Speed);
				
				if(i == 0)
				{
					Ctrl.g_PlayerControlType = g_nPlayerControlType;
					// Sensitivity index 0 to 4 maps to 0.5 + 0.25 × index, so 3 gives 1.25; any
					// other index leaves g_f_Sensitive unchanged.
					switch(g_nRec_Sensitive)
					{
					case 0: 
						Ctrl.g_f_Sensitive  = 0.5f;
						break;
					case 1:
						Ctrl.g_f_Sensitive  = 0.75f;
						break;
					case 2:
						Ctrl.g_f_Sensitive  = 1.0f;
						break;
					case 3:
						Ctrl.g_f_Sensitive  = 1.25f;
						break;
					case 4:
						Ctrl.g_f_Sensitive  = 1.5f;
						break;
					}
				}
				// Cars other than the player get 1000 of each item. Slot 0 gets the stored stocks,
				// its counts go to label54 to label57, and the camera follows it.
				if (i != 0) {
					Ctrl.g_nItem_Gun = 1000;
					Ctrl.g_nItem_Speed = 1000;
					Ctrl.g_nItem_Missile= 1000;
					Ctrl.g_nItem_Mine = 1000;
				}
				if (i == 0) {
					label54.label.text = g_nRec_Item_Gun.ToString ();
					label55.label.text = g_nRec_Item_Missile.ToString ();
					label56.label.text = g_nRec_Item_Mine.ToString ();
					label57.label.text = g_nRec_Item_Speed.ToString ();
					
					Ctrl.g_nItem_Gun = g_nRec_Item_Gun;
					Ctrl.g_nItem_Speed = g_nRec_Item_Speed;
					Ctrl.g_nItem_Missile = g_nRec_Item_Missile; 
					Ctrl.g_nItem_Mine = g_nRec_Item_Mine;
					Ctrl.g_nAntiSODir = XML_DB.g_lis_Scene[newSceneId].AntiSODir;
					Ctrl.g_PlayerControlType = g_nPlayerControlType;
					camfollow orbs = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
					orbs.target = gobjs_Car[0].transform;
				}
			}
		}
	}

	/// <summary>
	/// Builds the single-player field for modes 1 to 3 and returns for every other mode. Slot 0 is
	/// the player's selected car, and the other slots come from the scene's NPC_Car list.
	/// </summary>
	void Create_Cars()
	{
		// Any mode outside 1 to 3 returns here, so InitPlaySet and reStartGame can call this
		// without checking the mode, next to Create_Cars_Mode10.
		if(g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)
		{
			return;
		}

		GameObject 	Car;
		int			i;
		string 		strPreFabName;
		string[] cars;
		
		
		int sceneId;
		int nNPC_Car_ID;
		int nCarID;
		nCarID = 0;
		sceneId = gDat_Battle.g_s_nSceneID;
		int nLine;
		if(g_nGameMode == 10)
			g_nTotalCar = 6;
		// Car count: mode 3 always gets 6. Modes 1 and 2 take it from the scene switch below
		// (scenes 0-1 → 4, 2-3 → 5, 4-7 → 6). That switch runs after the auto-run line, so for
		// those scenes its count replaces the 2; any other scene id keeps the previous
		// g_nTotalCar.
		if(g_nGameMode == 3)
			g_nTotalCar = 6;
		
		if( g_b_AutoRun)
		{
			g_nTotalCar = 2;
		}
		
		if(g_nGameMode == 1 || g_nGameMode == 2)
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
		
		if (sceneId >= 0 && sceneId < XML_DB.g_lis_Scene.Count) {
			for(i = 0 ; i < g_nTotalCar ; i  ++) {
				
				// 1st
				Car = GameObject.FindWithTag("Pos" + i.ToString());
				// Slot i starts on the object tagged "Pos" + i, lifted 1 unit. The prefab spawns
				// with no rotation, and the marker heading goes in through Set_Init_Rot.
				Vector3 v3Pos=Car.transform.position;
				Vector3   v3Eulers=new Vector3(0, Car.transform.eulerAngles.y, 0);
				Vector3   v3Eulers2 = new Vector3(0,0,0);
				Quaternion QuaRot = Quaternion.Euler(v3Eulers2);
				
				int newSceneId = gDat_Battle.g_s_nSceneID;
				v3Pos.y +=1;
				int nIDX;
				
				// NPC_Car is an underscore list of car table indexes, with entry i-1 used for slot
				// i: "3_5_2" puts car 3 in slot 1, car 5 in slot 2 and car 2 in slot 3. It needs
				// at least g_nTotalCar-1 numeric entries, or the indexing or Int32.Parse throws.
				cars = XML_DB.g_lis_Scene[sceneId].NPC_Car.Split(new char[] {'_'});
				if(i == 0)
				{
					nIDX = g_nCarSel;
				}
				else
				{
					strPreFabName = cars[i-1];
					nNPC_Car_ID = System.Int32.Parse(strPreFabName);
					nIDX = nNPC_Car_ID;
				}
				GameObject Prefab = Resources.Load("PreFab/" +XML_DB.g_lis_Car[ nIDX ].PreFabName, typeof(GameObject)) as GameObject;
				gobjs_Car[i] = Instantiate(Prefab, v3Pos, QuaRot) as GameObject;
				int rd =0;
				CarAI_CKIT Ctrl;
				Ctrl =  gobjs_Car[i].GetComponent<CarAI_CKIT>();
				Ctrl.g_n_Car_Sel = nIDX;

				if(i==0)
				{
					// The player's seven part levels are read without an ES2.Exists check, unlike
					// the settings in InitG.
					Ctrl.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
					Ctrl.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
					Ctrl.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
					Ctrl.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
					Ctrl.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
					Ctrl.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
					Ctrl.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
				}
				else
				{
					// Random.Range with int arguments excludes the upper bound, so the colour is 0
					// to 3.
					rd = Mathf.FloorToInt(Random.Range (0, 4));
					if(rd >= 4)
					{
						rd = 3;
					}
					Ctrl.g_n_CS0_Color = rd;

					// Each opponent part is drawn from [nIDX-1, max), where max starts as nIDX+1,
					// is capped at the car count and then at scene id + 1. Car 3 on scene 5 draws
					// 2 or 3. Car 3 on scene 1 has max 2, equal to min, and Random.Range(2, 2)
					// returns 2.
					int the_id_min;
					int the_id_max;
					the_id_min =  nIDX-1;
					if(the_id_min < 0)
						the_id_min = 0;
					
					the_id_max = nIDX+1;
					if(the_id_max >= XML_DB.g_lis_Car.Count)
						the_id_max = XML_DB.g_lis_Car.Count;

					if ( the_id_max>= (int)gDat_Battle.g_s_nSceneID + 1) {
						the_id_max  = (int)gDat_Battle.g_s_nSceneID + 1;
					}

					Ctrl.g_n_CS1_Engine = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
					
					Ctrl.g_n_CS2_Turbo = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
					
					Ctrl.g_n_CS3_Gear = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
					
					Ctrl.g_n_CS4_Wheel = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
					
					Ctrl.g_n_CS5_brake = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
					
					Ctrl.g_n_CS6_susp = Mathf.FloorToInt(Random.Range(the_id_min, the_id_max));
				}
				Ctrl.Update_Inside_Property();
				
				Ctrl.g_v3_Start_Pos =v3Pos;
				Ctrl.g_v3_Start_Rot = v3Eulers;
				Ctrl.Set_Init_Rot(Car.transform.eulerAngles.y);
				
				Ctrl.nLine = i + 1;
				Ctrl.g_bPlayerControl = false;
				Ctrl.g_nSet_SW_Snd = g_nSet_SW_Snd;
				Ctrl.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
				Ctrl.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
				
				if(g_nGameMode == 10)
				{
					Ctrl.g_nRace_TotalCircle = 3;
				}
				
				// Laps for modes 1 and 2 come from the scene (0-1 → 1, 2-4 → 2, 5-7 → 3, any other
				// scene 3). Mode 3 always runs 3 laps, and auto-run overrides all of these with 1.
				if(g_nGameMode == 1 || g_nGameMode == 2)
				{
					Ctrl.g_nRace_TotalCircle = 3;
					switch(gDat_Battle.g_s_nSceneID)
					{
					case 0:
						Ctrl.g_nRace_TotalCircle = 1;
						break;
					case 1:
						Ctrl.g_nRace_TotalCircle = 1;
						break;
					case 2:
						Ctrl.g_nRace_TotalCircle = 2;
						break;
					case 3:
						Ctrl.g_nRace_TotalCircle = 2;
						break;
					case 4:
						Ctrl.g_nRace_TotalCircle = 2;
						break;
					case 5:
						Ctrl.g_nRace_TotalCircle = 3;
						break;
					case 6:
						Ctrl.g_nRace_TotalCircle = 3;
						break;
					case 7:
						Ctrl.g_nRace_TotalCircle = 3;
						break;
					}
				}
				else if(g_nGameMode == 3)
				{
					Ctrl.g_nRace_TotalCircle = 3;
				}
				if (g_b_AutoRun) {
					Ctrl.g_nRace_TotalCircle = 1;
				}
				
				// Same 0.5 + 0.25 × index sensitivity table as in Create_Cars_Mode10; only slot 0
				// gets it.
				if(i == 0)
				{
					Ctrl.nSpeed = (int)(XML_DB.g_lis_Car[ nIDX ].Speed);
					Ctrl.g_PlayerControlType = g_nPlayerControlType;
					switch(g_nRec_Sensitive)
					{
					case 0: 
						Ctrl.g_f_Sensitive  = 0.5f;
						break;
					case 1:
						Ctrl.g_f_Sensitive  = 0.75f;
						break;
					case 2:
						Ctrl.g_f_Sensitive  = 1.0f;
						break;
					case 3:
						Ctrl.g_f_Sensitive  = 1.25f;
						break;
					case 4:
						Ctrl.g_f_Sensitive  = 1.5f;
						break;
					}
				}
				else
				{
					Ctrl.nSpeed = (int)(XML_DB.g_lis_Car[ nIDX ].Speed);
				}
				// Armour and handling come from the car table's Acc and Control columns for every
				// slot, and every car starts with 500 life.
				Ctrl.g_nArmor = XML_DB.g_lis_Car[ nIDX ].Acc;
				Ctrl.g_nControl = XML_DB.g_lis_Car[ nIDX ].Control;
				
				if (i != 0) {
					Ctrl.g_nItem_Gun = 1000;
					Ctrl.g_nItem_Speed = 1000;
					Ctrl.g_nItem_Missile= 1000;
					Ctrl.g_nItem_Mine = 1000;
				}
				
				Ctrl.g_fRaceTrackLineID = 0;
				Ctrl.g_nGameMode = g_nGameMode;
				Ctrl.g_nLife = 500;
				
				// Car_LineID is a second underscore list, with one entry per slot including slot
				// 0. Slot 0's entry is read as a float auto-slip driving range. The other slots'
				// entries go through Int32.Parse first, so they must be whole numbers; they then
				// become the float race line id and seed the target position.
				cars = XML_DB.g_lis_Scene[sceneId].Car_LineID.Split(new char[] {'_'});
				
				strPreFabName = cars[i];
				
				if(i > 0)
				{
					nNPC_Car_ID = System.Int32.Parse(strPreFabName);
					
					Ctrl.g_fRaceTrackLineID = float.Parse(cars[i]);
					Ctrl.Init_Set_TargetPos();
				}
				else
				{
					Ctrl.g_f_AutoSlip_DrivingRange = float.Parse(cars[0]);
				}
				// The player slot gets the stored item stocks and the scene's AntiSODir. It is
				// player controlled unless auto-run is on, and it becomes the camera target.
				if (i == 0) {
					label54.label.text = g_nRec_Item_Gun.ToString ();
					label55.label.text = g_nRec_Item_Missile.ToString ();
					label56.label.text = g_nRec_Item_Mine.ToString ();
					label57.label.text = g_nRec_Item_Speed.ToString ();
					
					Ctrl.g_nItem_Gun = g_nRec_Item_Gun;
					Ctrl.g_nItem_Speed = g_nRec_Item_Speed;
					Ctrl.g_nItem_Missile = g_nRec_Item_Missile; 
					Ctrl.g_nItem_Mine = g_nRec_Item_Mine;
					Ctrl.g_nAntiSODir = XML_DB.g_lis_Scene[newSceneId].AntiSODir;
					if (g_b_AutoRun) {
						Ctrl.g_bPlayerControl = false;
					}
					else {
						Ctrl.g_bPlayerControl = true;
					}
					Ctrl.g_PlayerControlType = g_nPlayerControlType;
					camfollow orbs = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
					orbs.target = gobjs_Car[0].transform;
				}
			}
		}
	}
	void Add_LabBtn_To_Bank()
	{
		// Registers the widgets whose text and font size come from the language table in
		// Update_Direct_Button_Change and Update_Direct_Label_Change. Widgets left out, such as
		// label26, label33 onward (except label51 and label52) and button19, change only where
		// code sets them directly.
		g_lis_igui_lbl.Add (label1);
		g_lis_igui_lbl.Add (label2);
		g_lis_igui_lbl.Add (label3);
		g_lis_igui_lbl.Add (label4);
		g_lis_igui_lbl.Add (label5);
		g_lis_igui_lbl.Add (label6);
		g_lis_igui_lbl.Add (label7);
		g_lis_igui_lbl.Add (label8);
		g_lis_igui_lbl.Add (label9);
		g_lis_igui_lbl.Add (label10);
		g_lis_igui_lbl.Add (label11);
		g_lis_igui_lbl.Add (label12);
		g_lis_igui_lbl.Add (label13);
		g_lis_igui_lbl.Add (label14);
		g_lis_igui_lbl.Add (label15);
		g_lis_igui_lbl.Add (label16);
		g_lis_igui_lbl.Add (label17);
		g_lis_igui_lbl.Add (label18);
		g_lis_igui_lbl.Add (label19);
		g_lis_igui_lbl.Add (label20);
		g_lis_igui_lbl.Add (label21);
		g_lis_igui_lbl.Add (label22);
		g_lis_igui_lbl.Add (label23);
		g_lis_igui_lbl.Add (label24);
		g_lis_igui_lbl.Add (label25);
		g_lis_igui_lbl.Add (label27);
		g_lis_igui_lbl.Add (label28);
		g_lis_igui_lbl.Add (label29);
		g_lis_igui_lbl.Add (label30);
		g_lis_igui_lbl.Add (label31);
		g_lis_igui_lbl.Add (label32);
		g_lis_igui_lbl.Add (label51);
		g_lis_igui_lbl.Add (label52);
		
		g_lis_igui_btn.Add (button1);
		g_lis_igui_btn.Add (button2);
		g_lis_igui_btn.Add (button3);
		g_lis_igui_btn.Add (button4);
		g_lis_igui_btn.Add (button5);
		g_lis_igui_btn.Add (button6);
		g_lis_igui_btn.Add (button7);
		g_lis_igui_btn.Add (button8);
		g_lis_igui_btn.Add (button9);
		g_lis_igui_btn.Add (button10);
		g_lis_igui_btn.Add (button11);
		g_lis_igui_btn.Add (button12);
		g_lis_igui_btn.Add (button13);
		g_lis_igui_btn.Add (button14);
		g_lis_igui_btn.Add (button15);
		g_lis_igui_btn.Add (button16);
		g_lis_igui_btn.Add (button17);
		g_lis_igui_btn.Add (button18);
		g_lis_igui_btn.Add (button20);
		g_lis_igui_btn.Add (button21);

	}
	
	void InitG()
	{
		// Each setting is loaded only when its key exists in the save file; otherwise the field
		// keeps its initial value, such as g_nGameMode 1, g_str_Lang "ENG", g_nRec_Sensitive 2 or
		// g_nAntiSlipOut 1.
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue)) {
			g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue)) {
			g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue)) {
			g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue)) {
			g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue)) {
			g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue)) {
			g_n_Car_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);
		}
		
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue)) {
			g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue)) {
			g_nSet_SW_Snd= ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue)) {
			g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue)) {
			g_nSet_SW_Vibra= ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);
		}
		
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue)) {
			g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);
		}
		
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue)) {
			g_nTrackSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);
		}
		
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue)) {
			g_str_Lang = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);
		}
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue)) {
			g_nAntiSlipOut = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
			
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue))
		{
			g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);
			
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue))
		{
			g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);
			
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue))
		{
			g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);
			
		}
		
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue)) {
			g_nRec_Sensitive= ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
		}

		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue)) {
			g_nSel_PlatformID = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);
		}

		print ("===========");
		print (g_str_Lang);
		print ("game mode   " + g_nGameMode);
		
		// The saved control setting becomes the live control type and picks the image37 icon.
		g_nPlayerControlType = g_nSet_Ctrl;
		if (g_nPlayerControlType == 1) {
			image37.image =  Resources.Load ("game/zhongli") as Texture;
		} else {
			image37.image = Resources.Load ("game/chuping") as Texture;
		}
		

		Touch_Disp_Update();

		if (gDat_Battle.g_nSet_View == 0) {
			image3.image = Resources.Load ("game/eye_3") as Texture;
		} else if (gDat_Battle.g_nSet_View == 1) {
			image3.image = Resources.Load ("game/eye_1_T0") as Texture;
		} else if (gDat_Battle.g_nSet_View == 2) {
			image3.image = Resources.Load ("game/eye_1_T1") as Texture;
		}
		
		// for save about 5-15% gpu
		Application.targetFrameRate = 30;
		
		int i;

		float aa = (Screen.width / 800);
		float bb=  ((90 * Screen.width) / (800)) ;

		// fixed iGUI
		aa = 1.0f + ((Screen.width - 800) / 480.0f) * 0.5f;
		// The HUD label scale grows by 0.5 for every 480 px of screen width beyond 800: 800 gives
		// 1.0, 1280 gives 1.5 and 480 gives about 0.67.
		label1.setScale(aa);
		label2.setScale(aa);
		label3.setScale(aa);
		label4.setScale(aa);
		label5.setScale(aa);
		label6.setScale(aa);
		label7.setScale(aa);
		label8.setScale(aa);
		label26.setScale(aa);
		label9.setScale(aa);
		label10.setScale(aa);
		label11.setScale(aa);
		label12.setScale(aa);
		// The car array has 7 slots and must exist before InitPlaySet runs; Update calls InitG
		// first in the same frame.
		gobjs_Car = new GameObject[7];
		button11.label.text = g_nRec_Item_Gun.ToString ();
		button12.label.text = g_nRec_Item_Missile.ToString ();
		button13.label.text = g_nRec_Item_Mine.ToString ();

		// When a committed score exists, it becomes the running score and is copied to the current
		// score key, so each race starts from the last committed total.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue)) {
			
			g_nRec_Acc_Score_New = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			
			
			int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
			ES2.Save<int> (nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		}

		if (g_nAntiSlipOut == 1) {
			image29.image = Resources.Load ("game/antislipout_green") as Texture;
		} else {
			image29.image = Resources.Load ("game/antislipout_grey") as Texture;
		}

		if (g_nGameMode == 1) {
			label18.label.text = XML_Get_ITEM_Text ("LB_T_18", 0);
		} else if (g_nGameMode == 2) {
			label18.label.text = XML_Get_ITEM_Text ("LB_T_18", 0);
		} else if (g_nGameMode == 3) {
			
		}

		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text ("button16",0);
		button18.label.text = XML_Get_ITEM_Text ("button18",0);
		// The daily round counter goes up once per scene start, but only if its key already
		// exists.
		if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) {
			int vv;		
			vv = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
			vv ++;
			ES2.Save<int>(vv, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
		}

		// Mode 10 parks the countdown at stage 20. CountDown ignores stages of 9 and above, and
		// Opening_Show keeps the overlay, until a network start signal in Update sets the stage
		// back to 0.
		if(g_nGameMode == 10)
		{
			g_nBattleStartCountDownStage = 20;
		}
	}
	
	// Use this for initialization
	void	Start ()
	{
		// Start runs before the first Update, so the language table, the widget lists and both
		// picture lists exist before the guarded setup in Update uses them.
		if(work_ggs.g_b_Hide_Game_FB)
		{
			button16.setEnabled (false);
			button18.setEnabled (false);
		}

		g_lis_Lang = new List<clsLang>();
		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		
		Add_LabBtn_To_Bank();

		root1.dynamicFontResizing = true;
		
		image13.setEnabled (false);
		image14.setEnabled (false);

		g_lis_GGSGUIItems = new List<clsGGSGUIItems>();

		int i; 
		// The six floating picture slots map to image60-image65. All stay hidden until
		// Create_Cars_Mode10 fills in the remote members.
		for(i = 0; i < 6; i ++ )
		{
			clsGGSGUIItems the_data  = new clsGGSGUIItems();
			g_lis_GGSGUIItems.Add(the_data);
		}

		g_lis_GGSGUIItems[0].img_Pic = image60;
		g_lis_GGSGUIItems[1].img_Pic = image61;
		g_lis_GGSGUIItems[2].img_Pic = image62;
		g_lis_GGSGUIItems[3].img_Pic = image63;
		g_lis_GGSGUIItems[4].img_Pic = image64;
		g_lis_GGSGUIItems[5].img_Pic = image65;

		for(i = 0; i < g_lis_GGSGUIItems.Count; i++)
		{
			g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
		}
		g_lis_ResultGUIItems = new List<clsResultGUIItems>();
		// Each of the six result rows joins a picture, a name label and a score label; all start
		// hidden and blank.
		for(i = 0; i < 6; i ++ )
		{
			clsResultGUIItems the_data  = new clsResultGUIItems();
			g_lis_ResultGUIItems.Add(the_data);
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

		for(i = 0; i < g_lis_ResultGUIItems.Count; i++)
		{
			g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
			g_lis_ResultGUIItems[i].lblName.label.text = "";
			g_lis_ResultGUIItems[i].lblScore.label.text = "";
		}
	}

	void Meter_update()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// The needle angle is 58 degrees plus 0.03 per RPM of the engine component, so 3000 RPM
		// gives 58 + 90 = 148. Without an engine component the needle is left where it is.
		if(Ctrl.gcomp_JCtrl)
		{
			float hei =  58;
			float the_rpm = Mathf.Abs ( Ctrl.gcomp_JCtrl.EngineRPM * 0.03f);
			image41.setRotation ( (hei) + the_rpm);
		}
	}
	void MapPos_update()
	{
		Rect _rc;

		float fx,fy;
		
		Vector3 pos;
		Vector2 vPos;
		vPos = new Vector2();

		_rc = image15.getAbsoluteRect();

		for(int i_car = 0; i_car < g_nTotalCar; i_car++)
		{
			switch(i_car)
			{
			case 0: _rc = image15.getAbsoluteRect(); break;
			case 1: _rc = image16.getAbsoluteRect(); break;
			case 2: _rc = image17.getAbsoluteRect(); break;
			case 3: _rc = image18.getAbsoluteRect(); break;
			case 4: _rc = image19.getAbsoluteRect(); break;
			case 5: _rc = image20.getAbsoluteRect(); break;
			case 6: _rc = image21.getAbsoluteRect(); break;
			}
			
			// World x and z are scaled to map pixels. x is mirrored, z points down the screen, and
			// the marker is centred on the point. With ratio 2, centre (500, 300) and a 20 x 20
			// marker, a car at x 10, z 5 lands at (-20 + 500 - 10, 10 + 300 - 10) = (470, 300).
			fx = gobjs_Car[i_car].transform.position.x * g_fMap_Mid_X_Ratio;
			
			fy = gobjs_Car[i_car].transform.position.z * g_fMap_Mid_Y_Ratio;
			
			_rc.x = fx;
			_rc.y = fy;
			
			vPos.x = -_rc.x + g_fMap_Mid_X -  _rc.width / 2;
			vPos.y = +_rc.y + g_fMap_Mid_Y-  _rc.height / 2;
			
			switch(i_car)
			{
			case 0:  image15.setPosition(vPos); break;
			case 1:  image16.setPosition(vPos); break;
			case 2:  image17.setPosition(vPos); break;
			case 3:  image18.setPosition(vPos); break;
			case 4:  image19.setPosition(vPos); break;
			case 5:  image20.setPosition(vPos); break;
			case 6:  image21.setPosition(vPos); break;
			}
		}
	}

	void	Sim_Keyboard()
	{
		// Keyboard copy of the touch controls, polled every frame on all platforms: V mine, F gun,
		// R missile, E auto-drive, Q nitro, W accelerate, S brake, D right, A left.
		if(Input.GetKeyDown(KeyCode.V))
		{
			Act_Mine_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.V))
		{
			Act_Mine_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.F))
		{
			Act_Gun_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.F))
		{
			Act_Gun_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.R))
		{
			Act_Missile_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.R))
		{
			Act_Missile_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.E))
		{
			Act_AutoDrive_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.E))
		{
			Act_AutoDrive_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.Q))
		{
			Act_SpeedUp_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.Q))
		{
			Act_SpeedUp_KeyUp();
		}
		
		if(Input.GetKeyDown(KeyCode.W))
		{
			Act_Speed_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.W))
		{
			Act_Speed_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.S))
		{
			Act_Brake_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			Act_Brake_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.D))
		{
			Act_Move_Right_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.D))
		{
			Act_Move_Right_KeyUp();
		}
		if(Input.GetKeyDown(KeyCode.A))
		{
			Act_Move_Left_KeyDown();
		}
		if(Input.GetKeyUp(KeyCode.A))
		{
			Act_Move_Left_KeyUp();
		}
	}

	void Monitor_CPU_Car_Speed(int _PlayerRank)
	{
		CarAI_CKIT Ctrl;
		// Does nothing until the player's last passed block is beyond half the waypoint list; the
		// frame that happens only arms the monitor.
		if(g_b_Monitor_Speed_Start == false)
		{
			Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			if(Ctrl.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
			{
				g_b_Monitor_Speed_Start = true;
			}
			return;
		}

		bool b_ChangeSpd = false;
		float speedScale = 1.0f;
		// A two-state switch with a gap between its thresholds, so it does not flip on every rank
		// change. Scene 0: from state -1, rank 1 sets the CPU speed scale to 1.0; from state 1,
		// rank 4 or worse sets 0.85. Other scenes: rank 1-2 sets 1.0, and rank 5 or worse sets
		// 0.9. Ranks in the gap keep the current state.
		if(gDat_Battle.g_s_nSceneID == 0)
		{
			if(g_n_CPU_CAR_Speed == -1)
			{
				if(_PlayerRank < 2)
				{
					g_n_CPU_CAR_Speed = 1;
					b_ChangeSpd = true;
					speedScale = 1.0f;
				}
			}
			else if(g_n_CPU_CAR_Speed == 1)
			{
				if(_PlayerRank > 3)
				{
					g_n_CPU_CAR_Speed = -1;
					b_ChangeSpd = true;
					speedScale = 0.85f;
				}
			}
		}
		else {
			if(g_n_CPU_CAR_Speed == -1)
			{
				if(_PlayerRank < 3)
				{
					g_n_CPU_CAR_Speed = 1;
					b_ChangeSpd = true;
					speedScale = 1.0f;
				}
			}
			else if(g_n_CPU_CAR_Speed == 1)
			{
				if(_PlayerRank > 4)
				{
					g_n_CPU_CAR_Speed = -1;
					b_ChangeSpd = true;
					speedScale = 0.9f;
				}
			}
		}
		
		// CPU cars are written only when the state flips; slot 0 is skipped.
		if(b_ChangeSpd == true)
		{
			for(int i_car = 1; i_car <  g_nTotalCar; i_car++)
			{
				Ctrl = gobjs_Car[i_car].GetComponent<CarAI_CKIT>();
				Ctrl.g_f_CPU_Car_Speed_T2 = speedScale;
			}
		}
	}

	void Check_FB_Share()
	{
		if(work_ggs.g_b_Hide_Game_FB)
		{
			return;
		}

		// Screenshot capture is spread over three frames. Steps 1 and 2 only reset image27 to
		// scale 1, and the capture happens on the third, so the banner has been at full size for
		// two frames when CaptureScreenshot runs.
		if (g_n_Start_Screen_Capture == 1) {
			g_n_Start_Screen_Capture = 2;
			image27.setScale(1.0f);
		} else if (g_n_Start_Screen_Capture == 2) {
			g_n_Start_Screen_Capture = 3;
			image27.setScale(1.0f);
		}
		else if(g_n_Start_Screen_Capture == 3)
		{
			Application.CaptureScreenshot(screenshotFilename);
			g_n_Start_Screen_Capture =0;
		}
		
		// A failed post goes down the same path as a successful one, because g_n_imagepost is set
		// to 1, so the counters below run either way.
		if(g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1)
		{
			FacebookSNSListener.g_n_imagepost = 1;
		}
		
		if(g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepost == 1)
		{
			g_nFB_Share_Status = 2;
			FacebookSNSListener.g_n_imagepost = 2;
			
			
			// On a finished post, the share counters go up and are saved. The value stored under
			// the g_Rec_Now_nFBShare key rises by one, and the digest is recomputed with it.
			int newnTimes = 0;
			if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue)) {
				newnTimes = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			}
			if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue)) {
				g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			}
			if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue)) {
				g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			}
			
			if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue)) {
				g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			}
			int vv = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
			int n_guest_id = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			int n_add = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
			
			g_nRec_FBShare++;
			g_Rec_Now_nFBShare++;
			g_nRec_Daily_FBShare++;
			newnTimes ++;
			n_guest_id ++;
			ES2.Save<int>(n_guest_id, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);

			string saltkkk = XML_DB.g_lis_BaseValue_S[210].sValue;
			// C# adds the three ints before the string joins in, so points 100, count 2 and times
			// 3 hash the text "105" followed by the value at index 210. Get_Award writes the same
			// digest form, so both must keep this order and these keys. The lowercase hex is
			// stored under the key at index 102.
			string checking_sum = Md5Sum(vv+n_guest_id+n_add+saltkkk).ToLower();
			ES2.Save<string>(checking_sum, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);


			ES2.Save<int>(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			ES2.Save<int>(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			ES2.Save<int>(newnTimes, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			g_f_FB_ShareDone_Opacity = 0f;
			label23.setOpacity(0.0f);
			label23.setEnabled(true);
		}

		else if(g_nFB_Share_Status == 2)
		{
			// The share-done notice fades in by 0.02 per call. It is fully opaque from the 50th
			// call and disappears after the 100th, when button16 becomes clickable again.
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
			
			button16.label.text = XML_Get_ITEM_Text ("button16", 0);
		}
	}

	void Editor_Input()
	{
	}
	void InitPlaySet()
	{
		// Runs once, on the first loaded frame. Both car builders are called, and each returns
		// unless its mode matches; then the minimap is laid out for the final g_nTotalCar.
		// SendWeapon2Other checks the g_n_GameMode copied into work_ggs here.
		if (g_nInitPlay == true) {
			g_nInitPlay = false;
			Create_Cars ();
			Create_Cars_Mode10();
			Update_Image_PosMap ();
			string[] cars;
			int sceneId;
			
			sceneId = gDat_Battle.g_s_nSceneID;
			
			
			work_ggs.g_n_GameMode = g_nGameMode;
			
			if (g_nPlayerControlType == 1) {
				Touch_Disp_Update ();
			}
		} //if boot play f
	}


	void Arrow_Anim()
	{

		// The tutorial arrows fade from 1.5 by 0.04 per frame. They stay fully opaque for about
		// the first 13 frames and are disabled after about 38. Type 0 uses image8 and image9;
		// other types use image2.
		if (g_fEduOpt > 0) {
			g_fEduOpt -= 0.04f;
			if (g_nPlayerControlType == 0) {
				image8.setOpacity (g_fEduOpt);
				image9.setOpacity (g_fEduOpt);
				

				if (g_fEduOpt <= 0.0f) {
					
					image8.setEnabled (false);
					image9.setEnabled (false);
				}
			} else {
				
				image2.setOpacity (g_fEduOpt);
				
				if (g_fEduOpt <= 0.0f) {
					
					image2.setEnabled (false);
				}
			}
		}
	}
	
	void	AndroidSpecKey()
	{
	}

	void ResultMenu_Anim_Capture()
	{
		if (container2.enabled)
		{
			// The banner pulses while the result screen is shown. The value rises by 0.05 per
			// frame and wraps from above 2.5 back to 0.2, and the scale follows it up to 1.0, so
			// the banner grows for about 16 frames and then holds for about 30. During a capture
			// or share stage the scale is held at 1.0.
			g_f_Anim_Opacity += 0.05f;
			if (g_f_Anim_Opacity > 2.5f) {
				g_f_Anim_Opacity = 0.2f;
			}
			if(g_n_Start_Screen_Capture == 0)
			{
				if (g_f_Anim_Opacity < 1.0f) {
					image27.setScale(g_f_Anim_Opacity);
				}
				else {
					image27.setScale(1.0f);
				}
			}
			else
			{
				image27.setScale(1.0f);
			}
			if(g_n_Facebook_Stage == 1)
			{
				image27.setScale(1.0f);
			}
			// The first button16 click resets g_nScreenCapture_TimeCount. At 15 frames the capture
			// notice appears, and after 60 the saved image is loaded as the preview.
			g_nScreenCapture_TimeCount ++;
			if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
			{
				label23.label.text = 	XML_Get_ITEM_Text ("label23", 1);
				label23.setOpacity(1.0f);
				label23.setEnabled(true);
			}
			if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
			{
				label23.setOpacity(0.0f);
				label23.setEnabled(false);
				g_n_Facebook_Stage = 2;
				button16.passive = false;
				

				// Reads the capture back from persistentDataPath; LoadImage resizes the 4 x 4
				// placeholder texture to match the image.
				string filename = Application.persistentDataPath+"/"+screenshotFilename;
				byte[] fileData = System.IO.File.ReadAllBytes(filename);
				
				
				print (fileData);


				image33.setEnabled (true);
				Texture2D tt_t = new Texture2D(4, 4);
				tt_t.LoadImage(fileData);
				
				image33.image = tt_t ;
				
				// Stage 2 means the preview is ready, so the next button16 click posts instead of
				// capturing.
				g_n_Facebook_logon_status = 1;
				button16.label.text = XML_Get_ITEM_Text ("button16",5);
			}
		}
	}
	
	void	CountDown()
	{
		// The countdown timeline is measured with Time.deltaTime, so a frozen timeScale pauses it.
		// At 2 s the digit 3 shows, between 3 and 4 s the digit 2, between 4 and 5 s the digit 1,
		// between 5 and 6 s GO, and after 8 s the GO image is hidden. Each step fires once,
		// guarded by g_nBattleStartCountDownStage moving 0 → 1 → 2 → 3 → 8 → 9.
		if(g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9)
		{
			g_nPlayerMoveDir = 0;
			g_fBattleStartCountDown += Time.deltaTime;
			if(g_fBattleStartCountDown >= 2.0f && g_nBattleStartCountDownStage==0) {
				image11.setEnabled(true);
				image11.setOpacity(1.0f);
				image11.image = Resources.Load ("game/CoutDown_3") as Texture;
				image11.fadeTo(0.0f, 1.0f);
				g_nBattleStartCountDownStage = 1;
				XML_DB.SndEffect_Play(0);
			}
			if(g_fBattleStartCountDown > 3.0f && g_fBattleStartCountDown < 4.0f) {
				if(g_nBattleStartCountDownStage == 1) {
					image11.setOpacity(1.0f);
					image11.image = Resources.Load ("game/CoutDown_2") as Texture;
					image11.fadeTo(0.0f, 1.0f);
					g_nBattleStartCountDownStage = 2;
					XML_DB.SndEffect_Play(1);
				}
				image11.image = Resources.Load ("game/CoutDown_2") as Texture;
			}
			else if(g_fBattleStartCountDown > 4.0f && g_fBattleStartCountDown < 5.0f) {
				if(g_nBattleStartCountDownStage == 2) {
					image11.setOpacity(1.0f);
					image11.image = Resources.Load ("game/CoutDown_1") as Texture;
					image11.fadeTo(0.0f, 1.0f);
					g_nBattleStartCountDownStage = 3;
					XML_DB.SndEffect_Play(2);
				}
			}
			else if(g_fBattleStartCountDown > 5.0f && g_fBattleStartCountDown < 6.0f) {
				// GO calls RunStart(1) on every car and sets g_nBattleStart to 1, which unlocks
				// input. It also allows traps, zooms and fades the GO image over one second, and
				// starts looping music when the music setting is on.
				if(g_nBattleStartCountDownStage == 3) {
					g_nBattleStartCountDownStage = 8;
					for(int the_i = 0 ; the_i < g_nTotalCar ; the_i ++) {
						CarAI_CKIT Ctrl;
						Ctrl = gobjs_Car[the_i].GetComponent<CarAI_CKIT>();
						Ctrl.RunStart(1);
						g_nBattleStart = 1;
					}
					
					//for add trap
					CreateTraps.g_b_Allow = true;
					
					image11.setEnabled(false);
					
					image12.setEnabled(true);
					image12.setOpacity(1.0f);
					image12.setScale(1.0f);
					
					image12.fadeTo(0.0f, 1.0f);
					image12.scaleTo(3.0f, 1.0f);
					XML_DB.SndEffect_Play(3);
					
					if (g_nSet_SW_Music == 1) {
						bgmMusic.Play();
						bgmMusic.loop = true;
					}
				}
			}
			else if(g_fBattleStartCountDown > 8.0f && g_nBattleStartCountDownStage == 8) {
				g_nBattleStartCountDownStage = 9;
				image12.setEnabled(false);
			}
		}
	}

	void SpeedUP_Menu_Effect()
	{
		// Nothing updates while the pause menu is open.
		if (container3.enabled) {
			return;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();

		// While the car's g_b_SpeedUp is set, g_nGlobalRunCount counts frames and image13 shows on
		// every third one. Once it clears, the count resets and both flash images are hidden.
		if(Ctrl.g_b_SpeedUp)
		{
			g_nGlobalRunCount ++;
			
			if(g_nGlobalRunCount % 3 == 0)
			{
				image13.setEnabled(true);
				image14.setEnabled(false);
			}
			else if(g_nGlobalRunCount % 6 == 3)
			{
				image13.setEnabled(false);
				image14.setEnabled(true);
			}
			else 
			{
				image13.setEnabled(false);
				image14.setEnabled(false);
			}
		}
		else {
			g_nGlobalRunCount = 0;
			image13.setEnabled(false);
			image14.setEnabled(false);
		}
		
		
		// The cooling bar shows the car's cooling count while turbo is not allowed. When turbo is
		// allowed again and button10 is hidden, the button comes back and the bar is hidden.
		if (Ctrl.g_turbo_n_coolingTime_Count != 0 && !Ctrl.g_turbo_b_allow) {
			progressBar2.setEnabled(true);
			
			progressBar2.value = Ctrl.g_turbo_n_coolingTime_Count;
		}
		if (!button10.enabled && Ctrl.g_turbo_b_allow) {
			button10.setEnabled(true);
			progressBar2.setEnabled(false);
		}

	}

	void Repos_icon()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// No reposition help is offered before the car has passed its first block
		// (g_Race_nLastSetBlock -1).
		if (Ctrl.g_Race_nLastSetBlock == -1) {
			return;
		}
		float speed = Mathf.Round(Ctrl.rigidbody.velocity.magnitude * 3.6f);
		
		// Driving below 20 km/h for more than 30 frames in a row, about one second at the 30 fps
		// target, shows button19. Any frame at 20 km/h or more resets the count and hides the
		// button. A touch on button19 then calls Reposition_ClosePoint from AndroidControlling.
		if(speed < 20)
		{
			g_n_repos_time_count ++;
			if(g_n_repos_time_count > 30)
			{
				button19.setEnabled(true);
			}
		}
		else
		{
			g_n_repos_time_count = 0;
			if(button19.enabled)
				button19.setEnabled(false);
		}
	}
	void Car_Moving()
	{
	
		
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Steering codes go to the car only with control type 0: direction -1 sends 0, direction 1
		// sends 1 and direction 0 sends -1. With control type 1 nothing is sent from here. Other
		// codes used in this class: 2 gun, 3 missile, 4 mine, 5 nitro, 6 and 7 brake press and
		// release, 8 and 9 accelerator press and release.
		if(g_nPlayerControlType == 0)
		{
			if(g_nPlayerMoveDir == -1)
			{
				Ctrl.Car_Touch_Ctrl(0);
			}
			if(g_nPlayerMoveDir == 1) 
			{
				Ctrl.Car_Touch_Ctrl(1);
			}
			if(g_nPlayerMoveDir == 0)
			{
				Ctrl.Car_Touch_Ctrl(-1);
			}
		}
		
		// The wrong-way warning updates only while the race HUD is visible.
		if (container1.enabled) {
			if (Ctrl.g_b_WrongDir == true) {
				image35.setEnabled(true);
			} else {
				image35.setEnabled(false);
			}
		}
	}
	
	void Racing_Menu_Info()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Runs every tenth frame. When the car flags a UI update, its item counts become the
		// stored stocks and fill the four count labels.
		if (Ctrl.g_bReqUIUpdate) {
			Ctrl.g_bReqUIUpdate = false;
			
			g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
			g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
			g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
			g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
			label54.label.text = g_nRec_Item_Gun.ToString ();
			label55.label.text = g_nRec_Item_Missile.ToString ();
			label56.label.text = g_nRec_Item_Mine.ToString ();
			label57.label.text = g_nRec_Item_Speed.ToString ();
		}
		
		label1.label.text = Ctrl.g_nCircle.ToString () + "  /  " + Ctrl.g_nRace_TotalCircle.ToString();
		label4.label.text = Mathf.Round(Ctrl.rigidbody.velocity.magnitude * 3.6f).ToString();
		
		// Splits the lap time: 83.456 s gives minutes 1, seconds 23 and hundredths 45, shown as
		// "1:23:45".
		int minutes = Mathf.FloorToInt(Ctrl.g_fCircleTime / 60);
		int seconds = Mathf.FloorToInt(Ctrl.g_fCircleTime - minutes * 60);
		int fractions = Mathf.FloorToInt((Ctrl.g_fCircleTime - minutes * 60 - seconds) * 100);
		
		g_str_niceTime = System.String.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, fractions);
		label3.label.text = g_str_niceTime;
	}

	void	Running_diff_mode()
	{

		g_bWin = false;
		int i;
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Computes the live rank while the player is running and the result screen is not up. Rank
		// starts at the car count and drops by one for each opponent with less progress
		// (accumulated distance plus current run length). With 6 cars and 3 opponents behind, the
		// rank is 3; an opponent with exactly equal progress counts as ahead.
		if (Ctrl.g_bRun && container2.enabled == false) {
			int rank = g_nTotalCar; 
			int j;
			
			float my_val = Ctrl.g_Race_fAccDistance + Ctrl.g_Race_fRunLength;
			
			if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)
			{
				rank = g_nTotalCar;
				for(i = 1 ; i < g_nTotalCar ; i ++) {
					Ctrl = gobjs_Car[i].GetComponent<CarAI_CKIT>();	
					
					float k = Ctrl.g_Race_fAccDistance + Ctrl.g_Race_fRunLength;
					if(my_val > k)
					{
						rank -- ;
					}
				}
				label2.label.text = rank.ToString();
				if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
				{
					// Only the single-player modes retune CPU speed; mode 10 just records the
					// rank.
					Monitor_CPU_Car_Speed(rank);
				}
				g_nPlayer_Rank = rank;
			}

			// The last lap time text seen while running becomes the finish time that Result_Mode
			// shows.
			g_strPlayer_Time = g_str_niceTime;
		}
	}

	void	Result_Mode()
	{
		int my_rank;
		my_rank = g_nTotalCar; 
		int i;
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Fires once, when the player car stops running in modes 1-3. Enabling container2 blocks a
		// second pass, and the view switches to 3 with the previous one kept in g_nPrev_View_Type.
		if (!Ctrl.g_bRun && container2.enabled == false) {

			if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
			{
				container1.setEnabled(false);
				container2.setEnabled(true);
				
				g_nPrev_View_Type = gDat_Battle.g_nSet_View;
				gDat_Battle.g_nSet_View = 3; // moe view
				if(g_b_Hide_FB_Button)
				{
					button16.setEnabled(false);
					button18.setEnabled(false);
				}
				float my_time;
				my_time = Ctrl.g_faccRaceTime;
				
				my_rank = g_nTotalCar; 
				// The final rank counts opponents whose accumulated race time is larger than the
				// player's; an opponent with an equal or smaller time counts as ahead.
				for(i = 1 ; i < g_nTotalCar ; i ++) {
					Ctrl = gobjs_Car[i].GetComponent<CarAI_CKIT>();	
					float k = Ctrl.g_faccRaceTime;
					if(k > my_time)
					{
						my_rank -- ;
					}
				}
				g_nPlayer_Rank = my_rank;
				
				// The best rank per scene is stored under the review-limit key plus the scene id,
				// and defaults to 8 when the key is missing. A lower rank replaces it: with a best
				// of 3, a 2nd place saves 2.
				int min_acc_rank = 8;
				if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + "" + gDat_Battle.g_s_nSceneID)) {
					min_acc_rank = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + "" + gDat_Battle.g_s_nSceneID);
				}
				
				if (g_nPlayer_Rank < min_acc_rank) {
					ES2.Save<int> (g_nPlayer_Rank, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + "" + gDat_Battle.g_s_nSceneID);
					min_acc_rank = g_nPlayer_Rank;
				}
				label5.label.text = min_acc_rank.ToString ();
				label6.label.text = g_nPlayer_Rank.ToString ();
				label7.label.text = g_strPlayer_Time;
				
			
				Ctrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				// Ranks 1-3 earn a prize. PrizeType0 is an underscore list indexed by rank - 1, so
				// "500_300_100" gives 300 for 2nd. The prize goes to Get_Award, and in modes 2 and
				// 3 it is also added to the running score saved under both score keys.
				if (g_nPlayer_Rank < 4) {

					string[] prizeList;
					int nCnt = 0;
					if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) {
						nCnt = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nCnt ++;
					ES2.Save<int> (nCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);


					prizeList = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split (new char[] {
					'_'
				});
					label8.label.text = prizeList [g_nPlayer_Rank - 1];

					int the_reward;
					the_reward = 0;
					the_reward = int.Parse(prizeList [g_nPlayer_Rank - 1]);


					Get_Award(the_reward);

					if (g_nGameMode > 1) {
						g_nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New + int.Parse (prizeList [g_nPlayer_Rank - 1]);
						label26.label.text = g_nRec_Acc_Score_New.ToString ();
						
						int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
						ES2.Save<int> (nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
						ES2.Save<int> (nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
						
						
					}
					button5.setEnabled (false);
					label22.setEnabled (false);
					
					// When a next scene exists, button5 is offered. Its lock flag key joins
					// g_strSelKeyLocked, g_StrTrackLocked and the next scene id. A missing flag
					// counts as locked (1); on the first unlock, label22 is shown and 0 is saved
					// so later races do not show it again.
					if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1) {    
						button5.setEnabled (true);
						
						int new_sceneId;
						new_sceneId = gDat_Battle.g_s_nSceneID + 1;
						
						string pk = XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + new_sceneId;
						int n_lock = 1;
						
						string the_saven = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + pk;
						if (ES2.Exists (the_saven)) {
							n_lock = ES2.Load<int> (the_saven);
						}
						
						if (n_lock == 1) {
							label22.setEnabled (true);
							n_lock = 0;
							ES2.Save<int> (n_lock, the_saven);
						}
					}
				}

				// The item stocks are read back from the car and saved, whatever the rank.
				Ctrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
				g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
				g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
				g_nRec_Item_Mine = Ctrl.g_nItem_Mine;

				int i_cost =  g_nRec_Item_Gun;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				i_cost =  g_nRec_Item_Speed;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				i_cost =  g_nRec_Item_Missile;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				i_cost =  g_nRec_Item_Mine;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
				
				// Mode 1 clears the saved running score and hides the retry, continue and score
				// widgets. Mode 3 clears the score unless the player placed in the top three, and
				// a top-three finish on the last scene saves the game-success flag.
				if (g_nGameMode == 1) {
					ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

					button4.setEnabled (false);
					button5.setEnabled (false);
					image38.setEnabled (false);
					label25.setEnabled (false);
					label26.setEnabled (false);
					label27.setEnabled (false);
					
					Color g_lab_rgb;
					g_lab_rgb = new Color();
					g_lab_rgb.r = 0;
					g_lab_rgb.g = 255;
					g_lab_rgb.b = 255;
					g_lab_rgb.a = 255;
					label28.label.text = XML_Get_ITEM_Text ("label28", 1);
					label28.setColor(g_lab_rgb);
				}
				else if(g_nGameMode == 2)
				{
					Color g_lab_rgb;
					g_lab_rgb = new Color();
					g_lab_rgb.r = 0;
					g_lab_rgb.g = 255;
					g_lab_rgb.b = 132;
					g_lab_rgb.a = 255;
					
					label28.label.text = XML_Get_ITEM_Text ("label28", 2);
					label28.setColor(g_lab_rgb);
				}
				else if(g_nGameMode == 3)
				{
					button4.setEnabled (false);
					Color g_lab_rgb;
					g_lab_rgb = new Color();
					g_lab_rgb.r = 255;
					g_lab_rgb.g = 128;
					g_lab_rgb.b = 128;
					g_lab_rgb.a = 255;
					
					label28.label.text = XML_Get_ITEM_Text ("label28", 3);
					label28.setColor(g_lab_rgb);
					if(g_nPlayer_Rank >= 4)
					{
						ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

					}
					if((gDat_Battle.g_s_nSceneID + 1) == XML_DB.g_lis_Scene.Count)
					{
						if(g_nPlayer_Rank < 4)
						{
							ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
						}
					}
				}

				image27.setEnabled(true);

				// Only BIG5 and GB have their own banner textures; every other language uses ENG.
				// Ranks 1-3 set both banner and badge, while worse ranks use the failure banner
				// and hide the badge.
				string the_lang = "ENG";
				if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
				{
					the_lang = g_str_Lang;
				}
				switch (g_nPlayer_Rank) {
				case 1:
					image27.image = Resources.Load ("game/over_ui_ordinary_" + the_lang) as Texture;
					image28.image = Resources.Load ("track/rank_1") as Texture;
					break;
				case 2:
					image27.image =  Resources.Load ("game/over_ui_perfect_" + the_lang) as Texture;
					image28.image =  Resources.Load ("track/rank_2") as Texture;
					break;
				case 3:
					image27.image =  Resources.Load ("game/over_ui_good_" + the_lang) as Texture;
					image28.image =  Resources.Load ("track/rank_3") as Texture;
					break;
				}
				if (g_nPlayer_Rank >3) {
					image27.image =  Resources.Load ("game/over_ui_failure_" + the_lang) as Texture;
					image28.setEnabled(false);
				}
				
			}
		}
	}


	void	Result_Mode_Multiplayer_Come()
	{
		// Handles a result list that arrived from the network (g_Net_n_Result_Come 1). It shows
		// the result screen, marks the battle finished with 2 and clears the flag so the handler
		// runs once.
		if(work_ggs.g_Net_n_Result_Come == 1)
		{
			work_ggs.g_n_Battle_Finish = 2;
			container1.setEnabled(false);
			container2.setEnabled(true);
			container5.setEnabled(true);
			g_nPrev_View_Type = gDat_Battle.g_nSet_View;
			gDat_Battle.g_nSet_View = 3; // moe view
			
			image49.setEnabled(false);
			label19.setEnabled(false);
			label5.setEnabled(false);
			
			
			work_ggs.g_Net_n_Result_Come = 0;
			string str_tmp = work_ggs.g_Net_str_Rank;
			// g_Net_str_Rank is a '~'-joined list of participant ids in finishing order, the same
			// format Result_Mode_Multiplayer builds. Row i gets the i-th id, up to six rows.
			string[] the_list = str_tmp.Split(new char[] {'~'});
			for(int i = 0; i < the_list.Length && i < g_lis_ResultGUIItems.Count; i++)
			{
				g_lis_ResultGUIItems[i].strParticiptant = the_list[i];
			}
			
			string[] prizeList;
			prizeList = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split (new char[] {
				'_'
			});
			
			// Each row up to the car count is matched with a room member in use for its picture
			// and name. The row holding the local id sets g_nPlayer_Rank to row + 1; if the local
			// id is absent, the rank last set by Running_diff_mode stays. Only the first three
			// rows show a prize.
			for(int i = 0; i < g_lis_ResultGUIItems.Count; i ++) 
			{
				if(i < g_nTotalCar) 
				{
					for(int j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j ++)
					{
						if(work_ggs.g_lis_RoomMemeber[j].bUse == true && g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
						{
							g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
							g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
							g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
							
							if(g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
							{
								g_nPlayer_Rank = i + 1;
							}
						}
					}
					if(i < 3)
					{
						g_lis_ResultGUIItems[i].lblScore.label.text = prizeList[i].ToString();
					}
				}
			}
			if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
			{
				int nCnt = 0;
				if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) {
					nCnt = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				}
				nCnt ++;
				ES2.Save<int> (nCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				
				
				label6.label.text = g_nPlayer_Rank.ToString ();
				label8.label.text = prizeList [g_nPlayer_Rank - 1];
				
				int the_reward_01;
				the_reward_01 = 0;
				// The multiplayer prize is scaled by the number of opponents: 300 for 2nd with 4
				// cars gives 900. It goes to Get_Award, to work_ggs.g_Result_Score_Got and to both
				// mode-10 award totals.
				the_reward_01 = int.Parse(prizeList [g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
				work_ggs.g_Result_Score_Got = the_reward_01;
				Get_Award(the_reward_01);

				int ik = 0;
				if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue)) {
					ik = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				}
				ik += the_reward_01;
				ES2.Save<int> (ik, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				
				
				ik = 0;
				if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue)) {
					ik = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				}
				ik += the_reward_01;
				ES2.Save<int> (ik, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
				button5.setEnabled (false);
				label22.setEnabled (false);
				
			}
			
			// Item stocks are saved. In mode 10 the running score is cleared, the single-player
			// result widgets are hidden and the mode-10 title is set; the banner logic matches
			// Result_Mode.
			CarAI_CKIT Ctrl;
			Ctrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
			g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
			g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
			g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
			g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
			
			int i_cost =  g_nRec_Item_Gun;
			ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			i_cost =  g_nRec_Item_Speed;
			ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			i_cost =  g_nRec_Item_Missile;
			ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			i_cost =  g_nRec_Item_Mine;
			ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			if (g_nGameMode == 10) {
				
				ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				
				button4.setEnabled (false);
				button5.setEnabled (false);
				image38.setEnabled (false);
				label25.setEnabled (false);
				label26.setEnabled (false);
				label27.setEnabled (false);
				
				Color g_lab_rgb;
				g_lab_rgb = new Color();
				g_lab_rgb.r = 255;
				g_lab_rgb.g = 128;
				g_lab_rgb.b = 0;
				g_lab_rgb.a = 255;
				label28.label.text = XML_Get_ITEM_Text ("label28", 10);
				label28.setColor(g_lab_rgb);
				
			}
			image27.setEnabled(true);
			
			string the_lang = "ENG";
			if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
			{
				the_lang = g_str_Lang;
			}
			switch (g_nPlayer_Rank) {
			case 1:
				image27.image = Resources.Load ("game/over_ui_ordinary_" + the_lang) as Texture;
				image28.image = Resources.Load ("track/rank_1") as Texture;
				break;
			case 2:
				image27.image =  Resources.Load ("game/over_ui_perfect_" + the_lang) as Texture;
				image28.image =  Resources.Load ("track/rank_2") as Texture;
				break;
			case 3:
				image27.image =  Resources.Load ("game/over_ui_good_" + the_lang) as Texture;
				image28.image =  Resources.Load ("track/rank_3") as Texture;
				break;
			}
			if (g_nPlayer_Rank >3) {
				image27.image =  Resources.Load ("game/over_ui_failure_" + the_lang) as Texture;
				image28.setEnabled(false);
			}	
		}
	}

	void	Result_Mode_Multiplayer()
	{
		if(g_nGameMode == 10)
		{
			// Runs once when work_ggs.g_n_Battle_Finish becomes 1 in mode 10. Setting it to 2
			// keeps this path from running again.
			if(work_ggs.g_n_Battle_Finish == 1)
			{
				work_ggs.g_n_Battle_Finish = 2;
				int i;
				int my_rank;
				my_rank = g_nTotalCar; 
				
				
				
				work_ggs.g_n_Battle_Finish = 2;
				container1.setEnabled(false);
				container2.setEnabled(true);
				container5.setEnabled(true);
				g_nPrev_View_Type = gDat_Battle.g_nSet_View;
				gDat_Battle.g_nSet_View = 3; // moe view
				if(g_b_Hide_FB_Button)
				{
					button16.setEnabled(false);
					button18.setEnabled(false);
				}
				
				image49.setEnabled(false);
				label19.setEnabled(false);
				label5.setEnabled(false);
				CarAI_CKIT my_CarCtrl;

				// Each slot's progress (accumulated distance plus run length) and participant id
				// go into the result rows. An exchange sort then orders the rows by progress,
				// largest first.
				for(i = 0; i < g_nTotalCar; i ++)
				{
					my_CarCtrl = gobjs_Car[i].GetComponent<CarAI_CKIT> ();
					g_lis_ResultGUIItems[i].fRacLength = my_CarCtrl.g_Race_fAccDistance + my_CarCtrl.g_Race_fRunLength;
					g_lis_ResultGUIItems[i].strParticiptant = my_CarCtrl.g_str_ParticipantId;
				}
				for(i = 0; i < g_nTotalCar - 1; i ++)
				{
					for(int j = i + 1; j <g_nTotalCar; j ++)
					{
						if(g_lis_ResultGUIItems[i].fRacLength < g_lis_ResultGUIItems[j].fRacLength)
						{
							float f_tmp = g_lis_ResultGUIItems[i].fRacLength;
							string s_tmp = g_lis_ResultGUIItems[i].strParticiptant;
							g_lis_ResultGUIItems[i].fRacLength = g_lis_ResultGUIItems[j].fRacLength;
							g_lis_ResultGUIItems[i].strParticiptant = g_lis_ResultGUIItems[j].strParticiptant;
							g_lis_ResultGUIItems[j].fRacLength = f_tmp;
							g_lis_ResultGUIItems[j].strParticiptant = s_tmp;
						}
					}
				}
				// if is host
				if(work_ggs.g_n_RoomHost == 3)
				{
					// When g_n_RoomHost is 3, the ordered ids are joined with '~', for example
					// p1~p2~p3, which is the format Result_Mode_Multiplayer_Come splits. The list
					// is sent reliably with message code "110".
					string the_list = "";
					for(i = 0; i < g_nTotalCar; i ++)
					{
						the_list += g_lis_ResultGUIItems[i].strParticiptant;
						
						if(i < g_nTotalCar - 1)
						{
							the_list += "~";
						}
					}
					string sendmsg = work_ggs.Convert2JSON("110", "", GoogleGPGS.Instance().GetSelfParticipantId(), the_list ); 
					work_ggs.Net_Msg_Send_Reliable(sendmsg);

				}

				// From here on, the display, reward and save steps match
				// Result_Mode_Multiplayer_Come, so a change to one needs the same change in the
				// other.
				string[] prizeList;
				prizeList = XML_DB.g_lis_Scene [gDat_Battle.g_s_nSceneID].PrizeType0.Split (new char[] {
					'_'
				});
				
				for(i = 0; i < g_lis_ResultGUIItems.Count; i ++) 
				{
					if(i < g_nTotalCar) 
					{
						for(int j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j ++)
						{
							if(work_ggs.g_lis_RoomMemeber[j].bUse == true && g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
							{
								g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
								g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
								g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
								
								if(g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
								{
									g_nPlayer_Rank = i + 1;
								}
							}
						}
						if(i < 3)
						{
							g_lis_ResultGUIItems[i].lblScore.label.text = prizeList[i].ToString();
						}
					}
				}
				my_CarCtrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
				{
					int nCnt = 0;
					if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) {
						nCnt = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nCnt ++;
					ES2.Save<int> (nCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);


					label6.label.text = g_nPlayer_Rank.ToString ();
					label8.label.text = prizeList [g_nPlayer_Rank - 1];
					
					int the_reward_01;
					the_reward_01 = 0;
					the_reward_01 = int.Parse(prizeList [g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
					work_ggs.g_Result_Score_Got = the_reward_01;
					Get_Award(the_reward_01);


					int ik = 0;
					if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue)) {
						ik = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					}
					ik += the_reward_01;
					ES2.Save<int> (ik, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
					
					
					ik = 0;
					if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue)) {
						ik = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
					}
					ik += the_reward_01;
					ES2.Save<int> (ik, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

					button5.setEnabled (false);
					label22.setEnabled (false);
					
				}

				my_CarCtrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
				g_nRec_Item_Gun = my_CarCtrl.g_nItem_Gun;
				g_nRec_Item_Speed = my_CarCtrl.g_nItem_Speed;
				g_nRec_Item_Missile = my_CarCtrl.g_nItem_Missile; 
				g_nRec_Item_Mine = my_CarCtrl.g_nItem_Mine;
				
				int i_cost =  g_nRec_Item_Gun;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				i_cost =  g_nRec_Item_Speed;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				i_cost =  g_nRec_Item_Missile;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				i_cost =  g_nRec_Item_Mine;
				ES2.Save<int> (i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
				
				if (g_nGameMode == 10) {
					
					ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					
					button4.setEnabled (false);
					button5.setEnabled (false);
					image38.setEnabled (false);
					label25.setEnabled (false);
					label26.setEnabled (false);
					label27.setEnabled (false);
					
					Color g_lab_rgb;
					g_lab_rgb = new Color();
					g_lab_rgb.r = 255;
					g_lab_rgb.g = 128;
					g_lab_rgb.b = 0;
					g_lab_rgb.a = 255;
					label28.label.text = XML_Get_ITEM_Text ("label28", 10);
					label28.setColor(g_lab_rgb);
					
				}
				image27.setEnabled(true);
				
				string the_lang = "ENG";
				if(g_str_Lang == "BIG5" || g_str_Lang == "GB")
				{
					the_lang = g_str_Lang;
				}
				switch (g_nPlayer_Rank) {
				case 1:
					image27.image = Resources.Load ("game/over_ui_ordinary_" + the_lang) as Texture;
					image28.image = Resources.Load ("track/rank_1") as Texture;
					break;
				case 2:
					image27.image =  Resources.Load ("game/over_ui_perfect_" + the_lang) as Texture;
					image28.image =  Resources.Load ("track/rank_2") as Texture;
					break;
				case 3:
					image27.image =  Resources.Load ("game/over_ui_good_" + the_lang) as Texture;
					image28.image =  Resources.Load ("track/rank_3") as Texture;
					break;
				}
				if (g_nPlayer_Rank >3) {
					image27.image =  Resources.Load ("game/over_ui_failure_" + the_lang) as Texture;
					image28.setEnabled(false);
				}	
			}
		}

	}


	void Menu_Wheel_Anim()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		
		// The wheel angle moves 35% of the remaining gap each frame: a target of 20 from 0 gives
		// 7, then 11.55, then about 14.5. With anti-slip-out on, the target is 10 × the auto-slip
		// driving range and the auto-drive seconds are shown cut to whole seconds (14.8 → 14);
		// otherwise the target is 30 × the steering angle.
		if (Ctrl.g_n_AnitSlipOut == 1) {
			g_f_Pic_tiring_angle = Mathf.Lerp (g_f_Pic_tiring_angle, 10 * Ctrl.g_f_AutoSlip_DrivingRange, 0.35f);
			int sec_display = (int)Ctrl.g_float_Auto_Driving_RemainTime;

			label58.label.text =  sec_display.ToString();
			label58.setEnabled(true);
			image22.setEnabled(true);
		} else {
			g_f_Pic_tiring_angle = Mathf.Lerp (g_f_Pic_tiring_angle, 30 * Ctrl.g_fRT_SteerAngle, 0.35f);
			label58.setEnabled(false);
			image22.setEnabled(false);
		}
		image22.setRotation (g_f_Pic_tiring_angle);
	}

	bool Check_Visible_In_Camera(Vector3 vPosObj)
	{
		// tell whether object is visible in your camera.
		Vector3 heading =vPosObj - Camera.main.transform.position;
		// Returns true when the point is within 300 units of the camera and less than 90 degrees
		// off its forward axis, which is anywhere in front of it. It does not test the view
		// frustum, so a point far to the side still counts.
		float dot = Vector3.Angle(Camera.main.transform.forward, heading);
		
		if(Vector3.Magnitude(heading) > 300) {
			return false;
		}
		
		if(dot < 90)
		{
			return true;
		}
		return false;
	}

	
	void Multiplayer_Other_Pic_Pos_update()
	{
		if(g_nGameMode == 10)
		{
			for(int i = 0; i < g_nTotalCar; i++)
			{
				CarAI_CKIT Ctrl;
				Ctrl = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				if(Ctrl)
				{
					for(int j = 0; j<work_ggs.g_lis_RoomMemeber.Count; j++)
					{
						// For each car, the room member with the same participant id, other than
						// the local player, has its picture placed above the car while the car is
						// visible, and hidden otherwise. Pictures are indexed by member index, as
						// in Create_Cars_Mode10.
						if(work_ggs.g_lis_RoomMemeber[j].bUse == true && work_ggs.g_lis_RoomMemeber[j].ParticipantId == Ctrl.g_str_ParticipantId && work_ggs.g_lis_RoomMemeber[j].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId() )
						{
							Rect rc_2;
							Vector3 vPos_ = Ctrl.transform.position;
							if(Check_Visible_In_Camera(vPos_) == true)
							{
								float distance = Vector3.Magnitude(vPos_ - Camera.main.transform.position);
								// The lift above the car grows with distance as 5 × d / 300,
								// clamped to 1.5-5: at 60 units it is 1.5, at 180 units it is 3.
								float k = 5 * distance / 300.0f;
								k = Mathf.Clamp(k, 1.5f , 5.0f);
									
									vPos_.y += k; // GUI high
									Vector3 vPos_sc = Camera.main.WorldToScreenPoint(vPos_);
									if(g_lis_GGSGUIItems[j].img_Pic)
									{
									rc_2 = g_lis_GGSGUIItems[j].img_Pic.getAbsoluteRect();
									
									Vector2 vPos;
									// WorldToScreenPoint counts y from the bottom of the screen
									// and iGUI counts from the top, so y is flipped. The picture
									// is centred horizontally, with its bottom edge at the
									// projected point.
									vPos.x = vPos_sc.x - rc_2.width / 2;
									vPos.y = Screen.height - vPos_sc.y  - rc_2.height ;
									g_lis_GGSGUIItems[j].img_Pic.setPosition(vPos);
										g_lis_GGSGUIItems[j].img_Pic.setEnabled(true);
									}
								}
							else
							{
								if(g_lis_GGSGUIItems[j].img_Pic)
								{
									g_lis_GGSGUIItems[j].img_Pic.setEnabled(false);
								}
							}
						}
					}
			
				}
			}
		}
	}
	
	void	Update()
	{

		int i;
		string strtmp = "";
		if (container2.enabled) {
			strtmp = "";
			for (i = 0; i < work_ggs.g_lis_RoomMemeber.Count; i++) {
				if (work_ggs.g_lis_RoomMemeber [i].bUse) {
					strtmp += i + " used " + work_ggs.g_lis_RoomMemeber [i].bUse;
					strtmp += " participant id " + work_ggs.g_lis_RoomMemeber [i].ParticipantId;
					strtmp += " rank " + work_ggs.g_lis_RoomMemeber [i].nRank;
					strtmp += " name " + work_ggs.g_lis_RoomMemeber [i].strName;
					strtmp += "\n";
				}
			}
		}
			

		// Nothing below runs until both XML_DB and gDat_Battle report their data loaded.
		if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false)
			return;
		
		// On the first loaded frame, sets up the settings, the view icon and the language table,
		// then the widget text and font sizes; InitPlaySet, later in the same frame, builds the
		// cars.
		if(g_bReq_Init) 
		{
			g_bReq_Init = false;
			InitG();
			
			if (gDat_Battle.g_nSet_View == 0) {
				image3.image = Resources.Load ("game/eye_3") as Texture;
			} else if (gDat_Battle.g_nSet_View == 1) {
				image3.image = Resources.Load ("game/eye_1_T0") as Texture;
			} else if (gDat_Battle.g_nSet_View == 2) {
				image3.image = Resources.Load ("game/eye_1_T1") as Texture;
			}
			print ("set view  " + gDat_Battle.g_nSet_View);
			
			Language_Update();
			Update_Direct_Button_Change ();
			Update_Direct_Label_Change ();
		}

		// A network start signal resets the countdown stage from 20 to 0 so that CountDown begins.
		if(work_ggs.g_n_CountDownStart == 1)
		{
			work_ggs.g_n_CountDownStart = 0;
			g_nBattleStartCountDownStage = 0;
		}
		// While a mode-10 race waits at stage 20, the host (g_n_RoomHost 3) resends the start
		// signal every 61 frames, about two seconds at 30 fps.
		if(g_nBattleStart == 0 && g_nGameMode == 10 && g_nBattleStartCountDownStage == 20)
		{
			if(work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart == 0)
			{
				g_nMultiplayer_Start_CountDownCount ++;
				if(g_nMultiplayer_Start_CountDownCount > 60)
				{
					work_ggs.Send2AllCountDown();
					g_nMultiplayer_Start_CountDownCount = 0;
				}
			}
		}
		// The per-frame steps run in this order for a reason. InitPlaySet must come before the
		// map, meter and car helpers that read gobjs_Car, and CountDown must come before
		// Car_Moving so that the pre-start zeroing of g_nPlayerMoveDir takes effect.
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

		CarAI_CKIT CtrlX;
		// Race time builds up only for cars that are running at run stage 1; Result_Mode compares
		// these totals.
		for (i = 0;i < g_nTotalCar;i++) {
			CtrlX = gobjs_Car[i].GetComponent<CarAI_CKIT>();
			if (CtrlX.g_bRun && CtrlX.g_nRunStage == 1) {
				CtrlX.g_faccRaceTime += Time.deltaTime;
			}
		}
		RandGet_Display();

		// Everything after this runs only on every tenth frame: frames 1-9 return here, and the
		// 10th resets the counter and continues.
		g_nRunCount ++; if (g_nRunCount < 10) return; g_nRunCount = 0;
		
		Racing_Menu_Info();
		
		Running_diff_mode();
		
		Result_Mode();

		Result_Mode_Multiplayer();
		
		Result_Mode_Multiplayer_Come();
		
		// A room close request shows container6, closes the pause menu, leaves the current room if
		// there is one and sets g_n_Allow2Room to 0.
		if(work_ggs.g_n_RoomCloseReq == 1)
		{
			g_nRunCount = 0;
			work_ggs.g_n_RoomCloseReq = 0;
			container6.setEnabled(true);
			container3.setEnabled(false);
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			if (room != null) {
				GoogleGPGS.Instance().LeaveRoom(room.roomId);
			}
			
			GoogleGPGSListener.g_n_Allow2Room = 0;
		}
	}
	void RandGet_Display()
	{
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		// Each pickup count set by the car is counted down by one per frame while it pulses its
		// icon: scale 1.0 when the count is a multiple of 3, 1.5 otherwise. Counting down from 7
		// gives 6 → 1.0, 5 → 1.5, 4 → 1.5, 3 → 1.0, and the sequence ends at 0 with scale 1.0.
		if (Ctrl.g_n_RandGet_Speed > 0) {
			Ctrl.g_n_RandGet_Speed--;
			if(Ctrl.g_n_RandGet_Speed % 3 == 0)
			{
				image55.setScale(1.0f);
			}
			else
			{
				image55.setScale(1.5f);			
			}
		}
		if (Ctrl.g_n_RandGet_Gun > 0) {
			Ctrl.g_n_RandGet_Gun--;
			if(Ctrl.g_n_RandGet_Gun % 3 == 0)
			{
				image56.setScale(1.0f);
			}
			else
			{
				image56.setScale(1.5f);			
			}
		}
		if (Ctrl.g_n_RandGet_Missile > 0) {
			Ctrl.g_n_RandGet_Missile--;
			if(Ctrl.g_n_RandGet_Missile % 3 == 0)
			{
				image57.setScale(1.0f);
			}
			else
			{
				image57.setScale(1.5f);			
			}
		}
		if (Ctrl.g_n_RandGet_Mine > 0) {
			Ctrl.g_n_RandGet_Mine--;
			if(Ctrl.g_n_RandGet_Mine % 3 == 0)
			{
				image58.setScale(1.0f);
			}
			else
			{
				image58.setScale(1.5f);			
			}
		}
	}
	void Get_Award(int _Amount)
	{
		// Adds the award to the saved points, and to the stage accumulation points only if that
		// key exists, then rewrites the digest. Points 1000 plus 300 give 1300; with share count 2
		// and times 1, the digest hashes "1303" followed by the value at index 210, the same form
		// Check_FB_Share writes.
		int nCoin = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		int n_guest_id = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
		int n_add = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
		nCoin += _Amount;
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue)) {
			int the_coin;
			the_coin = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
			the_coin += _Amount;
			ES2.Save<int> (the_coin, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
		}
	
		
		ES2.Save<int>(nCoin, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		string saltkkk = XML_DB.g_lis_BaseValue_S[210].sValue;
		string checking_sum = Md5Sum(nCoin+n_guest_id+n_add+saltkkk).ToLower();
		ES2.Save<string>(checking_sum, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
		
	}
	public void button7_ClickUp (iGUIButton caller)
	{
		// Writes a waypoint dump to a fixed absolute file path, wrapped in SCENE tags. It writes
		// one WAYPOINT element per object named SB_ plus a three-digit index (7 → SB_007, 42 →
		// SB_042, 150 → SB_150), up to index 299.
		System.IO.StreamWriter sw = null;
		sw = System.IO.File.CreateText("e:\\scene000.TXT");
		
		
		
		sw.WriteLine("<SCENE>");
		string mybody="aaaa";
		
		GameObject Car;
		int i;
		string strtmp = "";
		string pik1;
		
		
		Vector3 my_pt1;
		Vector3 v_ret_1;
		Vector3 v_ret_2;
		
		v_ret_1 = new Vector3();
		v_ret_2 = new Vector3();
		Ray  aRay;
		aRay = new Ray();
		{ // line ray;
			RaycastHit hit;
			for(i = 0; i < 300; i ++) {
				if(i < 10)
				{
					Car = GameObject.Find("SB_00" + i.ToString());
				}
				else if(i >= 10 && i < 100)
				{
					Car = GameObject.Find("SB_0" + i.ToString());
				}
				else 
				{
					Car = GameObject.Find("SB_" + i.ToString());
				}
				if((GameObject)Car) {
					
					my_pt1=Car.transform.position;
					my_pt1.y += 0.2f;
					
					// From 0.2 units above each marker, one ray is cast up to 1000 units along its
					// right axis and one along its left. When a ray hits nothing, the previous
					// marker's hit point is written, or zero for the first marker.
					aRay.origin = my_pt1;
					aRay.direction = Car.transform.right;
					
					if(Physics.Raycast(aRay, out hit, 1000.0f)) {
						v_ret_1 = hit.point;
					}
					
					aRay.direction = -Car.transform.right;
					if(Physics.Raycast(aRay, out hit, 1000.0f)) {
						v_ret_2 = hit.point;
					}
					mybody = string.Format("<WAYPOINT ID=\"" + i.ToString() + "\" x0=\"" + my_pt1.x.ToString() + "\" y0=\"" + my_pt1.y.ToString() + "\" z0=\"" + my_pt1.z.ToString() + "\" x1=\"" + v_ret_1.x.ToString() + "\" y1=\"" + v_ret_1.y.ToString() + "\" z1=\"" + v_ret_1.z.ToString() + "\" x2=\"" + v_ret_2.x.ToString() + "\" y2=\"" + v_ret_2.y.ToString() + "\" z2=\"" + v_ret_2.z.ToString() );
					mybody += "\" >" + i.ToString() + "</WAYPOINT>";
					
					
					sw.WriteLine(mybody);
				}
			}
		}
			
		sw.WriteLine("</SCENE>");
		sw.Close();
	}
	
	public void button3_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		// Returns to the menu from the result screen. In modes below 5 it saves the item stocks,
		// the go-to-menu flag, the last mode and the running score, and sets g_bReqGotoTrackSel.
		// In mode 10 it tells the room the game is complete. Both then load level 1.
		if(g_nGameMode < 5)
		{
			CarAI_CKIT Ctrl;
			Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
			g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
			g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
			g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
			
			g_nTestValue = 888;
			
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);

			int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

			int i_cost =  g_nRec_Item_Gun;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			i_cost =  g_nRec_Item_Speed;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			i_cost =  g_nRec_Item_Missile;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			i_cost =  g_nRec_Item_Mine;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

			g_bReqGotoTrackSel = true;
		}
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 5;
			work_ggs.Send2All_Back2ChatRoom_CompleteGame();
		}
		Application.LoadLevel(1);
		
	}
	
	public void button4_ClickUp (iGUIButton caller)
	{
		// Retry: the item stocks from the car are saved, the fade overlay is shown from full
		// opacity, and reStartGame rebuilds the field.
		XML_DB.SndEffect_Play(4);
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
		g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
		g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
		g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
		int ij =  g_nRec_Item_Gun;
		ES2.Save<int>(ij, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
		ij =  g_nRec_Item_Speed;
		ES2.Save<int>(ij, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
		ij =  g_nRec_Item_Missile;
		ES2.Save<int>(ij, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
		ij =  g_nRec_Item_Mine;
		ES2.Save<int>(ij, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
		g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
		reStartGame();
	}
	
	public void button5_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		int new_sceneId;
		int currentSceneID;
		// The level to load is build index scene id + 3 (scene 2 → level 5), while the lock flag
		// is checked for scene id + 1, clamped to the last scene.
		currentSceneID = gDat_Battle.g_s_nSceneID + 3 ;
		new_sceneId = gDat_Battle.g_s_nSceneID + 1;
		if(new_sceneId >= XML_DB.g_lis_Scene.Count)
		{
			new_sceneId = XML_DB.g_lis_Scene.Count - 1;
		}
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
		g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
		g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
		g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
		
		string pk = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + new_sceneId.ToString();
		int n_lock = 1;
		
		string the_saven = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + pk;
		if (ES2.Exists (the_saven)) {
			n_lock = ES2.Load<int> (the_saven);
		}
		
		// Only a next scene whose saved lock flag is 0 is loaded. A missing flag counts as 1, so
		// in that case the menu path runs instead, with its saves.
		if(gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && n_lock == 0)
		{
			int i_cost;
			i_cost =  g_nRec_Item_Gun;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			i_cost =  g_nRec_Item_Speed;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			i_cost =  g_nRec_Item_Missile;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			i_cost =  g_nRec_Item_Mine;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			Application.LoadLevel(currentSceneID);
		}
		else
		{
			g_nTestValue = 888;
			
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
			int nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

			int i_cost =  g_nRec_Item_Gun;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			i_cost =  g_nRec_Item_Speed;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			i_cost =  g_nRec_Item_Missile;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			i_cost =  g_nRec_Item_Mine;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

			nRec_Acc_Score_New = (int)g_nRec_Acc_Score_New;
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			ES2.Save<int>(nRec_Acc_Score_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

			g_bReqGotoTrackSel = true;
			Application.LoadLevel(1);
		}
	}
	
	public void button6_ClickUp (iGUIButton caller)
	{
		// Resume: closes the pause menu and restores the normal time scale.
		g_nPopUpMenuStage = 0;

		XML_DB.SndEffect_Play(4);
		container3.setEnabled (false);
		Time.timeScale = 1.0f;
		g_nPopUpMenuStage = 0;
	}

	public void button14_ClickUp (iGUIButton caller)
	{
		g_nPopUpMenuStage = 0;

		XML_DB.SndEffect_Play(4);
		// Restart from the pause menu: the music stops here, and CountDown starts it again at GO.
		// The time scale is restored after the rebuild.
		bgmMusic.Stop();
		container3.setEnabled(false);
		g_f_Open_FadeOutRate =1.0f;
		container4.setEnabled(true);
		reStartGame();
		Time.timeScale = 1.0f;
	}
	
	public void button15_ClickUp (iGUIButton caller)
	{
		g_nPopUpMenuStage = 0;

		XML_DB.SndEffect_Play(4);
		container3.setEnabled (false);
		// Quit from the pause menu. The time scale is restored only in modes below 5, the only
		// modes where the pause froze it; mode 10 tells the room the game was left unfinished.
		if(g_nGameMode < 5)
		{
			Time.timeScale = 1.0f;
			g_nTestValue = 888;
			
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
			CarAI_CKIT Ctrl;
			Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			g_nRec_Item_Gun = Ctrl.g_nItem_Gun;
			g_nRec_Item_Speed = Ctrl.g_nItem_Speed;
			g_nRec_Item_Missile = Ctrl.g_nItem_Missile; 
			g_nRec_Item_Mine = Ctrl.g_nItem_Mine;
			
			int i_cost =  g_nRec_Item_Gun;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			i_cost =  g_nRec_Item_Speed;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			i_cost =  g_nRec_Item_Missile;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			i_cost =  g_nRec_Item_Mine;
			ES2.Save<int>(i_cost, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			g_bReqGotoTrackSel = true;
		}
		
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 2;
			work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
		}
		Application.LoadLevel(1);
	}

	void Update_Direct_Button_Change()
	{
		int i;
		int j;
		// Font scale is the aspect ratio divided by 16:9: 1.0 on a 16:9 screen, 0.75 on 4:3. For
		// each registered button, every SEQ 0 row whose Name matches sets both text and font size,
		// and a row whose VAR matches sets only the font size; with several matches, the last row
		// wins. Missing or destroyed buttons are skipped.
		float fs = Screen.width / (float)Screen.height / 1.777f;
		for(j = 0; j < g_lis_igui_btn.Count; j ++)
		{
			if(g_lis_igui_btn[j])
			{
				for(i = 0 ; i < g_lis_Lang.Count ; i ++) {
					if (g_lis_Lang [i].Name == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_btn[j].label.text = g_lis_Lang [i].sTEXT;
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang [i].fDFS * fs);
					}
					if(g_lis_Lang [i].VAR == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
					{
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang [i].fDFS * fs);
					}
				}
			}
		}
	}
	void Update_Direct_Label_Change()
	{
		int i;
		int j;
		// Same matching rules as Update_Direct_Button_Change, applied to the registered labels.
		float fs = Screen.width / (float)Screen.height / 1.777f;
		for(j = 0; j < g_lis_igui_lbl.Count; j ++)
		{
			if(g_lis_igui_lbl[j])
			{
				for(i = 0 ; i < g_lis_Lang.Count ; i ++) {
					if (g_lis_Lang [i].Name == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_lbl[j].label.text = g_lis_Lang [i].sTEXT;
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang [i].fDFS * fs);
					}
					if(g_lis_Lang [i].VAR == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0)
					{
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang [i].fDFS * fs);
					}
				}
			}
		}
	}
	public void image29_Click (iGUIImage caller)
	{
		if(g_nPopUpMenuStage == 1)
		{
			return;
		}
		
		XML_DB.SndEffect_Play (4);
		// Toggles anti-slip-out, applies it to the icon and the car through AntiSlipOut_Update,
		// and saves it for InitG.
		if (g_nAntiSlipOut == 0) {
			g_nAntiSlipOut = 1;
		} else {
			g_nAntiSlipOut= 0;
		}
		AntiSlipOut_Update ();
		
		ES2.Save<int>(g_nAntiSlipOut, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
	}
	

	void Publish_Image_On_Facebook()
	{
		// Posts the captured screenshot with a message that depends on g_nSel_PlatformID. Ids 2
		// and 4 have their own text, 5 posts nothing and any other id uses the default text. The
		// file must exist, so this is only reached after a capture.
		string filename = Application.persistentDataPath+"/"+screenshotFilename;
		byte[] fileData = System.IO.File.ReadAllBytes(filename);

		if (g_nSel_PlatformID == 2) {
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://itunes.apple.com/us/app/furious-wheel-hd/id905738286?l=zh&ls=1&mt=8");
		}
		else if(g_nSel_PlatformID == 4)
		{
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n http://www.amazon.com/gp/product/B00MF2MOSC");
		}
		else if(g_nSel_PlatformID == 5)
		{
		}
		else {
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://play.google.com/store/apps/details?id=com.wellador.aor");
		}

	}
	public void button16_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		// With no network, the offline notice is shown and nothing else changes.
		if (Application.internetReachability ==NetworkReachability.NotReachable) {
			label23.opacity = 1.0f;
			label23.setEnabled(true);
			label23.label.text = 	XML_Get_ITEM_Text ("label23", 2);
			return;
		}

		label23.setEnabled(false);
		// Two-step share. The first click starts the capture (see Check_FB_Share and
		// ResultMenu_Anim_Capture) and makes the button passive until the preview is ready. The
		// second click posts, sets g_nFB_Share_Status to 1 so Check_FB_Share tracks the post, and
		// resets the stage.
		if (g_n_Facebook_Stage == 0) {
			
			g_n_Start_Screen_Capture = 1;
			g_n_Facebook_Stage = 1;
			g_nScreenCapture_TimeCount = 0;
			
			
			button16.label.text = XML_Get_ITEM_Text ("button16",1);
			button16.passive = true;
			
			
		} else {
			
			image33.setEnabled(false);
			
			button16.passive = true;
			
			Publish_Image_On_Facebook();
			
			g_nFB_Share_Status = 1;
			
			button16.label.text = XML_Get_ITEM_Text ("button16",6);
			g_n_Facebook_Stage = 0;
			
			if (!work_ggs.g_b_Hide_Ranking)
			{
				label23.label.text = 	XML_Get_ITEM_Text ("label23", 0);
			}
			else
			{
				label23.label.text = 	XML_Get_ITEM_Text ("label23", 3);
			}

			g_n_Facebook_logon_status = 0;
		}
	}
	/// <summary>
	/// Returns true when GetHtmlFromUri returns a non-empty string; an IOException also gives
	/// false.
	/// </summary>
	public bool IsConnected(string hostedURL) {
		try {
			string html = GetHtmlFromUri(hostedURL);
			if (html == string.Empty) return false;
			return true;
		}
		catch(System.IO.IOException) {
			return false;
		}
	}
	
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(resource);
		try
		{
			
			using(System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse())
			{
				// Only status codes 200-298 count as success, and any exception inside the request
				// gives an empty string.
				bool isSuccess = (int) resp.StatusCode < 299 && (int) resp.StatusCode >= 200;
				if (isSuccess)
				{
					using(System.IO.StreamReader reader = new System.IO.StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						// All 80 array slots are appended, so any success returns 80 characters,
						// padded with '\0' when the body is shorter.
						foreach(char ch in cs)
						{
							html += ch;
						}
					}
				}
			}
		} catch {
			return "";
		}
		
		return html;
	}
	public void button17_ClickUp(iGUIButton caller){
	}
	public string Md5Sum(string input)
	{
		// Computes a SHA-256 digest of the input's ASCII bytes and returns it as 64 uppercase hex
		// characters. Characters outside ASCII are encoded as '?', and callers lowercase the
		// result.
		System.Security.Cryptography.SHA256 md5 = System.Security.Cryptography.SHA256.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = md5.ComputeHash(inputBytes);
		
		// convert byte array to hex string
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("X2"));
		}
		
		return sb.ToString();
	}
	public void button18_ClickUp (iGUIButton caller)
	{
		// Profile picture toggle with three states: 0 hidden, 1 shown or loading, and 2 waiting
		// for a login, during which clicks are ignored.
		if (g_n_Show_FB_Profile_Pic == 2) {
			return;
		}
		XML_DB.SndEffect_Play(4);
		if(g_n_Show_FB_Profile_Pic==0)
		{
			g_n_Show_FB_Profile_Pic=1;
			button18.label.text = XML_Get_ITEM_Text ("button18", 1);


			if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue)) {
				g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
			}
			
			// With a saved login, the picture loads at once from the saved id. Otherwise a login
			// starts, and Checking_FB_UserInfo waits up to 120 frames for the user info.
			if(g_n_FB_Logon == 1)
			{
				string the_fbid;
				the_fbid = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
				
				StartCoroutine( Load_Facebook_Image(the_fbid) );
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
			button18.label.text = XML_Get_ITEM_Text ("button18", 0);
			g_n_Show_FB_Profile_Pic=0;
			image34.setEnabled (false);
		}
	}
	
	IEnumerator  Load_Facebook_Image(string _strFBID)
	{
		Texx2D = new Texture2D(4, 4);
		
		
		// Requests the large profile picture for the id from the Graph API. The loop body runs
		// once: it waits for the download, loads it into Texx2D and shows image34.
		string url = "http://graph.facebook.com/"+ _strFBID +"/picture?type=large";
		while (true) {
		

			WWW www = new WWW (url);
			
			yield return www;
			
			
			
			www.LoadImageIntoTexture (Texx2D);
			image34.image = Texx2D;
			image34.setEnabled (true);
			break;
		}
	}

	
	void	AndroidControlling()
	{
		// Touch handling for the race, polled every frame. It is skipped on the result screen and
		// until g_nBattleStart is 1.
		if (container2.enabled) {
			return;
		}
		if (gobjs_Car.Length <= 0) {
			return;
		}
		if(g_nBattleStart != 1)
		{
			return;
		}
		Vector3 vtouch;
		bool bTouched;
		bTouched = false;
		
		bool bFlag_Brake;
		bool bFlag_Accelator;
		bool bFlag_Nitro;
		bool bFlag_Renew;
		bool bFlag_img56;
		bool bFlag_img57;
		bool bFlag_img58;
		bool bFlag_img55;

		bool	b_rotate_L = false;
		bool	b_rotate_R = false;
		
		bFlag_Brake			=	false;
		bFlag_Accelator		=	false;
		bFlag_Nitro 		=	false;
		bFlag_Renew 		=	false;
		bFlag_img56 		=	false;
		bFlag_img57 		=	false;
		bFlag_img58 		=	false;
		bFlag_img55 		=	false;
		
		foreach (Touch thouch in Input.touches) {
			bTouched = true;
			vtouch = thouch.position;
			// Touch positions count y from the bottom and widget rects count from the top, so y is
			// flipped. Each touch sets the flag of the first widget it hits in this order, so
			// where widgets overlap, the brake wins over the accelerator.
			vtouch.y = Screen.height - vtouch.y;
			if (button8.rect.Contains (vtouch)) {
				bFlag_Brake = true;
			}
			else if (button9.rect.Contains (vtouch)) {
				bFlag_Accelator = true;	
			}
			else if (button10.rect.Contains (vtouch)) {
				bFlag_Nitro= true;
			}
			else if (button19.rect.Contains (vtouch)) {
				bFlag_Renew = true;
			}
			else if (image56.rect.Contains (vtouch)) {
				bFlag_img56 = true;
			}
			else if (image57.rect.Contains (vtouch)) {
				bFlag_img57 = true;
			}
			else if (image58.rect.Contains (vtouch)) {
				bFlag_img58 = true;
			}
			else if (image55.rect.Contains (vtouch)) {
				bFlag_img55 = true;
			}
		}
		
	
		// Brake and accelerator follow the held state every frame, so their KeyDown and KeyUp
		// methods run repeatedly. The brake sound latch in Act_Brake_KeyDown keeps the sound from
		// restarting.
		if (bFlag_Brake) {
			Act_Brake_KeyDown();
		} else {
			Act_Brake_KeyUp();
		}
		//button9------------
		if (!bFlag_Brake) {
			if (bFlag_Accelator) {
				Act_Speed_KeyDown();
			} else {
				Act_Speed_KeyUp();
			}
		} // if brake just braking but not accelator.
		//button10------------
		if (bFlag_Nitro) {
			// Nitro and reposition act on every frame they are touched, but only while their
			// button is shown. Act_SpeedUp_KeyDown hides button10 at once, so a held touch fires
			// nitro once.
			if (button10.enabled) {
				Act_SpeedUp_KeyDown();
			}
		}
		if (bFlag_Renew) {
			if (button19.enabled) {
				CarAI_CKIT Ctrl;
				Ctrl = gobjs_Car[0].GetComponent<CarAI_CKIT>();
				Ctrl.Reposition_ClosePoint();
			}
		}
		//button11------------
		if (bFlag_img56 && !g_b_Trigger_Gun) {
			// Item touches fire on the edge. The g_b_Trigger_* flag calls KeyDown on the first
			// touched frame and KeyUp on the first untouched one, so holding an item fires it
			// once.
			g_b_Trigger_Gun = true;
			Act_Gun_KeyDown();
		} else if(!bFlag_img56 && g_b_Trigger_Gun) {
			g_b_Trigger_Gun = false;
			Act_Gun_KeyUp();
		}
		//button12------------
		if (bFlag_img57 && !g_b_Trigger_Missile) {
			g_b_Trigger_Missile  = true;
			Act_Missile_KeyDown();
		} else if (!bFlag_img57 && g_b_Trigger_Missile) {
			g_b_Trigger_Missile = false;
			Act_Missile_KeyUp();
		}
		//button15------------
		if (bFlag_img55 && !g_b_Trigger_AutoDrive) {
			g_b_Trigger_AutoDrive = true;
			Act_AutoDrive_KeyDown();
		} else if (!bFlag_img55 && g_b_Trigger_AutoDrive) {
			g_b_Trigger_AutoDrive = false;
			Act_AutoDrive_KeyUp();
		}
		//button13------------
		if (bFlag_img58 && !g_b_Trigger_Mine) {
			g_b_Trigger_Mine = true;
			Act_Mine_KeyDown();
		} else if (!bFlag_img58 && g_b_Trigger_Mine) {
			g_b_Trigger_Mine = false;
			Act_Mine_KeyUp();
		}
	}
	public void button19_ClickUp (iGUIButton caller)
	{
	}
	//button20
	public void button20_ClickUp (iGUIButton caller)
	{
		// Cycles sensitivity from 0 up to 4 and back to 0. It updates the button text and the
		// player car's value (0.5 + 0.25 × index), then saves the index.
		XML_DB.SndEffect_Play (4);
		g_nRec_Sensitive ++;
		if (g_nRec_Sensitive > 4) {
			g_nRec_Sensitive = 0;
		}
		button20.label.text = XML_Get_ITEM_Text ("button20", g_nRec_Sensitive);
		CarAI_CKIT Ctrl;
		Ctrl = gobjs_Car [0].GetComponent<CarAI_CKIT> ();
		switch (g_nRec_Sensitive) {
		case 0:
			Ctrl.g_f_Sensitive = 0.5f;
			break;
		case 1:
			Ctrl.g_f_Sensitive = 0.75f;
			break;
		case 2:
			Ctrl.g_f_Sensitive = 1.0f;
			break;
		case 3:
			Ctrl.g_f_Sensitive = 1.25f;
			break;
		case 4:
			Ctrl.g_f_Sensitive = 1.5f;
			break;
		}
		
		ES2.Save<int>(g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
	}

	void Opening_Show()
	{
		if(container4.enabled == false)
		{
			return;
		}
		// While a mode-10 race waits at stage 20, the overlay stays. Otherwise it fades by 0.01
		// per frame and is hidden once below 0, after about 100 frames, or three seconds at 30
		// fps.
		if(g_nBattleStartCountDownStage == 20)
		{
			return;
		}
		g_f_Open_FadeOutRate -= 0.01f;
		container4.opacity = g_f_Open_FadeOutRate;
		if(g_f_Open_FadeOutRate < 0)
		{
			container4.setEnabled(false);
		}
	}
	void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot)
	{
		// Sends only when work_ggs reports mode 10, which InitPlaySet sets.
		if(work_ggs.g_n_GameMode != 10)
		{
			return;
		}
		
		string strTmp;
		// The payload is the type, position x, y, z and rotation w, x, y, z joined with '_', for
		// example 2_10.5_1_-3_1_0_0_0 for a gun shot. It is sent reliably with message code "140".
		strTmp = _nType.ToString();
		strTmp += "_" + v3Pos.x.ToString();
		strTmp += "_" + v3Pos.y.ToString();
		strTmp += "_" + v3Pos.z.ToString();
		strTmp += "_" + quaRot.w.ToString();
		strTmp += "_" + quaRot.x.ToString();
		strTmp += "_" + quaRot.y.ToString();
		strTmp += "_" + quaRot.z.ToString();
		
		
		string sendmsg = work_ggs.Convert2JSON("140", "", GoogleGPGS.Instance().GetSelfParticipantId(), strTmp ); 
		work_ggs.Net_Msg_Send_Reliable(sendmsg);
	}
	void Checking_FB_UserInfo()
	{

		// The arrival of user info (flag 1) is handled once: the id, name and profile are saved
		// with the login flag, and the flag moves to 2.
		if(FacebookSNSListener.g_n_UserInfoArrived == 1)
		{
			g_n_FB_Logon = 1;
			FacebookSNSListener.g_n_UserInfoArrived = 2;
			
			
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
			ES2.Save<int>(g_n_FB_Logon, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
			ES2.Save<string>(g_str_User_ID, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
			ES2.Save<string>(g_str_User_Name, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Name].sValue);
			ES2.Save<string>(g_str_User_Profile, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Photo].sValue);
			
		}
		// While button18 waits for a login, arrived info loads the picture. After 120 frames
		// without it, or on a login failure, the toggle goes back to hidden.
		if(g_n_Show_FB_Profile_Pic == 2)
		{
			if(FacebookSNSListener.g_n_UserInfoArrived == 2)
			{
				g_n_Show_FB_Profile_Pic = 1;
				button18.label.text = XML_Get_ITEM_Text ("button18", 1);
				
				StartCoroutine( Load_Facebook_Image(g_str_User_ID) );
			}
			g_n_FB_wait_login_count ++;
			
			int sec_display = 120 - g_n_FB_wait_login_count;
			if(g_n_FB_wait_login_count >= 120)
			{
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text ("button18",0);
			}
			
			if(FacebookSNSListener.g_n_loginFail == 1)
			{
				FacebookSNSListener.g_n_loginFail = 0;
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text ("button18",0);
			}
		}
	}

	public void button21_ClickUp (iGUIButton caller)
	{
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 12;
		}
		// Application.LoadLevel takes effect after the current frame, so the room close request
		// below still gets raised.
		Application.LoadLevel(1);
		
		work_ggs.g_n_RoomCloseReq = 1;
	}

	// Language relation: new lang method.



	void	Language_Update(){
		

		SQL_2_LANG ();
	}
	void	SQL_2_LANG()
	{
		// Replaces the table with the rows of the TextAsset xml/Language_game_ plus the language
		// code, for example xml/Language_game_ENG. Each BTN element supplies Name, Var, SEQ, DFS
		// and TEXT.
		g_lis_Lang.Clear();
		
		
		TextAsset langXmlAsset = (TextAsset)Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
		string langxml = langXmlAsset.ToString();
		
		
		XMLInStream langInStream = new XMLInStream(langxml);
		
		langInStream.List("BTN", delegate(XMLInStream entryStream) {
			string b_name;
			int	   b_seq;
			string b_var;
			float  b_dfs;
			string b_text;
			entryStream.Attribute("Name", out b_name)
				.Attribute("Var", out b_var)
					.Attribute("SEQ", out b_seq)
						.Attribute("DFS", out b_dfs)
							.Attribute("TEXT", out b_text);
			clsLang my_data_langxm1 = new clsLang();
			
			my_data_langxm1.Name = b_name;
			my_data_langxm1.SEQ = b_seq;
			my_data_langxm1.VAR = b_var;
			my_data_langxm1.fDFS = b_dfs;
			my_data_langxm1.sTEXT = XML_TO_STRING_ADD_LineBreak(b_text);
			
			g_lis_Lang.Add(my_data_langxm1);
		});
	}

	string	XML_TO_STRING_ADD_LineBreak(string strSource)
	{

		string strRet;
		string[] the_strs;
		// Turns each '~' into a line break, so "A~B~C" becomes three lines; text with no '~' comes
		// back unchanged.
		the_strs =  strSource.Split (new char[] { '~' });
		strRet = the_strs[0];
		for(int i = 1; i < the_strs.Length; i++)
		{
			strRet += "\n" + the_strs[i];
		}

		return strRet;
	}

	
	public static bool CHK_VAR_Exist(string strVar, int nSeq){
		int i;
		
		// The static lookups below read g_lis_Lang as filled by SQL_2_LANG and return the first
		// matching row, unlike the widget updates, where the last match wins.
		for(i=0; i<g_lis_Lang.Count; i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public
	static string Get_VAR_Text(string strVar, int nSeq){
		// Returns "none" when no row matches.
		string strRet = "none";
		int i;
		
		for(i=0; i<g_lis_Lang.Count; i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strRet;
	}
	
	
	public
	static float Get_VAR_DFS(string strVar, int nSeq){
		// A found DFS is scaled by the aspect ratio over 16:9, like the widget updates, but the
		// 0.5 fallback is not scaled.
		float fRet = 0.5f;
		float fs = Screen.width / (float)Screen.height;
		
		fs = fs / 1.777f;

		int i;
		
		for(i=0; i<g_lis_Lang.Count; i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].fDFS * fs;
			}
		}
		
		return fRet;
	}
	
	public
	static string XML_Get_ITEM_Text(string strName, int nSeq){
		// Looks up a row by widget Name and SEQ. Most text in this class comes from here, for
		// example ("button20", index) for the sensitivity label; it returns "none" when the row is
		// missing.
		string strRet = "none";
		int i;
		
		for(i=0; i<g_lis_Lang.Count; i++)
		{
			if(g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strRet;
	}



}
