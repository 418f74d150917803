/*
 * Runs the in-race screen of a car racing scene. Update waits until XML_DB and gDat_Battle report
 * their data loaded. On the first ready frame it loads saved settings and the language table,
 * spawns the cars and runs a timed countdown before releasing them. Each frame it turns touch and
 * keyboard input into Act_* handlers that drive the player car's CarAI_CKIT at gobjs_Car[0], and
 * refreshes the minimap, meter, item counters and warning icons. Every tenth frame it ranks the
 * player, and when the race ends it shows the result panel, awards prize points, stores item
 * stocks and a hash check value through ES2, and in multiplayer mode 10 builds and exchanges the
 * finishing order through work_ggs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.IO;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// Single scene controller. Awake stores the live object in a static field for getInstance, and
/// most per-frame methods assume InitG and InitPlaySet have already filled gobjs_Car, because they
/// read gobjs_Car[0] without a null check.
/// </summary>
public class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Started with looping turned on when the countdown reaches its go stage, but only if the
	/// music switch is 1. button14_ClickUp stops it before a restart from the pause menu.
	/// </summary>
	public AudioSource bgmMusic;

	/// <summary>
	/// Reallocated at 4x4 each time Load_Facebook_Image runs, then filled from the downloaded
	/// picture and shown in image34.
	/// </summary>
	private Texture2D Texx2D;

	/// <summary>
	/// Static language table, created empty in Start and refilled by SQL_2_LANG on the first ready
	/// Update. The static text lookups at the end of the class search it linearly, and the first
	/// match wins.
	/// </summary>
	public static List<clsLang>			g_lis_Lang;
	private int g_n_Car_Color;

	/// <summary>
	/// Six result-panel rows built in Start. The multiplayer result code also uses each row's
	/// strParticiptant and fRacLength as scratch space while it sorts the finishing order.
	/// </summary>
	public static List<clsResultGUIItems> g_lis_ResultGUIItems;
	/// <summary>
	/// Six floating profile-picture slots. They are indexed by room member index, not by car index,
	/// in both Create_Cars_Mode10 and Multiplayer_Other_Pic_Pos_update.
	/// </summary>
	public static List<clsGGSGUIItems>	g_lis_GGSGUIItems;

	private int				g_Rec_Now_nAdvClick;
	private int				g_nSel_PlatformID;
				
	/// <summary>
	/// Screen-pixel centre of the minimap image. Set by Update_Image_PosMap and used by
	/// MapPos_update as the origin for the car markers.
	/// </summary>
	private float			g_fMap_Mid_X;
	private float			g_fMap_Mid_Y;
	/// <summary>
	/// Minimap pixels per world unit, found by dividing the image size by g_fMapWidth.
	/// </summary>
	private float			g_fMap_Mid_X_Ratio;
	private float			g_fMap_Mid_Y_Ratio;
	/// <summary>
	/// These four flags remember whether each item button was touched on the previous frame.
	/// AndroidControlling uses them so that an item fires once per press instead of once per frame.
	/// </summary>
	private bool			g_b_Trigger_Gun;
	private bool			g_b_Trigger_Missile;
	private bool			g_b_Trigger_AutoDrive;
	private bool			g_b_Trigger_Mine;

	/// <summary>
	/// Frames the multiplayer host has waited while parked at countdown stage 20. After more than
	/// 60 frames it resends the countdown start and begins counting again.
	/// </summary>
	private int				g_nMultiplayer_Start_CountDownCount;

	private float			g_f_prev_FOV;
	/// <summary>
	/// Share flow state: 0 means idle, 1 means a capture was requested and the preview is pending,
	/// and 2 means the preview is on screen and the next press of button16 posts it.
	/// </summary>
	private int				g_n_Facebook_Stage;
	private int				g_n_Facebook_logon_status;
	/// <summary>
	/// Frames spent waiting for a login result in Checking_FB_UserInfo. The wait is abandoned at
	/// 120.
	/// </summary>
	private int				g_n_FB_wait_login_count;

	/// <summary>
	/// Banks of localisable controls, filled by Add_LabBtn_To_Bank. The Update_Direct_* methods
	/// match each control's variableName against the language table.
	/// </summary>
	private List<iGUI.iGUILabel>	g_lis_igui_lbl;
	private List<iGUI.iGUIButton>	g_lis_igui_btn;


	/// <summary>
	/// Profile picture toggle state: 0 means hidden, 1 means shown or loading, and 2 means waiting
	/// for a login, during which button18 taps are ignored.
	/// </summary>
	private int				g_n_Show_FB_Profile_Pic;
	/// <summary>
	/// Screenshot pipeline stepped by Check_FB_Share, one step per frame: 1 moves to 2, 2 moves to
	/// 3, and 3 captures and returns to 0. image27 is held at scale 1 on each of those frames
	/// before the capture.
	/// </summary>
	private int				g_n_Start_Screen_Capture;

	/// <summary>
	/// Becomes true once the player passes the middle waypoint. Until then, Monitor_CPU_Car_Speed
	/// only checks this condition and changes nothing.
	/// </summary>
	private bool			g_b_Monitor_Speed_Start;
	/// <summary>
	/// Name passed to Application.CaptureScreenshot. Both later reads look for the file under
	/// Application.persistentDataPath.
	/// </summary>
	public static string	screenshotFilename = "FWHD_Screenshot.png";
	/// <summary>
	/// Consecutive slow updates for the reposition button. It appears after more than 30 updates
	/// below 20 km/h.
	/// </summary>
	private int				g_n_repos_time_count;
	
	/// <summary>
	/// Latch so the brake sound plays once per press. AndroidControlling calls the brake handler on
	/// every frame the button is held.
	/// </summary>
	private bool			g_b_brake_sound_play;
	private int				g_n_FB_Logon;
	private string			g_str_User_ID;
	private string			g_str_User_Name;
	private string			g_str_User_Profile;

	private int				g_Race_nLastSetBlock_scene;
	/// <summary>
	/// Share counters loaded from ES2, incremented and saved again by Check_FB_Share when an image
	/// post completes.
	/// </summary>
	private int				g_Rec_Now_nFBShare;
	private int				g_nRec_FBShare;
	private int				g_nRec_Daily_FBShare;



	/// <summary>
	/// Controls assigned from the iGUI layout. Their roles below are read from how the code uses
	/// them, such as button8 as the brake and image56 to image58 as the item icons.
	/// </summary>
	[HideInInspector]
	public iGUI.iGUILabel label58;
	[HideInInspector]
	public iGUI.iGUILabel label57;
	[HideInInspector]
	public iGUI.iGUILabel label56;
	[HideInInspector]
	public iGUI.iGUILabel label55;
	[HideInInspector]
	public iGUI.iGUILabel label54;
	[HideInInspector]
	public iGUI.iGUILabel label53;
	[HideInInspector]
	public iGUI.iGUIButton button21;
	[HideInInspector]
	public iGUI.iGUILabel label52;
	[HideInInspector]
	public iGUI.iGUILabel label51;
	[HideInInspector]
	public iGUI.iGUIImage image73;
	[HideInInspector]
	public iGUI.iGUIContainer container6;
	[HideInInspector]
	public iGUI.iGUILabel label50;
	[HideInInspector]
	public iGUI.iGUILabel label49;
	[HideInInspector]
	public iGUI.iGUILabel label48;
	[HideInInspector]
	public iGUI.iGUILabel label47;
	[HideInInspector]
	public iGUI.iGUILabel label46;
	[HideInInspector]
	public iGUI.iGUILabel label45;
	[HideInInspector]
	public iGUI.iGUILabel label44;
	[HideInInspector]
	public iGUI.iGUILabel label43;
	[HideInInspector]
	public iGUI.iGUILabel label42;
	[HideInInspector]
	public iGUI.iGUILabel label41;
	[HideInInspector]
	public iGUI.iGUILabel label40;
	[HideInInspector]
	public iGUI.iGUILabel label39;
	[HideInInspector]
	public iGUI.iGUIImage image72;
	[HideInInspector]
	public iGUI.iGUIImage image71;
	[HideInInspector]
	public iGUI.iGUIImage image70;
	[HideInInspector]
	public iGUI.iGUIImage image69;
	[HideInInspector]
	public iGUI.iGUIImage image68;
	[HideInInspector]
	public iGUI.iGUIImage image67;
	[HideInInspector]
	public iGUI.iGUILabel label38;
	[HideInInspector]
	public iGUI.iGUILabel label37;
	[HideInInspector]
	public iGUI.iGUILabel label36;
	[HideInInspector]
	public iGUI.iGUILabel label35;
	[HideInInspector]
	public iGUI.iGUILabel label34;
	[HideInInspector]
	public iGUI.iGUILabel label33;
	[HideInInspector]
	public iGUI.iGUILabel label32;
	[HideInInspector]
	public iGUI.iGUILabel label31;
	[HideInInspector]
	public iGUI.iGUILabel label30;
	[HideInInspector]
	public iGUI.iGUIImage image66;
	[HideInInspector]
	public iGUI.iGUIContainer container5;
	[HideInInspector]
	public iGUI.iGUIImage image65;
	[HideInInspector]
	public iGUI.iGUIImage image64;
	[HideInInspector]
	public iGUI.iGUIImage image63;
	[HideInInspector]
	public iGUI.iGUIImage image62;
	[HideInInspector]
	public iGUI.iGUIImage image61;
	[HideInInspector]
	public iGUI.iGUIImage image60;
	[HideInInspector]
	public iGUI.iGUIImage image59;
	[HideInInspector]
	public iGUI.iGUIImage image58;
	[HideInInspector]
	public iGUI.iGUIImage image57;
	[HideInInspector]
	public iGUI.iGUIImage image56;
	[HideInInspector]
	public iGUI.iGUIImage image55;
	[HideInInspector]
	public iGUI.iGUIImage image54;
	[HideInInspector]
	public iGUI.iGUIImage image53;
	[HideInInspector]
	public iGUI.iGUIImage image52;
	[HideInInspector]
	public iGUI.iGUIImage image51;
	[HideInInspector]
	public iGUI.iGUIImage image50;
	[HideInInspector]
	public iGUI.iGUIImage image49;
	[HideInInspector]
	public iGUI.iGUIImage image48;
	[HideInInspector]
	public iGUI.iGUIImage image47;
	[HideInInspector]
	public iGUI.iGUIImage image46;
	[HideInInspector]
	public iGUI.iGUIImage image45;
	[HideInInspector]
	public iGUI.iGUIImage image44;
	[HideInInspector]
	public iGUI.iGUIImage image43;
	[HideInInspector]
	public iGUI.iGUIImage image42;
	[HideInInspector]
	public iGUI.iGUIImage image41;
	[HideInInspector]
	public iGUI.iGUIImage image40;
	[HideInInspector]
	public iGUI.iGUIImage image39;
	[HideInInspector]
	public iGUI.iGUIImage image38;
	[HideInInspector]
	public iGUI.iGUIImage image37;
	[HideInInspector]
	public iGUI.iGUIImage image36;
	[HideInInspector]
	public iGUI.iGUIImage image35;
	[HideInInspector]
	public iGUI.iGUIImage image34;
	[HideInInspector]
	public iGUI.iGUIImage image33;
	[HideInInspector]
	public iGUI.iGUIImage image32;
	[HideInInspector]
	public iGUI.iGUIImage image31;
	[HideInInspector]
	public iGUI.iGUIImage image30;
	[HideInInspector]
	public iGUI.iGUIImage image29;
	[HideInInspector]
	public iGUI.iGUIImage image28;
	[HideInInspector]
	public iGUI.iGUIImage image27;
	[HideInInspector]
	public iGUI.iGUIImage image26;
	[HideInInspector]
	public iGUI.iGUIImage image25;
	[HideInInspector]
	public iGUI.iGUIImage image24;
	[HideInInspector]
	public iGUI.iGUIImage image23;
	[HideInInspector]
	public iGUI.iGUIImage image22;
	[HideInInspector]
	public iGUI.iGUIImage image21;
	[HideInInspector]
	public iGUI.iGUIImage image20;
	[HideInInspector]
	public iGUI.iGUIImage image19;
	[HideInInspector]
	public iGUI.iGUIImage image18;
	[HideInInspector]
	public iGUI.iGUIImage image17;
	[HideInInspector]
	public iGUI.iGUIImage image16;
	[HideInInspector]
	public iGUI.iGUIImage image15;
	[HideInInspector]
	public iGUI.iGUIImage image14;
	[HideInInspector]
	public iGUI.iGUIImage image13;
	[HideInInspector]
	public iGUI.iGUIImage image12;
	[HideInInspector]
	public iGUI.iGUIImage image11;
	[HideInInspector]
	public iGUI.iGUIImage image10;
	[HideInInspector]
	public iGUI.iGUIImage image9;
	[HideInInspector]
	public iGUI.iGUIImage image8;
	[HideInInspector]
	public iGUI.iGUIImage image7;
	[HideInInspector]
	public iGUI.iGUIImage image6;
	[HideInInspector]
	public iGUI.iGUIImage image5;
	[HideInInspector]
	public iGUI.iGUIImage image4;
	[HideInInspector]
	public iGUI.iGUIImage image3;
	[HideInInspector]
	public iGUI.iGUIImage image2;
	[HideInInspector]
	public iGUI.iGUIImage image1;
	[HideInInspector]
	public iGUI.iGUILabel label29;
	[HideInInspector]
	public iGUI.iGUILabel label28;
	[HideInInspector]
	public iGUI.iGUILabel label27;
	[HideInInspector]
	public iGUI.iGUILabel label26;
	[HideInInspector]
	public iGUI.iGUILabel label25;
	[HideInInspector]
	public iGUI.iGUILabel label24;
	[HideInInspector]
	public iGUI.iGUILabel label23;
	[HideInInspector]
	public iGUI.iGUILabel label22;
	[HideInInspector]
	public iGUI.iGUILabel label21;
	[HideInInspector]
	public iGUI.iGUILabel label20;
	[HideInInspector]
	public iGUI.iGUILabel label19;
	[HideInInspector]
	public iGUI.iGUILabel label18;
	[HideInInspector]
	public iGUI.iGUILabel label17;
	[HideInInspector]
	public iGUI.iGUILabel label16;
	[HideInInspector]
	public iGUI.iGUILabel label15;
	[HideInInspector]
	public iGUI.iGUILabel label14;
	[HideInInspector]
	public iGUI.iGUILabel label13;
	[HideInInspector]
	public iGUI.iGUILabel label12;
	[HideInInspector]
	public iGUI.iGUILabel label11;
	[HideInInspector]
	public iGUI.iGUILabel label10;
	[HideInInspector]
	public iGUI.iGUILabel label9;
	[HideInInspector]
	public iGUI.iGUILabel label8;
	[HideInInspector]
	public iGUI.iGUILabel label7;
	[HideInInspector]
	public iGUI.iGUILabel label6;
	[HideInInspector]
	public iGUI.iGUILabel label5;
	[HideInInspector]
	public iGUI.iGUILabel label4;
	[HideInInspector]
	public iGUI.iGUILabel label3;
	[HideInInspector]
	public iGUI.iGUILabel label2;
	[HideInInspector]
	public iGUI.iGUILabel label1;
	[HideInInspector]
	public iGUI.iGUIButton button20;
	[HideInInspector]
	public iGUI.iGUIButton button19;
	[HideInInspector]
	public iGUI.iGUIButton button18;
	[HideInInspector]
	public iGUI.iGUIButton button17;
	[HideInInspector]
	public iGUI.iGUIButton button16;
	[HideInInspector]
	public iGUI.iGUIButton button15;
	[HideInInspector]
	public iGUI.iGUIButton button14;
	[HideInInspector]
	public iGUI.iGUIButton button13;
	[HideInInspector]
	public iGUI.iGUIButton button12;
	[HideInInspector]
	public iGUI.iGUIButton button11;
	[HideInInspector]
	public iGUI.iGUIButton button10;
	[HideInInspector]
	public iGUI.iGUIButton button9;
	[HideInInspector]
	public iGUI.iGUIButton button8;
	[HideInInspector]
	public iGUI.iGUIButton button7;
	[HideInInspector]
	public iGUI.iGUIButton button6;
	[HideInInspector]
	public iGUI.iGUIButton button5;
	[HideInInspector]
	public iGUI.iGUIButton button4;
	[HideInInspector]
	public iGUI.iGUIButton button3;
	[HideInInspector]
	public iGUI.iGUIButton button2;
	[HideInInspector]
	public iGUI.iGUIButton button1;
	[HideInInspector]
	public iGUI.iGUIContainer container4;
	[HideInInspector]
	public iGUI.iGUIContainer container3;
	[HideInInspector]
	public iGUI.iGUIContainer container2;
	[HideInInspector]
	public iGUI.iGUIContainer container1;
	[HideInInspector]
	public iGUI.iGUISwitch switch1;
	[HideInInspector]
	public iGUI.iGUIProgressBar progressBar2;
	[HideInInspector]
	public iGUI.iGUIProgressBar progressBar1;
	[HideInInspector]
	public iGUI.iGUIRoot root1;
	
	/// <summary>
	/// Car objects, allocated with 7 slots in InitG. Slot 0 always holds the local player's car,
	/// both in single-player and after the self-swap in Create_Cars_Mode10. Only the first
	/// g_nTotalCar slots are filled.
	/// </summary>
	private GameObject[]		gobjs_Car;
	/// <summary>
	/// Steering request: -1 means left, 0 means none, and 1 means right. Car_Moving sends it to the
	/// car only when g_nPlayerControlType is 0.
	/// </summary>
	private int					g_nPlayerMoveDir;
	
	private bool				g_bReqGotoTrackSel;
	private bool				g_b_Hide_Add_Button;
	private bool				g_b_Hide_ADC_Button;
	private bool				g_b_Hide_FB_Button;
	/// <summary>
	/// Frames counted while the result panel is up. After a share press it is reset to 0; at 15 the
	/// status label appears, and past 60 the screenshot preview is loaded.
	/// </summary>
	private int					g_nScreenCapture_TimeCount;
	/// <summary>
	/// Auto-run makes the player car computer-driven and sets one lap. Its car count of 2 holds
	/// only when the per-scene switch in Create_Cars does not set the count again.
	/// </summary>
	private bool				g_b_AutoRun;
	private int					g_nSet_Ctrl;
	/// <summary>
	/// One-based finishing or running position of the local player.
	/// </summary>
	private int					g_nPlayer_Rank;
	/// <summary>
	/// Control scheme, taken from the saved g_nSet_Ctrl value. With 0 the left and right steering
	/// inputs are sent by Car_Moving and the hint arrows image8 and image9 fade out. With 1 the
	/// icon image37 changes and image2 is the hint that fades.
	/// </summary>
	private int					g_nPlayerControlType;
	private int					g_nGlobalRunCount;
	/// <summary>
	/// 0 until the countdown releases the cars, then 1. Steering, brake and touch handling return
	/// early while it is 0.
	/// </summary>
	private int					g_nBattleStart;
	/// <summary>
	/// Language code. It picks the language table file, and when it is BIG5 or GB it also picks the
	/// suffix of the result banner textures; any other value uses ENG.
	/// </summary>
	private string				g_str_Lang = "ENG";
	/// <summary>
	/// Set to 1 while the pause menu (container3) is open. Almost every input handler returns at
	/// once while it is 1.
	/// </summary>
	private int					g_nPopUpMenuStage = 0;
	/// <summary>
	/// One-shot flag so InitPlaySet creates the cars and the minimap only on the first frame after
	/// data has loaded.
	/// </summary>
	private bool				g_nInitPlay = true;
	private string				g_strPlayer_Time;
	private float				g_f_FB_ShareDone_Opacity;
	/// <summary>
	/// View mode stored just before the result screen switches gDat_Battle.g_nSet_View to 3.
	/// </summary>
	private int					g_nPrev_View_Type;
	private int					g_nSpeedUpStage;
	
	/// <summary>
	/// Post progress: 1 means posted and waiting for the listener, 2 means the done message is
	/// fading in, and 3 means finished.
	/// </summary>
	private int					g_nFB_Share_Status = 0;
	/// <summary>
	/// 1, 2 and 3 are the single-player variants that Create_Cars handles. 10 is the room-based
	/// multiplayer race handled by Create_Cars_Mode10. Values of 5 and above skip the single-player
	/// save paths of the menu buttons.
	/// </summary>
	private int					g_nGameMode = 1;
	/// <summary>
	/// Opacity of the control hint arrows. It drops by 0.04 per frame from 1.5, so it passes below
	/// 1 after 13 frames and reaches zero, hiding the arrows, on about the 38th frame.
	/// </summary>
	private float				g_fEduOpt = 1.5f;
	/// <summary>
	/// Pulse value for the result banner image27. It rises by 0.05 per frame and wraps from above
	/// 2.5 back to 0.2.
	/// </summary>
	private float				g_f_Anim_Opacity;
	
	/// <summary>
	/// World size mapped onto the minimap. The scene's PosMapSize replaces this default in
	/// Update_Image_PosMap.
	/// </summary>
	private float				g_fMapWidth = 100.0f;
	
	/// <summary>
	/// Frame counter that lets the ranking, race info and result checks run only on every tenth
	/// Update.
	/// </summary>
	private int g_nRunCount;
	/// <summary>
	/// Seconds since the countdown began, taken from Time.deltaTime, so it stops while
	/// Time.timeScale is 0.
	/// </summary>
	private float				g_fBattleStartCountDown;
	/// <summary>
	/// Countdown stage: 0 to 3 for the 3-2-1 digits, 8 after the go signal, and 9 when finished. 20
	/// holds the multiplayer countdown until the network start message arrives.
	/// </summary>
	private int					g_nBattleStartCountDownStage;
	private int					g_nTrackSel;
	private int					g_nTg_Dist;
	private int					g_nTg_Award;
	private static iGUICode_Scence0 instance;
	
	/// <summary>
	/// Hysteresis state for Monitor_CPU_Car_Speed. It is -1 at start and after the CPU cars are
	/// slowed, and 1 after they are set back to full speed.
	/// </summary>
	private int					g_n_CPU_CAR_Speed = -1;
	
	/// <summary>
	/// Player car type, used as an index into XML_DB.g_lis_Car. It is loaded from the save in
	/// InitG.
	/// </summary>
	private int					g_nCarSel;
	private int					g_n_facebook_wait_Count = 90;
	/// <summary>
	/// Smoothed rotation shown on the wheel icon image22.
	/// </summary>
	private float				g_f_Pic_tiring_angle;
	private bool				g_bBrake;
	
	private string				g_strLabel4content;
	private int					g_nLang;
	private int					g_nLoadStep;
	private bool				g_bWin;
	/// <summary>
	/// Cleared on the first Update after loading finishes, so InitG and the language setup run
	/// exactly once.
	/// </summary>
	private bool				g_bReq_Init = true;
	
	/// <summary>
	/// Prefix of the language resource: with g_str_Lang "ENG" the table is loaded from
	/// "xml/Language_game_ENG".
	/// </summary>
	private string				g_lang_table_name = "Language_game_";
	/// <summary>
	/// Steering sensitivity index from 0 to 4. It maps to 0.5, 0.75, 1.0, 1.25 and 1.5 on the car,
	/// which is 0.5 plus 0.25 times the index. The default of 2 gives 1.0.
	/// </summary>
	private int					g_nRec_Sensitive = 2;
	private ObscuredInt			g_Rec_nMoney = 0;
	/// <summary>
	/// Opacity of the fade overlay container4. Opening_Show lowers it by 0.01 per frame, so it
	/// takes about 100 frames from 1.0 to hidden.
	/// </summary>
	private float				g_f_Open_FadeOutRate = 1.0f;
	/// <summary>
	/// Number of cars in the race. It is set by Create_Cars or Create_Cars_Mode10, and every loop
	/// over gobjs_Car uses it as the bound, so it must never exceed the filled slots.
	/// </summary>
	private int					g_nTotalCar = 6;
	private int					g_nTestValue = 123;
	private int					g_nSet_SW_Snd = 1;
	private int					g_nSet_SW_Music = 1;
	private int					g_nSet_SW_Vibra = 1;
	/// <summary>
	/// Stored copies of the player's item stocks. They are kept in ObscuredInt and written to ES2
	/// at race end and when leaving the scene.
	/// </summary>
	private ObscuredInt			g_nRec_Item_Speed = 0;
	private ObscuredInt			g_nRec_Item_Gun = 0;
	private ObscuredInt			g_nRec_Item_Missile = 0;
	private ObscuredInt			g_nRec_Item_Mine = 0;
	private ObscuredInt			g_nRec_Acc_Score_New = 0;
	private ObscuredInt			g_nRec_Item_AutoDrive = 0;
	/// <summary>
	/// Anti-slip-out assist switch: 1 means on and 0 means off. It is loaded from the save and
	/// pushed to the player car by AntiSlipOut_Update.
	/// </summary>
	private int					g_nAntiSlipOut = 1;
	
	/// <summary>
	/// Loads the scene's minimap texture and works out the centre and scale that MapPos_update
	/// needs. It reads g_nTotalCar to hide unused markers, so it must run after the cars are
	/// created, as InitPlaySet does.
	/// </summary>
	void Update_Image_PosMap()
	{
		int nSceneID = gDat_Battle.g_s_nSceneID;
		
		// The texture name and the mapped world size both come from the scene record picked by
		// gDat_Battle.g_s_nSceneID.
		image4.image = Resources.Load("map/"+XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture;
		g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;
		
		
		Rect tmpRect = image4.getAbsoluteRect();
		g_fMap_Mid_X = tmpRect.x + tmpRect.width/2;
		g_fMap_Mid_Y = tmpRect.y + tmpRect.height/2;
		// Pixels per world unit. For example, a 200-pixel-wide image with PosMapSize 400 gives
		// 0.5, so a car 100 units from the origin sits 50 pixels from the centre.
		g_fMap_Mid_X_Ratio = tmpRect.width / g_fMapWidth;
		g_fMap_Mid_Y_Ratio = tmpRect.height / g_fMapWidth;
		
		// Hides the marker of every car slot from g_nTotalCar up to 5. With 4 cars, slots 4 and 5
		// hide image19 and image20, the same images MapPos_update would move for those slots.
		for(int i=g_nTotalCar;i<6;i++)
		{
			switch(i)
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
	/// Switches the assist icon between green and grey for the current g_nAntiSlipOut value and
	/// copies the value to the player car.
	/// </summary>
	void AntiSlipOut_Update()
	{
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if( g_nAntiSlipOut == 1 )
		{
			image29.image = Resources.Load("game/antislipout_green") as Texture;
		}
		else
		{
			image29.image = Resources.Load("game/antislipout_grey") as Texture;
		}
		tmpCarAI.g_n_AnitSlipOut = g_nAntiSlipOut;
	}
	
	void Touch_Disp_Update()
	{
	}
	
	/// <summary>
	/// Keeps the screen awake and caps the frame rate at 30. Per-frame constants elsewhere, such as
	/// fade steps and frame counts, are tuned to that rate.
	/// </summary>
	void Awake(){
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;
	}
	
	public static iGUICode_Scence0 getInstance(){
		return iGUICode_Scence0.instance;
	}
	
	[HideInInspector]
	public void image3_Click(iGUI.iGUIImage caller) {
		if(g_nPopUpMenuStage==1)
			return;
		
		gDat_Battle.g_nSet_View++;
		if(gDat_Battle.g_nSet_View>2)
			gDat_Battle.g_nSet_View = 0;
		ES2.Save(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);

		print("setview save 1   " + gDat_Battle.g_nSet_View );
		
		
		
		if(gDat_Battle.g_nSet_View==0){
			image3.image = Resources.Load("game/eye_3") as Texture;
		}else if(gDat_Battle.g_nSet_View==1){
			image3.image = Resources.Load("game/eye_1_T0") as Texture;
		}else if(gDat_Battle.g_nSet_View==2){
			image3.image = Resources.Load("game/eye_1_T1") as Texture;
		}
		
		
	}
	
	[HideInInspector]
	public void image5_Click(iGUI.iGUIImage caller) {
		
		if(g_nPopUpMenuStage==1)
			return;
		
		button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
		
		XML_DB.SndEffect_Play(4);
		container3.setEnabled(true);
		button14.setEnabled(g_nGameMode != 10);
		
		if(g_nGameMode!=10)
		   	Time.timeScale = 0;
		g_nPopUpMenuStage = 1;
		
		label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode);
		
	}
	
	[HideInInspector]
	public void image37_Click(iGUI.iGUIImage caller) {
		
		if(g_nPopUpMenuStage==1)
			return;
		
		XML_DB.SndEffect_Play(4);
		 	
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(g_nPlayerControlType==0)
		{
			
			g_nPlayerControlType=1;
		}
		else
		{
		
			g_nPlayerControlType=0;
		}
		Touch_Disp_Update();
		
		tmpCarAI.g_PlayerControlType = g_nPlayerControlType;
				
		ES2.Save(g_nPlayerControlType, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
			
		
		
	}
	
	/// <summary>
	/// Clears steering only if it is still -1. Releasing left after pressing right therefore does
	/// not cancel the right turn.
	/// </summary>
	void Act_Move_Left_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
		if(g_nBattleStart==0)
			return;

		if(g_nPlayerMoveDir==-1)
			g_nPlayerMoveDir = 0;
		image7.setScale(1f);
	}
	/// <summary>
	/// Requests a left turn and enlarges the left arrow image7 as press feedback. It does nothing
	/// before the race starts or while paused.
	/// </summary>
	void Act_Move_Left_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
		if(g_nBattleStart==0)
			return;
			
			g_nPlayerMoveDir = -1;

		image7.setScale(1.2f);
		
	}
	
	[HideInInspector]
	public void button1_ClickUp(iGUI.iGUIButton caller) {
	}
	
	[HideInInspector]
	public void button1_ClickDown(iGUI.iGUIButton caller) {
		
	}
	
	/// <summary>
	/// Same rule as the left key-up: a right release only clears a right request.
	/// </summary>
	void Act_Move_Right_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		if(g_nPlayerMoveDir==1)
			g_nPlayerMoveDir = 0;
		image6.setScale(1f);
	}
	void Act_Move_Right_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		g_nPlayerMoveDir = 1;
		image6.setScale(1.2f);
		
	}
	
	[HideInInspector]
	public void button2_ClickUp(iGUI.iGUIButton caller) {
	}
	
	[HideInInspector]
	public void button2_ClickDown(iGUI.iGUIButton caller) {
	}
	
	/// <summary>
	/// Key-up handlers for the item and speed-up keys only check the pause state. Each action is
	/// fully handled on key-down.
	/// </summary>
	void Act_SpeedUp_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
	}
	
	/// <summary>
	/// Uses one speed item through Car_Touch_Ctrl(5) and sends it to the other players. button10 is
	/// then disabled even when no item was used. SpeedUP_Menu_Effect enables it again once the car
	/// reports g_turbo_b_allow.
	/// </summary>
	void Act_SpeedUp_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		if(!button10.enabled)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_nItem_Speed>0)
		{
			tmpCarAI.Car_Touch_Ctrl(5);
			SendWeapon2Other(5, tmpCarAI.transform.position, tmpCarAI.transform.rotation);
			g_nSpeedUpStage = 1;
		}
		button10.setEnabled(false);
		button10.label.text = "";
	}
	
	[HideInInspector]
	public void button10_ClickUp(iGUI.iGUIButton caller) {
	}
	
	[HideInInspector]
	public void button10_ClickDown(iGUI.iGUIButton caller) {
	}
	
	void Act_Gun_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
	}
	
	/// <summary>
	/// Fires the gun if the car has ammunition. label54 shows the count read after
	/// Car_Touch_Ctrl(2), and the stored stock and button11 follow the car's count even when
	/// nothing was fired.
	/// </summary>
	void Act_Gun_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_nItem_Gun > 0)
		{
			tmpCarAI.Car_Touch_Ctrl(2);
			label54.label.text = tmpCarAI.g_nItem_Gun.ToString();
			SendWeapon2Other(2, tmpCarAI.transform.position, tmpCarAI.transform.rotation);
		}
		g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
		button11.label.text = g_nRec_Item_Gun.ToString();
	}
	
	[HideInInspector]
	public void button11_ClickUp(iGUI.iGUIButton caller) {
		Act_Gun_KeyUp();
	}
	
	[HideInInspector]
	public void button11_ClickDown(iGUI.iGUIButton caller) {
		Act_Gun_KeyDown();
	}
	/// <summary>
	/// Accelerator press sends control code 8; the release sends 9.
	/// </summary>
	void Act_Speed_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
		
		button9.setScale(1.2f);
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		tmpCarAI.Car_Touch_Ctrl(8);
	}
	
	void Act_Speed_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		if(g_nBattleStart==0)
			return;
		
		button9.setScale(1f);
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		tmpCarAI.Car_Touch_Ctrl(9);
	}
	
	/// <summary>
	/// Starts braking. The squeal volume is the speed in km/h divided by the car's maximum: 25 m/s
	/// is 90 km/h, so a car with g_f_MaxSpeed 180 plays it at 0.5. The latch limits the sound to
	/// the first call of a press.
	/// </summary>
	void Act_Brake_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		if(g_nBattleStart==0)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
	
		if(!g_b_brake_sound_play)
		{
			g_b_brake_sound_play = true;
			float tmpBrakeVolRatio = tmpCarAI.rigidbody.velocity.magnitude*3.6f / tmpCarAI.g_f_MaxSpeed;
			XML_DB.SndEffect_Play(5, tmpBrakeVolRatio);
		}
		
		g_bBrake = true;
		button8.setScale(1.2f);
		
		
		
		tmpCarAI.Car_Touch_Ctrl(6);
	}
	
	
	/// <summary>
	/// Ends braking. AndroidControlling calls this on every frame with no touch on the brake, so
	/// code 7 is sent each frame while the race runs.
	/// </summary>
	void Act_Brake_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		if(g_nBattleStart==0)
			return;
		
		g_b_brake_sound_play = false;
		g_bBrake = false;
		button8.setScale(1f);
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		tmpCarAI.Car_Touch_Ctrl(7);
	}
	
	[HideInInspector]
	public void button8_ClickUp(iGUI.iGUIButton caller) {
	}
	
	[HideInInspector]
	public void button8_ClickDown(iGUI.iGUIButton caller) {
		
	}
	/// <summary>
	/// Toggle form of the brake. The button scale depends on the control scheme: 1.2 or 1.0 for
	/// scheme 0, and 1.8 or 1.5 for scheme 1.
	/// </summary>
	void Act_Brake_Left(){
		if(g_bBrake==false)
			g_bBrake=true;
		else 
			g_bBrake=false;
		
		
		
		if(g_bBrake){
			
			if(g_nPlayerControlType==0){
				button8.setScale(1.2f);
				button9.setScale(1.2f);
			}
			else{
				button8.setScale(1.8f);
				button9.setScale(1.8f);
			}
			
			
			XML_DB.SndEffect_Play(5);
			
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			tmpCarAI.Car_Touch_Ctrl(6);
		}
		else
		{
			if(g_nPlayerControlType==0){
				button8.setScale(1f);
				button9.setScale(1f);
			}
			else{
				button8.setScale(1.5f);
				button9.setScale(1.5f);
			}
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			tmpCarAI.Car_Touch_Ctrl(7);
		}
	}
	
	[HideInInspector]
	public void button9_ClickUp(iGUI.iGUIButton caller) {
	}
	
	[HideInInspector]
	public void button9_ClickDown(iGUI.iGUIButton caller) {
	}
	
	void Act_Missile_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
	}
	/// <summary>
	/// Missile counterpart of Act_Gun_KeyDown: control code 3, label55 and button12.
	/// </summary>
	void Act_Missile_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_nItem_Missile > 0)
		{
			tmpCarAI.Car_Touch_Ctrl(3);
			label55.label.text = tmpCarAI.g_nItem_Missile.ToString();
			SendWeapon2Other(3, tmpCarAI.transform.position, tmpCarAI.transform.rotation);
		}
		g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
		button12.label.text = g_nRec_Item_Missile.ToString();
	}
	
	[HideInInspector]
	public void button12_ClickUp(iGUI.iGUIButton caller) {
		Act_Missile_KeyUp();
	}
	
	[HideInInspector]
	public void button12_ClickDown(iGUI.iGUIButton caller) {
		Act_Missile_KeyDown();
	}
	
	void Act_Mine_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
	}
	/// <summary>
	/// Mine counterpart of Act_Gun_KeyDown: control code 4, label56 and button13.
	/// </summary>
	void Act_Mine_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_nItem_Mine > 0)
		{
			tmpCarAI.Car_Touch_Ctrl(4);
			label56.label.text = tmpCarAI.g_nItem_Mine.ToString();
			SendWeapon2Other(4, tmpCarAI.transform.position, tmpCarAI.transform.rotation);
		}
		g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
		button13.label.text = g_nRec_Item_Mine.ToString();
	}
	
	void Act_AutoDrive_KeyUp()
	{
		if(g_nPopUpMenuStage==1)
			return;
		
	}
	/// <summary>
	/// Spends one speed item on 15 seconds of automatic driving. It draws on the same g_nItem_Speed
	/// stock as the speed-up: with 2 items and 3 seconds left, a press leaves 1 item and 18
	/// seconds.
	/// </summary>
	void Act_AutoDrive_KeyDown()
	{
		if(g_nPopUpMenuStage==1)
			return;
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_nItem_Speed > 0)
		{
			tmpCarAI.g_float_Auto_Driving_RemainTime += 15.0f;
			tmpCarAI.g_nItem_Speed--;
			label57.label.text = tmpCarAI.g_nItem_Speed.ToString();
		}
	}
	
	[HideInInspector]
	public void button13_ClickUp(iGUI.iGUIButton caller) {
		Act_Mine_KeyUp();
	}
	
	[HideInInspector]
	public void button13_ClickDown(iGUI.iGUIButton caller) {
		Act_Mine_KeyDown();
	}
	
	/// <summary>
	/// Restarts the current race in place. It keeps the accumulated score in both save keys, hides
	/// the profile picture, resets the share state and camera, reloads the saved view, rebuilds the
	/// cars and returns to the race panel at countdown stage 0. g_nInitPlay is not reset, so
	/// InitPlaySet does not run again.
	/// </summary>
	void reStartGame(){
		int tmpScore = g_nRec_Acc_Score_New;
		ES2.Save( tmpScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
		ES2.Save( tmpScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		
		
		
		
		g_n_Show_FB_Profile_Pic = 0;
		image34.setEnabled(false);
		
		button18.label.text = XML_Get_ITEM_Text("button18", 0);
		// The camfollow fields are set through the type name here, as static values, before the
		// new player car becomes the camera target.
		camfollow.CamFOV = 50.0f;
		camfollow.distance = 9.0f;
		
		
		gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
		
		print("setview load 1   " + gDat_Battle.g_nSet_View );
		
		
		image13.setEnabled(false);
		image14.setEnabled(false);
		
		
		
		// Traps stay disabled until CountDown reaches its go stage.
		CreateTraps.g_b_Allow = false;
		// The old cars must be destroyed before Create_Cars writes into the same slots.
		// Create_Cars only spawns in modes 1 to 3.
		for(int i=0;i<g_nTotalCar;i++)
		{
			GameObject.Destroy(gobjs_Car[i]);
		}
		
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text("button16", 0);
		
		Create_Cars();
		container1.setEnabled(true);
		container2.setEnabled(false);
		// Resetting these three values makes CountDown replay the full 3-2-1 sequence from zero.
		g_fBattleStartCountDown = 0;
		g_nBattleStart = 0;
		g_nBattleStartCountDownStage = 0;
		
		
	}

	/// <summary>
	/// Builds the multiplayer field from room members marked bUse with status "Fight". Their room
	/// indices are gathered in TmpIDList, and the local player's index is moved to the front so
	/// that it becomes car 0.
	/// </summary>
	void Create_Cars_Mode10()
	{
		if(g_nGameMode!=10)
			return ;
		GameObject	tmp_gobj;
		int	i;
		
		int		nSceneID = gDat_Battle.g_s_nSceneID;
		
		int		nCarSel = 0;
		g_nTotalCar = 0;
		
		List<int> TmpIDList = new List<int>();
		
		g_nTotalCar = 0;
		
		
		
		for(int i1=0;i1<work_ggs.g_lis_RoomMemeber.Count;i1++)
		{
			
			
			
			
			if(work_ggs.g_lis_RoomMemeber[i1].bUse && work_ggs.g_lis_RoomMemeber[i1].strStatus =="Fight")
			{
				// Self-swap example: fighters at room indices 1, 3 and 4, with the player at 4.
				// The list grows to [1,3,4]; when 4 is added g_nTotalCar is still 2, so entries 0
				// and 2 are swapped, giving [4,3,1].
				TmpIDList.Add(i1);
				
				if(work_ggs.g_lis_RoomMemeber[i1].ParticipantId==GoogleGPGS.Instance().GetSelfParticipantId())
				{
					
					
					if(g_nTotalCar!=0)
					{
						int tmp;
						tmp = 	TmpIDList[0];
						TmpIDList[0] = TmpIDList[g_nTotalCar];
						TmpIDList[g_nTotalCar] = tmp;
					}
				}
				
				
				
				
				// Picture slots follow the room index. The local player's slot gets the texture
				// but stays hidden.
				g_lis_GGSGUIItems[i1].img_Pic.image = work_ggs.g_lis_RoomMemeber[i1].TexProfilePic;
				
				if(work_ggs.g_lis_RoomMemeber[i1].ParticipantId!=GoogleGPGS.Instance().GetSelfParticipantId())
					g_lis_GGSGUIItems[i1].img_Pic.setEnabled(true);
				g_nTotalCar++;
			}
		}
		
		if(nSceneID>=0 && nSceneID<XML_DB.g_lis_Scene.Count)
		{
			
			for(i=0;i<g_nTotalCar;i++)
			{
				int tmp_Index = TmpIDList[i];
				// Each member's spawn point comes from its own nCarPos, tagged "Pos" plus that
				// number, not from the loop index.
				int Pos1=work_ggs.g_lis_RoomMemeber[tmp_Index].nCarPos;
				tmp_gobj = GameObject.FindWithTag("Pos"+Pos1.ToString());
				Vector3			vPos = tmp_gobj.transform.position;
				Vector3			vRot = new Vector3(0f, tmp_gobj.transform.eulerAngles.y, 0f);
				Vector3 vRot1 		= new Vector3(0f, 0f, 0f);
				Quaternion qRot1	= Quaternion.Euler(vRot1);
				
				
				
				int			tmp_nSceneID = gDat_Battle.g_s_nSceneID;
				
				// Spawns one unit above the marker. The prefab is placed with no rotation, and
				// Set_Init_Rot later applies the marker's heading.
				vPos.y++;
				
				
				nCarSel = work_ggs.g_lis_RoomMemeber[tmp_Index].nSelCar;
				
				
				
				GameObject	res = Resources.Load("PreFab/"+XML_DB.g_lis_Car[nCarSel].PreFabName, typeof(GameObject)) as GameObject;
				
				gobjs_Car[i] = Instantiate(res, vPos, qRot1) as GameObject;
				
				
				CarAI_CKIT	CarAI_tmp = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				
				
				// Links the room member to its car controller, so later network handling can find
				// the car from the member entry.
				work_ggs.g_lis_RoomMemeber[tmp_Index].CAR__AI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				
				
				CarAI_tmp.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[tmp_Index].ParticipantId;
				CarAI_tmp.g_n_GGS_id = tmp_Index;
				
				CarAI_tmp.g_n_Car_Sel = nCarSel;
				
				CarAI_tmp.g_n_CS0_Color	= work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nColor;
				CarAI_tmp.g_n_CS1_Engine=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nEngine;
				CarAI_tmp.g_n_CS2_Turbo=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nTurbo;
				CarAI_tmp.g_n_CS3_Gear=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nGears;
				CarAI_tmp.g_n_CS4_Wheel=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nWheels;
				CarAI_tmp.g_n_CS5_brake=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nBrake;
				CarAI_tmp.g_n_CS6_susp=work_ggs.g_lis_RoomMemeber[tmp_Index].Car_nSusp;
				
				CarAI_tmp.g_n_AnitSlipOut = 1;
				
				// Only car 0 is player-controlled. Remote cars get no gravity, no drag and frozen
				// rotation, so physics does not steer them.
				if(i==0)
					CarAI_tmp.g_bPlayerControl = true;
				else
				{
					
					CarAI_tmp.g_bPlayerControl = false;
					CarAI_tmp.rigidbody.useGravity = false;
					CarAI_tmp.rigidbody.angularDrag = 0.0f;
					CarAI_tmp.rigidbody.drag = 0.0f;
					CarAI_tmp.rigidbody.freezeRotation = true;
				}
				
				CarAI_tmp.g_nGameMode 		= g_nGameMode;
				
				CarAI_tmp.Update_Inside_Property();
				
				CarAI_tmp.g_v3_Start_Pos	= vPos;
				CarAI_tmp.g_v3_Start_Rot	= vRot;
				
				
				CarAI_tmp.Set_Init_Rot( tmp_gobj.transform.eulerAngles.y );
				
				
				CarAI_tmp.nLine				= i+1;
				
				CarAI_tmp.g_nSet_SW_Snd = g_nSet_SW_Snd;
				CarAI_tmp.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
				CarAI_tmp.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
				
				
				
				
				
				
				// Multiplayer races run one lap.
				CarAI_tmp.g_nRace_TotalCircle = 1;
				
				CarAI_tmp.nSpeed = (int)XML_DB.g_lis_Car[nCarSel].Speed;
				
				if(i==0)
				{
					CarAI_tmp.g_PlayerControlType = g_nPlayerControlType;
					
					// Sensitivity index to multiplier: 0 gives 0.5, 2 gives 1.0 and 4 gives 1.5.
					// Any value outside 0 to 4 leaves the car's own default.
					switch(g_nRec_Sensitive)
					{
					case 0:
						CarAI_tmp.g_f_Sensitive = 0.5f;
						break;
					case 1:
						CarAI_tmp.g_f_Sensitive = 0.75f;
						break;
					case 2:
						CarAI_tmp.g_f_Sensitive = 1.0f;
						break;
					case 3:
						CarAI_tmp.g_f_Sensitive = 1.25f;
						break;
					case 4:
						CarAI_tmp.g_f_Sensitive = 1.5f;
						break;
					}
				}
				
				
				
				
				// Non-player cars get 1000 of each item.
				if(i!=0){
					CarAI_tmp.g_nItem_Gun = 1000;
					CarAI_tmp.g_nItem_Speed    = 1000;
					CarAI_tmp.g_nItem_Missile = 1000;
					CarAI_tmp.g_nItem_Mine = 1000;
				}
				
				
				// The player car starts with the saved stocks, and the four item labels show them.
				if(i==0){
					
					label54.label.text = g_nRec_Item_Gun.ToString();
					label55.label.text = g_nRec_Item_Missile.ToString();
					label56.label.text = g_nRec_Item_Mine.ToString();
					label57.label.text = g_nRec_Item_Speed.ToString();
					
					
					CarAI_tmp.g_nItem_Gun 		= g_nRec_Item_Gun;
					CarAI_tmp.g_nItem_Speed 	= g_nRec_Item_Speed;
					CarAI_tmp.g_nItem_Missile 	= g_nRec_Item_Missile;
					CarAI_tmp.g_nItem_Mine 		= g_nRec_Item_Mine;
					
					CarAI_tmp.g_nAntiSODir = XML_DB.g_lis_Scene[tmp_nSceneID].AntiSODir;
					CarAI_tmp.g_PlayerControlType = g_nPlayerControlType;
					
					
					// Points the main camera's follow script at the player car.
					camfollow cfoll = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
					cfoll.target = gobjs_Car[0].transform;
					
				}
				
				
				
				
				
			}
		
		}
	
		
	}

	
	/// <summary>
	/// Spawns the single-player field. The car count is 6 in mode 3. In modes 1 and 2 it depends on
	/// the scene: scenes 0 and 1 get 4 cars, 2 and 3 get 5, and 4 to 7 get 6. Car 0 is the player's
	/// saved car; the others come from the scene's NPC_Car list.
	/// </summary>
	void Create_Cars()
	{
		if(g_nGameMode!=1 && g_nGameMode!=2 && g_nGameMode!=3)
			return ;
		GameObject	tmp_gobj;
		int	i;
		
		string[] tmpSL;
		
		int		nSceneID = gDat_Battle.g_s_nSceneID;
		
		int	nCarType;
		
		if(g_nGameMode==10)
			g_nTotalCar = 6;
		if(g_nGameMode==3)
			g_nTotalCar = 6;
		
		if(g_b_AutoRun)
			g_nTotalCar = 2;
		
		
		if(g_nGameMode==1 || g_nGameMode==2)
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
		
		if(nSceneID>=0 && nSceneID<XML_DB.g_lis_Scene.Count)
		{
			
  			// Each slot i needs a spawn object tagged "Pos" plus i, so a scene must provide tags
  			// Pos0 up to one less than the car count.
  			for(i=0;i<g_nTotalCar;i++)
			{
				
				tmp_gobj = GameObject.FindWithTag("Pos"+i.ToString());
				Vector3			vPos = tmp_gobj.transform.position;
				Vector3			vRot = new Vector3(0f, tmp_gobj.transform.eulerAngles.y, 0f);
				Vector3 vRot1 		= new Vector3(0f, 0f, 0f);
				Quaternion qRot1	= Quaternion.Euler(vRot1);
				
				string		tmpStr;
				int			dw;
				int			tmp_nSceneID = gDat_Battle.g_s_nSceneID;
				
				
				
				
				
				vPos.y++;
				
				
				
				// NPC_Car is an underscore list, and car i uses entry i-1. "2_3_1" makes cars 1, 2
				// and 3 use types 2, 3 and 1. The list needs at least g_nTotalCar-1 entries.
				tmpSL = XML_DB.g_lis_Scene[nSceneID].NPC_Car.Split('_');
				
				if( i==0 ){
					nCarType = g_nCarSel;
				}
				else{
					tmpStr = tmpSL[i-1];
					dw = int.Parse(tmpStr);
					nCarType = dw;
				}
				
				GameObject	res = Resources.Load("PreFab/"+XML_DB.g_lis_Car[nCarType].PreFabName, typeof(GameObject)) as GameObject;
				
				gobjs_Car[i] = Instantiate(res, vPos, qRot1) as GameObject;
				
				
				CarAI_CKIT	CarAI_tmp = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				CarAI_tmp.g_n_Car_Sel = nCarType;
				
				
				if( i==0 ){
					
					
					// The player car's seven upgrade levels (colour, engine, turbo, gears, wheels,
					// brake, suspension) come from saved slots.
					CarAI_tmp.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
					CarAI_tmp.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
					CarAI_tmp.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
					CarAI_tmp.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
					CarAI_tmp.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
					CarAI_tmp.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
					CarAI_tmp.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
				}
				else{
					// The integer Random.Range excludes its maximum, so the colour is 0 to 3. The
					// check below also holds it at 3.
					int ncolorchk = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
					if(ncolorchk>=4)
						ncolorchk=3;
					CarAI_tmp.g_n_CS0_Color = ncolorchk;
					
					// CPU upgrade levels are drawn from a narrow band around the car type. The
					// lower bound is type-1, held at 0 or more. The upper bound is type+1, capped
					// at the car count and then at scene+1. Type 3 in scene 5 gives
					// Random.Range(2,4), so each level is 2 or 3.
					int ncartmp = nCarType - 1;
					if(ncartmp<0)
						ncartmp = 0; 
					
					int ncartmp1 = nCarType + 1;
					if(ncartmp1>=XML_DB.g_lis_Car.Count)
						ncartmp1 = XML_DB.g_lis_Car.Count;
					
					
					if(ncartmp1 >= (gDat_Battle.g_s_nSceneID+1))
							ncartmp1 = gDat_Battle.g_s_nSceneID+1;
					CarAI_tmp.g_n_CS1_Engine = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
					CarAI_tmp.g_n_CS2_Turbo = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
					CarAI_tmp.g_n_CS3_Gear = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
					CarAI_tmp.g_n_CS4_Wheel = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
					CarAI_tmp.g_n_CS5_brake = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
					CarAI_tmp.g_n_CS6_susp = UnityEngine.Mathf.FloorToInt(UnityEngine.Random.Range(ncartmp, ncartmp1));
				}
				
				
				// Must run after all seven upgrade levels are set so the car's derived properties
				// include them.
				CarAI_tmp.Update_Inside_Property();
				
				CarAI_tmp.g_v3_Start_Pos = vPos;
				CarAI_tmp.g_v3_Start_Rot = vRot;
				
				
				CarAI_tmp.Set_Init_Rot( tmp_gobj.transform.eulerAngles.y );
				
				
				// One-based lane or line number for this car.
				CarAI_tmp.nLine				= i+1;
				
				
				// Every car starts computer-controlled. Car 0 is switched to the player below
				// unless auto-run is on.
				CarAI_tmp.g_bPlayerControl = false;
				
				CarAI_tmp.g_nSet_SW_Snd = g_nSet_SW_Snd;
				CarAI_tmp.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
				CarAI_tmp.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
				
				if(g_nGameMode==10)
				{
					CarAI_tmp.g_nRace_TotalCircle = 3;
				}
				
				// Laps in modes 1 and 2 depend on the scene: 1 lap in scenes 0 and 1, 2 laps in
				// scenes 2 to 4, and 3 laps otherwise. Mode 3 always uses 3 laps, and auto-run
				// overrides all of them with 1.
				if(g_nGameMode==1 || g_nGameMode==2)
				{
					
					CarAI_tmp.g_nRace_TotalCircle = 3;
					switch(gDat_Battle.g_s_nSceneID)
					{
					case 0:
						CarAI_tmp.g_nRace_TotalCircle = 1;
						break;
					case 1:
						CarAI_tmp.g_nRace_TotalCircle = 1;
						break;
					case 2:
						CarAI_tmp.g_nRace_TotalCircle = 2;
						break;
					case 3:
						CarAI_tmp.g_nRace_TotalCircle = 2;
						break;
					case 4:
						CarAI_tmp.g_nRace_TotalCircle = 2;
						break;
					case 5:
						CarAI_tmp.g_nRace_TotalCircle = 3;
						break;
					case 6:
						CarAI_tmp.g_nRace_TotalCircle = 3;
						break;
					case 7:
						CarAI_tmp.g_nRace_TotalCircle = 3;
						break;
					}
					
				}
				else if(g_nGameMode==3)
				{
					CarAI_tmp.g_nRace_TotalCircle = 3;
				}
				
				if(g_b_AutoRun)
					CarAI_tmp.g_nRace_TotalCircle = 1;
				
				
				if( i==0 )
				{
					CarAI_tmp.nSpeed = (int)XML_DB.g_lis_Car[nCarType].Speed;
					
					CarAI_tmp.g_PlayerControlType = g_nPlayerControlType;
					
					switch(g_nRec_Sensitive)
					{
					case 0:
						CarAI_tmp.g_f_Sensitive = 0.5f;
						break;
					case 1:
						CarAI_tmp.g_f_Sensitive = 0.75f;
						break;
					case 2:
						CarAI_tmp.g_f_Sensitive = 1.0f;
						break;
					case 3:
						CarAI_tmp.g_f_Sensitive = 1.25f;
						break;
					case 4:
						CarAI_tmp.g_f_Sensitive = 1.5f;
						break;
					}
				}
				else
				{
					CarAI_tmp.nSpeed = (int)XML_DB.g_lis_Car[nCarType].Speed;
				}
				// Armour comes from the car table's Acc column and control from Control.
				CarAI_tmp.g_nArmor = XML_DB.g_lis_Car[nCarType].Acc;
				CarAI_tmp.g_nControl = XML_DB.g_lis_Car[nCarType].Control;
				
				if(i!=0){
					CarAI_tmp.g_nItem_Gun = 1000;
					CarAI_tmp.g_nItem_Speed    = 1000;
					CarAI_tmp.g_nItem_Missile = 1000;
					CarAI_tmp.g_nItem_Mine = 1000;
				}
				
				
				CarAI_tmp.g_fRaceTrackLineID = 0;
				
				CarAI_tmp.g_nGameMode = g_nGameMode;
				// All single-player cars start with a life value of 500.
				CarAI_tmp.g_nLife = 500;
				// Car_LineID is an underscore list with one entry per car. CPU cars parse their
				// entry as a track line ID and aim at their first target. The player's entry,
				// index 0, becomes its auto-slip driving range instead.
				tmpSL = XML_DB.g_lis_Scene[nSceneID].Car_LineID.Split('_');
				tmpStr = tmpSL[i];
				if(i>0)
				{//新增各CPU車輛繞路的路徑
					
					dw = int.Parse(tmpStr);
					
					CarAI_tmp.g_fRaceTrackLineID = float.Parse(tmpSL[i]);
					
					CarAI_tmp.Init_Set_TargetPos();
					
				}
				else
				{
					CarAI_tmp.g_f_AutoSlip_DrivingRange = float.Parse(tmpSL[0]);
				}
				
				if(i==0){
					
					label54.label.text = g_nRec_Item_Gun.ToString();
					label55.label.text = g_nRec_Item_Missile.ToString();
					label56.label.text = g_nRec_Item_Mine.ToString();
					label57.label.text = g_nRec_Item_Speed.ToString();
					
					
					CarAI_tmp.g_nItem_Gun 		= g_nRec_Item_Gun;
					CarAI_tmp.g_nItem_Speed 	= g_nRec_Item_Speed;
					CarAI_tmp.g_nItem_Missile 	= g_nRec_Item_Missile;
					CarAI_tmp.g_nItem_Mine 		= g_nRec_Item_Mine;
					
					CarAI_tmp.g_nAntiSODir = XML_DB.g_lis_Scene[tmp_nSceneID].AntiSODir;
					
					if(g_b_AutoRun)
					CarAI_tmp.g_bPlayerControl = false;
					else
					CarAI_tmp.g_bPlayerControl = true;
					CarAI_tmp.g_PlayerControlType = g_nPlayerControlType;
					
					
					camfollow cfoll = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
					cfoll.target = gobjs_Car[0].transform;
					
				}
				
				
				
				
				
			}
		}
		
	}
	
	/// <summary>
	/// Registers the controls whose text and font size the language table drives. Controls left
	/// out, such as label26 and button19, keep whatever text is assigned elsewhere.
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
	/// Loads each saved setting only when its key exists, so a first run keeps the field defaults.
	/// It then applies the control icon, view icon, label scaling, item counts, score carry-over
	/// and mode labels.
	/// </summary>
	void InitG()
	{
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue))
		{
			g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue);
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue))
		{
			g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue))
		{
			g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue))
		{
			g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
		}
	
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue))
		{
			g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
	
		}	
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue))
		{
			g_n_Car_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);
		}
		
		
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue))
			g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
		
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue))
			g_nSet_SW_Snd = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue))
			g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue))
			g_nSet_SW_Vibra = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue))
			g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue))
			g_nTrackSel = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue))
			g_str_Lang = ES2.Load<string>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue))
			g_nAntiSlipOut = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue))
			g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue))
			g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue))
			g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);
		
		
		
		
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue))
			g_nRec_Sensitive = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
		
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue))
			g_nSel_PlatformID = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);
		
		
		
		
		
		Debug.Log("===========");
		Debug.Log(g_str_Lang);
		Debug.Log("game mode   " + g_nGameMode);
		
		// The saved control scheme chooses the icon: "zhongli" for scheme 1 and "chuping"
		// otherwise.
		g_nPlayerControlType = g_nSet_Ctrl;
		if(g_nPlayerControlType==1)
		{
			image37.image = Resources.Load("game/zhongli") as Texture;
		}
		else
		{
			image37.image = Resources.Load("game/chuping") as Texture;
		}
		Touch_Disp_Update();
		
		
		if(gDat_Battle.g_nSet_View==0){
			image3.image = Resources.Load("game/eye_3") as Texture;
		}else if(gDat_Battle.g_nSet_View==1){
			image3.image = Resources.Load("game/eye_1_T0") as Texture;
		}else if(gDat_Battle.g_nSet_View==2){
			image3.image = Resources.Load("game/eye_1_T1") as Texture;
		}
		
		Application.targetFrameRate  = 30;
		
		float _ScreenSize = Screen.width / 800;
		float _NewSize = 90 * Screen.width / 800;
		// Label scale grows linearly from 1 at 800 pixels wide to 1.5 at 1280: a 1040-pixel screen
		// gives 1 + 0.5×240/480 = 1.25.
		_ScreenSize = 1 + 0.5f*(Screen.width-800f)/(1280f-800f);
		
		label1.setScale(_ScreenSize);
		label2.setScale(_ScreenSize);
		label3.setScale(_ScreenSize);
		label4.setScale(_ScreenSize);
		label5.setScale(_ScreenSize);
		label6.setScale(_ScreenSize);
		label7.setScale(_ScreenSize);
		label8.setScale(_ScreenSize);
		label26.setScale(_ScreenSize);
		label9.setScale(_ScreenSize);
		label10.setScale(_ScreenSize);
		label11.setScale(_ScreenSize);
		label12.setScale(_ScreenSize);
		
		
		
		
		// Seven slots, one more than the largest field of six cars.
		gobjs_Car = new GameObject[7];
		
		button11.label.text = g_nRec_Item_Gun.ToString();
		button12.label.text = g_nRec_Item_Missile.ToString();
		button13.label.text = g_nRec_Item_Mine.ToString();

		
		
		
		// Carries the accumulated score over from the Old key and copies it into the live score
		// key.
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue))
		{
			g_nRec_Acc_Score_New = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			
			int tmpScore = g_nRec_Acc_Score_New;
			ES2.Save( tmpScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		}
		
		
		
		if( g_nAntiSlipOut == 1 )
		{
			image29.image = Resources.Load("game/antislipout_green") as Texture;
		}
		else
		{
			image29.image = Resources.Load("game/antislipout_grey") as Texture;
		}
			
		
		
		if(g_nGameMode==1)
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
			
		}
		else if(g_nGameMode==2)
		{
			label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
		}
		else if(g_nGameMode==3)
		{
		}
		
		
		g_n_Facebook_Stage = 0;
		button16.label.text = XML_Get_ITEM_Text("button16", 0);
		
		button18.label.text = XML_Get_ITEM_Text("button18", 0);
		
		// Counts another round on the daily counter, but only if that counter already exists.
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
		{
			int tmp_nOpenGame_Times = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
			tmp_nOpenGame_Times++;
			ES2.Save( tmp_nOpenGame_Times, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
		}
		
		// Multiplayer parks the countdown at stage 20. CountDown needs a stage below 9, so nothing
		// runs until Update sees the network start flag and resets the stage to 0.
		if(g_nGameMode==10)
		{
			g_nBattleStartCountDownStage = 20;
		}
	}
	
	/// <summary>
	/// Runs before the first Update, so the language list and control banks exist before InitG and
	/// the lookups use them. It binds the six profile slots and the six result rows to their images
	/// and labels and hides them all.
	/// </summary>
	void Start () {
		
		// A static switch from work_ggs hides both social buttons for the whole scene.
		if(work_ggs.g_b_Hide_Game_FB)
		{
			button16.setEnabled(false);
			button18.setEnabled(false);
		}
		
		g_lis_Lang = new List<clsLang>();
		
		g_lis_igui_lbl = new List<iGUI.iGUILabel>();
		g_lis_igui_btn = new List<iGUI.iGUIButton>();
		
		Add_LabBtn_To_Bank();
		
  		// Lets iGUI rescale fonts with the screen. The language loops also apply per-control
  		// sizes.
  		root1.dynamicFontResizing = true;
		
		image13.setEnabled(false);
		image14.setEnabled(false);
		
		g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
		
		
		for(int i=0;i<6;i++)
		{
			clsGGSGUIItems	tmp_Item = new clsGGSGUIItems();
			g_lis_GGSGUIItems.Add(tmp_Item);
		}
		
		g_lis_GGSGUIItems[0].img_Pic = image60;
		g_lis_GGSGUIItems[1].img_Pic = image61;
		g_lis_GGSGUIItems[2].img_Pic = image62;
		g_lis_GGSGUIItems[3].img_Pic = image63;
		g_lis_GGSGUIItems[4].img_Pic = image64;
		g_lis_GGSGUIItems[5].img_Pic = image65;
		
		for(int i=0;i<g_lis_GGSGUIItems.Count;i++)
		{
			g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
		}
		
		
		g_lis_ResultGUIItems = new List<clsResultGUIItems>();
		
		for(int i=0;i<6;i++)
		{
			clsResultGUIItems	tmp_Item = new clsResultGUIItems();
			g_lis_ResultGUIItems.Add(tmp_Item);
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
		
		
		
		for(int i=0;i<g_lis_ResultGUIItems.Count;i++)
		{
			g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
			
			
			g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
			g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
		}
		
	}
	
	
	/// <summary>
	/// Turns the speedometer needle image41 by the engine RPM. The angle is 58 plus |RPM × 0.03|
	/// degrees, so 3000 RPM gives 148.
	/// </summary>
	void Meter_update()
	{
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(tmpCarAI.gcomp_JCtrl)
		{
			
			
			float tmpAngle = Mathf.Abs(tmpCarAI.gcomp_JCtrl.EngineRPM*0.03f);
			
			image41.setRotation(58.0f + tmpAngle);
		}
		
	}
	
	/// <summary>
	/// Places each car's minimap marker (image15 to image20) from its world x and z. World x is
	/// negated, so moving to +x moves the marker left, and world z adds to the screen y.
	/// </summary>
	void MapPos_update()
	{
		Rect	tmpRect;
		
		float	pos_x, pos_y;
		
		
		Vector2 v2Pos = new Vector2();
		
		tmpRect = image15.getAbsoluteRect();
			
		for(int i=0;i<g_nTotalCar;i++)
		{
			switch(i)
			{
			case 0:
				tmpRect = image15.getAbsoluteRect();
				break;
			case 1:
				tmpRect = image16.getAbsoluteRect();
				break;
			case 2:
				tmpRect = image17.getAbsoluteRect();
				break;
			case 3:
				tmpRect = image18.getAbsoluteRect();
				break;
			case 4:
				tmpRect = image19.getAbsoluteRect();
				break;
			case 5:
				tmpRect = image20.getAbsoluteRect();
				break;
			case 6:
				tmpRect = image21.getAbsoluteRect();
				break;
			}
			
			pos_x = gobjs_Car[i].transform.position.x*g_fMap_Mid_X_Ratio;
			pos_y = gobjs_Car[i].transform.position.z*g_fMap_Mid_Y_Ratio;
			
			tmpRect.x = pos_x;
			tmpRect.y = pos_y;
			// Example with ratio 0.5, centre (500, 300) and a 20×20 marker: a car at x 40, z -20
			// maps to (20, -10) and is placed at (-20+500-10, -10+300-10), which is (470, 280).
			v2Pos.x = -tmpRect.x + g_fMap_Mid_X - tmpRect.width/2;
			v2Pos.y = tmpRect.y + g_fMap_Mid_Y - tmpRect.height/2;
			
			
			
			switch(i)
			{
			case 0:
				image15.setPosition(v2Pos);
				break;
			case 1:
				image16.setPosition(v2Pos);
				break;
			case 2:
				image17.setPosition(v2Pos);
				break;
			case 3:
				image18.setPosition(v2Pos);
				break;
			case 4:
				image19.setPosition(v2Pos);
				break;
			case 5:
				image20.setPosition(v2Pos);
				break;
			case 6:
				image21.setPosition(v2Pos);
				break;
			}
			
			
		}
	}
	
	void Sim_Keyboard()
	{
		if (Input.GetKeyDown(KeyCode.V)) 
		{
			Act_Mine_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.V)) 
		{
			Act_Mine_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.F)) 
		{
			Act_Gun_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.F)) 
		{
			Act_Gun_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.R)) 
		{
			Act_Missile_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.R)) 
		{
			Act_Missile_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.E)) 
		{
			Act_AutoDrive_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.E)) 
		{
			Act_AutoDrive_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.Q)) 
		{
			Act_SpeedUp_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.Q)) 
		{
			Act_SpeedUp_KeyUp();
		}
		
		if (Input.GetKeyDown(KeyCode.W)) 
		{
			Act_Speed_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.W)) 
		{
			Act_Speed_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.S)) 
		{
			Act_Brake_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.S)) 
		{
			Act_Brake_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.D)) 
		{
			Act_Move_Right_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.D)) 
		{
			Act_Move_Right_KeyUp();
		}
		if (Input.GetKeyDown(KeyCode.A)) 
		{
			Act_Move_Left_KeyDown();
		}
		if (Input.GetKeyUp(KeyCode.A)) 
		{
			Act_Move_Left_KeyUp();
		}
		
		
		
	}
	
	/// <summary>
	/// Adjusts CPU speed to the player's rank, with hysteresis so it only changes on a real swing.
	/// In scene 0, rank 1 restores a factor of 1.0 and rank 4 or worse lowers it to 0.85. In other
	/// scenes, ranks 1 to 2 restore 1.0 and rank 5 or worse lowers it to 0.9. Cars are updated only
	/// when the state flips.
	/// </summary>
	void Monitor_CPU_Car_Speed(int _PlayerRank)
	{
		CarAI_CKIT	tmpCarAI;
		
		if(g_b_Monitor_Speed_Start==false)
		{
			
			
			tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			// The check starts once the player's last block passes half the waypoint count: with
			// 40 waypoints that means block 21. The call that sets the flag still returns without
			// adjusting.
			if(tmpCarAI.g_Race_nLastSetBlock>(gDat_Battle.lis_WayPoint.Count /2))
				g_b_Monitor_Speed_Start = true;
			return ;
		}
		
		
		
		bool		flg_Chg = false;
		float f_NpcSpeed0 = 1;
		if(gDat_Battle.g_s_nSceneID ==0)
		{
			if(g_n_CPU_CAR_Speed==-1 && _PlayerRank<2)
			{
				g_n_CPU_CAR_Speed = 1;
				flg_Chg = true;
				f_NpcSpeed0 = 1.0f;
			}
			else if(g_n_CPU_CAR_Speed==1 && _PlayerRank>3)
			{
				g_n_CPU_CAR_Speed = -1;
				flg_Chg = true;
				f_NpcSpeed0 = 0.85f;
			}
		}
		else
		{
			if(g_n_CPU_CAR_Speed==-1 && _PlayerRank<3)
			{
				g_n_CPU_CAR_Speed = 1;
				flg_Chg = true;
				f_NpcSpeed0 = 1.0f;
			}
			else if(g_n_CPU_CAR_Speed==1 && _PlayerRank>4)
			{
				g_n_CPU_CAR_Speed = -1;
				flg_Chg = true;
				f_NpcSpeed0 = 0.9f;
			}
		}
		
		
		
		if(flg_Chg)
		{
			
			// Starts at 1 so that the player car is never slowed.
			for(int i=1;i<g_nTotalCar;i++)
			{
				tmpCarAI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				
				tmpCarAI.g_f_CPU_Car_Speed_T2 = f_NpcSpeed0;
				
				
			}
			
		}
		
		
		
	}
	
	/// <summary>
	/// Drives two share flows each frame: the three-step screenshot sequence, and what happens when
	/// an image post completes. On completion it raises the share counters, saves them and rebuilds
	/// the check value, then fades label23 in and out. Nothing runs when sharing is hidden.
	/// </summary>
	void Check_FB_Share()
	{
		if(work_ggs.g_b_Hide_Game_FB)
			return ;
		
		if(g_n_Start_Screen_Capture == 1){
			g_n_Start_Screen_Capture = 2;//開始捕捉螢幕
			image27.setScale(1.0f);
		}
		else if(g_n_Start_Screen_Capture == 2){
			g_n_Start_Screen_Capture = 3;
			image27.setScale(1.0f);
		}
		else if(g_n_Start_Screen_Capture == 3){
			Application.CaptureScreenshot ( screenshotFilename );
			g_n_Start_Screen_Capture = 0;
		}
		
		
		if(g_nFB_Share_Status==1 && FacebookSNSListener.g_n_imagepostfail == 1){//有發生傳送照片錯誤，當成傳送完成來處理
			FacebookSNSListener.g_n_imagepost = 1;
		}
		
		
		if(g_nFB_Share_Status==1 && FacebookSNSListener.g_n_imagepost == 1){//照片傳送完成
			g_nFB_Share_Status = 2;
			// Moving the listener flag to 2 consumes the completion event, so the counters rise
			// only once per post.
			FacebookSNSListener.g_n_imagepost = 2;
			
			int tmpOpenTimes_Now = 0;
			if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue))
			{
				tmpOpenTimes_Now = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			}
			
			if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue))
			{
				g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
				
			}
			
			if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue))
			{
				g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			}
			
			if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue))
			{
				g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			}
			
			
			// These three saved values feed the check value. They are loaded without an existence
			// check.
			int tmpOpenTimes = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
			int tmpg_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			int tmpg_Rec_Now_FBShare_Times = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
			
			
			
			g_nRec_FBShare++;
			g_Rec_Now_nFBShare++;
			g_nRec_Daily_FBShare++;
			tmpOpenTimes_Now++;
			
			
			
			tmpg_Rec_Now_nFBShare ++;
			ES2.Save(tmpg_Rec_Now_nFBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			
			
			string tmpStrSalt = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSalt].sValue;
			
			// The three integers are added as numbers before the salt string is appended: 100, 3
			// and 2 give "105" plus the salt. Get_Award writes the same key with the same sum of
			// points, share count and share times, so the two writers stay in step.
			string	tmpC = Md5Sum(tmpOpenTimes + tmpg_Rec_Now_nFBShare + tmpg_Rec_Now_FBShare_Times + tmpStrSalt).ToLower();
			
			ES2.Save(tmpC, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCheckValue].sValue);
			
			
			ES2.Save(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			ES2.Save(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			
			ES2.Save(tmpOpenTimes_Now, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			
			
			g_f_FB_ShareDone_Opacity = 0.0f;
			label23.setOpacity(0.0f);
			label23.setEnabled(true);
		}
		else if(g_nFB_Share_Status==2)
		{
			

			// At 0.02 per frame the message reaches full opacity after 50 frames. It stays until
			// the value passes 2.0 at about 100 frames, then hides and unlocks button16.
			g_f_FB_ShareDone_Opacity+=0.02f;
			
			if(g_f_FB_ShareDone_Opacity<1.0f)
				label23.setOpacity(g_f_FB_ShareDone_Opacity);
			else
				label23.setOpacity(1.0f);
			
			if(g_f_FB_ShareDone_Opacity>2.0f){
				
				g_nFB_Share_Status = 3;
				label23.setOpacity(0.0f);
				label23.setEnabled(false);
				button16.passive = false;
			}
			
			
			
			button16.label.text = XML_Get_ITEM_Text("button16", 0);
			
		}
		
	}
	
	void Editor_Input()
	{
		
		
	}
	
	/// <summary>
	/// One-time race setup on the first ready frame. Only one of the two creators acts, because of
	/// their mode guards, and the minimap setup runs after them because it reads the car count they
	/// set.
	/// </summary>
	void InitPlaySet()
	{
		if(g_nInitPlay)
		{
			g_nInitPlay = false;
			Create_Cars();
			Create_Cars_Mode10();
			
			Update_Image_PosMap();
			
			int		nSceneID = gDat_Battle.g_s_nSceneID;
			
			// Publishes the game mode to work_ggs. SendWeapon2Other checks that copy rather than
			// the local field.
			work_ggs.g_n_GameMode = g_nGameMode;
			
			if(g_nPlayerControlType==1){
				
				Touch_Disp_Update();
			}
			
		}
	}
	
	/// <summary>
	/// Fades the control hints that match the scheme, then disables them once the opacity reaches
	/// zero.
	/// </summary>
	void Arrow_Anim()
	{
		if(g_fEduOpt > 0)
		{
			g_fEduOpt-=0.04f;
			
			if(g_nPlayerControlType==0)
			{
				image8.setOpacity(g_fEduOpt);
				image9.setOpacity(g_fEduOpt);
				if(g_fEduOpt<=0)
				{
					image8.setEnabled(false);
					image9.setEnabled(false);
				}
			}
			else
			{
				image2.setOpacity(g_fEduOpt);
				if(g_fEduOpt<=0)
				{
					image2.setEnabled(false);
				}
			}
		}
	}
	
	void AndroidSpecKey(){
	}
	
	/// <summary>
	/// While the result panel is shown, pulses the banner image27 by letting its scale follow
	/// g_f_Anim_Opacity up to 1, a cycle of about 47 frames. During a capture or a pending preview
	/// the scale is held at 1.
	/// </summary>
	void ResultMenu_Anim_Capture()
	{
		if(container2.enabled==true){
			
			g_f_Anim_Opacity += 0.05f;
			
			
			if(g_f_Anim_Opacity>2.5f){
				g_f_Anim_Opacity = 0.2f;
			}
			
			if(g_n_Start_Screen_Capture == 0){
				if(g_f_Anim_Opacity<1)
					image27.setScale( g_f_Anim_Opacity );
				else
					image27.setScale( 1.0f);
			}
			else{
				image27.setScale( 1.0f);
			}
			if(g_n_Facebook_Stage==1){
				image27.setScale( 1.0f );
			}
			
			
			
			g_nScreenCapture_TimeCount++;
			// At frame 15 after a share press the "preparing" text (item 1 of label23) appears.
			if(g_n_Facebook_Stage==1 && g_nScreenCapture_TimeCount==15){
				
				label23.label.text = XML_Get_ITEM_Text("label23", 1);
				label23.setOpacity(1.0f);
				label23.setEnabled(true);
			}
			
			// Past 60 frames the capture requested about three frames after the press is read back
			// and shown in image33, and button16 is relabelled for posting.
			if(g_n_Facebook_Stage==1 && g_nScreenCapture_TimeCount > 60)
			{
				label23.setOpacity(0.0f);
				label23.setEnabled(false);
				
				g_n_Facebook_Stage = 2;
				button16.passive = false;
				
				string filepath=Application.persistentDataPath+"/"+ screenshotFilename;
				
				byte[] bytes = System.IO.File.ReadAllBytes(filepath);
				Debug.Log(bytes);
				
				image33.setEnabled(true);
				// The 4×4 texture is only a placeholder. LoadImage replaces its size and pixels
				// with the PNG contents.
				Texture2D tex = new Texture2D(4,4);
				tex.LoadImage(bytes);
				image33.image = tex;	
				
				g_n_Facebook_logon_status= 1;//有登入過了
				
				button16.label.text = XML_Get_ITEM_Text("button16", 5);
			}
			
			
			
			
		}
	}
	
	/// <summary>
	/// Timed race start. At 2 seconds it shows "3", between 3 and 4 seconds "2", between 4 and 5
	/// seconds "1". Between 5 and 6 seconds it releases every car, allows traps, zooms and fades
	/// the go image and starts the music. After 8 seconds it hides the go image and ends at stage
	/// 9. Steering is forced to 0 throughout.
	/// </summary>
	void CountDown()
	{
		
		CarAI_CKIT	tmpCarAI;
		
		if(g_nBattleStart==0 && g_nBattleStartCountDownStage < 9){
			
			g_nPlayerMoveDir = 0;
			
			
			g_fBattleStartCountDown += Time.deltaTime;
					
			if(g_fBattleStartCountDown>=2.0f && g_nBattleStartCountDownStage == 0){
				image11.setEnabled(true);
				image11.setOpacity(1.0f);
				image11.image = Resources.Load("game/CoutDown_3") as Texture;
				image11.fadeTo( 0.0f, 1.0f);
				g_nBattleStartCountDownStage = 1;
				
				XML_DB.SndEffect_Play(0);
				
			}
			
			// The windows have open ends, so a frame that lands exactly on 3.0, 4.0 or 5.0 seconds
			// does nothing, and the stage advances on the next frame inside the window.
			if(g_fBattleStartCountDown>3.0f && g_fBattleStartCountDown<4.0f){
				if(g_nBattleStartCountDownStage==1){
					
					image11.setOpacity(1.0f);
					image11.image = Resources.Load("game/CoutDown_2") as Texture;
					image11.fadeTo( 0.0f, 1.0f);
					g_nBattleStartCountDownStage = 2;
					
					XML_DB.SndEffect_Play(1);
				}
				
				image11.image = Resources.Load("game/CoutDown_2") as Texture;
			}
			else if(g_fBattleStartCountDown>4.0f && g_fBattleStartCountDown<5.0f){
				if(g_nBattleStartCountDownStage==2){
					image11.setOpacity(1.0f);
					image11.image = Resources.Load("game/CoutDown_1") as Texture;
					image11.fadeTo( 0.0f, 1.0f);
					g_nBattleStartCountDownStage = 3;
					
					XML_DB.SndEffect_Play(2);
				}
			}
			else if(g_fBattleStartCountDown>5.0f && g_fBattleStartCountDown<6.0f){
				if(g_nBattleStartCountDownStage==3){
					
					
					
					g_nBattleStartCountDownStage = 8;
					
					for(int i=0;i<g_nTotalCar;i++)
					{
						tmpCarAI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
						// RunStart(1) is sent to every car in the same frame, so they all leave at
						// once.
						tmpCarAI.RunStart(1);
						g_nBattleStart = 1;
						
						
					}
					
					CreateTraps.g_b_Allow = true;
					
					image11.setEnabled(false);
					image12.setEnabled(true);
					image12.setOpacity(1.0f);
					image12.setScale(1.0f);
					image12.fadeTo( 0.0f, 1.0f);
					image12.scaleTo( 3.0f, 1.0f);
					
					
					XML_DB.SndEffect_Play(3);
					
					if(g_nSet_SW_Music==1)
					{
						bgmMusic.Play();
						bgmMusic.loop = true;
					}
					
					
					
				}
				
				
			}
			else if(g_fBattleStartCountDown>8.0f && g_nBattleStartCountDownStage==8){
				
			
				g_nBattleStartCountDownStage = 9;
				image12.setEnabled(false);
			}
		}
		
		
	}
	
	/// <summary>
	/// Speed-up feedback, skipped while paused. While the car's g_b_SpeedUp is set, image13 shows
	/// on frames where the running count is a multiple of 3; on other frames both flash images are
	/// hidden. The turbo cooldown shows in progressBar2 until the car allows turbo again and
	/// button10 comes back.
	/// </summary>
	void SpeedUP_Menu_Effect()
	{
		if(container3.enabled==true)
			return ;
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		
		if(tmpCarAI.g_b_SpeedUp){
			g_nGlobalRunCount++;
			
			if(g_nGlobalRunCount%3==0){
				image13.setEnabled(true);
				image14.setEnabled(false);
			}
			else if(g_nGlobalRunCount%6==3){
				image13.setEnabled(false);
				image14.setEnabled(true);
			}
			else
			{
				image13.setEnabled(false);
				image14.setEnabled(false);
			}
			
		}else{
			g_nGlobalRunCount=0;
			image13.setEnabled(false);
			image14.setEnabled(false);
		}
		
		if(tmpCarAI.g_turbo_n_coolingTime_Count != 0 && !tmpCarAI.g_turbo_b_allow){
			progressBar2.setEnabled(true);
			progressBar2.value = tmpCarAI.g_turbo_n_coolingTime_Count;
			
		}
		
		if(!button10.enabled && tmpCarAI.g_turbo_b_allow)
		{
			button10.setEnabled(true);
			progressBar2.setEnabled(false);
		}
		
		
	}
	
	/// <summary>
	/// Shows the reposition button after more than 30 consecutive updates below 20 km/h, and hides
	/// it again at the first faster update. Nothing happens before the car has a last block (the
	/// value -1).
	/// </summary>
	void Repos_icon(){
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_Race_nLastSetBlock==-1)
			return ;
		
		// Rounds the speed to whole km/h. For example, 5.4 m/s is 19.44 km/h and rounds to 19,
		// which counts as slow.
		float fSpeed = (int)UnityEngine.Mathf.Round(tmpCarAI.rigidbody.velocity.magnitude*3.6f);
		
		if(fSpeed<20){
			g_n_repos_time_count++;
			if(g_n_repos_time_count > 30){
				button19.setEnabled(true);
			}
		}
		else{
			g_n_repos_time_count = 0;
			if(button19.enabled)
				button19.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Sends steering each frame for control scheme 0, using code 0 for left, 1 for right and -1 to
	/// centre. While the race panel is up, it also shows image35 whenever the car reports it is
	/// going the wrong way.
	/// </summary>
	void Car_Moving()
	{
		CarAI_CKIT	tmpCarAI;
		
		tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(g_nPlayerControlType==0){
			if(g_nPlayerMoveDir==-1)
				tmpCarAI.Car_Touch_Ctrl(0);
			
			
			if(g_nPlayerMoveDir==1)
				tmpCarAI.Car_Touch_Ctrl(1);
			
			if(g_nPlayerMoveDir==0)
			{
				tmpCarAI.Car_Touch_Ctrl(-1);
			}
		}
		
		
		
			if(container1.enabled==true){
				if(tmpCarAI.g_b_WrongDir==true)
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
	/// Race readouts, refreshed every tenth frame. When the car sets g_bReqUIUpdate, the item
	/// stocks are copied back from the car. Laps show as "2  /  3", speed in km/h, and lap time as
	/// minutes, seconds and hundredths.
	/// </summary>
	void Racing_Menu_Info()
	{
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(tmpCarAI.g_bReqUIUpdate)
		{
			tmpCarAI.g_bReqUIUpdate = false;
			
			g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
			g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
			g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
			g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
			
			
			label54.label.text = g_nRec_Item_Gun.ToString();
			label55.label.text = g_nRec_Item_Missile.ToString();
			label56.label.text = g_nRec_Item_Mine.ToString();
			label57.label.text = g_nRec_Item_Speed.ToString();
		}
		
		label1.label.text = tmpCarAI.g_nCircle.ToString()+"  /  " + tmpCarAI.g_nRace_TotalCircle.ToString();
		label4.label.text = Mathf.Round(tmpCarAI.rigidbody.velocity.magnitude*3.6f).ToString();
		
		
		
		// Example: 125.37 seconds gives 2 minutes, 5 seconds and 37 hundredths, shown as
		// "2:05:37".
		int tmpMin = Mathf.FloorToInt(tmpCarAI.g_fCircleTime / 60);
		int tmpSec = Mathf.FloorToInt(tmpCarAI.g_fCircleTime - tmpMin*60);
		int tmpMS = Mathf.FloorToInt( (tmpCarAI.g_fCircleTime - tmpMin*60 - tmpSec) *100);
		
		g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", tmpMin, tmpSec, tmpMS);
		label3.label.text = g_str_niceTime;
		
	}
	
	string g_str_niceTime = "none";
	
	/// <summary>
	/// Live position by distance, computed while the player runs and the result panel is hidden. It
	/// starts at last place and moves up one for each car the player is ahead of: with 5 cars and 2
	/// behind, the rank is 3. A car at exactly the same distance counts as ahead.
	/// </summary>
	void Running_diff_mode()
	{
		int			i;
		
		g_bWin = false;
		
		int			tmpPlayerRankByDistance;
		
		CarAI_CKIT	tmpCarAI;
		
		tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(tmpCarAI.g_bRun && container2.enabled==false)
		{
			tmpPlayerRankByDistance = g_nTotalCar;
			
			
			float tmp_SectionDist0 = tmpCarAI.g_Race_fAccDistance+tmpCarAI.g_Race_fRunLength;
			
			if(g_nGameMode==1 || g_nGameMode==2 || g_nGameMode==3 || g_nGameMode == 10)
			{
				tmpPlayerRankByDistance = g_nTotalCar;
				for(i=1;i<g_nTotalCar;i++)
				{
					tmpCarAI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
					
					float tmp_SectionDist1 = tmpCarAI.g_Race_fAccDistance+tmpCarAI.g_Race_fRunLength;
					
					
					if(tmp_SectionDist0 > tmp_SectionDist1 )
					{
						tmpPlayerRankByDistance --;
					}
					
				}
				label2.label.text = tmpPlayerRankByDistance.ToString();
				// Multiplayer ranks are shown but do not change CPU speed.
				if(g_nGameMode==1 || g_nGameMode==2 || g_nGameMode==3)
					Monitor_CPU_Car_Speed(tmpPlayerRankByDistance);
				g_nPlayer_Rank = tmpPlayerRankByDistance;
				
				
				
			}
			
			g_strPlayer_Time = g_str_niceTime;
		}
	}
	
	/// <summary>
	/// Runs once when the player car stops running. Showing container2 blocks the next call. It
	/// ranks by accumulated race time, moving the player up one place for each car with a larger
	/// time, then updates the best rank, prizes, unlocks and stocks, and picks the banner.
	/// </summary>
	void Result_Mode()
	{
		int			i;
		
		int			tmpPlayerRankByDistance;
		
		
		tmpPlayerRankByDistance = g_nTotalCar;
		
		CarAI_CKIT	tmpCarAI;
		
		
		tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_bRun==false && container2.enabled==false)
		{
			
			if(g_nGameMode==1 || g_nGameMode==2 || g_nGameMode==3)
			{
				container1.setEnabled(false);
				container2.setEnabled(true);
				
				
				g_nPrev_View_Type = gDat_Battle.g_nSet_View;
				// View 3 is the result camera. The previous view is kept in g_nPrev_View_Type.
				gDat_Battle.g_nSet_View = 3;
				if(g_b_Hide_FB_Button){
					button16.setEnabled(false);
					button18.setEnabled(false);
				}
				
				
				float	tmp_TimeAcc;
				tmp_TimeAcc = tmpCarAI.g_faccRaceTime;
				
				tmpPlayerRankByDistance = g_nTotalCar;
				
				for(i=1;i<g_nTotalCar;i++)
				{
					
					tmpCarAI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
					
					float tmp_OtherTimeAcc;
					tmp_OtherTimeAcc = tmpCarAI.g_faccRaceTime;
					
					
					if(tmp_OtherTimeAcc > tmp_TimeAcc)
					{
						tmpPlayerRankByDistance --;
					}
					
					
				}
				
				g_nPlayer_Rank = tmpPlayerRankByDistance;
				
				
				// Best rank per scene: the key is the base key with the scene ID appended, and a
				// missing key counts as 8. A lower rank replaces it: a saved 3 followed by a
				// finish in 2nd saves and shows 2.
				int				tmp_bench = 8;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID))
				{
					tmp_bench = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID);
				}
				
				if( g_nPlayer_Rank < tmp_bench )
				{
					ES2.Save( g_nPlayer_Rank , XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID);
					tmp_bench = g_nPlayer_Rank;
				}
				
				label5.label.text = tmp_bench.ToString();
				
				
				label6.label.text = g_nPlayer_Rank.ToString();
				label7.label.text = g_strPlayer_Time;
				
				tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
				
				
				// Only ranks 1 to 3 earn a prize. PrizeType0 is an underscore list read by rank-1:
				// with "300_200_100", 2nd place earns 200. Modes 2 and 3 also add the prize to the
				// running score.
				if(g_nPlayer_Rank<4)
				{
					string[]		tmpSL;
					
					int tmpRec_Daily_Round = 0;
					
					if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
					{
						tmpRec_Daily_Round = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					tmpRec_Daily_Round++;
					ES2.Save(tmpRec_Daily_Round, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					
					tmpSL = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
					
					
					
					label8.label.text = tmpSL[g_nPlayer_Rank-1];
					
					int tmpRace_Result = 0;
					
					tmpRace_Result = int.Parse(tmpSL[g_nPlayer_Rank-1]);
					
					Get_Award(tmpRace_Result);
					if(g_nGameMode>1)
					{
						g_nRec_Acc_Score_New += int.Parse(tmpSL[g_nPlayer_Rank-1]);
						
						label26.label.text = g_nRec_Acc_Score_New.ToString();//加上累積積分
						
						int tmpScore = g_nRec_Acc_Score_New;
						ES2.Save( tmpScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
						ES2.Save( tmpScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					}
					
					
					
					button5.setEnabled(false);
					label22.setEnabled(false);
					// Offers the next track only when a later scene exists. The lock key is the
					// base key plus the track-locked prefix plus the next scene ID, and a missing
					// key counts as locked (1). The first unlock shows label22 and saves 0.
					if(gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count-1)
					{
						button5.setEnabled(true);
						
						int				tmpNextScene = gDat_Battle.g_s_nSceneID+1;
						string			tmpLock = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + tmpNextScene.ToString();
						int				tmpScene = 1;
						
						string			tmpStrSelLockKey	= XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue+tmpLock;
						
						if(ES2.Exists(tmpStrSelLockKey))
						{
							
							
							tmpScene = ES2.Load<int>( tmpStrSelLockKey );
							
							
						}
						
						if(tmpScene==1)
						{
							label22.setEnabled(true);
							
							
							tmpScene = 0;
							ES2.Save(tmpScene, tmpStrSelLockKey);
						}
					}
					
					
					
					
				}
				
				tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
				
				g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
				g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
				g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
				g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
				
				int tmpSaveData = g_nRec_Item_Gun;
				
				ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				tmpSaveData = g_nRec_Item_Speed;
				ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				tmpSaveData = g_nRec_Item_Missile;
				ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				tmpSaveData = g_nRec_Item_Mine;
				ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
				
				
				// Mode-specific result dressing. Mode 1 clears the accumulated score and hides the
				// continue and score controls. Mode 3 clears the score when the player is off the
				// podium, and records overall success when the last scene ends on the podium.
				if(g_nGameMode==1)
				{
					
					ES2.Save( 0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					
					button4.setEnabled(false);
					button5.setEnabled(false);
					image38.setEnabled(false);
					label25.setEnabled(false);
					label26.setEnabled(false);
					label27.setEnabled(false);
					
					
					Color	tmp_Color;
					tmp_Color = new Color();
					tmp_Color.r = 0.0f;
					tmp_Color.g = 255.0f;
					tmp_Color.b = 255.0f;
					tmp_Color.a = 255.0f;
					
					label28.label.text = XML_Get_ITEM_Text("label28", 1);
					label28.setColor(tmp_Color);
				}
				else if(g_nGameMode==2)
				{
					Color	tmp_Color;
					tmp_Color = new Color();
					tmp_Color.r = 0.0f;
					tmp_Color.g = 255.0f;
					tmp_Color.b = 132.0f;
					tmp_Color.a = 255.0f;
					
					label28.label.text = XML_Get_ITEM_Text("label28", 2);
					label28.setColor(tmp_Color);
				}
				else if(g_nGameMode==3)
				{
					button4.setEnabled(false);
					
					
					Color	tmp_Color;
					tmp_Color = new Color();
					tmp_Color.r = 255.0f;
					tmp_Color.g = 128.0f;
					tmp_Color.b = 128.0f;
					tmp_Color.a = 255.0f;
					
					label28.label.text = XML_Get_ITEM_Text("label28", 3);
					label28.setColor(tmp_Color);
					
					
					
					if(g_nPlayer_Rank>=4)
					{
						ES2.Save( 0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					}
					
					
					if(gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count && g_nPlayer_Rank < 4)
					{
						ES2.Save( 1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
					}
					
				}
				
				image27.setEnabled(true);
				
				// Only BIG5 and GB have their own banner textures; all other languages use ENG.
				string	tmpStrLang = "ENG";
				if(g_str_Lang=="BIG5" || g_str_Lang=="GB")
					tmpStrLang = g_str_Lang;
				
				
				// Ranks 1 to 3 get their banner and medal image. A rank over 3 gets the failure
				// banner and hides the medal.
				switch(g_nPlayer_Rank)
				{
				case 1:
					image27.image = Resources.Load("game/over_ui_ordinary_"+tmpStrLang) as Texture;
					image28.image = Resources.Load("track/rank_1") as Texture;
					
					break;
				case 2:
					image27.image = Resources.Load("game/over_ui_perfect_"+tmpStrLang) as Texture;
					image28.image = Resources.Load("track/rank_2") as Texture;
					break;
				case 3:
					image27.image = Resources.Load("game/over_ui_good_"+tmpStrLang) as Texture;
					image28.image = Resources.Load("track/rank_3") as Texture;
					break;
				}
				if(g_nPlayer_Rank>3){
					image27.image = Resources.Load("game/over_ui_failure_"+tmpStrLang) as Texture;
					image28.setEnabled(false);
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Result path for players who receive the host's finishing order. Setting g_n_Battle_Finish to
	/// 2 stops Result_Mode_Multiplayer from also running. The order arrives as '~'-separated
	/// participant IDs, and each row is matched to a room member for picture and name.
	/// </summary>
	void Result_Mode_Multiplayer_Come()
	{
		if(work_ggs.g_Net_n_Result_Come==1){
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
			
			string	str_Rank;
			
			str_Rank = work_ggs.g_Net_str_Rank;
			
			
			string[] tmpArrStr = str_Rank.Split(new char[]{'~'});
			
			// Both bounds apply, so a longer order string cannot overrun the six rows.
			for(int i=0;i<tmpArrStr.Length && i<g_lis_ResultGUIItems.Count;i++)
			{
				g_lis_ResultGUIItems[i].strParticiptant = tmpArrStr[i];
			}
			
			
			int j;
			
			
			string[] tmpSL = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
			
			for(int k=0;k<g_lis_ResultGUIItems.Count;k++)
			{
				
				if(k<g_nTotalCar)
				{
					
					for(j=0;j<work_ggs.g_lis_RoomMemeber.Count;j++)
					{
						if( work_ggs.g_lis_RoomMemeber[j].bUse && g_lis_ResultGUIItems[k].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId  )
						{
							
							g_lis_ResultGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
							g_lis_ResultGUIItems[k].img_Pic.setEnabled(true);
							
							g_lis_ResultGUIItems[k].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
							
							// The local player's rank is the one-based row holding its own
							// participant ID. If the ID is not found, the previous value of
							// g_nPlayer_Rank stays.
							if(g_lis_ResultGUIItems[k].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
								g_nPlayer_Rank = k+1;
							
							
						}
					}
					
					// Only the top three rows show a prize value.
					if(k<3)
						g_lis_ResultGUIItems[k].lblScore.label.text = tmpSL[k];
					
				}
			}
			
			
			
			
			if(g_nPlayer_Rank<4 && g_nPlayer_Rank>0)
			{
				
				
				int tmpRec_Daily_Round = 0;
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
				{
					tmpRec_Daily_Round = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				}
				tmpRec_Daily_Round++;
				ES2.Save(tmpRec_Daily_Round, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				
				
				
				label6.label.text = g_nPlayer_Rank.ToString();
				label8.label.text = tmpSL[g_nPlayer_Rank-1];
				
				int tmpRace_Result = 0;
				
				
				
				tmpRace_Result = int.Parse(tmpSL[g_nPlayer_Rank-1]);
				// Multiplayer prizes scale with the number of opponents: 300 for 1st place with 4
				// cars gives 300 × 3 = 900.
				tmpRace_Result = tmpRace_Result * (g_nTotalCar - 1);
				work_ggs.g_Result_Score_Got = tmpRace_Result;
				Get_Award(tmpRace_Result);
				
				
				// The same award is added to two mode-10 totals.
				int tmpRec_Mode10_Sum_Award = 0;
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
				{
					tmpRec_Mode10_Sum_Award = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				}
				
				tmpRec_Mode10_Sum_Award += tmpRace_Result;
				ES2.Save(tmpRec_Mode10_Sum_Award, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				
				int Rec_Mode10_Sum_Award_Now = 0;
				
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
				{
					Rec_Mode10_Sum_Award_Now = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				}
				Rec_Mode10_Sum_Award_Now += tmpRace_Result;
				ES2.Save(Rec_Mode10_Sum_Award_Now, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
				
				
				button5.setEnabled(false);
				label22.setEnabled(false);
				
				
				
			}
			
			
			
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
			g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
			g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
			g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
			
			int tmpSaveData = g_nRec_Item_Gun;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			if(g_nGameMode==10)
			{
				ES2.Save( 0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				
				button4.setEnabled(false);
				button5.setEnabled(false);
				image38.setEnabled(false);
				label25.setEnabled(false);
				label26.setEnabled(false);
				label27.setEnabled(false);
				
				
				Color	tmp_Color;
				tmp_Color = new Color();
				tmp_Color.r = 255.0f;
				tmp_Color.g = 128.0f;
				tmp_Color.b = 0.0f;
				tmp_Color.a = 255.0f;
				
				label28.label.text = XML_Get_ITEM_Text("label28", 10);
				label28.setColor(tmp_Color);
			}
			
			
			
			
			image27.setEnabled(true);
			
			string g_strLang = "ENG";
			if(g_str_Lang=="BIG5" || g_str_Lang=="GB")
				g_strLang=g_str_Lang;
			
			switch(g_nPlayer_Rank)
			{
			case 1:
				image27.image = Resources.Load("game/over_ui_ordinary_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_1") as Texture;
				
				break;
			case 2:
				image27.image = Resources.Load("game/over_ui_perfect_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_2") as Texture;
				break;
			case 3:
				image27.image = Resources.Load("game/over_ui_good_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_3") as Texture;
				break;
			}
			
			if(g_nPlayer_Rank>3)
			{
				image27.image = Resources.Load("game/over_ui_failure_"+g_strLang) as Texture;
				image28.setEnabled(false);
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Result path when this device sees its own race finish (flag 1). It reads each car's total
	/// distance, sorts the rows by distance with the farthest first, and if it is the host
	/// (g_n_RoomHost 3) sends the order to the room. It then awards and displays like the receiving
	/// path.
	/// </summary>
	void Result_Mode_Multiplayer()
	{
		
		if( g_nGameMode==10 && work_ggs.g_n_Battle_Finish==1 )
		{
			work_ggs.g_n_Battle_Finish = 2;
			
			// Keeps the car count for the prize multiplier below.
			int tmpTrak_nTotalCar = g_nTotalCar;
			
			work_ggs.g_n_Battle_Finish = 2;
			container1.setEnabled(false);
			container2.setEnabled(true);
			container5.setEnabled(true);
			g_nPrev_View_Type = gDat_Battle.g_nSet_View;
			gDat_Battle.g_nSet_View = 3;
			
			if(g_b_Hide_FB_Button){
				button16.setEnabled(false);
				button18.setEnabled(false);
			}
			
			image49.setEnabled(false);
			label19.setEnabled(false);
			label5.setEnabled(false);
			
			
			int i;
			
			
			
			for(i=0;i<g_nTotalCar;i++)
			{
				CarAI_CKIT	CarAI_tmp = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				
				g_lis_ResultGUIItems[i].fRacLength = CarAI_tmp.g_Race_fAccDistance + CarAI_tmp.g_Race_fRunLength;
				g_lis_ResultGUIItems[i].strParticiptant = CarAI_tmp.g_str_ParticipantId;
			}
			
			// Pairwise exchange sort in descending distance, swapping only the distance and
			// participant fields. With at most six cars it does at most 15 comparisons.
			for(i=0;i<g_nTotalCar-1;i++)
			{
				
				for(int j=i+1;j<g_nTotalCar;j++)
				{
					
					if(g_lis_ResultGUIItems[i].fRacLength < g_lis_ResultGUIItems[j].fRacLength)
					{
						float tmpFT = g_lis_ResultGUIItems[i].fRacLength;
						string tmpStrT = g_lis_ResultGUIItems[i].strParticiptant;
						
						g_lis_ResultGUIItems[i].fRacLength = g_lis_ResultGUIItems[j].fRacLength;
						g_lis_ResultGUIItems[i].strParticiptant = g_lis_ResultGUIItems[j].strParticiptant;
						
						g_lis_ResultGUIItems[j].fRacLength = tmpFT;
						g_lis_ResultGUIItems[j].strParticiptant = tmpStrT;
					}
					
				}
				
				
			}
			
			if(work_ggs.g_n_RoomHost==3)
			{
				string	str_Rank = string.Empty;
				
				
				// Joins the IDs with '~' and no trailing separator, for example "A~B~C". This is
				// the format Result_Mode_Multiplayer_Come splits.
				for(i=0;i<g_nTotalCar;i++)
				{
					str_Rank += g_lis_ResultGUIItems[i].strParticiptant;
					if(i<g_nTotalCar-1)
						str_Rank += "~";
				}
				
				// Sent as message type "110" with the local participant ID as sender.
				string	tmpStr0 = work_ggs.Convert2JSON("110", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), str_Rank);
				work_ggs.Net_Msg_Send_Reliable(tmpStr0);
			}
			
			
			string[] tmpSL = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
			
			
			for(i=0;i<g_lis_ResultGUIItems.Count;i++)
			{
				
				if(i<g_nTotalCar)
				{
					
					for(int j=0;j<work_ggs.g_lis_RoomMemeber.Count;j++)
					{
						if( work_ggs.g_lis_RoomMemeber[j].bUse && g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId  )
						{
							
							g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
							g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
							
							g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
							
							if(g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
								g_nPlayer_Rank = i+1;
							
							
						}
					}
					
					if(i<3)
						g_lis_ResultGUIItems[i].lblScore.label.text = tmpSL[i];
					
				}
			}
			
			
			
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			if(g_nPlayer_Rank<4 && g_nPlayer_Rank>0)
			{
				
				
				int tmpRec_Daily_Round = 0;
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
				{
					tmpRec_Daily_Round = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				}
				tmpRec_Daily_Round++;
				ES2.Save(tmpRec_Daily_Round, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				
				
				
				label6.label.text = g_nPlayer_Rank.ToString();
				label8.label.text = tmpSL[g_nPlayer_Rank-1];
				
				int tmpRace_Result = 0;
				
				
				
				tmpRace_Result = int.Parse(tmpSL[g_nPlayer_Rank-1]);
				tmpRace_Result = tmpRace_Result * (tmpTrak_nTotalCar - 1);
				work_ggs.g_Result_Score_Got = tmpRace_Result;
				Get_Award(tmpRace_Result);
				
				
				int tmpRec_Mode10_Sum_Award = 0;
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
				{
					tmpRec_Mode10_Sum_Award = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				}
				
				tmpRec_Mode10_Sum_Award += tmpRace_Result;
				ES2.Save(tmpRec_Mode10_Sum_Award, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				
				int Rec_Mode10_Sum_Award_Now = 0;
				
				
				if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
				{
					Rec_Mode10_Sum_Award_Now = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				}
				Rec_Mode10_Sum_Award_Now += tmpRace_Result;
				ES2.Save(Rec_Mode10_Sum_Award_Now, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
				
				
				button5.setEnabled(false);
				label22.setEnabled(false);
				
				
			}
			
			tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
			g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
			g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
			g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
			
			int tmpSaveData = g_nRec_Item_Gun;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			if(g_nGameMode==10)
			{
				ES2.Save( 0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				
				button4.setEnabled(false);
				button5.setEnabled(false);
				image38.setEnabled(false);
				label25.setEnabled(false);
				label26.setEnabled(false);
				label27.setEnabled(false);
				
				
				Color	tmp_Color;
				tmp_Color = new Color();
				tmp_Color.r = 255.0f;
				tmp_Color.g = 128.0f;
				tmp_Color.b = 0.0f;
				tmp_Color.a = 255.0f;
				
				label28.label.text = XML_Get_ITEM_Text("label28", 10);
				label28.setColor(tmp_Color);
			}
			
			
			
			
			image27.setEnabled(true);
			
			string g_strLang = "ENG";
			if(g_str_Lang=="BIG5" || g_str_Lang=="GB")
				g_strLang=g_str_Lang;
			
			switch(g_nPlayer_Rank)
			{
			case 1:
				image27.image = Resources.Load("game/over_ui_ordinary_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_1") as Texture;
				
				break;
			case 2:
				image27.image = Resources.Load("game/over_ui_perfect_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_2") as Texture;
				break;
			case 3:
				image27.image = Resources.Load("game/over_ui_good_"+g_strLang) as Texture;
				image28.image = Resources.Load("track/rank_3") as Texture;
				break;
			}
			
			if(g_nPlayer_Rank>3)
			{
				image27.image = Resources.Load("game/over_ui_failure_"+g_strLang) as Texture;
				image28.setEnabled(false);
			}
		}
	}
	
	/// <summary>
	/// Turns the wheel icon toward a target, covering 35% of the remaining gap each frame, so from
	/// 0 toward 20 it shows 7, then 11.55, and so on. With the assist on, the target is 10 × the
	/// auto-slip range and the truncated auto-drive seconds are shown. With it off, the target is
	/// 30 × the steering angle and the label is hidden.
	/// </summary>
	void Menu_Wheel_Anim()
	{
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(tmpCarAI.g_n_AnitSlipOut == 1)
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 10.0f * tmpCarAI.g_f_AutoSlip_DrivingRange, 0.35f);
			
			int fRemain = (int)tmpCarAI.g_float_Auto_Driving_RemainTime;
			label58.label.text = fRemain.ToString();
			label58.setEnabled(true);
			image22.setEnabled(true);
		}
		else
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 30.0f * tmpCarAI.g_fRT_SteerAngle, 0.35f);
			label58.setEnabled(false);
			image22.setEnabled(false);
		}
		image22.setRotation(g_f_Pic_tiring_angle);
	}
	
	/// <summary>
	/// A point counts as visible when it is no more than 300 units from the camera and less than 90
	/// degrees off the camera's forward axis. This is a wide cone, not the real view frustum.
	/// </summary>
	bool Check_Visible_In_Camera(Vector3 vPosObj)
	{
		Vector3 vDir = vPosObj - Camera.main.transform.position;
		float fAngle = Vector3.Angle(Camera.main.transform.forward, vDir);
		
		if(Vector3.Magnitude(vDir) > 300.0f)
			return false;
		
		if(fAngle < 90.0f)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// In mode 10, floats each remote player's picture above their car. Pictures hide when the car
	/// is out of view, and the local player's picture is never placed.
	/// </summary>
	void Multiplayer_Other_Pic_Pos_update()
	{
		if(g_nGameMode!=10)
			return ;
		
		for(int i=0;i<g_nTotalCar;i++)
		{
			CarAI_CKIT tmpCarAI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
			if(!tmpCarAI)
				continue;
			
			for(int j=0;j<work_ggs.g_lis_RoomMemeber.Count;j++)
			{
				if(work_ggs.g_lis_RoomMemeber[j].bUse && work_ggs.g_lis_RoomMemeber[j].ParticipantId == tmpCarAI.g_str_ParticipantId && work_ggs.g_lis_RoomMemeber[j].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
				{
					Vector3 vPos = tmpCarAI.transform.position;
					
					if(Check_Visible_In_Camera(vPos))
					{
						float fDist = Vector3.Magnitude(vPos - Camera.main.transform.position);
						// The lift grows with distance and is held between 1.5 and 5: at 60 units
						// 5×60/300 is 1, which becomes 1.5; at 150 units it is 2.5.
						float fHeight = 5.0f * fDist / 300.0f;
						fHeight = Mathf.Clamp(fHeight, 1.5f, 5.0f);
						vPos.y += fHeight;
						
						Vector3 vScreenPos = Camera.main.WorldToScreenPoint(vPos);
						
						if(g_lis_GGSGUIItems[j].img_Pic)
						{
							Rect tmpRect = g_lis_GGSGUIItems[j].img_Pic.getAbsoluteRect();
							Vector2 v2Pos = new Vector2();
							v2Pos.x = vScreenPos.x - tmpRect.width/2;
							// WorldToScreenPoint measures y from the bottom, while iGUI positions
							// from the top, so y is flipped and the picture's bottom edge sits on
							// the point.
							v2Pos.y = Screen.height - vScreenPos.y - tmpRect.height;
							g_lis_GGSGUIItems[j].img_Pic.setPosition(v2Pos);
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
	
	/// <summary>
	/// Frame driver. It returns until both data sources have loaded, then runs setup once, handles
	/// the multiplayer countdown handshake and runs all per-frame checks. The slower ranking and
	/// result checks run only every tenth frame, followed by a pending room-close request.
	/// </summary>
	void Update () {
		
		
			
			if(XML_DB.g_bLoad_Done==false || gDat_Battle.g_bLoad_Done==false){
				
				return ;
			}
			
		
		if(g_bReq_Init){
			
			g_bReq_Init = false;
			InitG();
			
			
			if(gDat_Battle.g_nSet_View==0){
				image3.image = Resources.Load("game/eye_3") as Texture;
			}else if(gDat_Battle.g_nSet_View==1){
				image3.image = Resources.Load("game/eye_1_T0") as Texture;
			}else if(gDat_Battle.g_nSet_View==2){
				image3.image = Resources.Load("game/eye_1_T1") as Texture;
			}
			
			Debug.Log("set view  " + gDat_Battle.g_nSet_View);
			
			
			Language_Update();
			
			Update_Direct_Button_Change();
			
			Update_Direct_Label_Change();
			
			
			
		}
		
		
		
		
		
		// The network start flag is consumed here. Resetting the stage from 20 to 0 lets CountDown
		// run on every device.
		if(work_ggs.g_n_CountDownStart==1)
		{
			work_ggs.g_n_CountDownStart = 0;
			g_nBattleStartCountDownStage = 0;
		}
		
		// While parked at stage 20, the host resends the countdown start about every 61 frames
		// until it goes.
		if(g_nBattleStart==0 && g_nGameMode==10 && g_nBattleStartCountDownStage==20 && work_ggs.g_n_RoomHost==3 && work_ggs.g_n_CountDownStart==0)
		{
			g_nMultiplayer_Start_CountDownCount++;
			if(g_nMultiplayer_Start_CountDownCount>60)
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
		
		// Race time for every car adds up here, frame by frame, while the car runs in stage 1.
		// Result_Mode compares these totals.
		for(int i=0;i<g_nTotalCar;i++)
		{
			
			CarAI_CKIT	CarAI_tmp = gobjs_Car[i].GetComponent<CarAI_CKIT>();
			
			if(CarAI_tmp.g_bRun && CarAI_tmp.g_nRunStage==1)
			{
				CarAI_tmp.g_faccRaceTime += Time.deltaTime;
				
			}
		}
		
		RandGet_Display();
		
		g_nRunCount++;
		// The ten-frame throttle: the methods below see results with up to nine frames of delay.
		if(g_nRunCount<10){
			return ;
		}
		g_nRunCount=0;
		
		
		Racing_Menu_Info();
		
		Running_diff_mode();
		
		Result_Mode();
		
		Result_Mode_Multiplayer();
		
		Result_Mode_Multiplayer_Come();
		
		
		
		// On a room-close request the room-closed panel container6 is shown, the pause menu is
		// hidden, the current room is left if there is one, and room entry is blocked again.
		if(work_ggs.g_n_RoomCloseReq==1)
		{
			g_nRunCount = 0;
			work_ggs.g_n_RoomCloseReq = 0;
			container6.setEnabled(true);
			
			
			container3.setEnabled(false);
			GoogleRoom tmpRoom = GoogleGPGS.Instance().GetCurrentRoom();			
			if(tmpRoom != null)
			{
				GoogleGPGS.Instance().LeaveRoom(tmpRoom.roomId);
			}
			GoogleGPGSListener.g_n_Allow2Room = 0;
		}
		
		
		
	}
	
	/// <summary>
	/// Pulses each item icon while the car's matching pickup counter is above zero. Each frame
	/// takes one off, and the icon is at scale 1 when the counter is a multiple of 3 and 1.5
	/// otherwise: from 6 the frames show 1.5, 1.5, 1, 1.5, 1.5, 1.
	/// </summary>
	void RandGet_Display()
	{
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(tmpCarAI.g_n_RandGet_Speed>0)
		{
			tmpCarAI.g_n_RandGet_Speed--;
			
			if(tmpCarAI.g_n_RandGet_Speed%3==0)
			{
				image55.setScale(1f);
			}
			else
			{
				image55.setScale(1.5f);
			}
		}
		
		if(tmpCarAI.g_n_RandGet_Gun>0)
		{
			tmpCarAI.g_n_RandGet_Gun--;
			
			if(tmpCarAI.g_n_RandGet_Gun%3==0)
			{
				image56.setScale(1f);
			}
			else
			{
				image56.setScale(1.5f);
			}
		}
		
		if(tmpCarAI.g_n_RandGet_Missile>0)
		{
			tmpCarAI.g_n_RandGet_Missile--;
			
			if(tmpCarAI.g_n_RandGet_Missile%3==0)
			{
				image57.setScale(1f);
			}
			else
			{
				image57.setScale(1.5f);
			}
		}
		
		if(tmpCarAI.g_n_RandGet_Mine>0)
		{
			tmpCarAI.g_n_RandGet_Mine--;
			
			if(tmpCarAI.g_n_RandGet_Mine%3==0)
			{
				image58.setScale(1f);
			}
			else
			{
				image58.setScale(1.5f);
			}
		}
		
	}
	
	/// <summary>
	/// Adds the points to g_nSavePoints and, if it exists, to the stage total. It then rebuilds the
	/// check value from the new points, the share count and the share times, the same sum
	/// Check_FB_Share uses.
	/// </summary>
	void Get_Award(int _Amount)//增加分數，配當前比賽贏的分數來得，或是得到贈與的都要呼叫這裡啊
	{
		int tmpCheckSalt = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		
		int tmpOpenTimes_Now = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
		int tmpOpenTimes = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
		
		tmpCheckSalt += _Amount;
		
		
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue))
		{
			int tmpAmount = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
			tmpAmount += _Amount;
			ES2.Save(tmpAmount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
		}
		
		ES2.Save(tmpCheckSalt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		
		string tmpStrSalt = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSalt].sValue;
		
		string	tmpC = Md5Sum(tmpCheckSalt + tmpOpenTimes_Now + tmpOpenTimes + tmpStrSalt).ToLower();
		
		ES2.Save(tmpC, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCheckValue].sValue);
		
	}
	
	/// <summary>
	/// Waypoint export tool. It looks for objects SB_000 to SB_299, skipping missing ones, and from
	/// 0.2 above each one casts rays up to 1000 units to its right and left. It writes the centre
	/// and both hit points as WAYPOINT elements inside a SCENE element in a fixed text file.
	/// </summary>
	public void button7_ClickUp(iGUI.iGUIButton caller)
	{
		System.IO.StreamWriter file = null;
		
		
		
		file = System.IO.File.CreateText("e:\\scene000.TXT");
		
		file.WriteLine("<SCENE>");
		string	tmpS = "aaaa";
		GameObject tmpObj;
		Vector3 vPos;
		Vector3 vDir0;
		Vector3 vDir1;
		Ray 	tmpRay;
		
		vDir0 = new Vector3();
		vDir1 = new Vector3();
		tmpRay = new Ray();
        
		
		RaycastHit Hit;
		
		
		for(int i=0;i<300;i++)
		{
			
			// Zero-padding to three digits: 7 becomes "SB_007", 42 becomes "SB_042" and 123
			// becomes "SB_123".
			if(i<10)
			{
				tmpObj = GameObject.Find("SB_00"+i.ToString());
			}
			else if(i>=10 && i<100)
			{
				tmpObj = GameObject.Find("SB_0"+i.ToString());
			}
			else
			{
				tmpObj = GameObject.Find("SB_"+i.ToString());
			}
			
			if(tmpObj)
			{
				
				vPos = tmpObj.transform.position;
				vPos.y+= 0.2f;
			
				tmpRay.origin = vPos;
				
				tmpRay.direction = tmpObj.transform.right;
				if(Physics.Raycast(tmpRay, out Hit, 1000.0f))
				{
					// When a ray hits nothing, the previous waypoint's hit point stays in the
					// vector and is written again.
					vDir0 = Hit.point;
				}
				
				tmpRay.direction = -tmpObj.transform.right;
				if(Physics.Raycast(tmpRay, out Hit, 1000.0f))
				{
					vDir1 = Hit.point;
				}
				
				tmpS = string.Format("<WAYPOINT ID=\""+i.ToString()+"\" x0=\""+vPos.x.ToString()+
				                     "\" y0=\""+vPos.y.ToString()+"\" z0=\""+vPos.z.ToString()+
				                     "\" x1=\""+vDir0.x.ToString()+"\" y1=\""+vDir0.y.ToString()+
				                     "\" z1=\""+vDir0.z.ToString()+"\" x2=\""+vDir1.x.ToString()+"\" y2=\""+
				                     vDir1.y.ToString()+"\" z2=\""+vDir1.z.ToString()
				                     + "\" >" +i.ToString() +"</WAYPOINT>");
				
				
				
				file.WriteLine(tmpS);
			}
		}
		
		
		
		file.WriteLine("</SCENE>");
		file.Close();
	}
	
	
	[HideInInspector]
	public void button3_ClickUp(iGUI.iGUIButton caller) {
		
		XML_DB.SndEffect_Play(4);
		
		if(g_nGameMode < 5){
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
			g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
			g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
			g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
			g_nTestValue = 888;
			ES2.Save( 1 , XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save( g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			int tmpSaveData = g_nRec_Acc_Score_New;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			tmpSaveData = g_nRec_Item_Gun;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			
			
			
			g_bReqGotoTrackSel = true;
			
		}
		
		if(g_nGameMode==10)
		{
			work_ggs.g_n_Stage_Game = 5;
			work_ggs.Send2All_Back2ChatRoom_CompleteGame();
		}
		
		
		Application.LoadLevel( 1 );
	}
	
	[HideInInspector]
	public void button4_ClickUp(iGUI.iGUIButton caller) {
		
		XML_DB.SndEffect_Play(4);
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
		g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
		g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
		g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
		
		int tmpSaveData = g_nRec_Item_Gun;
		
		ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
		tmpSaveData = g_nRec_Item_Speed;
		ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
		tmpSaveData = g_nRec_Item_Missile;
		ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
		tmpSaveData = g_nRec_Item_Mine;
		ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
		
		g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
		
		reStartGame();
	}
	
	[HideInInspector]
	public void button5_ClickUp(iGUI.iGUIButton caller) {
		
		XML_DB.SndEffect_Play(4);
		
		int		nSceneID		= gDat_Battle.g_s_nSceneID+3;
		int		tmpNextScene	= gDat_Battle.g_s_nSceneID+1;
		
		// Clamps the scene used for the unlock key to the last scene. The level index above is not
		// clamped.
		if(tmpNextScene >= XML_DB.g_lis_Scene.Count){
			tmpNextScene = XML_DB.g_lis_Scene.Count-1;
		}
		
		CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		
		g_nRec_Item_Gun 	= tmpCarAI.g_nItem_Gun;
		g_nRec_Item_Speed 	= tmpCarAI.g_nItem_Speed ;
		g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
		g_nRec_Item_Mine 	= tmpCarAI.g_nItem_Mine;
		
		
		
		
		string tmpLock = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + tmpNextScene.ToString();
		
		int tmpScene = 1;
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + tmpLock))
		{
			tmpScene = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + tmpLock);
		}
		
		if(gDat_Battle.g_s_nSceneID<XML_DB.g_lis_Scene.Count && tmpScene==0)
		{
			int tmpSaveData = g_nRec_Item_Gun;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			tmpSaveData = g_nRec_Acc_Score_New;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);	//為了存檔
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);			//為了遊戲存續
			
			Application.LoadLevel( nSceneID );
		}
		else
		{
			g_nTestValue = 888;
			ES2.Save( 1 , XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save( g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			int tmpSaveData = g_nRec_Acc_Score_New;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			tmpSaveData = g_nRec_Item_Gun;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			tmpSaveData = g_nRec_Acc_Score_New;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);	//為了存檔
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);			//為了遊戲存續
			
			g_bReqGotoTrackSel = true;
			Application.LoadLevel( 1 );
		}
		
		
	}
	
	[HideInInspector]
	public void button6_ClickUp(iGUI.iGUIButton caller) {
		
		g_nPopUpMenuStage = 0;
		
		XML_DB.SndEffect_Play(4);
		container3.setEnabled(false);
		Time.timeScale = 1;
		
		
		g_nPopUpMenuStage = 0;
	}
	
	[HideInInspector]
	public void button14_ClickUp(iGUI.iGUIButton caller) {
		
		g_nPopUpMenuStage = 0;
		
		XML_DB.SndEffect_Play(4);
		bgmMusic.Stop();
		container3.setEnabled(false);
		
		g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
		
		reStartGame();
		
		Time.timeScale = 1;
	}
	
	[HideInInspector]
	public void button15_ClickUp(iGUI.iGUIButton caller) {
		
		g_nPopUpMenuStage = 0;
		
		XML_DB.SndEffect_Play(4);
		container3.setEnabled(false);
		if(g_nGameMode < 5)
		{
			Time.timeScale = 1;
			g_nTestValue = 888;
			ES2.Save( 1 , XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save( g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			
			g_nRec_Item_Gun = tmpCarAI.g_nItem_Gun;
			g_nRec_Item_Speed = tmpCarAI.g_nItem_Speed ;
			g_nRec_Item_Missile = tmpCarAI.g_nItem_Missile;
			g_nRec_Item_Mine = tmpCarAI.g_nItem_Mine;
			
			int tmpSaveData = g_nRec_Item_Gun;
			
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			tmpSaveData = g_nRec_Item_Speed;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			tmpSaveData = g_nRec_Item_Missile;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			tmpSaveData = g_nRec_Item_Mine;
			ES2.Save( tmpSaveData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			g_bReqGotoTrackSel = true;
		}
		if(g_nGameMode==10)
		{
			work_ggs.g_n_Stage_Game = 2;
			work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
		}
		
		Application.LoadLevel( 1 );
	}
	
	/// <summary>
	/// Applies the language table to the button bank. A Name match sets text and font size; a VAR
	/// match sets only the size. Only entries with SEQ 0 count.
	/// </summary>
	void Update_Direct_Button_Change()
	{
		int tmpIndex0, tmpIndex1;
		
		// Font sizes scale with the aspect ratio against 16:9: a 4:3 screen gives 1.333/1.777,
		// about 0.75.
		float scale = (Screen.width/(float)Screen.height)/1.777f; 
		for(tmpIndex0 = 0;tmpIndex0<g_lis_igui_btn.Count;tmpIndex0++)
		{
			if(g_lis_igui_btn[tmpIndex0])
			{
				for(tmpIndex1 = 0;tmpIndex1<g_lis_Lang.Count;tmpIndex1++)
				{
					if(g_lis_Lang[tmpIndex1].Name == g_lis_igui_btn[tmpIndex0].variableName && g_lis_Lang[tmpIndex1].SEQ==0)
					{
						g_lis_igui_btn[tmpIndex0].label.text = g_lis_Lang[tmpIndex1].sTEXT;
						g_lis_igui_btn[tmpIndex0].setDynamicFontSize(g_lis_Lang[tmpIndex1].fDFS * scale);
					}
					
					if(g_lis_Lang[tmpIndex1].VAR == g_lis_igui_btn[tmpIndex0].variableName && g_lis_Lang[tmpIndex1].SEQ==0)
					{
						g_lis_igui_btn[tmpIndex0].setDynamicFontSize(g_lis_Lang[tmpIndex1].fDFS * scale);
					}
				}
			}
		}
	}
	
	void Update_Direct_Label_Change()
	{
		int tmpIndex0, tmpIndex1;
		
		float scale = (Screen.width/(float)Screen.height)/1.777f; 
		for(tmpIndex0 = 0;tmpIndex0<g_lis_igui_lbl.Count;tmpIndex0++)
		{
			if(g_lis_igui_lbl[tmpIndex0])
			{
				for(tmpIndex1 = 0;tmpIndex1<g_lis_Lang.Count;tmpIndex1++)
				{
					if(g_lis_Lang[tmpIndex1].Name == g_lis_igui_lbl[tmpIndex0].variableName && g_lis_Lang[tmpIndex1].SEQ==0)
					{
						g_lis_igui_lbl[tmpIndex0].label.text = g_lis_Lang[tmpIndex1].sTEXT;
						g_lis_igui_lbl[tmpIndex0].setDynamicFontSize(g_lis_Lang[tmpIndex1].fDFS * scale);
					}
					
					if(g_lis_Lang[tmpIndex1].VAR == g_lis_igui_lbl[tmpIndex0].variableName && g_lis_Lang[tmpIndex1].SEQ==0)
					{
						g_lis_igui_lbl[tmpIndex0].setDynamicFontSize(g_lis_Lang[tmpIndex1].fDFS * scale);
					}
				}
			}
		}
	}
	
	
	[HideInInspector]
	public void image29_Click(iGUI.iGUIImage caller){
		
		if(g_nPopUpMenuStage==1)
			return;
		
		XML_DB.SndEffect_Play(4);
		
		if(g_nAntiSlipOut==0)
		{
			g_nAntiSlipOut = 1;
		}
		else
		{
			g_nAntiSlipOut = 0;
		}
		
		AntiSlipOut_Update();
		
		ES2.Save( g_nAntiSlipOut, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
	}
	
	/// <summary>
	/// Reads the saved screenshot and posts it with a fixed message and store link chosen by
	/// g_nSel_PlatformID. Platforms 2 and 4 have their own text, 5 posts nothing, and all others
	/// use the default.
	/// </summary>
	void Publish_Image_On_Facebook()
	{
		String filepath=Application.persistentDataPath+"/"+ screenshotFilename;
		byte[] bytes = System.IO.File.ReadAllBytes(filepath);
		if(g_nSel_PlatformID == 2)
		{
			FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://itunes.apple.com/us/app/furious-wheel-hd/idYOUR_APP_STORE_ID?l=zh&ls=1&mt=8");
		}
		else if(g_nSel_PlatformID == 4)
		{
			FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n http://www.amazon.com/gp/product/YOUR_AMAZON_ASIN");
		}
		else if(g_nSel_PlatformID == 5)
		{
		}
		else
		{
			FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
		}
	}
	
	[HideInInspector]
	public void button16_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play(4);
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label23.opacity = 1.0f;
			label23.setEnabled(true);
			label23.label.text = XML_Get_ITEM_Text("label23", 2);
			return ;
		}
		
		
		label23.setEnabled(false);
		
		
		if(g_n_Facebook_Stage==0)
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
			if(work_ggs.g_b_Hide_Ranking==false)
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
	/// Any 2xx response makes GetHtmlFromUri return its full 80-character buffer, including '\0'
	/// padding after a short body, so this returns true. Other statuses and failures return empty,
	/// which gives false.
	/// </summary>
	public bool IsConnected(string hostedURL)
	{
		try
		{
			string html = GetHtmlFromUri(hostedURL);
			
			if (html == string.Empty)
				return false;
			return true;
		}
		catch (IOException)
		{
			return false;
		}
	}
	
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				// Status codes from 200 to 298 count as success.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//Only the first 80 characters are read
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach(char ch in cs)
						{
							html +=ch;}
					}
				}
			}
		}
		catch{
			
			return string.Empty;
		}
		return html;
	}
	
	[HideInInspector]
	public void button17_ClickUp(iGUI.iGUIButton caller){
		
	}
	
	/// <summary>
	/// Despite the name, hashes the ASCII bytes of the input with SHA-256 and returns 64 uppercase
	/// hex characters. Callers lower-case the result before storing it.
	/// </summary>
	public string Md5Sum(string input)
	{
		System.Security.Cryptography.SHA256 md5 = System.Security.Cryptography.SHA256.Create();
		byte[] inputBytes = Encoding.ASCII.GetBytes(input);
		byte[] hash = md5.ComputeHash(inputBytes);
		
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
		
		
	}
	
	[HideInInspector]
	public void button18_ClickUp(iGUI.iGUIButton caller){
		
		if(g_n_Show_FB_Profile_Pic==2)
			return ;
		XML_DB.SndEffect_Play(4);
		if(g_n_Show_FB_Profile_Pic == 0){
			
			g_n_Show_FB_Profile_Pic = 1;button18.label.text = XML_Get_ITEM_Text("button18", 1);
			
			
			
			
			if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue))
			{
				g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
			}
			if(g_n_FB_Logon==1)
			{
				string tmpFBID;
				tmpFBID = ES2.Load<string>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
				StartCoroutine( Load_Facebook_Image(tmpFBID) );
			}
			else
			{
				g_n_Show_FB_Profile_Pic = 2;
				g_n_FB_wait_login_count = 0;
				FacebookSNS.Instance().Login();
			}
			
		}else{
			
			button18.label.text = XML_Get_ITEM_Text("button18", 0);
			g_n_Show_FB_Profile_Pic = 0;
			image34.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Coroutine that downloads the large profile picture for the given ID into Texx2D and shows it
	/// in image34. The while loop runs once and exits at the break.
	/// </summary>
	private IEnumerator Load_Facebook_Image( string _strFBID ){
		Texx2D = new Texture2D(4,4);
		
		string url = "http://graph.facebook.com/"+_strFBID+"/picture?type=large";
		
		while(true){
			WWW www = new WWW(url);
			yield return www;
			www.LoadImageIntoTexture(Texx2D);
			image34.image = Texx2D;
			image34.setEnabled(true);
			
			
			
			break;
		}
		
		
	}
	
	/// <summary>
	/// Touch input, active only during the race and while the result panel is hidden. Each touch is
	/// flipped to top-left coordinates and assigned to the first control it lands in, in this
	/// order: brake, accelerator, speed-up, reposition, gun, missile, mine, auto-drive. The flags
	/// are then sent to the Act_* handlers.
	/// </summary>
	void AndroidControlling(){
		
		
		if(container2.enabled==true)
			return ;
		
		
		
		if(gobjs_Car.Length<=0){
			return ;
		}
		
		if(g_nBattleStart!=1)
			return ;
		
		
		Vector3		v3_Tmp;
		
		bool		flg_Brake			= false;
		bool		flg_Speed			= false;
		bool		flg_SpeedUp			= false;
		bool		flg_Repos			= false;
		
		bool		g_bNoTouch		= false;
		
		bool		g_bTrigger_Gun		= false;
		bool		g_bTrigger_Missile	= false;
		bool		g_bTrigger_AutoDrive= false;
		bool		g_bTrigger_Mine		= false;
		
		
		
		
		foreach (Touch touch in Input.touches)
		{
			
			g_bNoTouch	= true;
			
			v3_Tmp = touch.position;
			// Touch positions count y from the bottom, while button rects count from the top.
			v3_Tmp.y = Screen.height - v3_Tmp.y;
			
			
			if(button8.rect.Contains(v3_Tmp)==true){
				flg_Brake = true;
			}
			else if(button9.rect.Contains(v3_Tmp)==true){
				flg_Speed = true;
			}
			else if(button10.rect.Contains(v3_Tmp)==true){
				flg_SpeedUp = true;
			}
			else if(button19.rect.Contains(v3_Tmp)==true){
				flg_Repos = true;
			}
			else if(image56.rect.Contains(v3_Tmp)==true){
				
				g_bTrigger_Gun = true;
				
			}
			else if(image57.rect.Contains(v3_Tmp)==true){
				
				g_bTrigger_Missile = true;
				
			}
			else if(image58.rect.Contains(v3_Tmp)==true){
				
				g_bTrigger_Mine = true;
				
			}
			else if(image55.rect.Contains(v3_Tmp)==true){
				
				g_bTrigger_AutoDrive = true;
				
			}
		}
		
		
		if(flg_Brake)
			Act_Brake_KeyDown();
		else
			Act_Brake_KeyUp();
		
		
		// Brake wins over accelerator: while the brake is held, the accelerator handlers are not
		// called at all.
		if(!flg_Brake){
			if(flg_Speed)
				Act_Speed_KeyDown();
			else
				Act_Speed_KeyUp();
		}
		
		if(flg_SpeedUp && button10.enabled){
			Act_SpeedUp_KeyDown();
		}
		
		if(flg_Repos && button19.enabled){
			
			CarAI_CKIT tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			tmpCarAI.Reposition_ClosePoint();
		}
		
		// Item buttons are edge-triggered against last frame's flags: a held finger fires one
		// key-down, and lifting it fires one key-up.
		if(g_bTrigger_Gun==true && g_b_Trigger_Gun==false)
		{
			g_b_Trigger_Gun = true;
			Act_Gun_KeyDown();
		}
		else if(g_bTrigger_Gun==false && g_b_Trigger_Gun==true)
		{
			g_b_Trigger_Gun = false;
			Act_Gun_KeyUp();
		}
		
		if(g_bTrigger_Missile==true && g_b_Trigger_Missile==false)
		{
			g_b_Trigger_Missile = true;
			Act_Missile_KeyDown();
		}
		else if(g_bTrigger_Missile==false && g_b_Trigger_Missile==true)
		{
			g_b_Trigger_Missile = false;
			Act_Missile_KeyUp();
		}
		
		if(g_bTrigger_AutoDrive==true && g_b_Trigger_AutoDrive==false)
		{
			g_b_Trigger_AutoDrive = true;
			Act_AutoDrive_KeyDown();
		}
		else if(g_bTrigger_AutoDrive==false && g_b_Trigger_AutoDrive==true)
		{
			g_b_Trigger_AutoDrive = false;
			Act_AutoDrive_KeyUp();
		}
		
		if(g_bTrigger_Mine==true && g_b_Trigger_Mine==false)
		{
			g_b_Trigger_Mine = true;
			Act_Mine_KeyDown();
		}
		else if(g_bTrigger_Mine==false && g_b_Trigger_Mine==true)
		{
			g_b_Trigger_Mine = false;
			Act_Mine_KeyUp();
		}
		
		
		
	}
	
	[HideInInspector]
	public void button19_ClickUp(iGUI.iGUIButton caller) {
		
		
	}
	
	[HideInInspector]
	public void button20_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(4);
		g_nRec_Sensitive++;
		if(g_nRec_Sensitive>4)
			g_nRec_Sensitive = 0;
		
		button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
		
		CarAI_CKIT	tmpCarAI = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		switch(g_nRec_Sensitive)
		{
		case 0:
			tmpCarAI.g_f_Sensitive = 0.5f;
			break;
		case 1:
			tmpCarAI.g_f_Sensitive = 0.75f;
			break;
		case 2:
			tmpCarAI.g_f_Sensitive = 1.0f;
			break;
		case 3:
			tmpCarAI.g_f_Sensitive = 1.25f;
			break;
		case 4:
			tmpCarAI.g_f_Sensitive = 1.5f;
			break;
		}
		
		
		ES2.Save( g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
	}
	
	/// <summary>
	/// Fades the overlay container4 out by 0.01 per frame and disables it once the opacity drops
	/// below zero. The fade waits while a multiplayer race is parked at countdown stage 20.
	/// </summary>
	void Opening_Show()
	{
		if(container4.enabled != true)
			return ;
		if(g_nBattleStartCountDownStage == 20)
			return ;
		
		g_f_Open_FadeOutRate -= 0.01f;
		container4.opacity = g_f_Open_FadeOutRate;
		
		if(g_f_Open_FadeOutRate<0.0f)
			container4.setEnabled(false);
	}
	
	/// <summary>
	/// In mode 10, tells the room about a fired item. The payload is the type, position and
	/// rotation (w, x, y, z) joined by underscores, for example "2_10.5_0.3_-4_1_0_0_0", sent as
	/// message type "140".
	/// </summary>
	void SendWeapon2Other(int _nType, Vector3	v3Pos, Quaternion	quaRot)
	{
		if(work_ggs.g_n_GameMode!=10)
			return ;
		
		string	tmpStr = _nType.ToString();
		tmpStr += "_" + v3Pos.x.ToString();
		tmpStr += "_" + v3Pos.y.ToString();
		tmpStr += "_" + v3Pos.z.ToString();
		tmpStr += "_" + quaRot.w.ToString();
		tmpStr += "_" + quaRot.x.ToString();
		tmpStr += "_" + quaRot.y.ToString();
		tmpStr += "_" + quaRot.z.ToString();
		
		
		
		string	tmpStr0 = work_ggs.Convert2JSON("140", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), tmpStr);
		work_ggs.Net_Msg_Send_Reliable(tmpStr0);
	}
	
	/// <summary>
	/// On the listener's arrival flag 1, saves the user's ID, name and photo and marks the event
	/// consumed with 2. While a profile request waits, it loads the picture once info has arrived,
	/// and gives up after 120 frames or on a login failure.
	/// </summary>
	void Checking_FB_UserInfo()
	{
		if(FacebookSNSListener.g_n_UserInfoArrived==1)
		{
			g_n_FB_Logon = 1;
			FacebookSNSListener.g_n_UserInfoArrived = 2;
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
			ES2.Save(g_n_FB_Logon, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
			ES2.Save(g_str_User_ID, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
			ES2.Save(g_str_User_Name, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Name].sValue);
			ES2.Save(g_str_User_Profile, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Photo].sValue);
		}
		
		if(g_n_Show_FB_Profile_Pic==2)
		{
			if(FacebookSNSListener.g_n_UserInfoArrived == 2)
			{
				g_n_Show_FB_Profile_Pic = 1;
				button18.label.text = XML_Get_ITEM_Text("button18", 1);
				StartCoroutine( Load_Facebook_Image(g_str_User_ID) );
			}
			
			g_n_FB_wait_login_count++;
			
			int	count;
			count = 120 - g_n_FB_wait_login_count;
			
			if(g_n_FB_wait_login_count >= 120)
			{
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text("button18", 0);
			}
			
			
			if(FacebookSNSListener.g_n_loginFail==1)
			{
				FacebookSNSListener.g_n_loginFail = 0;
				g_n_Show_FB_Profile_Pic = 0;
				button18.label.text = XML_Get_ITEM_Text("button18", 0);
			}
		}
	}
	
	[HideInInspector]
	public void button21_ClickUp(iGUI.iGUIButton caller) {
		if(g_nGameMode==10)
		{
			work_ggs.g_n_Stage_Game = 12;
		}
		Application.LoadLevel( 1 );
		
		work_ggs.g_n_RoomCloseReq = 1;
	}
	
	void Language_Update()
	{
		SQL_2_LANG();
	}
	
	/// <summary>
	/// Rebuilds the language table from the "xml/" text asset for the current language. Each BTN
	/// element gives a name, variable, sequence, font size and text, with '~' turned into line
	/// breaks.
	/// </summary>
	void SQL_2_LANG()
	{
		g_lis_Lang.Clear();
		
		TextAsset Asset = (TextAsset)Resources.Load("xml/"+g_lang_table_name+g_str_Lang, typeof(TextAsset));
		string contents = Asset.ToString();
		XMLInStream xmlStream = new XMLInStream(contents);
		
		xmlStream.List("BTN", delegate (XMLInStream entryStream){
			string	strName;
			int		nSeq;
			string	strVar;
			float	fDFS;
			string	strText;
			
			entryStream
				.Attribute("Name",	out strName)
				.Attribute("Var",	out strVar)
				.Attribute("SEQ",	out nSeq)
				.Attribute("DFS",	out fDFS)
				.Attribute("TEXT",	out strText);
			
			clsLang tmpData = new clsLang();
			tmpData.Name 	= strName;
			tmpData.SEQ 	= nSeq;
			tmpData.VAR 	= strVar;
			tmpData.fDFS 	= fDFS;
			tmpData.sTEXT 	= XML_TO_STRING_ADD_LineBreak(strText);
			
			g_lis_Lang.Add(tmpData);
			
		});
	}
	
	/// <summary>
	/// Turns each '~' into a newline: "A~B~C" becomes "A\nB\nC", and a string with no '~' is
	/// returned unchanged.
	/// </summary>
	string	XML_TO_STRING_ADD_LineBreak(string strSource)
	{
		string	strResult;
		
		string[] tmpArr = strSource.Split('~');
		
		strResult = tmpArr[0];
		
		for(int i=1;i<tmpArr.Length;i++)
		{
			strResult += "\n" + tmpArr[i];
		}
		
		return strResult;
	}
	
	/// <summary>
	/// True when an entry has this variable name and sequence.
	/// </summary>
	public static bool	CHK_VAR_Exist(string strVar, int nSeq)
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
	/// Text for a variable and sequence, or the literal "none" when no entry matches.
	/// </summary>
	public static string Get_VAR_Text(string strVar, int nSeq)
	{
		string		strResult = "none";
		
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strResult;
	}
	
	/// <summary>
	/// Font size for a variable and sequence, scaled by aspect ratio against 16:9. When no entry
	/// matches, it returns 0.5 unscaled.
	/// </summary>
	public static float Get_VAR_DFS(string strVar, int nSeq)
	{
		float 		fResult = 0.50f;
		float scale = (Screen.width/(float)Screen.height); 
		scale /= 1.777f;
		 
		
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].fDFS * scale;
			}
		}
		
		return fResult;
	}
	
	/// <summary>
	/// Text by Name and sequence, such as ("button16", 5) for a share-button caption. It returns
	/// "none" when missing.
	/// </summary>
	public static string	XML_Get_ITEM_Text(string strName, int nSeq)
	{
		string		strResult = "none";
		
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ==nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		
		return strResult;
	}
	
	
	
	
	
	/// <summary>
	/// One language table row. Name matches a control's variableName or a text key, VAR is a second
	/// lookup key, SEQ picks the variant, fDFS is the base font size and sTEXT is the text with
	/// line breaks.
	/// </summary>
	public class clsLang{
		public string Name;
		public int	SEQ;
		public string	VAR;
		public float	fDFS;
		public string sTEXT;
		
		public clsLang()
		{
			
		}
	}
	
	/// <summary>
	/// One floating profile-picture slot for a room member.
	/// </summary>
	public class clsGGSGUIItems{
		public iGUI.iGUIImage	img_Pic;
		public clsGGSGUIItems()
		{
		}
	}
	
	/// <summary>
	/// One result-panel row. strParticiptant and fRacLength also serve as sort keys in
	/// Result_Mode_Multiplayer.
	/// </summary>
	public class clsResultGUIItems{
		public iGUI.iGUIImage	img_Pic;
		public iGUI.iGUILabel	lblName;
		public iGUI.iGUILabel	lblScore;
		public string			strParticiptant;
		public float			fRacLength;
		
		public clsResultGUIItems()
		{
		}
	}
}
