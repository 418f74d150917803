/*
 * Runs one race scene: it wires iGUI widgets, loads saved settings and the language table, spawns
 * cars, runs the start countdown, maps touch and keyboard input to car commands and shows ranks
 * and results. Update waits until XML_DB and gDat_Battle report loading done, runs InitG and the
 * language pass once, builds cars through InitPlaySet, then polls input, animation and race state
 * each frame, with rank and result checks every tenth frame. Modes 1 to 3 race computer cars taken
 * from the scene table, while mode 10 builds one car per room member and trades weapons, countdown
 * and final order through work_ggs. Slot 0 of gobjs_Car is always the local player's car.
 */
using System;
using System.Collections;                    // required for Coroutines
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using System.Net;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Single MonoBehaviour for the scene; a static instance set in Awake lets other scripts reach it
/// through getInstance.
/// </summary>
public class iGUICode_Scence6 : MonoBehaviour {

	/// <summary>
	/// Widget references hidden from the inspector; nothing in this class assigns them, so they
	/// must be set before Start runs. Several are grouped into lists in Start and
	/// Add_LabBtn_To_Bank.
	/// </summary>
	[HideInInspector]public iGUI.iGUILabel	label58 ;
	[HideInInspector]public iGUI.iGUILabel	label57 ;
	[HideInInspector]public iGUI.iGUILabel	label56 ;
	[HideInInspector]public iGUI.iGUILabel	label55 ;
	[HideInInspector]public iGUI.iGUILabel	label54 ;
	[HideInInspector]public iGUI.iGUILabel	label53 ;
	[HideInInspector]public iGUI.iGUIButton	button21 ;
	[HideInInspector]public iGUI.iGUILabel	label52 ;
	[HideInInspector]public iGUI.iGUILabel	label51 ;
	[HideInInspector]public iGUI.iGUIImage	image73 ;
	[HideInInspector]public iGUI.iGUIContainer	container6 ;
	[HideInInspector]public iGUI.iGUILabel	label50 ;
	[HideInInspector]public iGUI.iGUILabel	label49 ;
	[HideInInspector]public iGUI.iGUILabel	label48 ;
	[HideInInspector]public iGUI.iGUILabel	label47 ;
	[HideInInspector]public iGUI.iGUILabel	label46 ;
	[HideInInspector]public iGUI.iGUILabel	label45 ;
	[HideInInspector]public iGUI.iGUILabel	label44 ;
	[HideInInspector]public iGUI.iGUILabel	label43 ;
	[HideInInspector]public iGUI.iGUILabel	label42 ;
	[HideInInspector]public iGUI.iGUILabel	label41 ;
	[HideInInspector]public iGUI.iGUILabel	label40 ;
	[HideInInspector]public iGUI.iGUILabel	label39 ;
	[HideInInspector]public iGUI.iGUIImage	image72 ;
	[HideInInspector]public iGUI.iGUIImage	image71 ;
	[HideInInspector]public iGUI.iGUIImage	image70 ;
	[HideInInspector]public iGUI.iGUIImage	image69 ;
	[HideInInspector]public iGUI.iGUIImage	image68 ;
	[HideInInspector]public iGUI.iGUIImage	image67 ;
	[HideInInspector]public iGUI.iGUILabel	label38 ;
	[HideInInspector]public iGUI.iGUILabel	label37 ;
	[HideInInspector]public iGUI.iGUILabel	label36 ;
	[HideInInspector]public iGUI.iGUILabel	label35 ;
	[HideInInspector]public iGUI.iGUILabel	label34 ;
	[HideInInspector]public iGUI.iGUILabel	label33 ;
	[HideInInspector]public iGUI.iGUILabel	label32 ;
	[HideInInspector]public iGUI.iGUILabel	label31 ;
	[HideInInspector]public iGUI.iGUILabel	label30 ;
	[HideInInspector]public iGUI.iGUIImage	image66 ;
	[HideInInspector]public iGUI.iGUIContainer	container5 ;
	[HideInInspector]public iGUI.iGUIImage	image65 ;
	[HideInInspector]public iGUI.iGUIImage	image64 ;
	[HideInInspector]public iGUI.iGUIImage	image63 ;
	[HideInInspector]public iGUI.iGUIImage	image62 ;
	[HideInInspector]public iGUI.iGUIImage	image61 ;
	[HideInInspector]public iGUI.iGUIImage	image60 ;
	[HideInInspector]public iGUI.iGUIImage	image59 ;
	[HideInInspector]public iGUI.iGUIImage	image58 ;
	[HideInInspector]public iGUI.iGUIImage	image57 ;
	[HideInInspector]public iGUI.iGUIImage	image56 ;
	[HideInInspector]public iGUI.iGUIImage	image55 ;
	[HideInInspector]public iGUI.iGUIImage	image54 ;
	[HideInInspector]public iGUI.iGUIImage	image53 ;
	[HideInInspector]public iGUI.iGUIImage	image52 ;
	[HideInInspector]public iGUI.iGUIImage	image51 ;
	[HideInInspector]public iGUI.iGUIImage	image50 ;
	[HideInInspector]public iGUI.iGUIImage	image49 ;
	[HideInInspector]public iGUI.iGUIImage	image48 ;
	[HideInInspector]public iGUI.iGUIImage	image47 ;
	[HideInInspector]public iGUI.iGUIImage	image46 ;
	[HideInInspector]public iGUI.iGUIImage	image45 ;
	[HideInInspector]public iGUI.iGUIImage	image44 ;
	[HideInInspector]public iGUI.iGUIImage	image43 ;
	[HideInInspector]public iGUI.iGUIImage	image42 ;
	[HideInInspector]public iGUI.iGUIImage	image41 ;
	[HideInInspector]public iGUI.iGUIImage	image40 ;
	[HideInInspector]public iGUI.iGUIImage	image39 ;
	[HideInInspector]public iGUI.iGUIImage	image38 ;
	[HideInInspector]public iGUI.iGUIImage	image37 ;
	[HideInInspector]public iGUI.iGUIImage	image36 ;
	[HideInInspector]public iGUI.iGUIImage	image35 ;
	[HideInInspector]public iGUI.iGUIImage	image34 ;
	[HideInInspector]public iGUI.iGUIImage	image33 ;
	[HideInInspector]public iGUI.iGUIImage	image32 ;
	[HideInInspector]public iGUI.iGUIImage	image31 ;
	[HideInInspector]public iGUI.iGUIImage	image30 ;
	[HideInInspector]public iGUI.iGUIImage	image29 ;
	[HideInInspector]public iGUI.iGUIImage	image28 ;
	[HideInInspector]public iGUI.iGUIImage	image27 ;
	[HideInInspector]public iGUI.iGUIImage	image26 ;
	[HideInInspector]public iGUI.iGUIImage	image25 ;
	[HideInInspector]public iGUI.iGUIImage	image24 ;
	[HideInInspector]public iGUI.iGUIImage	image23 ;
	[HideInInspector]public iGUI.iGUIImage	image22 ;
	[HideInInspector]public iGUI.iGUIImage	image21 ;
	[HideInInspector]public iGUI.iGUIImage	image20 ;
	[HideInInspector]public iGUI.iGUIImage	image19 ;
	[HideInInspector]public iGUI.iGUIImage	image18 ;
	[HideInInspector]public iGUI.iGUIImage	image17 ;
	[HideInInspector]public iGUI.iGUIImage	image16 ;
	[HideInInspector]public iGUI.iGUIImage	image15 ;
	[HideInInspector]public iGUI.iGUIImage	image14 ;
	[HideInInspector]public iGUI.iGUIImage	image13 ;
	[HideInInspector]public iGUI.iGUIImage	image12 ;
	[HideInInspector]public iGUI.iGUIImage	image11 ;
	[HideInInspector]public iGUI.iGUIImage	image10 ;
	[HideInInspector]public iGUI.iGUIImage	image9 ;
	[HideInInspector]public iGUI.iGUIImage	image8 ;
	[HideInInspector]public iGUI.iGUIImage	image7 ;
	[HideInInspector]public iGUI.iGUIImage	image6 ;
	[HideInInspector]public iGUI.iGUIImage	image5 ;
	[HideInInspector]public iGUI.iGUIImage	image4 ;
	[HideInInspector]public iGUI.iGUIImage	image3 ;
	[HideInInspector]public iGUI.iGUIImage	image2 ;
	[HideInInspector]public iGUI.iGUIImage	image1 ;
	[HideInInspector]public iGUI.iGUILabel	label29 ;
	[HideInInspector]public iGUI.iGUILabel	label28 ;
	[HideInInspector]public iGUI.iGUILabel	label27 ;
	[HideInInspector]public iGUI.iGUILabel	label26 ;
	[HideInInspector]public iGUI.iGUILabel	label25 ;
	[HideInInspector]public iGUI.iGUILabel	label24 ;
	[HideInInspector]public iGUI.iGUILabel	label23 ;
	[HideInInspector]public iGUI.iGUILabel	label22 ;
	[HideInInspector]public iGUI.iGUILabel	label21 ;
	[HideInInspector]public iGUI.iGUILabel	label20 ;
	[HideInInspector]public iGUI.iGUILabel	label19 ;
	[HideInInspector]public iGUI.iGUILabel	label18 ;
	[HideInInspector]public iGUI.iGUILabel	label17 ;
	[HideInInspector]public iGUI.iGUILabel	label16 ;
	[HideInInspector]public iGUI.iGUILabel	label15 ;
	[HideInInspector]public iGUI.iGUILabel	label14 ;
	[HideInInspector]public iGUI.iGUILabel	label13 ;
	[HideInInspector]public iGUI.iGUILabel	label12 ;
	[HideInInspector]public iGUI.iGUILabel	label11 ;
	[HideInInspector]public iGUI.iGUILabel	label10 ;
	[HideInInspector]public iGUI.iGUILabel	label9 ;
	[HideInInspector]public iGUI.iGUILabel	label8 ;
	[HideInInspector]public iGUI.iGUILabel	label7 ;
	[HideInInspector]public iGUI.iGUILabel	label6 ;
	[HideInInspector]public iGUI.iGUILabel	label5 ;
	[HideInInspector]public iGUI.iGUILabel	label4 ;
	[HideInInspector]public iGUI.iGUILabel	label3 ;
	[HideInInspector]public iGUI.iGUILabel	label2 ;
	[HideInInspector]public iGUI.iGUILabel	label1 ;
	[HideInInspector]public iGUI.iGUIButton	button20 ;
	[HideInInspector]public iGUI.iGUIButton	button19 ;
	[HideInInspector]public iGUI.iGUIButton	button18 ;
	[HideInInspector]public iGUI.iGUIButton	button17 ;
	[HideInInspector]public iGUI.iGUIButton	button16 ;
	[HideInInspector]public iGUI.iGUIButton	button15 ;
	[HideInInspector]public iGUI.iGUIButton	button14 ;
	[HideInInspector]public iGUI.iGUIButton	button13 ;
	[HideInInspector]public iGUI.iGUIButton	button12 ;
	[HideInInspector]public iGUI.iGUIButton	button11 ;
	[HideInInspector]public iGUI.iGUIButton	button10 ;
	[HideInInspector]public iGUI.iGUIButton	button9 ;
	[HideInInspector]public iGUI.iGUIButton	button8 ;
	[HideInInspector]public iGUI.iGUIButton	button7 ;
	[HideInInspector]public iGUI.iGUIButton	button6 ;
	[HideInInspector]public iGUI.iGUIButton	button5 ;
	[HideInInspector]public iGUI.iGUIButton	button4 ;
	[HideInInspector]public iGUI.iGUIButton	button3 ;
	[HideInInspector]public iGUI.iGUIButton	button2 ;
	[HideInInspector]public iGUI.iGUIButton	button1 ;
	[HideInInspector]public iGUI.iGUIContainer	container4 ;
	[HideInInspector]public iGUI.iGUIContainer	container3 ;
	[HideInInspector]public iGUI.iGUIContainer	container2 ;
	[HideInInspector]public iGUI.iGUIContainer	container1 ;
	[HideInInspector]public iGUI.iGUISwitch	switch1 ;
	[HideInInspector]public iGUI.iGUIProgressBar	progressBar2 ;
	[HideInInspector]public iGUI.iGUIProgressBar	progressBar1 ;
	[HideInInspector]public iGUI.iGUIRoot	root1 ;
	/// <summary>
	/// Started with looping in CountDown when the music setting is 1, and stopped when the race is
	/// restarted from the pause menu.
	/// </summary>
	public AudioSource bgmMusic ;

    /// <summary>
    /// One row of the language table read by SQL_2_LANG. Name is matched against a widget's
    /// variableName or a lookup key, VAR is a second key used for font sizes and the Get_VAR_
    /// lookups, SEQ selects among variants of the same key, fDFS is the base dynamic font size and
    /// sTEXT the text with '~' already turned into line breaks.
    /// </summary>
    public class clsLang                    // Data Class
    {
        public string Name ;
        public int SEQ ;
        public string VAR ;
        public float fDFS ;
        public string sTEXT;
    }
    /// <summary>
    /// Static so the static lookup helpers can read it. It is rebuilt from scratch each time
    /// SQL_2_LANG runs and is empty until then, in which case every lookup returns its default.
    /// </summary>
    public static List<clsLang> g_lis_Lang ;
    private int g_n_Car_Color ;
	/// <summary>
	/// Steering sensitivity level 0 to 4. Each level maps to 0.5 plus 0.25 per step, so the default
	/// 2 gives a factor of 1.0.
	/// </summary>
	private int g_nRec_Sensitive = 2 ;
	private ObscuredInt g_Rec_nMoney = 0 ;
    
    /// <summary>
    /// Holds the profile picture that floats above one opponent's car in mode 10; Start fills six
    /// of these with image60 to image65 and hides them.
    /// </summary>
    public class clsGGSGUIItems                      // Data Class
    {
		public iGUI.iGUIImage img_Pic ;
    }
    /// <summary>
    /// Indexed by room-member index in Create_Cars_Mode10 and Multiplayer_Other_Pic_Pos_update, not
    /// by car slot.
    /// </summary>
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems ;
	
    /// <summary>
    /// One result row: picture, name and score labels, plus the participant id and distance used to
    /// order the mode 10 results.
    /// </summary>
    public class clsResultGUIItems                      // Data Class
    {
		public iGUI.iGUIImage img_Pic ;
		public iGUI.iGUILabel lblName ;
		public iGUI.iGUILabel lblScore ;
		
		public string strParticiptant ;
		/// <summary>
		/// Accumulated distance plus current run length, the key Result_Mode_Multiplayer sorts in
		/// descending order.
		/// </summary>
		public float fRacLength ;
    }
    public static List<clsResultGUIItems> g_lis_ResultGUIItems ;
    
	/// <summary>
	/// Opacity of container4. Opening_Show lowers it by 0.01 per frame, and it is reset to 1
	/// whenever a restart shows the container again.
	/// </summary>
	private float g_f_Open_FadeOutRate = 1.0f ;
	private int g_Rec_Now_nAdvClick ;
    
	private int g_nSel_PlatformID ;
    
	/// <summary>
	/// Centre of the minimap image in screen pixels, plus pixels per world unit on each axis; set
	/// by Update_Image_PosMap and read by MapPos_update.
	/// </summary>
	private float g_fMap_Mid_X ;
	private float g_fMap_Mid_Y ;
	private float g_fMap_Mid_X_Ratio ;
	private float g_fMap_Mid_Y_Ratio ;
	/// <summary>
	/// World size the minimap covers, taken from the scene's PosMapSize; it is 100 only until the
	/// map is set up.
	/// </summary>
	private float g_fMapWidth = 100 ;
	/// <summary>
	/// Loads the scene's minimap texture into image4 and derives the centre and scale used to place
	/// car icons. For example, a 200-pixel-wide map with a PosMapSize of 100 gives a ratio of 2
	/// pixels per world unit. It reads g_nTotalCar, so it must run after the cars are created;
	/// InitPlaySet calls it right after Create_Cars and Create_Cars_Mode10.
	/// </summary>
	void Update_Image_PosMap()
	{
		int nSel = gDat_Battle.g_s_nSceneID ;
		
		image4.image = (Texture)Resources.Load("map/"+XML_DB.g_lis_Scene[nSel].PosMapName) ;
		
		g_fMapWidth = XML_DB.g_lis_Scene[nSel].PosMapSize ;
		Rect mapP = image4.getAbsoluteRect() ;
		g_fMap_Mid_X = mapP.x + mapP.width/2.0f ;
		g_fMap_Mid_Y = mapP.y + mapP.height/2.0f ;
		g_fMap_Mid_X_Ratio = mapP.width / g_fMapWidth ;
		g_fMap_Mid_Y_Ratio = mapP.height / g_fMapWidth ;
		
		// Hides the icons of unused slots, from g_nTotalCar up to slot 5. With 4 cars, slots 4 and
		// 5 hide image19 and image20.
		for(int ii = g_nTotalCar; ii < 6; ii ++)
		{
			switch(ii)
			{
			case 2: image17.setEnabled(false) ; break ;
			case 3: image18.setEnabled(false) ; break ;
			case 4: image19.setEnabled(false) ; break ;
			case 5: image20.setEnabled(false) ; break ;
			case 6: image21.setEnabled(false) ; break ;
			}
		}
	}
	
	/// <summary>
	/// Edge flags for the weapon touch zones. Each is set on the first frame a touch is seen and
	/// cleared when the touch leaves, so a held finger fires the key-down handler only once.
	/// </summary>
	private bool g_b_Trigger_Gun = false ;
	private bool g_b_Trigger_Missile = false ;
	private bool g_b_Trigger_AutoDrive = false ;
	private bool g_b_Trigger_Mine = false ;
	
	/// <summary>
	/// Frame counter the host uses to resend the countdown start in mode 10 while waiting for
	/// work_ggs to report that the countdown has started.
	/// </summary>
	private int g_nMultiplayer_Start_CountDownCount = 0 ;
	
	private float g_f_prev_FOV ;
    private int g_n_Facebook_Stage = 0 ;
	private int g_n_Facebook_logon_status = 0 ;
	private int g_n_FB_wait_login_count = 0 ;
	
	private int g_n_facebook_wait_Count = 90 ;
    
	private List<iGUI.iGUILabel>			g_lis_igui_lbl ;
	private List<iGUI.iGUIButton>			g_lis_igui_btn ;
	/// <summary>
	/// Profile picture state: 0 hidden, 1 requested or shown, 2 waiting for a login to finish.
	/// button18_ClickUp and Checking_FB_UserInfo move it between these states.
	/// </summary>
	private int g_n_Show_FB_Profile_Pic = 0 ;
	/// <summary>
	/// Screen capture steps: steps 1 and 2 each wait one frame with the result banner at full
	/// scale, and step 3 takes the capture and returns to 0.
	/// </summary>
	private int g_n_Start_Screen_Capture = 0 ;
	private bool g_b_Monitor_Speed_Start = false ;
	/// <summary>
	/// Number of frames in a row the player car has stayed under 20 km/h; above 30 the reposition
	/// button is shown.
	/// </summary>
	private int g_n_repos_time_count = 0 ;
	/// <summary>
	/// Makes the brake sound play once per press instead of on every frame the brake is held.
	/// </summary>
	private bool g_b_brake_sound_play = false ;
	private int g_n_FB_Logon = 0 ;
	private string g_str_User_ID = "" ;
	private string g_str_User_Name = "" ;
	private string g_str_User_Profile = "" ;
	private int g_nSet_SW_Snd = 1 ;
	private int g_nSet_SW_Music = 1 ;
	private int g_nSet_SW_Vibra = 1 ;
	/// <summary>
	/// Item counts mirrored from the player car and written to save data when the race ends or the
	/// scene is left. ObscuredInt converts implicitly to int wherever these are saved or shown.
	/// </summary>
	private ObscuredInt g_nRec_Item_Speed = 0 ;
	private ObscuredInt g_nRec_Item_Gun = 0 ;
	private ObscuredInt g_nRec_Item_Missile = 0 ;
	private ObscuredInt g_nRec_Item_Mine = 0 ;
	/// <summary>
	/// Running score carried between races in modes above 1; InitG loads it from the Acc_Score_Old
	/// key.
	/// </summary>
	private ObscuredInt g_nRec_Acc_Score_New = 0 ;
	private ObscuredInt g_nRec_Item_AutoDrive = 0 ;
	private int g_Race_nLastSetBlock_scene = 0 ;
	
	private int g_Rec_Now_nFBShare = 0 ;
	private int g_nRec_FBShare = 0 ;
	private int g_nRec_Daily_FBShare = 0 ;
	
	
	/// <summary>
	/// Car objects by slot. InitG allocates the array, and slot 0 is always the player car.
	/// </summary>
	private GameObject[] gobjs_Car;
	/// <summary>
	/// Steering request for control type 0: -1 left, 1 right, 0 straight. Car_Moving reads it every
	/// frame.
	/// </summary>
	private int g_nPlayerMoveDir = 0 ;
	
	private bool g_bReqGotoTrackSel = false ;
	
	private int g_nCarSel = 0 ;
	private bool g_b_Hide_Add_Button = false ;
	private bool g_b_Hide_ADC_Button = false ;
	private bool g_b_Hide_FB_Button = false ;

	/// <summary>
	/// Saved control type, copied into g_nPlayerControlType by InitG. Car_Moving steers from
	/// g_nPlayerMoveDir only when the type is 0.
	/// </summary>
	private int g_nSet_Ctrl ;
	private int g_nPlayer_Rank ;
	private int g_nPlayerControlType ;
	/// <summary>
	/// 0 until CountDown starts all cars, then 1. Most input handlers ignore presses while it is 0.
	/// </summary>
	private int g_nBattleStart ;
	/// <summary>
	/// 1 while the pause menu is open; every input handler returns early in that state.
	/// </summary>
	private int g_nPopUpMenuStage ;
	private string g_strPlayer_Time ;
	private float g_f_FB_ShareDone_Opacity ;
	private int g_nPrev_View_Type ;
	private int g_nSpeedUpStage ;
	/// <summary>
	/// Share progress: 1 after posting, 2 while the done message fades in and holds, 3 when
	/// finished.
	/// </summary>
	private int g_nFB_Share_Status ;
	private float g_f_Anim_Opacity ;
	/// <summary>
	/// Counts frames; at 10, Update runs the rank and result checks and resets it.
	/// </summary>
	private int g_nRunCount ;
	private int g_nTrackSel ;
	private int g_nTg_Dist ;
	private int g_nTg_Award ;
	/// <summary>
	/// Set in Awake; getInstance returns null before that.
	/// </summary>
	private static iGUICode_Scence6 instance ;
	private float g_f_Pic_tiring_angle ;
	private string g_strLabel4content ;
	private int g_nLang ;
	private int g_nLoadStep ;
	/// <summary>
	/// True until the first Update frame with loaded data, which then runs InitG and the language
	/// pass exactly once.
	/// </summary>
	private bool g_bReq_Init = true ;
	private int g_nTestValue = 123 ;
	/// <summary>
	/// Anti-slip switch, 1 on and 0 off; image29 toggles it and pushes it to the player car.
	/// </summary>
	private int g_nAntiSlipOut = 1 ;
	/// <summary>
	/// Computer car pace state: -1 slowed or not yet set, 1 full pace. Monitor_CPU_Car_Speed flips
	/// it with a gap between its thresholds, so the pace does not change on every check.
	/// </summary>
	private int g_n_CPU_CAR_Speed = -1 ;

	/// <summary>
	/// Written by Application.CaptureScreenshot and read back from Application.persistentDataPath
	/// when sharing.
	/// </summary>
	public static string screenshotFilename = "FWHD_Screenshot.png" ;

    private bool g_bWin = false ;

	/// <summary>
	/// Keeps the screen awake and caps the frame rate at 30, so the per-frame counters in this
	/// class tick about 30 times a second.
	/// </summary>
	private void Awake()
	{
		instance = this ;
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
		Application.targetFrameRate = 30 ;
	}

	public static iGUICode_Scence6 getInstance()
	{
		return instance ;
	}

    /// <summary>
    /// Builds the widget lists and result rows before any Update runs; the language pass and the
    /// car setup both rely on these lists existing.
    /// </summary>
    private void Start()
    {
		// When the game-wide flag hides social sharing, both the share button and the
		// profile-picture button are turned off.
		if(work_ggs.g_b_Hide_Game_FB)
		{
			button16.setEnabled(false) ;
			button18.setEnabled(false) ;
		}
		
		g_lis_Lang = new List<clsLang>() ;
		
		g_lis_igui_lbl = new List<iGUI.iGUILabel>() ;
		g_lis_igui_btn = new List<iGUI.iGUIButton>() ;

		// Must follow the list allocations above, since it adds into both lists.
		Add_LabBtn_To_Bank() ;
		
		root1.dynamicFontResizing = true ;
		
    			
		// The speed-up flash images start hidden; SpeedUP_Menu_Effect shows them while a boost
		// runs.
		image13.setEnabled(false);
		image14.setEnabled(false);
		
		
		g_lis_GGSGUIItems = new List<clsGGSGUIItems>() ;
		for(int ii = 0 ; ii < 6 ; ii ++)
		{
			clsGGSGUIItems newItem = new clsGGSGUIItems() ;
			g_lis_GGSGUIItems.Add(newItem) ;
		}
		g_lis_GGSGUIItems[0].img_Pic = image60 ;
		g_lis_GGSGUIItems[1].img_Pic = image61 ;
		g_lis_GGSGUIItems[2].img_Pic = image62 ;
		g_lis_GGSGUIItems[3].img_Pic = image63 ;
		g_lis_GGSGUIItems[4].img_Pic = image64 ;
		g_lis_GGSGUIItems[5].img_Pic = image65 ;
		
		// Stay hidden until Multiplayer_Other_Pic_Pos_update places one above a visible opponent.
		for(int ii = 0 ; ii < g_lis_GGSGUIItems.Count ; ii ++ )
		{
			g_lis_GGSGUIItems[ii].img_Pic.setEnabled(false) ;
		}
		
		
		g_lis_ResultGUIItems = new List<clsResultGUIItems>() ;
		for(int ii = 0 ; ii < 6 ; ii ++)
		{
			clsResultGUIItems newItem = new clsResultGUIItems() ;
			g_lis_ResultGUIItems.Add(newItem) ;
		}
		g_lis_ResultGUIItems[0].img_Pic = image67 ;
		g_lis_ResultGUIItems[1].img_Pic = image68 ;
		g_lis_ResultGUIItems[2].img_Pic = image69 ;
		g_lis_ResultGUIItems[3].img_Pic = image70 ;
		g_lis_ResultGUIItems[4].img_Pic = image71 ;
		g_lis_ResultGUIItems[5].img_Pic = image72 ;
		
		g_lis_ResultGUIItems[0].lblName = label39 ;
		g_lis_ResultGUIItems[1].lblName = label40 ;
		g_lis_ResultGUIItems[2].lblName = label41 ;
		g_lis_ResultGUIItems[3].lblName = label42 ;
		g_lis_ResultGUIItems[4].lblName = label43 ;
		g_lis_ResultGUIItems[5].lblName = label44 ;
		
		g_lis_ResultGUIItems[0].lblScore = label45 ;
		g_lis_ResultGUIItems[1].lblScore = label46 ;
		g_lis_ResultGUIItems[2].lblScore = label47 ;
		g_lis_ResultGUIItems[3].lblScore = label48 ;
		g_lis_ResultGUIItems[4].lblScore = label49 ;
		g_lis_ResultGUIItems[5].lblScore = label50 ;
		
		// Result rows start hidden and blank; the mode 10 result code fills only the rows up to
		// the car count.
		for(int ii = 0 ; ii < g_lis_ResultGUIItems.Count ; ii ++ )
		{
			g_lis_ResultGUIItems[ii].img_Pic.setEnabled(false) ;
			g_lis_ResultGUIItems[ii].lblName.label.text = string.Empty ;
			g_lis_ResultGUIItems[ii].lblScore.label.text = string.Empty ;
		}
	}
	
	/// <summary>
	/// Applies the language table to every banked button. Rows with SEQ 0 whose Name equals the
	/// button's variableName set both text and font size, and rows whose VAR equals it set only the
	/// size. Sizes are scaled by the screen aspect ratio over 16:9, so a 4:3 screen (1.333 / 1.777,
	/// about 0.75) shrinks fonts by a quarter. When several rows match, the last one in the table
	/// wins.
	/// </summary>
	void Update_Direct_Button_Change()
	{
		float fRatio = Screen.width/(float)Screen.height/1.777f  ;

		for(int jj = 0 ;  jj < g_lis_igui_btn.Count ; jj ++)
		{
			// Skips destroyed or unassigned entries, using Unity's object truth test.
			if(g_lis_igui_btn[jj])
			{
				for(int ii = 0 ; ii < g_lis_Lang.Count ; ii ++)
				{
					if(g_lis_Lang[ii].Name == g_lis_igui_btn[jj].variableName && g_lis_Lang[ii].SEQ == 0)
					{
						g_lis_igui_btn[jj].label.text = g_lis_Lang[ii].sTEXT;
						g_lis_igui_btn[jj].setDynamicFontSize(g_lis_Lang[ii].fDFS * fRatio) ;
					}
					if(g_lis_Lang[ii].VAR == g_lis_igui_btn[jj].variableName && g_lis_Lang[ii].SEQ == 0)
					{
						g_lis_igui_btn[jj].setDynamicFontSize(g_lis_Lang[ii].fDFS * fRatio) ;
					}
				}
			}
		}
	}
	/// <summary>
	/// Uses the same matching and scaling rules as the button pass, applied to the banked labels.
	/// </summary>
	void Update_Direct_Label_Change()
	{
		float fRatio = Screen.width/(float)Screen.height/1.777f  ;

		for(int jj = 0 ;  jj < g_lis_igui_lbl.Count ; jj ++)
		{
			if(g_lis_igui_lbl[jj])
			{
				for(int ii = 0 ; ii < g_lis_Lang.Count ; ii ++)
				{
					if(g_lis_Lang[ii].Name == g_lis_igui_lbl[jj].variableName && g_lis_Lang[ii].SEQ == 0)
					{
						g_lis_igui_lbl[jj].label.text = g_lis_Lang[ii].sTEXT;
						g_lis_igui_lbl[jj].setDynamicFontSize(g_lis_Lang[ii].fDFS * fRatio) ;
					}
					if(g_lis_Lang[ii].VAR == g_lis_igui_lbl[jj].variableName && g_lis_Lang[ii].SEQ == 0)
					{
						g_lis_igui_lbl[jj].setDynamicFontSize(g_lis_Lang[ii].fDFS * fRatio) ;
					}
				}
			}
		}
	}

    /// <summary>
    /// Toggles anti-slip between 0 and 1, updates the icon and the player car, then saves the
    /// value. Ignored while the pause menu is open.
    /// </summary>
    public void image29_Click(iGUI.iGUIImage caller)
    {
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		XML_DB.SndEffect_Play(4) ;

		if(g_nAntiSlipOut == 0)
		{
			g_nAntiSlipOut = 1 ;
		}
		else
		{
			g_nAntiSlipOut = 0 ;
		}
		AntiSlipOut_Update() ;
		
		// save
		ES2.Save<int>(g_nAntiSlipOut, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
	}
	
	/// <summary>
	/// Reads the captured screenshot and posts it with a platform-specific message. Platform 2 and
	/// platform 4 each get their own text, platform 5 posts nothing, and any other id gets a third
	/// text. ReadAllBytes throws if the capture file has not been written yet.
	/// </summary>
	void Publish_Image_On_Facebook()
	{
		string strInput = Application.persistentDataPath + "/" + screenshotFilename;
		byte[] fileData = System.IO.File.ReadAllBytes(strInput);
		if(g_nSel_PlatformID == 2)
		{
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://itunes.apple.com/us/app/furious-wheel-hd/id905738286?l=zh&ls=1&mt=8") ;
		}
		else if(g_nSel_PlatformID == 4)
		{
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n http://www.amazon.com/gp/product/B00MF2MOSC") ;
		}
		else if(g_nSel_PlatformID != 5)
		{
			FacebookSNS.Instance().PostImage(fileData, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://play.google.com/store/apps/details?id=com.wellador.aor") ;
		}
	}
	
    /// <summary>
    /// Opens the pause menu. Outside mode 10 it freezes time and offers the restart button; in mode
    /// 10 time keeps running and the restart button is hidden.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		// Refreshes the sensitivity label to the current level before the menu is shown.
		button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive)  ;
		XML_DB.SndEffect_Play(4) ;
		
		container3.setEnabled(true) ;
		button14.setEnabled(g_nGameMode != 10) ;
		if(g_nGameMode != 10)
		{
			Time.timeScale = 0 ;
		}
		g_nPopUpMenuStage = 1 ;
	
		// label29 shows the text variant selected by the game mode number.
		label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode) ;

	}

    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
	}
	

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
	}
	
	
    /// <summary>
    /// Tears down and rebuilds the race in place. It saves the running score to both score keys,
    /// resets the camera field of view and distance, reloads the view setting, destroys every car
    /// and hides the result panel.
    /// </summary>
    void reStartGame()
    {
		int nAccTmp = g_nRec_Acc_Score_New ;
		ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
		ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		
		g_n_Show_FB_Profile_Pic = 0 ;
		image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", 0) ;
		
		camfollow.CamFOV = 50 ;
		camfollow.distance = 9 ;
		
		gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview load 1   " + gDat_Battle.g_nSet_View) ;
		
		image13.setEnabled(false);
		image14.setEnabled(false);
		
		CreateTraps.g_b_Allow = false ;
		// Destroy uses the current g_nTotalCar, so this loop must run before Create_Cars
		// recomputes the count.
		for(int ii = 0 ; ii < g_nTotalCar ; ii ++)
		{
			Destroy(gobjs_Car[ii]) ;
		}
		
		g_n_Facebook_Stage = 0 ;
        button16.label.text = XML_Get_ITEM_Text("button16", 0) ;
		
		// Create_Cars rebuilds cars only for modes 1 to 3.
		Create_Cars() ;
		
        container1.setEnabled(true) ;
        container2.setEnabled(false) ;
		// Zeroing the timer, the start flag and the stage makes the next frames run the full 3-2-1
		// sequence again.
		g_fBattleStartCountDown = 0 ;
        g_nBattleStart = 0 ;
		g_nBattleStartCountDownStage = 0 ;
    }
    /// <summary>
    /// Shows the green or grey anti-slip icon and copies the switch into the player car;
    /// gobjs_Car[0] must already exist.
    /// </summary>
    void AntiSlipOut_Update()
    {
		CarAI_CKIT b = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(g_nAntiSlipOut == 1)
		{
			image29.image = (Texture)Resources.Load("game/antislipout_green") ;
		}
		else
		{
			image29.image = (Texture)Resources.Load("game/antislipout_grey") ;
		}
		
		b.g_n_AnitSlipOut = g_nAntiSlipOut ;
	}
		
    void Touch_Disp_Update()
    {
	}
    
    /// <summary>
    /// Builds one car per room member whose status is Fight, placing each at the spawn object
    /// tagged Pos plus the member's nCarPos. The local player's member index is swapped to the
    /// front of lis_MemberIndex so that gobjs_Car[0] is the local car. Each car takes the member's
    /// car choice and upgrades, and g_nTotalCar ends as the number of fighting members.
    /// </summary>
    void Create_Cars_Mode10()
    {
    	if(g_nGameMode != 10)
    	{
    		return ;
    	}

		GameObject prefabCarX;
		int ii ;
		string[] arr_s ;
		int nSel_Sce = gDat_Battle.g_s_nSceneID ;
		int nSaveCar = 0 ;
		int nSel = 0 ;

		g_nTotalCar = 0 ;
		List<int> lis_MemberIndex = new List<int>() ;
		g_nTotalCar = 0 ;
		for(ii = 0 ; ii < work_ggs.g_lis_RoomMemeber.Count  ; ii ++)
		{
			if(work_ggs.g_lis_RoomMemeber[ii].bUse && work_ggs.g_lis_RoomMemeber[ii].strStatus == "Fight")
			{
				lis_MemberIndex.Add(ii) ;
				// When the local member shows up after others, it swaps with the first entry.
				// Example: members 0, 1 and 2 fight and self is 2; after adding it the list is
				// [0,1,2] and g_nTotalCar is 2, so entries 0 and 2 swap, giving [2,1,0].
				if(work_ggs.g_lis_RoomMemeber[ii].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0)
				{
					int nTmp = lis_MemberIndex[0] ;
					lis_MemberIndex[0] = lis_MemberIndex[g_nTotalCar] ;
					lis_MemberIndex[g_nTotalCar] = nTmp ;
				}
				
				// The icon list is indexed by room-member index and has six entries, so member
				// indexes must stay below six. The local player's own icon is never enabled.
				g_lis_GGSGUIItems[ii].img_Pic.image = work_ggs.g_lis_RoomMemeber[ii].TexProfilePic ;
				if(work_ggs.g_lis_RoomMemeber[ii].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
				{
					g_lis_GGSGUIItems[ii].img_Pic.setEnabled(true) ;
				}
				
				g_nTotalCar ++ ;
			}
		}

		
		if(nSel_Sce >= 0 && nSel_Sce < XML_DB.g_lis_Scene.Count)
		{
			for(ii = 0 ; ii < g_nTotalCar ; ii ++)
			{
				int nMemberIndex = lis_MemberIndex[ii] ;
				
				int ngid ;
				ngid = work_ggs.g_lis_RoomMemeber[nMemberIndex].nCarPos ;
				
				// Each member's nCarPos must match a spawn object tagged Pos plus that number.
				GameObject goTmp = GameObject.FindWithTag("Pos"+ngid.ToString()) ;
				Vector3 v3 = goTmp.transform.position ;
				Vector3 EulerAngle__Rot = new Vector3(0,goTmp.transform.eulerAngles.y,0);
				Vector3 hisRot = new Vector3(0,0,0);
				Quaternion newRot = Quaternion.Euler(hisRot);

				int nScene = gDat_Battle.g_s_nSceneID ;
				
				v3.y ++ ;
				
                
                nSel = work_ggs.g_lis_RoomMemeber[nMemberIndex].nSelCar ;
                          
				prefabCarX = Resources.Load("PreFab/"+XML_DB.g_lis_Car[nSel].PreFabName ,typeof(GameObject)) as GameObject;
				gobjs_Car[ii] = Instantiate(prefabCarX, v3, newRot) as GameObject;
				
				int nh = 0 ;
                
                CarAI_CKIT cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
                work_ggs.g_lis_RoomMemeber[nMemberIndex].CAR__AI = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
                cc0.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[nMemberIndex].ParticipantId ;
                cc0.g_n_GGS_id = nMemberIndex ;
				cc0.g_n_Car_Sel = nSel ;
				cc0.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nColor ;
				cc0.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nEngine ;
				cc0.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nTurbo ;
				cc0.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nGears ;
				cc0.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nWheels ;
				cc0.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nBrake ;
				cc0.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[nMemberIndex].Car_nSusp ;
				cc0.g_n_AnitSlipOut = 1 ;
				// Only slot 0 takes input. The other cars have gravity and drag off and rotation
				// frozen, so local physics does not pull them around.
				if(ii == 0)
				{
					cc0.g_bPlayerControl = true ;
				}
				else
				{
					cc0.g_bPlayerControl = false ;
					cc0.rigidbody.useGravity = false ;
					cc0.rigidbody.angularDrag = 0 ;
					cc0.rigidbody.drag = 0 ;
					cc0.rigidbody.freezeRotation = true ;
				}
				
				cc0.g_nGameMode = g_nGameMode ;
				cc0.Update_Inside_Property() ;				
				cc0.g_v3_Start_Pos = v3 ;
				cc0.g_v3_Start_Rot = EulerAngle__Rot ;
				cc0.Set_Init_Rot(goTmp.transform.eulerAngles.y) ;
				cc0.nLine = ii+1 ;
				
				cc0.g_nSet_SW_Snd = g_nSet_SW_Snd ;
				cc0.g_nSet_SW_Vibra = g_nSet_SW_Vibra ;
				
				cc0.SetCarKit_Sound_Flag(g_nSet_SW_Snd) ;
				// Multiplayer races are a single lap.
				cc0.g_nRace_TotalCircle = 1 ;
				// car info prooperty
				cc0.nSpeed = (int)XML_DB.g_lis_Car[nSel].Speed ;
				
				// The player car gets the control type and sensitivity. The table maps level n to
				// 0.5 + 0.25 × n, so level 3 gives 1.25.
				if(ii == 0)
				{
					cc0.g_PlayerControlType = g_nPlayerControlType ;
					// Sensitive
					switch(g_nRec_Sensitive)
					{
					case 0 : cc0.g_f_Sensitive = 0.5f ;	break ;
					case 1 : cc0.g_f_Sensitive = 0.75f ; break ;
					case 2 : cc0.g_f_Sensitive = 1.0f ; break ;
					case 3 : cc0.g_f_Sensitive = 1.25f ; break ;
					case 4 : cc0.g_f_Sensitive = 1.5f ; break ;
					}
				}
				
				// Remote cars get 1000 of each item, so their item checks on this device
				// practically never run out.
				if(ii != 0)
				{
					cc0.g_nItem_Gun = 1000 ;
					cc0.g_nItem_Speed = 1000 ;
					cc0.g_nItem_Missile = 1000 ;
					cc0.g_nItem_Mine = 1000 ;
				}
				
				// The player car takes the saved item counts, and the item labels are set to
				// match.
				if(ii == 0)
				{
					label54.label.text = g_nRec_Item_Gun.ToString() ;
					label55.label.text = g_nRec_Item_Missile.ToString() ;
					label56.label.text = g_nRec_Item_Mine.ToString() ;
					label57.label.text = g_nRec_Item_Speed.ToString() ;
					
					cc0.g_nItem_Gun = g_nRec_Item_Gun ;
					cc0.g_nItem_Speed = g_nRec_Item_Speed ;
					cc0.g_nItem_Missile = g_nRec_Item_Missile ;
					cc0.g_nItem_Mine = g_nRec_Item_Mine ;
					cc0.g_nAntiSODir = XML_DB.g_lis_Scene[nScene].AntiSODir;
					// player
					cc0.g_PlayerControlType = g_nPlayerControlType ;
					
					// Points the main camera's follow script at the player car.
					camfollow player = (camfollow)Camera.main.GetComponent(typeof(camfollow));
					player.target = gobjs_Car[0].transform;
				}
            }
		}
	}
    /// <summary>
    /// Builds the cars for single-player modes 1 to 3 and returns for any other mode. In modes 1
    /// and 2 the car count and laps come from the scene id: scenes 0–1 have 4 cars and 1 lap,
    /// 2–3 have 5 cars and 2
    /// laps, 4 has 6 cars and 2 laps, 5–7 have 6 cars and 3 laps. Scene ids above 7 keep the
    /// previous car count and 3 laps.
    /// </summary>
    void Create_Cars()
    {
    	// Any other mode leaves the car array untouched.
    	if(g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)
    	{
    		return ;
    	}

		GameObject prefabCarX;
		int ii ;
		int nsel = 0 ;
		string[] arr_s ;
		int nSel_Sce = gDat_Battle.g_s_nSceneID ;
		int nSaveCar = 0 ;
	
		if(g_nGameMode == 10)
		{
			g_nTotalCar = 6 ;
		}
		if(g_nGameMode == 3)
		{
			g_nTotalCar = 6 ;
		}
		
		// Auto-run forces two cars here and a single lap further down.
		if(g_b_AutoRun)
		{
			g_nTotalCar = 2 ;
		}
		if(g_nGameMode == 1 || g_nGameMode == 2 )
		{
			switch(gDat_Battle.g_s_nSceneID)
			{
			case 0 : g_nTotalCar = 4 ; break ;
			case 1 : g_nTotalCar = 4 ; break ;
			case 2 : g_nTotalCar = 5 ; break ;
			case 3 : g_nTotalCar = 5 ; break ;
			case 4 : g_nTotalCar = 6 ; break ;
			case 5 : g_nTotalCar = 6 ; break ;
			case 6 : g_nTotalCar = 6 ; break ;
			case 7 : g_nTotalCar = 6 ; break ;
			}
			
		}
		
		// The scene id must index XML_DB.g_lis_Scene; otherwise no cars are built.
		if(nSel_Sce >= 0 && nSel_Sce < XML_DB.g_lis_Scene.Count)
		{
			for(ii = 0 ; ii < g_nTotalCar ; ii ++)
			{
				// Slot ii spawns at the object tagged Pos plus ii, so a scene needs Pos0 up to
				// Pos(g_nTotalCar-1).
				GameObject goTmp = GameObject.FindWithTag("Pos"+ii.ToString()) ;
				Vector3 v3 = goTmp.transform.position ;
				Vector3 EulerAngle__Rot = new Vector3(0,goTmp.transform.eulerAngles.y,0);
				Vector3 hisRot = new Vector3(0,0,0);
				Quaternion newRot = Quaternion.Euler(hisRot);

				int nScene = gDat_Battle.g_s_nSceneID ;
				
				v3.y ++ ;
				// NPC_Car lists car ids joined by '_', and slot ii uses entry ii-1, so a six-car
				// scene needs five entries. For example, "2_3_1" gives slots 1, 2 and 3 the car
				// ids 2, 3 and 1.
				arr_s = XML_DB.g_lis_Scene[nSel_Sce].NPC_Car.Split('_') ;
				if(ii == 0)
				{
					// The player drives the selected car that InitG loaded from save data.
					nsel = g_nCarSel ;
				}
				else
				{
					string s = arr_s[ii-1] ;
					int nn = int.Parse(s) ;
					nsel = nn ;
				}
               	prefabCarX = Resources.Load("PreFab/"+XML_DB.g_lis_Car[nsel].PreFabName ,typeof(GameObject)) as GameObject;
				gobjs_Car[ii] = Instantiate(prefabCarX, v3, newRot) as GameObject;
				
				int nh = 0 ;
				
				CarAI_CKIT cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
				cc0.g_n_Car_Sel = nsel ;
				
				if(ii == 0)
				{
					// The player's color and upgrade levels come from the saved CS0 to CS6 keys.
					cc0.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
					cc0.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
					cc0.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
					cc0.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
					cc0.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
					cc0.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
					cc0.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
				}
				else
				{
					// Computer cars get a random color from 0 to 3, because the integer
					// Random.Range excludes its upper bound.
					nh = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
					if(nh >= 4)
					{	nh = 3 ;		}
					cc0.g_n_CS0_Color = nh ;
					// Each upgrade level is drawn from [nsel-1, nn2), where nn2 is nsel+1 capped
					// by the car count and by scene id + 1. Example: car 2 in scene 5 with 8 cars
					// gives nn1 1 and nn2 3, so each level is 1 or 2. In scene 0 the cap lowers
					// nn2 to 1.
					int nn1 = nsel - 1 ;
					if(nn1 < 0)
					{	nn1 = 0 ;		}
					int nn2 = nsel + 1 ;
					if(nn2 >= XML_DB.g_lis_Car.Count)
					{	nn2 = XML_DB.g_lis_Car.Count ;			}
					if(nn2 >= gDat_Battle.g_s_nSceneID + 1)
					{	nn2 = gDat_Battle.g_s_nSceneID + 1 ;	}
						
					cc0.g_n_CS1_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
					cc0.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
					cc0.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
					cc0.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
					cc0.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
					cc0.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(nn1, nn2));
				}
				// Derives the car's internal stats from the upgrade levels, so it must follow
				// their assignment above.
				cc0.Update_Inside_Property() ;
				
				cc0.g_v3_Start_Pos = v3 ;
				cc0.g_v3_Start_Rot = EulerAngle__Rot ;
				cc0.Set_Init_Rot(goTmp.transform.eulerAngles.y) ;
				cc0.nLine = ii+1 ;
				
				// All cars start without player input; slot 0 gets control further down, once its
				// items are set.
				cc0.g_bPlayerControl = false ;
				cc0.g_nSet_SW_Snd = g_nSet_SW_Snd ;
				cc0.g_nSet_SW_Vibra = g_nSet_SW_Vibra ;
				
				cc0.SetCarKit_Sound_Flag(g_nSet_SW_Snd) ;

				if(g_nGameMode == 10)
				{
					cc0.g_nRace_TotalCircle = 3 ;
				}
				
				if(g_nGameMode == 1 || g_nGameMode == 2 )
				{
					cc0.g_nRace_TotalCircle = 3 ;
					switch(gDat_Battle.g_s_nSceneID)
					{
					case 0 : cc0.g_nRace_TotalCircle = 1 ;  break ;
					case 1 : cc0.g_nRace_TotalCircle = 1 ;  break ;
					case 2 : cc0.g_nRace_TotalCircle = 2 ;  break ;
					case 3 : cc0.g_nRace_TotalCircle = 2 ;  break ;
					case 4 : cc0.g_nRace_TotalCircle = 2 ;  break ;
					case 5 : cc0.g_nRace_TotalCircle = 3 ;  break ;
					case 6 : cc0.g_nRace_TotalCircle = 3 ;  break ;
					case 7 : cc0.g_nRace_TotalCircle = 3 ;  break ;
					}
				}
				else if(g_nGameMode == 3)
				{
					cc0.g_nRace_TotalCircle = 3 ;
				}
				
				if(g_b_AutoRun)
				{
					cc0.g_nRace_TotalCircle = 1 ;
				}
				
				// car info prooperty
				if(ii == 0)
				{
					cc0.nSpeed = (int)XML_DB.g_lis_Car[nsel].Speed ;
					cc0.g_PlayerControlType = g_nPlayerControlType ;
					// Sensitive
					switch(g_nRec_Sensitive)
					{
					case 0 : cc0.g_f_Sensitive = 0.5f ;	break ;
					case 1 : cc0.g_f_Sensitive = 0.75f ; break ;
					case 2 : cc0.g_f_Sensitive = 1.0f ; break ;
					case 3 : cc0.g_f_Sensitive = 1.25f ; break ;
					case 4 : cc0.g_f_Sensitive = 1.5f ; break ;
					}
				}
				else
				{
					cc0.nSpeed = (int)XML_DB.g_lis_Car[nsel].Speed ;
				}
				// Armor and control come straight from the car table for every slot.
				cc0.g_nArmor = XML_DB.g_lis_Car[nsel].Acc ;
				cc0.g_nControl = XML_DB.g_lis_Car[nsel].Control ;
				
				if(ii != 0)
				{
					cc0.g_nItem_Gun = 1000 ;
					cc0.g_nItem_Speed = 1000 ;
					cc0.g_nItem_Missile = 1000 ;
					cc0.g_nItem_Mine = 1000 ;
				}
				
				// Line id 0 is the default; Car_LineID below overrides it for computer cars.
				cc0.g_fRaceTrackLineID = 0 ;
				
				cc0.g_nGameMode = g_nGameMode ;
				cc0.g_nLife = 500 ;
				// Car_LineID holds one '_'-separated value per slot. For computer cars it is the
				// track line they follow, set before Init_Set_TargetPos runs; for the player,
				// entry 0 becomes the auto-slip driving range instead. The list needs at least
				// g_nTotalCar entries.
				arr_s = XML_DB.g_lis_Scene[nSel_Sce].Car_LineID.Split('_');
				string s1 = arr_s[ii] ;
				if(ii > 0)
				{
					int nn = int.Parse(s1) ;
					cc0.g_fRaceTrackLineID = float.Parse(arr_s[ii]) ;
					cc0.Init_Set_TargetPos() ;
				}
				else
				{
					cc0.g_f_AutoSlip_DrivingRange = float.Parse(arr_s[0]);
				}
				
				if(ii == 0)
				{
					label54.label.text = g_nRec_Item_Gun.ToString() ;
					label55.label.text = g_nRec_Item_Missile.ToString() ;
					label56.label.text = g_nRec_Item_Mine.ToString() ;
					label57.label.text = g_nRec_Item_Speed.ToString() ;
					
					cc0.g_nItem_Gun = g_nRec_Item_Gun ;
					cc0.g_nItem_Speed = g_nRec_Item_Speed ;
					cc0.g_nItem_Missile = g_nRec_Item_Missile ;
					cc0.g_nItem_Mine = g_nRec_Item_Mine ;
					cc0.g_nAntiSODir = XML_DB.g_lis_Scene[nScene].AntiSODir;
					// player
					
					if(g_b_AutoRun)
					{
						cc0.g_bPlayerControl = false ;
					}
					else
					{
						cc0.g_bPlayerControl = true ;
					}
					
					cc0.g_PlayerControlType = g_nPlayerControlType ;

					camfollow player = (camfollow)Camera.main.GetComponent(typeof(camfollow));
					player.target = gobjs_Car[0].transform;
				}
            }
		}
	}

	/// <summary>
	/// Collects the widgets the language passes may rewrite. Anything not added keeps the text the
	/// code sets: label26, labels 33 to 50 and 53 to 58, and button19.
	/// </summary>
	void Add_LabBtn_To_Bank()
	{
		g_lis_igui_lbl.Add(label1) ;
		g_lis_igui_lbl.Add(label2) ;
		g_lis_igui_lbl.Add(label3) ;
		g_lis_igui_lbl.Add(label4) ;
		g_lis_igui_lbl.Add(label5) ;
		g_lis_igui_lbl.Add(label6) ;
		g_lis_igui_lbl.Add(label7) ;
		g_lis_igui_lbl.Add(label8) ;
		g_lis_igui_lbl.Add(label9) ;
		g_lis_igui_lbl.Add(label10) ;
		g_lis_igui_lbl.Add(label11) ;
		g_lis_igui_lbl.Add(label12) ;
		g_lis_igui_lbl.Add(label13) ;
		g_lis_igui_lbl.Add(label14) ;
		g_lis_igui_lbl.Add(label15) ;
		g_lis_igui_lbl.Add(label16) ;
		g_lis_igui_lbl.Add(label17) ;
		g_lis_igui_lbl.Add(label18) ;
		g_lis_igui_lbl.Add(label19) ;
		g_lis_igui_lbl.Add(label20) ;
		g_lis_igui_lbl.Add(label21) ;
		g_lis_igui_lbl.Add(label22) ;
		g_lis_igui_lbl.Add(label23) ;
		g_lis_igui_lbl.Add(label24) ;
		g_lis_igui_lbl.Add(label25) ;
		g_lis_igui_lbl.Add(label27) ;
		g_lis_igui_lbl.Add(label28) ;
		g_lis_igui_lbl.Add(label29) ;
		g_lis_igui_lbl.Add(label30) ;
		g_lis_igui_lbl.Add(label31) ;
		g_lis_igui_lbl.Add(label32) ;

		g_lis_igui_lbl.Add(label51) ;
		g_lis_igui_lbl.Add(label52) ;
        g_lis_igui_btn.Add(button1) ;
        g_lis_igui_btn.Add(button2) ;
        g_lis_igui_btn.Add(button3) ;
        g_lis_igui_btn.Add(button4) ;
        g_lis_igui_btn.Add(button5) ;
        g_lis_igui_btn.Add(button6) ;
        g_lis_igui_btn.Add(button7) ;
        g_lis_igui_btn.Add(button8) ;
        g_lis_igui_btn.Add(button9) ;
        g_lis_igui_btn.Add(button10) ;
        g_lis_igui_btn.Add(button11) ;
        g_lis_igui_btn.Add(button12) ;
        g_lis_igui_btn.Add(button13) ;
        g_lis_igui_btn.Add(button14) ;
        g_lis_igui_btn.Add(button15) ;
        g_lis_igui_btn.Add(button16) ;
        g_lis_igui_btn.Add(button17) ;
        g_lis_igui_btn.Add(button18) ;
        g_lis_igui_btn.Add(button20) ;
		g_lis_igui_btn.Add(button21) ;
	}
	/// <summary>
	/// Language code and suffix of the language table asset; BIG5 and GB also select localized
	/// result banners.
	/// </summary>
	private string g_str_Lang = "ENG" ;

	/// <summary>
	/// Loads every saved setting whose key exists and keeps the field default otherwise. It then
	/// sets the control and view icons, the label scale, the car array and the item button texts.
	/// It runs once from Update after XML_DB has loaded, because every save key comes from
	/// XML_DB.g_lis_BaseValue_S.
	/// </summary>
	void InitG()
	{
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue))
		{
			g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue);
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue))
		{
			g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue))
		{
			g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue))
		{
			g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue))
		{
			g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
		}

		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue))
		{
			g_n_Car_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue))
		{
			g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue))
		{
			g_nSet_SW_Snd = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue))
		{
			g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue))
		{
			g_nSet_SW_Vibra = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue))
		{
			g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);
		}

		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue))
		{
			g_nTrackSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);
		}
			
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue))
		{
			g_str_Lang = ES2.Load<string>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue))
		{
			g_nAntiSlipOut = ES2.Load<int>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
		}
		
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue))
		{
			g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue))
		{
			g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);
		}
		if(ES2.Exists(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue))
		{
			g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);
		}
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue))
		{
			g_nRec_Sensitive = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue))
        {
            g_nSel_PlatformID = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);
        }

		print("===========") ;
		print(g_str_Lang) ;
		print("game mode   " + g_nGameMode) ;



		// The control type follows the saved setting, and image37 shows which layout is active.
		g_nPlayerControlType = g_nSet_Ctrl ;
		if(g_nPlayerControlType == 1)
		{
			image37.image = (Texture)Resources.Load("game/zhongli") ;
		}
        else
		{
			image37.image = (Texture)Resources.Load("game/chuping") ;
		}
		Touch_Disp_Update() ;
        
        if(gDat_Battle.g_nSet_View == 0)
        {
            image3.image = (Texture)Resources.Load("game/eye_3") ;
        }
        else if(gDat_Battle.g_nSet_View == 1)
        {
            image3.image = (Texture)Resources.Load("game/eye_1_T0") ;
        }
        else if(gDat_Battle.g_nSet_View == 2)
        {
            image3.image = (Texture)Resources.Load("game/eye_1_T1") ;
        }
        
		Application.targetFrameRate = 30 ;
		
		float diffx = Screen.width / 800 ;
		float diffy = 90 * Screen.width /800 ;
		
		// Label scale grows by 0.5 per 480 pixels beyond an 800-pixel screen width: 1280 gives
		// 1.5, 800 gives 1.0, and narrower screens go below 1.
		float sx = 1.0f + 0.5f * (Screen.width - 800.0f) /480.0f ;
		
		label1.setScale(sx) ;
		label2.setScale(sx) ;
		label3.setScale(sx) ;
		label4.setScale(sx) ;
		label5.setScale(sx) ;
		label6.setScale(sx) ;
		label7.setScale(sx) ;
		label8.setScale(sx) ;
		label26.setScale(sx) ;
		label9.setScale(sx) ;
		label10.setScale(sx) ;
		label11.setScale(sx) ;
		label12.setScale(sx) ;

		
		
		int ii;
		// Seven slots; every car loop indexes from 0 to g_nTotalCar - 1.
		gobjs_Car = new GameObject[7];

		button11.label.text = g_nRec_Item_Gun.ToString() ;
		button12.label.text = g_nRec_Item_Missile.ToString() ;
		button13.label.text = g_nRec_Item_Mine.ToString() ;
        // The score carried from the last race is reloaded and copied to the current score key.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue))
        {
            g_nRec_Acc_Score_New = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            
            int nAccTmp = g_nRec_Acc_Score_New ;
            ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
		}
        if (g_nAntiSlipOut == 1)
        {
            image29.image = (Texture)Resources.Load("game/antislipout_green");
        }
        else
        {
            image29.image = (Texture)Resources.Load("game/antislipout_grey");
        }

		if(g_nGameMode == 1)
		{
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0) ;
		}
		else if(g_nGameMode == 2)
		{
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0) ;
		}
		else if(g_nGameMode == 3)
		{
		}
		g_n_Facebook_Stage = 0 ;
        button16.label.text = XML_Get_ITEM_Text("button16", 0) ;
		button18.label.text = XML_Get_ITEM_Text("button18", 0) ;
		
		// Counts each scene start in the daily round number, but only when that key already
		// exists.
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
        {
			int nCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
			nCount ++ ;
            ES2.Save<int>(nCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
		}
		// Mode 10 parks the countdown at stage 20. CountDown does nothing and Opening_Show does
		// not fade until the room signals the start.
		if(g_nGameMode == 10)
		{
			g_nBattleStartCountDownStage = 20 ;
		}
	}
	
	void Editor_Input()
	{
	}
    /// <summary>
    /// Runs every frame to finish share work in steps. The capture steps delay the screenshot by
    /// two frames after the banner is forced to full scale. Once a post reports back, the share
    /// counters are incremented and saved, the save hash is recomputed and the done label fades in.
    /// </summary>
    void Check_FB_Share()
    {
		if(work_ggs.g_b_Hide_Game_FB)
		{
			return ;
		}
	
		if(g_n_Start_Screen_Capture == 1)
		{
			g_n_Start_Screen_Capture = 2 ;
			image27.setScale(1.0f) ;
		}
		else if(g_n_Start_Screen_Capture == 2)
		{
			g_n_Start_Screen_Capture = 3 ;
			image27.setScale(1.0f) ;
		}
		else if(g_n_Start_Screen_Capture == 3)
		{
			Application.CaptureScreenshot(screenshotFilename);
			g_n_Start_Screen_Capture = 0 ;
		}

		// A reported failure is turned into the posted flag, so both outcomes take the branch
		// below.
		if(g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1)
		{
			FacebookSNSListener.g_n_imagepost = 1 ;
		}
		if(g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepost == 1)
		{
			g_nFB_Share_Status = 2 ;
			
			// Setting the listener flag to 2 keeps this branch from running again for the same
			// post.
			FacebookSNSListener.g_n_imagepost = 2 ;

			int nCNT = 0 ;
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue))
			{
				nCNT = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			}
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue))
			{
				g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			}
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue))
			{
				g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			}
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue))
			{
				g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			}

			int nKey3 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
			int nKey1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			int nKey2 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

			g_nRec_FBShare ++ ;
			g_Rec_Now_nFBShare ++ ;
			g_nRec_Daily_FBShare ++ ;
			nCNT ++ ;
			
			nKey1 ++ ;
			ES2.Save<int>(nKey1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
			
			string skey = XML_DB.g_lis_BaseValue_S[210].sValue ;
			// The hash input is built left to right: the three ints are added as numbers first and
			// only then joined with the key string. For example, 100, 2 and 3 with key k give the
			// text 105k. Get_Award builds the hash the same way.
			string sMD5 = Md5Sum(nKey3 + nKey1 + nKey2 + skey).ToLower();
			ES2.Save<string>(sMD5, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
			
			ES2.Save<int>(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
			ES2.Save<int>(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
			ES2.Save<int>(nCNT, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
			
			g_f_FB_ShareDone_Opacity = 0 ;
			label23.setOpacity(0) ;
			label23.setEnabled(true) ;
		}
		else if(g_nFB_Share_Status == 2)
		{
			// Opacity climbs 0.02 per frame. It reaches full after 50 frames and holds until it
			// passes 2 after 100 frames, about 3.3 s at 30 fps; then the label hides and button16
			// becomes active again.
			g_f_FB_ShareDone_Opacity += 0.02f ;
			if(g_f_FB_ShareDone_Opacity < 1.0f)
            {
				label23.setOpacity(g_f_FB_ShareDone_Opacity) ;
			}
            else
            {
				label23.setOpacity(1.0f) ;
			}
			if(g_f_FB_ShareDone_Opacity > 2.0f)
			{
				// done
				g_nFB_Share_Status = 3 ;
				label23.setOpacity(0) ;
				label23.setEnabled(false) ;
				button16.passive = false ;
			}
			button16.label.text = XML_Get_ITEM_Text("button16", 0) ;
		}
    }
    /// <summary>
    /// One-time car setup on the first Update after InitG. Both creators are called, and each
    /// returns unless the mode is its own; the minimap is then configured with the resulting car
    /// count.
    /// </summary>
    private void InitPlaySet()
    {
        if (g_nInitPlay)
        {
            g_nInitPlay = false;
            Create_Cars();
			
			Create_Cars_Mode10() ;
			Update_Image_PosMap() ;

            string[] arr_s;
            int nSel = gDat_Battle.g_s_nSceneID;
			work_ggs.g_n_GameMode = g_nGameMode ;

			if(g_nPlayerControlType == 1)
			{
				Touch_Disp_Update() ;
			}

		}
	}
	private bool g_nInitPlay = true ;
	private int g_nGameMode = 1 ;
	/// <summary>
	/// Fade value for the tutorial arrows; starting at 1.5 keeps them fully opaque for the first
	/// frames.
	/// </summary>
	private float g_fEduOpt = 1.5f ;
	
	/// <summary>
	/// Lowers the fade by 0.04 per frame, so opacity drops below 1 after about 13 frames and
	/// reaches 0 after 38. It then disables the arrow images of the active control type.
	/// </summary>
	private void Arrow_Anim()
	{
		if(g_fEduOpt > 0)
		{
			g_fEduOpt -= 0.04f ;
			if(g_nPlayerControlType == 0)
			{
				image8.setOpacity(g_fEduOpt) ;
				image9.setOpacity(g_fEduOpt) ;
				if(g_fEduOpt <= 0)
				{
					image8.setEnabled(false) ;
					image9.setEnabled(false) ;
				}
			}
			else
			{
				image2.setOpacity(g_fEduOpt) ;
				if(g_fEduOpt <= 0)
				{
					image2.setEnabled(false) ;
				}
			}
		}
	}
	
	void AndroidSpecKey()
	{
	}
	/// <summary>
	/// While the result panel is shown, animates the banner scale and drives the share preview. The
	/// animation value rises 0.05 per frame and wraps from above 2.5 back to 0.2, so the banner
	/// grows from 0.2 to full size over 16 frames, holds, then restarts. During share stage 1 the
	/// banner stays at full size. At frame 15 label23 shows text variant 1, and after 60 frames the
	/// saved screenshot loads into image33 and stage 2 waits for the second press.
	/// </summary>
	void ResultMenu_Anim_Capture()
	{
		if(container2.enabled)
		{
			g_f_Anim_Opacity += 0.05f ;
			if(g_f_Anim_Opacity > 2.5f)
			{
				g_f_Anim_Opacity = 0.2f ;
			}
			
			if(g_n_Start_Screen_Capture == 0)
			{
				if(g_f_Anim_Opacity < 1.0f)
				{
					image27.setScale(g_f_Anim_Opacity) ;
				}
				else
				{
					image27.setScale(1.0f) ;
				}
			}
			else
			{
				image27.setScale(1.0f) ;
			}
			
			if(g_n_Facebook_Stage == 1 )
			{
				image27.setScale(1.0f) ;
			}
			g_nScreenCapture_TimeCount ++ ;
			if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
			{
				label23.label.text =  XML_Get_ITEM_Text("label23", 1) ;

				label23.setOpacity(1.0f) ;
				label23.setEnabled(true) ;
			}
			if(g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
			{
				label23.setOpacity(0) ;
				label23.setEnabled(false) ;

				g_n_Facebook_Stage = 2 ;
				button16.passive = false ;
				string srr = Application.persistentDataPath + "/" + screenshotFilename ;
				
				byte[] bFile = File.ReadAllBytes(srr);
				print(bFile) ;
				image33.setEnabled(true) ;
				// LoadImage replaces the 4×4 size with the image's own dimensions.
				Texture2D texx2d = new Texture2D(4,4) ;
				texx2d.LoadImage(bFile) ;
				image33.image = texx2d ;
				g_n_Facebook_logon_status = 1 ;
				
				button16.label.text = XML_Get_ITEM_Text("button16", 5) ;
			}
		}
	}
    /// <summary>
    /// Plays the 3-2-1 start from time summed with Time.deltaTime, so pausing with timeScale 0 also
    /// stops the count. After 2 s it shows 3 (stage 1), in the 3 to 4 s window 2 (stage 2), and
    /// from 4 to 5 s 1 (stage 3). From 5 to 6 s it starts every car, traps and music (stage 8), and
    /// after 8 s it hides the start image (stage 9). Stage checks make each step fire once,
    /// although each window lasts many frames.
    /// </summary>
    void CountDown()
    {
        if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9)
        {
			// Steering is held neutral while the countdown runs.
			g_nPlayerMoveDir = 0 ;
            g_fBattleStartCountDown += Time.deltaTime ;
            if (g_fBattleStartCountDown >= 2 && g_nBattleStartCountDownStage == 0)
            {
                image11.setEnabled(true);
                image11.setOpacity(1);
                image11.image = (Texture)Resources.Load("game/CoutDown_3");
                image11.fadeTo(0, 1);
                g_nBattleStartCountDownStage = 1;
				
				XML_DB.SndEffect_Play(0) ;
			}
			if(g_fBattleStartCountDown > 3 && g_fBattleStartCountDown < 4)
			{
				if(g_nBattleStartCountDownStage == 1)
				{
					image11.setOpacity(1);
					image11.image = (Texture)Resources.Load("game/CoutDown_2");
					image11.fadeTo(0, 1);
					g_nBattleStartCountDownStage = 2;
					XML_DB.SndEffect_Play(1) ;
				}
				image11.image = (Texture)Resources.Load("game/CoutDown_2");
			}			
			else if(g_fBattleStartCountDown > 4 && g_fBattleStartCountDown < 5)
			{
				if(g_nBattleStartCountDownStage == 2)
				{
					image11.setOpacity(1);
					image11.image = (Texture)Resources.Load("game/CoutDown_1");
					image11.fadeTo(0, 1);
					g_nBattleStartCountDownStage = 3;
					XML_DB.SndEffect_Play(2) ;
				}
			}			
			else if(g_fBattleStartCountDown > 5 && g_fBattleStartCountDown < 6)
			{
                if (g_nBattleStartCountDownStage == 3)
                {
					g_nBattleStartCountDownStage = 8 ;
					
					// g_nBattleStart is set inside the loop, so with zero cars the race never
					// starts even though the stage moves on.
					for(int ii = 0 ; ii <g_nTotalCar ; ii ++)
					{
						CarAI_CKIT cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>() ;
                        cc0.RunStart(1) ;
                        g_nBattleStart = 1;
					}
					
					CreateTraps.g_b_Allow = true ;

					image11.setEnabled(false) ;
                    image12.setEnabled(true);
                    image12.setOpacity(1);
                    image12.setScale(1);
                    image12.fadeTo(0, 1);
                    image12.scaleTo(3, 1);
                    XML_DB.SndEffect_Play(3);
					
					if(g_nSet_SW_Music == 1)
					{
						// play bgm
						bgmMusic.Play() ;
						bgmMusic.loop = true ;
					}
                }
            } 
			else if(g_fBattleStartCountDown > 8 && g_nBattleStartCountDownStage == 8)
			{
				g_nBattleStartCountDownStage = 9 ;
				image12.setEnabled(false);
			}
        }
    }

	/// <summary>
	/// Skipped while the pause menu is open. While the player car's boost flag is set, a frame
	/// counter toggles the boost images; once the flag clears, the counter resets and both images
	/// hide. It also shows the turbo cooldown in progressBar2 and re-enables button10 when the car
	/// allows turbo again.
	/// </summary>
	void SpeedUP_Menu_Effect()
	{
		if(container3.enabled)
		{
			return ;
		}
	
		CarAI_CKIT cc = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		
		if(cc.g_b_SpeedUp)
		{
			g_nGlobalRunCount ++ ;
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
		else
		{
			g_nGlobalRunCount = 0 ;
			image13.setEnabled(false);
			image14.setEnabled(false);
		}
		
		if(cc.g_turbo_n_coolingTime_Count != 0 && !cc.g_turbo_b_allow)
		{
			progressBar2.setEnabled(true) ;
			progressBar2.value = cc.g_turbo_n_coolingTime_Count ;
		}
		
		if(!button10.enabled && cc.g_turbo_b_allow)
		{
			button10.setEnabled(true) ;
			progressBar2.setEnabled(false) ;
		}
	}

	/// <summary>
	/// Shows the reposition button once the player car has stayed under 20 km/h (velocity magnitude
	/// × 3.6, rounded) for more than 30 frames, about a second at 30 fps. Any faster frame resets
	/// the count and hides the button. A last set block of -1 skips the check.
	/// </summary>
	void Repos_icon()
	{
        CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_Race_nLastSetBlock == -1)
		{
			return ;
		}
		float fSpeed = Mathf.Round(cc0.rigidbody.velocity.magnitude * 3.6f) ;
		if(fSpeed < 20)
		{
			g_n_repos_time_count ++ ;
			if(g_n_repos_time_count > 30)
			{
				button19.setEnabled(true) ;
			}
		}
		else
		{
			g_n_repos_time_count = 0 ;
			if(button19.enabled)
			{
				button19.setEnabled(false) ;
			}
		}
	}
    
    /// <summary>
    /// Turns the current touches into car commands once the race has started and the result panel
    /// is closed. Each touch is tested against the zones in order and counts only for the first one
    /// it hits, so one finger never presses two zones.
    /// </summary>
    void AndroidControlling()
    {
        if (container2.enabled)
        {
            return ;
        }

		if(gobjs_Car.Length <= 0)
		{
			return ;
		}
        if (g_nBattleStart != 1)
        {
            return ;
        }
        
            bool b_Btn_Brake = false ;
            bool b_Btn_Speed = false ;
			bool b_Btn_SpeedEx = false ;
			bool b_Btn_Repos = false ;
				
			bool bKeyDown_Gun = false ;
			bool bKeyDown_Missile = false ;
			bool bKeyDown_AutoDrive = false;
			bool bKeyDown_Mine = false;
				
            foreach (Touch t in Input.touches) 
			{
				Vector3 v3Tmp ;
                v3Tmp = t.position;
				// Touch positions start at the bottom of the screen while iGUI rects start at the
				// top, so y is flipped before the hit test.
				v3Tmp.y = Screen.height - v3Tmp.y ;
                if (button8.rect.Contains(v3Tmp))
                {
                    b_Btn_Brake = true ;
                }
                else if (button9.rect.Contains(v3Tmp))
                {
                    b_Btn_Speed = true;
                }
				else if(button10.rect.Contains(v3Tmp))
				{
					b_Btn_SpeedEx = true ;
				}
				else if(button19.rect.Contains(v3Tmp))
				{
					b_Btn_Repos = true ;
				}
				else if(image56.rect.Contains(v3Tmp))
				{
					bKeyDown_Gun = true ;
				}
				else if(image57.rect.Contains(v3Tmp))
				{
					bKeyDown_Missile = true ;
				}
				else if(image58.rect.Contains(v3Tmp))
				{
					bKeyDown_Mine = true;
				}
				else if(image55.rect.Contains(v3Tmp))
				{
					bKeyDown_AutoDrive = true;
				}
            }
            if (b_Btn_Brake)
            {
                Act_Brake_KeyDown() ;
            }
            else
            {
                Act_Brake_KeyUp() ;
            }
            // Accelerate is evaluated only when the brake is not held, so braking wins when both
            // are touched.
            if (!b_Btn_Brake)
            {
                if (b_Btn_Speed)
                {
                    Act_Speed_KeyDown();
                }
                else
                {
                    Act_Speed_KeyUp() ;
                }
            } 
			
			// Boost and reposition act only while their buttons are visible.
			if(b_Btn_SpeedEx && button10.enabled)
			{
                Act_SpeedUp_KeyDown();
			}
			
			if(b_Btn_Repos && button19.enabled)
			{
				CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
				cc0.Reposition_ClosePoint() ;
			}
			
			// Weapons fire on the first frame of contact and release when the finger leaves, with
			// the trigger flags carrying the state between frames.
			if(bKeyDown_Gun && !g_b_Trigger_Gun)
			{
				g_b_Trigger_Gun = true ;
				Act_Gun_KeyDown() ;
			}
			else if(!bKeyDown_Gun && g_b_Trigger_Gun)
			{
				g_b_Trigger_Gun = false ;
				Act_Gun_KeyUp() ;
			}
			if(bKeyDown_Missile && !g_b_Trigger_Missile)
			{
				g_b_Trigger_Missile = true ;
				Act_Missile_KeyDown() ;
			}
			else if(!bKeyDown_Missile && g_b_Trigger_Missile)
			{
				g_b_Trigger_Missile = false ;
				Act_Missile_KeyUp() ;
			}
			if(bKeyDown_AutoDrive && !g_b_Trigger_AutoDrive)
			{
				g_b_Trigger_AutoDrive = true ;
				Act_AutoDrive_KeyDown() ;
			}
			else if(!bKeyDown_AutoDrive && g_b_Trigger_AutoDrive)
			{
				g_b_Trigger_AutoDrive = false ;
				Act_AutoDrive_KeyUp() ;
			}
			if(bKeyDown_Mine && !g_b_Trigger_Mine)
			{
				g_b_Trigger_Mine = true ;
				Act_Mine_KeyDown() ;
			}
			else if(!bKeyDown_Mine && g_b_Trigger_Mine)
			{
				g_b_Trigger_Mine = false ;
				Act_Mine_KeyUp() ;
			}
    }
	
    /// <summary>
    /// Leaves to the menu scene. In modes below 5 it copies the player's item counts from the car
    /// and saves them with the return-to-menu flag, the mode and the running score. In mode 10 it
    /// tells the room the game is complete before scene 1 loads.
    /// </summary>
    public void button3_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4) ;

		if(g_nGameMode < 5)
		{
			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			g_nRec_Item_Gun = cc0.g_nItem_Gun ;
			g_nRec_Item_Speed = cc0.g_nItem_Speed ;
			g_nRec_Item_Missile = cc0.g_nItem_Missile ;
			g_nRec_Item_Mine = cc0.g_nItem_Mine ;

			
			g_nTestValue = 888 ;
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
			int nAccTmp = g_nRec_Acc_Score_New ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			nAccTmp = g_nRec_Item_Gun ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			nAccTmp = g_nRec_Item_Speed ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			nAccTmp = g_nRec_Item_Missile ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			nAccTmp = g_nRec_Item_Mine ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			g_bReqGotoTrackSel = true ;
		}
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 5 ;
			work_ggs.Send2All_Back2ChatRoom_CompleteGame() ;
		}

		Application.LoadLevel(1) ;
    }

    /// <summary>
    /// Retry: saves the player's items, shows the opening overlay at full opacity and rebuilds the
    /// race in place through reStartGame.
    /// </summary>
    public void button4_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4) ;
		
        CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = cc0.g_nItem_Gun ;
        g_nRec_Item_Speed = cc0.g_nItem_Speed ;
        g_nRec_Item_Missile = cc0.g_nItem_Missile ;
        g_nRec_Item_Mine = cc0.g_nItem_Mine ;
        
        int nAccTmp = g_nRec_Item_Gun ;
        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        nAccTmp = g_nRec_Item_Speed ;
        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        nAccTmp = g_nRec_Item_Missile ;
        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        nAccTmp = g_nRec_Item_Mine ;
        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
		g_f_Open_FadeOutRate = 1 ;
		container4.setEnabled(true) ;
		
		reStartGame() ;
	}

    /// <summary>
    /// Continues to the next track if it is unlocked. The level to load is the current scene id
    /// plus 3, which is the next scene id plus 2, and the next scene id is capped at the last
    /// scene. A missing lock key counts as locked. If unlocked, items and the running score are
    /// saved and that level loads; if locked, the same values plus the menu flags are saved and the
    /// menu scene loads.
    /// </summary>
    public void button5_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4) ;

		int nStage = gDat_Battle.g_s_nSceneID + 3 ;
		int nSceneId = gDat_Battle.g_s_nSceneID + 1 ;
		if(nSceneId >= XML_DB.g_lis_Scene.Count)
		{
			nSceneId = XML_DB.g_lis_Scene.Count - 1 ;
		}
        CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		g_nRec_Item_Gun = cc0.g_nItem_Gun ;
        g_nRec_Item_Speed = cc0.g_nItem_Speed ;
        g_nRec_Item_Missile = cc0.g_nItem_Missile ;
        g_nRec_Item_Mine = cc0.g_nItem_Mine ;
		
		// The lock key is the track-locked prefix plus the scene id, stored under the selected-key
		// prefix; Result_Mode writes the same key when it unlocks a scene.
		string s = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nSceneId.ToString() ;
		int nLock = 1 ;
        if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + s))
        {
			nLock = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + s );
		}
		if(gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && nLock == 0)
		{

	        int nAccTmp = g_nRec_Item_Gun ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
	        nAccTmp = g_nRec_Item_Speed ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
	        nAccTmp = g_nRec_Item_Missile ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
	        nAccTmp = g_nRec_Item_Mine ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			nAccTmp = g_nRec_Acc_Score_New ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
	        Application.LoadLevel(nStage);
	        return ;
        }
		else
		{
			g_nTestValue = 888 ;
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
			int nAccTmp = g_nRec_Acc_Score_New ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

	        nAccTmp = g_nRec_Item_Gun ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
	        nAccTmp = g_nRec_Item_Speed ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
	        nAccTmp = g_nRec_Item_Missile ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
	        nAccTmp = g_nRec_Item_Mine ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			nAccTmp = g_nRec_Acc_Score_New ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
			
			g_bReqGotoTrackSel = true ;
			Application.LoadLevel(1);
		}
    }

    /// <summary>
    /// Closes the pause menu and resumes time.
    /// </summary>
    public void button6_ClickUp(iGUI.iGUIButton caller)
    {

		g_nPopUpMenuStage = 0 ;
		XML_DB.SndEffect_Play(4) ;
		container3.setEnabled(false) ;
        Time.timeScale = 1;
        g_nPopUpMenuStage = 0;
	}

    /// <summary>
    /// Restart from the pause menu: stops the music, shows the opening overlay and rebuilds the
    /// race, then resumes time after reStartGame returns.
    /// </summary>
    public void button14_ClickUp(iGUI.iGUIButton caller)
    {
		g_nPopUpMenuStage = 0 ;
		XML_DB.SndEffect_Play(4) ;
		
		bgmMusic.Stop() ;
		container3.setEnabled(false) ;
		g_f_Open_FadeOutRate = 1 ;
		container4.setEnabled(true) ;
		reStartGame() ;
		
		Time.timeScale = 1 ;
	}
	
    /// <summary>
    /// Quit from the pause menu. Below mode 5 it saves items and menu flags, and mode 10 tells the
    /// room the game was left unfinished; both then load scene 1.
    /// </summary>
    public void button15_ClickUp(iGUI.iGUIButton caller)
    {
		g_nPopUpMenuStage = 0 ;
		XML_DB.SndEffect_Play(4) ;
		container3.setEnabled(false) ;
		if(g_nGameMode < 5)
		{
	        Time.timeScale = 1;
			g_nTestValue = 888 ;
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
			ES2.Save<int>(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
			
			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
	        g_nRec_Item_Gun = cc0.g_nItem_Gun ;
	        g_nRec_Item_Speed = cc0.g_nItem_Speed ;
	        g_nRec_Item_Missile = cc0.g_nItem_Missile ;
	        g_nRec_Item_Mine = cc0.g_nItem_Mine ;

	        int nAccTmp = g_nRec_Item_Gun ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
	        nAccTmp = g_nRec_Item_Speed ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
	        nAccTmp = g_nRec_Item_Missile ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
	        nAccTmp = g_nRec_Item_Mine ;
	        ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			g_bReqGotoTrackSel = true ;

		}
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 2 ;
			work_ggs.Send2All_Back2ChatRoom_UnfinishedGame() ;
		}
		Application.LoadLevel(1) ;

	}
    /// <summary>
    /// Cycles the camera view through 0, 1 and 2 and saves it. View 3 is set only by the result
    /// screens and is never reached by this cycle.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
    {
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

        gDat_Battle.g_nSet_View ++ ;
        if (gDat_Battle.g_nSet_View > 2)
        {
            gDat_Battle.g_nSet_View = 0;
        }
        ES2.Save<int>(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview save 1   " + gDat_Battle.g_nSet_View) ;

        if (gDat_Battle.g_nSet_View == 0)
        {
            image3.image = (Texture)Resources.Load("game/eye_3") ;
        }
        else if (gDat_Battle.g_nSet_View == 1)
        {
            image3.image = (Texture)Resources.Load("game/eye_1_T0") ;
        }
        else if (gDat_Battle.g_nSet_View == 2)
        {
            image3.image = (Texture)Resources.Load("game/eye_1_T1") ;
        }
    }
    /// <summary>
    /// Switches the control type between 0 and 1, pushes it to the player car and saves it as the
    /// control setting.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

		XML_DB.SndEffect_Play(4) ;

		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(g_nPlayerControlType == 0)
		{
			g_nPlayerControlType = 1 ;
		}
		else
		{
			g_nPlayerControlType = 0 ;
		}
		
		Touch_Disp_Update() ;
		
		cc0.g_PlayerControlType = g_nPlayerControlType ;
		ES2.Save<int>(g_nPlayerControlType, XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);

	}
	/// <summary>
	/// Clears steering only if it is still left, so releasing left after pressing right keeps the
	/// right turn.
	/// </summary>
	void Act_Move_Left_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		if(g_nBattleStart == 0)
		{
			return ;
		}
		
		if(g_nPlayerMoveDir == -1)
		{
			g_nPlayerMoveDir = 0 ;
		}
		image7.setScale(1.0f) ;
	}
	
	/// <summary>
	/// Sets left steering and enlarges the arrow; ignored before the start and while paused.
	/// </summary>
	void Act_Move_Left_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		if(g_nBattleStart == 0)
		{
			return ;
		}
		
		g_nPlayerMoveDir = -1 ;
		image7.setScale(1.2f) ;
	}
    public void button1_ClickDown(iGUI.iGUIButton caller)
    {

    }
	/// <summary>
	/// Mirror of the left release: it clears only a right turn.
	/// </summary>
	void Act_Move_Right_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		if(g_nPlayerMoveDir == 1)
		{
			g_nPlayerMoveDir = 0 ;
		}
		image6.setScale(1.0f) ;
	}
	
	void Act_Move_Right_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

		g_nPlayerMoveDir = 1 ;
		image6.setScale(1.2f) ;
	}
    public void button2_ClickDown(iGUI.iGUIButton caller)
    {

    }


	void Act_SpeedUp_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
	}
	
	/// <summary>
	/// Fires a boost when button10 is showing and the car has speed items; in mode 10 the use is
	/// also sent to the other players. The button is hidden even when no item was used, and
	/// SpeedUP_Menu_Effect shows it again once the car allows turbo.
	/// </summary>
	void Act_SpeedUp_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		
		if(!button10.enabled)
		{
			return ;
		}
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_nItem_Speed > 0)
		{
			cc0.Car_Touch_Ctrl(5);
			SendWeapon2Other(5, cc0.transform.position, cc0.transform.rotation) ;
			g_nSpeedUpStage = 1 ;
		}

		button10.setEnabled(false) ;
		button10.label.text = string.Empty ;
	}
    public void button10_ClickUp(iGUI.iGUIButton caller)
    {

    }
    public void button10_ClickDown(iGUI.iGUIButton caller)
    {
    }
	
	void Act_Gun_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
	}
	
	/// <summary>
	/// Fires the gun when the car has rounds, updates the label from the car's count and, in mode
	/// 10, broadcasts the shot. The stored count is copied back from the car in either case.
	/// </summary>
	void Act_Gun_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		if(cc0.g_nItem_Gun > 0)
		{
			cc0.Car_Touch_Ctrl(2);
			label54.label.text = cc0.g_nItem_Gun.ToString() ;
			
			SendWeapon2Other(2, cc0.transform.position, cc0.transform.rotation) ;
		}
		
		g_nRec_Item_Gun = cc0.g_nItem_Gun ;
		button11.label.text = g_nRec_Item_Gun.ToString() ;
	}
    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
		Act_Gun_KeyUp() ;
    }
    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
		Act_Gun_KeyDown() ;
	}
	
	/// <summary>
	/// Accelerate sends command 8 to the player car; the release handler sends 9.
	/// </summary>
	void Act_Speed_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		button9.setScale(1.2f) ;
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		cc0.Car_Touch_Ctrl(8);
	}

	void Act_Speed_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		if(g_nBattleStart == 0)
		{
			return ;
		}
		
		button9.setScale(1.0f) ;
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		cc0.Car_Touch_Ctrl(9);
	}
	
	/// <summary>
	/// Brake sends command 6. The sound plays once per press with a value of current km/h over the
	/// car's top speed; at 60 km/h with a top speed of 120 that value is 0.5.
	/// </summary>
	void Act_Brake_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

		if(g_nBattleStart == 0)
		{
			return ;
		}
        CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (!g_b_brake_sound_play)
        {
            g_b_brake_sound_play = true;
            float v = (cc0.rigidbody.velocity.magnitude * 3.6f) / cc0.g_f_MaxSpeed;
            XML_DB.SndEffect_Play(5, v) ;
        }
        
		g_bBrake = true ;

		button8.setScale(1.2f) ;
		cc0.Car_Touch_Ctrl(6);
	}

	/// <summary>
	/// Releasing the brake re-arms the brake sound and sends command 7.
	/// </summary>
	void Act_Brake_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		if(g_nBattleStart == 0)
		{
			return ;
		}
        g_b_brake_sound_play = false;
		g_bBrake = false ;

		button8.setScale(1.0f) ;
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		cc0.Car_Touch_Ctrl(7);
	}
    public void button8_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }
	/// <summary>
	/// Toggle form of the brake: each call flips g_bBrake, sends 6 when on and 7 when off, and
	/// scales both pedal buttons, using larger sizes for control type 1.
	/// </summary>
	void Act_Brake_Left()
	{
		if(!g_bBrake)
		{
			g_bBrake = true ;
		}
		else
		{
			g_bBrake = false ;
		}
		if(g_bBrake)
		{
			if(g_nPlayerControlType == 0)
			{
				button8.setScale(1.2f) ;
				button9.setScale(1.2f) ;
			}
			else
			{
				button8.setScale(1.8f) ;
				button9.setScale(1.8f) ;
			}
			XML_DB.SndEffect_Play(5) ;

			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			cc0.Car_Touch_Ctrl(6);
		}
		else
		{
			if(g_nPlayerControlType == 0)
			{
				button8.setScale(1.0f) ;
				button9.setScale(1.0f) ;
			}
			else
			{
				button8.setScale(1.5f) ;
				button9.setScale(1.5f) ;
			}
			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			cc0.Car_Touch_Ctrl(7);
		}
    }
    public void button9_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button9_ClickDown(iGUI.iGUIButton caller)
    {
    }
	
	void Act_Missile_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
	}
	
	/// <summary>
	/// Same pattern as the gun, with command 3 and the missile count.
	/// </summary>
	void Act_Missile_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		if(cc0.g_nItem_Missile > 0)
		{
			cc0.Car_Touch_Ctrl(3);
			label55.label.text = cc0.g_nItem_Missile.ToString() ;
			
			SendWeapon2Other(3, cc0.transform.position, cc0.transform.rotation) ;
		}
		g_nRec_Item_Missile = cc0.g_nItem_Missile ;
		button12.label.text = g_nRec_Item_Missile.ToString() ;

	}
    public void button12_ClickUp(iGUI.iGUIButton caller)
    {
		Act_Missile_KeyUp() ;
    }
    public void button12_ClickDown(iGUI.iGUIButton caller)
    {
		Act_Missile_KeyDown() ;
    }
	
	void Act_Mine_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
	}
	
	/// <summary>
	/// Same pattern as the gun, with command 4 and the mine count.
	/// </summary>
	void Act_Mine_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}

		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_nItem_Mine > 0)
		{
			cc0.Car_Touch_Ctrl(4);
			label56.label.text = cc0.g_nItem_Mine.ToString() ;
			SendWeapon2Other(4, cc0.transform.position, cc0.transform.rotation) ;
		}
		g_nRec_Item_Mine = cc0.g_nItem_Mine ;
		button13.label.text = g_nRec_Item_Mine.ToString() ;
	}

	void Act_AutoDrive_KeyUp()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
	}
	
	/// <summary>
	/// Spends one speed item to add 15 seconds of auto-driving time; Menu_Wheel_Anim shows the
	/// remaining seconds.
	/// </summary>
	void Act_AutoDrive_KeyDown()
	{
		if(g_nPopUpMenuStage == 1)
		{
			return ;
		}
		
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_nItem_Speed > 0)
		{
			cc0.g_float_Auto_Driving_RemainTime += 15 ;
			cc0.g_nItem_Speed -- ;
			label57.label.text = cc0.g_nItem_Speed.ToString() ;
		}
	
	}
    public void button13_ClickUp(iGUI.iGUIButton caller)
    {
		Act_Mine_KeyUp() ;
    }
    public void button13_ClickDown(iGUI.iGUIButton caller)
    {
		Act_Mine_KeyDown() ;
    }



	/// <summary>
	/// Pulses an item icon while the car's pickup counter for it is above zero. The counter drops
	/// by one per frame, and the icon is at normal size when the counter is a multiple of 3 and at
	/// 1.5 otherwise. A counter of 7 gives 1.0, 1.5, 1.5, 1.0, 1.5, 1.5, 1.0, so the pulse always
	/// ends at normal size.
	/// </summary>
	void RandGet_Display()
	{
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_n_RandGet_Speed > 0)
		{
			cc0.g_n_RandGet_Speed -- ;
			if(cc0.g_n_RandGet_Speed % 3 == 0)
			{
				image55.setScale(1.0f) ;
			}
			else
			{
				image55.setScale(1.5f) ;
			}
		}
		if(cc0.g_n_RandGet_Gun > 0)
		{
			cc0.g_n_RandGet_Gun -- ;
			if(cc0.g_n_RandGet_Gun % 3 == 0)
			{
				image56.setScale(1.0f) ;
			}
			else
			{
				image56.setScale(1.5f) ;
			}
		}
		if(cc0.g_n_RandGet_Missile > 0)
		{
			cc0.g_n_RandGet_Missile -- ;
			if(cc0.g_n_RandGet_Missile % 3 == 0)
			{
				image57.setScale(1.0f) ;
			}
			else
			{
				image57.setScale(1.5f) ;
			}
		}
		if(cc0.g_n_RandGet_Mine > 0)
		{
			cc0.g_n_RandGet_Mine -- ;
			if(cc0.g_n_RandGet_Mine % 3 == 0)
			{
				image58.setScale(1.0f) ;
			}
			else
			{
				image58.setScale(1.5f) ;
			}
		}
		
	}

	/// <summary>
	/// Adds the amount to the saved points and, when the key exists, to the stage accumulation
	/// total. It then rewrites the save hash from the points, share count, share times and the key
	/// entry, in the same form Check_FB_Share uses.
	/// </summary>
	void Get_Award(int _Amount)
	{
		int nKey3 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		int nKey1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
		int nKey2 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
		
		nKey3 += _Amount ;
		if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue))
		{
			int nTotal = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
			nTotal += _Amount ;
			ES2.Save<int>(nTotal, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
		}
		ES2.Save<int>(nKey3, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
		
		string skey = XML_DB.g_lis_BaseValue_S[210].sValue ;
		string sMD5 = Md5Sum(nKey3 + nKey1 + nKey2 + skey).ToLower();
		ES2.Save<string>(sMD5, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
	}

    /// <summary>
    /// Share button, used with two presses. Without network it only shows the offline message. The
    /// first press starts the capture and greys the button until the preview loads. The second
    /// press posts the image, sets the share status to 1 for Check_FB_Share and resets the stage to
    /// 0. The message shown depends on whether ranking is hidden.
    /// </summary>
    public void button16_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4) ;
		if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            label23.opacity = 1 ;
            label23.setEnabled(true) ;
			label23.label.text = XML_Get_ITEM_Text("label23", 2) ;
            return;
		}
		
		label23.setEnabled(false) ;
		
		
		if(g_n_Facebook_Stage == 0)
		{
			g_n_Start_Screen_Capture = 1 ;
			g_n_Facebook_Stage = 1 ;
			g_nScreenCapture_TimeCount = 0 ;
			button16.label.text = XML_Get_ITEM_Text("button16", 1) ;
			button16.passive = true ;
		}
		else
		{
			image33.setEnabled(false) ;
			
			button16.passive = true ;
			Publish_Image_On_Facebook() ;
			g_nFB_Share_Status = 1 ;

			button16.label.text = XML_Get_ITEM_Text("button16", 6) ;
			g_n_Facebook_Stage = 0 ;
            if (!work_ggs.g_b_Hide_Ranking)
			{
				label23.label.text = XML_Get_ITEM_Text("label23", 0) ;
			}
			else
			{
				label23.label.text = XML_Get_ITEM_Text("label23", 3) ;
			}
			
			g_n_Facebook_logon_status = 0 ;
		}
    }
   /// <summary>
   /// True when GetHtmlFromUri returns any text. GetHtmlFromUri already catches every exception, so
   /// this catch guards only the call itself.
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
			return false ;
        }
    }

    /// <summary>
    /// Requests the resource and returns text only for status codes 200 to 298; other codes and any
    /// exception give an empty string.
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
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        sr.Read(cs, 0, cs.Length);
                        // All 80 slots are appended, including the '\0' characters of unread
                        // slots, so any 2xx response gives a non-empty string.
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
    public void button17_ClickUp(iGUI.iGUIButton caller)
    {
    }
    /// <summary>
    /// Hashes the ASCII bytes of the input with SHA-256 and returns 64 uppercase hex digits;
    /// callers lower-case the result before saving. Non-ASCII characters become '?' under ASCII
    /// encoding.
    /// </summary>
    public string Md5Sum(string input)
    {
        SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create();
        byte[] data = sha256Hash.ComputeHash(Encoding.ASCII.GetBytes(input));
        StringBuilder sBuilder = new StringBuilder();

        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("X2"));
        }
        return sBuilder.ToString();
    }
    /// <summary>
    /// Profile picture toggle. From state 0 it shows the picture: with a saved login it loads the
    /// picture for the saved id, and otherwise it starts a login and waits in state 2. From state 1
    /// it hides the picture. Presses are ignored while waiting.
    /// </summary>
    public void button18_ClickUp(iGUI.iGUIButton caller)
    {
		if(g_n_Show_FB_Profile_Pic == 2)
		{
			return ;
		}
		
		XML_DB.SndEffect_Play(4) ;

        if (g_n_Show_FB_Profile_Pic == 0)
        {
			g_n_Show_FB_Profile_Pic = 1 ;
			button18.label.text = XML_Get_ITEM_Text("button18", 1) ;
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue))
            {
                g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
            }
			if(g_n_FB_Logon == 1)
			{
				string strPID = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
			
				StartCoroutine(Load_Facebook_Image(strPID));
			}
			else
			{
				g_n_Show_FB_Profile_Pic = 2 ;
				g_n_FB_wait_login_count = 0 ;
				FacebookSNS.Instance().Login();
			}
        }
        else
        {
            button18.label.text = XML_Get_ITEM_Text("button18", 0) ;
            g_n_Show_FB_Profile_Pic = 0;
            image34.setEnabled(false);
        }
    }

    private Texture2D Texx2D;
	/// <summary>
	/// Coroutine that downloads the large profile picture for the id and waits for the request,
	/// then loads it into a reused texture and shows image34. The loop body runs only once.
	/// </summary>
	private System.Collections.IEnumerator Load_Facebook_Image(string _strFBID)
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
    /// Cycles sensitivity from 0 to 4 and back to 0, relabels the button, applies the matching
    /// factor to the player car and saves the level.
    /// </summary>
    public void button20_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4) ;
		
		g_nRec_Sensitive ++ ;
		if(g_nRec_Sensitive > 4)
		{
			g_nRec_Sensitive = 0 ;
		}
		
		button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive)  ;
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		switch(g_nRec_Sensitive)
        {
		case 0 : cc0.g_f_Sensitive = 0.5f ;	break ;
		case 1 : cc0.g_f_Sensitive = 0.75f ; break ;
		case 2 : cc0.g_f_Sensitive = 1.0f ; break ;
		case 3 : cc0.g_f_Sensitive = 1.25f ; break ;
		case 4 : cc0.g_f_Sensitive = 1.5f ; break ;
		}
		
        ES2.Save<int>(g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
	}
    /// <summary>
    /// Fades container4 out by 0.01 per frame and hides it once opacity drops below 0, about 101
    /// frames after starting from 1. The fade is held while mode 10 waits at stage 20.
    /// </summary>
    void Opening_Show()
	{
		if(!container4.enabled)
		{
			return ;
		}
		if(g_nBattleStartCountDownStage == 20)
		{
			return ;
		}
		
		g_f_Open_FadeOutRate -= 0.01f ;
		container4.opacity = g_f_Open_FadeOutRate ;
		if(g_f_Open_FadeOutRate < 0)
		{
			container4.setEnabled(false) ;
		}
	}
	/// <summary>
	/// Mode 10 only. Sends the weapon type, position and rotation as one '_'-joined string,
	/// type_x_y_z_w_qx_qy_qz with w first, as a reliable message under code 140.
	/// </summary>
	void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot)
	{
		if(work_ggs.g_n_GameMode != 10)
		{
			return ;
		}
		string strMsg = _nType.ToString() ;
		strMsg = strMsg + "_" + v3Pos.x.ToString() ;
		strMsg = strMsg + "_" + v3Pos.y.ToString() ;
		strMsg = strMsg + "_" + v3Pos.z.ToString() ;
		strMsg = strMsg + "_" + quaRot.w.ToString();
		strMsg = strMsg + "_" + quaRot.x.ToString() ;
		strMsg = strMsg + "_" + quaRot.y.ToString() ;
		strMsg = strMsg + "_" + quaRot.z.ToString();
		
		string strSend = work_ggs.Convert2JSON("140", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), strMsg) ;
        work_ggs.Net_Msg_Send_Reliable(strSend);
	}
	/// <summary>
	/// Polls the listener each frame. When user info arrives (flag 1), it saves the login and user
	/// fields and sets the flag to 2 so the info is handled once. While a picture waits on login
	/// (state 2), it loads the picture once the info is present, gives up after 120 frames (about
	/// four seconds at 30 fps) and resets on a reported login failure.
	/// </summary>
	void Checking_FB_UserInfo()
	{
        if(FacebookSNSListener.g_n_UserInfoArrived == 1)
		{
			g_n_FB_Logon = 1 ;
			
			FacebookSNSListener.g_n_UserInfoArrived = 2 ;
			g_str_User_ID = FacebookSNSListener.g_str_User_ID ;
			g_str_User_Name = FacebookSNSListener.g_str_User_Name ;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile ;
		
			ES2.Save<int>(g_n_FB_Logon, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
			ES2.Save<string>(g_str_User_ID, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
			ES2.Save<string>(g_str_User_Name, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Name].sValue);
			ES2.Save<string>(g_str_User_Profile, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_Photo].sValue);
		}
        if(g_n_Show_FB_Profile_Pic == 2)
		{
			if(FacebookSNSListener.g_n_UserInfoArrived == 2)
			{
				g_n_Show_FB_Profile_Pic = 1 ;
				button18.label.text = XML_Get_ITEM_Text("button18", 1) ;
				
				StartCoroutine(Load_Facebook_Image(g_str_User_ID));
			}
			
			
			g_n_FB_wait_login_count ++ ;
			int n = 120 - g_n_FB_wait_login_count ;
			if(g_n_FB_wait_login_count >= 120)
			{
				g_n_Show_FB_Profile_Pic = 0 ;
				button18.label.text = XML_Get_ITEM_Text("button18", 0) ;
			}
			if(FacebookSNSListener.g_n_loginFail == 1)
			{
				FacebookSNSListener.g_n_loginFail = 0 ;
				g_n_Show_FB_Profile_Pic = 0 ;
				button18.label.text = XML_Get_ITEM_Text("button18", 0) ;
			}
		}
	}
    /// <summary>
    /// Leaves the room: marks stage 12 in mode 10, loads scene 1 and sets the room-close request
    /// that Update acts on.
    /// </summary>
    public void button21_ClickUp(iGUI.iGUIButton caller)
    {
		if(g_nGameMode == 10)
		{
			work_ggs.g_n_Stage_Game = 12 ;
		}
		Application.LoadLevel(1) ;
		work_ggs.g_n_RoomCloseReq = 1 ;
	}


	/// <summary>
	/// Per-frame driver. Nothing runs until both data sources report loaded, and the first such
	/// frame runs the one-time init. The calls follow a fixed order: countdown sync, input, car
	/// creation, animations, countdown, HUD and car movement, then race-time accumulation. Every
	/// tenth frame it also updates the race menu, rank and results and handles a room-close
	/// request.
	/// </summary>
	void Update()
	{
        string sDebugMsg = string.Empty;
		if(container2.enabled)
		{
			sDebugMsg = string.Empty ;
			for(int ii = 0 ; ii < work_ggs.g_lis_RoomMemeber.Count ; ii ++)
			{
				if(work_ggs.g_lis_RoomMemeber[ii].bUse)
				{
					sDebugMsg = sDebugMsg + ii.ToString() + " used " + work_ggs.g_lis_RoomMemeber[ii].bUse.ToString() ;
					sDebugMsg = sDebugMsg + " participant id " + work_ggs.g_lis_RoomMemeber[ii].ParticipantId ;
					sDebugMsg = sDebugMsg + " rank " + work_ggs.g_lis_RoomMemeber[ii].nRank ;
					sDebugMsg = sDebugMsg + " name " + work_ggs.g_lis_RoomMemeber[ii].strName ;
					sDebugMsg += "\n" ;
				}
			}
		}

		
		if(!XML_DB.g_bLoad_Done || !gDat_Battle.g_bLoad_Done)
		{
			return ;
		}

        // Language_Update must come before the two direct-change passes, which read g_lis_Lang.
        if (g_bReq_Init)
        {
			g_bReq_Init = false ;
			InitG() ;

		    if(gDat_Battle.g_nSet_View == 0)
		    {
		        image3.image = (Texture)Resources.Load("game/eye_3") ;
		    }
		    else if(gDat_Battle.g_nSet_View == 1)
		    {
		        image3.image = (Texture)Resources.Load("game/eye_1_T0") ;
		    }
		    else if(gDat_Battle.g_nSet_View == 2)
		    {
		        image3.image = (Texture)Resources.Load("game/eye_1_T1") ;
		    }
		    print("set view  " + gDat_Battle.g_nSet_View) ;
			
			Language_Update() ;
			Update_Direct_Button_Change() ;
			Update_Direct_Label_Change() ;
		}

		// A room countdown signal restarts the local countdown from stage 0, which ends the
		// stage-20 wait.
		if(work_ggs.g_n_CountDownStart == 1)
		{
			work_ggs.g_n_CountDownStart = 0 ;
			g_nBattleStartCountDownStage = 0;
		}

		// The host (room host state 3) resends the countdown every 61 frames while it is still
		// waiting.
		if(g_nBattleStart == 0 && g_nGameMode == 10)
		{
			if(g_nBattleStartCountDownStage == 20 && work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart == 0)
			{
				g_nMultiplayer_Start_CountDownCount ++ ;
				if(g_nMultiplayer_Start_CountDownCount > 60)
				{
					work_ggs.Send2AllCountDown() ;
					g_nMultiplayer_Start_CountDownCount = 0 ;
					
				}
			}
		}
		
		Editor_Input() ;

        Check_FB_Share();
		Sim_Keyboard() ;


        AndroidControlling() ;
		
		InitPlaySet() ;
		
		Arrow_Anim() ;
		AndroidSpecKey() ;
		
		ResultMenu_Anim_Capture() ;
		CountDown() ;
        MapPos_update() ;
        Meter_update() ;
        SpeedUP_Menu_Effect();
        Car_Moving();
		Repos_icon();
		Menu_Wheel_Anim() ;
        Opening_Show() ;
		Checking_FB_UserInfo() ;
		Multiplayer_Other_Pic_Pos_update() ;
		// Race time grows only for cars that are running and in run stage 1; Result_Mode ranks by
		// this time.
		for(int ii = 0 ; ii < g_nTotalCar ; ii ++)
		{
			CarAI_CKIT ci = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
			if(ci.g_bRun && ci.g_nRunStage == 1)
			{
				ci.g_faccRaceTime += Time.deltaTime ;
			}	
		}
		RandGet_Display() ;

		g_nRunCount ++ ;
		if(g_nRunCount < 10)
		{
			return ;
		}
		g_nRunCount = 0 ;
		
        Racing_Menu_Info();
		Running_diff_mode() ;
		Result_Mode() ;
		Result_Mode_Multiplayer() ;
		Result_Mode_Multiplayer_Come() ;
		
		// A room-close request shows the closed-room panel, hides the pause menu and leaves the
		// current room if there is one.
		if(work_ggs.g_n_RoomCloseReq == 1)
		{
			g_nRunCount = 0 ;
			work_ggs.g_n_RoomCloseReq = 0 ;
			container6.setEnabled(true) ;
			container3.setEnabled(false) ;
			
			GoogleRoom goo = GoogleGPGS.Instance().GetCurrentRoom() ;
			if(goo != null)
			{
				GoogleGPGS.Instance().LeaveRoom(goo.roomId) ;
			}
			GoogleGPGSListener.g_n_Allow2Room = 0 ;
		}
	}

	/// <summary>
	/// Treats a point as visible when it is within 300 units of the camera and less than 90 degrees
	/// from its forward direction; points behind the camera or farther away count as hidden.
	/// </summary>
	private bool Check_Visible_In_Camera(Vector3 vPosObj)
	{
		Vector3 v3Dir = vPosObj - Camera.main.transform.position ;
		float fAngle = Vector3.Angle(Camera.main.transform.forward, v3Dir) ;
		if(Vector3.Magnitude(v3Dir) > 300)
		{
			return false ;
		}
		if(fAngle < 90)
		{
			return true ;
		}
		return false ;
	}
	
	/// <summary>
	/// Mode 10 only. For each car, finds its room member by participant id and, for other players,
	/// places that member's picture above the car on screen. The lift above the car grows with
	/// distance, as 5 × distance / 300 clamped to the range 1.5 to 5: a car 150 units away gets
	/// 2.5, and one 30 units away gets 1.5.
	/// </summary>
	private void Multiplayer_Other_Pic_Pos_update()
	{
		if(g_nGameMode == 10)
		{
			for(int ii = 0 ; ii < g_nTotalCar ; ii ++)
			{
				CarAI_CKIT cc1 = gobjs_Car[ii].GetComponent<CarAI_CKIT>() ;
				if(cc1)
				{			
					for(int jj = 0 ; jj < work_ggs.g_lis_RoomMemeber.Count ; jj ++)
					{
						if(work_ggs.g_lis_RoomMemeber[jj].bUse && work_ggs.g_lis_RoomMemeber[jj].ParticipantId == cc1.g_str_ParticipantId)
						{
							if(work_ggs.g_lis_RoomMemeber[jj].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
							{
								Rect mapP1 ;

								Vector3 vTmp = cc1.transform.position  ;
								
								if(Check_Visible_In_Camera(vTmp))
								{
									float fDist = Vector3.Magnitude(vTmp - Camera.main.transform.position) ;
									float fDisPos = ((5.0f * fDist) / 300) ;
									fDisPos = Mathf.Clamp(fDisPos, 1.5f, 5) ;
									vTmp.y += fDisPos ;
									
									Vector3 pos = Camera.main.WorldToScreenPoint(vTmp) ;
									if(g_lis_GGSGUIItems[jj].img_Pic)
									{
										mapP1 = g_lis_GGSGUIItems[jj].img_Pic.getAbsoluteRect() ;
										Vector2 v2Tmp ;
										v2Tmp.x = pos.x - mapP1.width/2.0f ;
										// Screen points start at the bottom and GUI positions at
										// the top, so y is flipped and the image height
										// subtracted, which puts the picture above the point.
										v2Tmp.y = Screen.height - pos.y - mapP1.height ;
										
										g_lis_GGSGUIItems[jj].img_Pic.setPosition(v2Tmp) ;
										g_lis_GGSGUIItems[jj].img_Pic.setEnabled(true) ;
									}
								}
								else
								{
									if(g_lis_GGSGUIItems[jj].img_Pic)
									{
										g_lis_GGSGUIItems[jj].img_Pic.setEnabled(false) ;
									}
								}
							}
						}
					}
				}
			}
		}
	}
    void Sim_Keyboard()
    {
		if(Input.GetKeyDown(KeyCode.V))
		{
			Act_Mine_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.V))
		{
			Act_Mine_KeyUp() ;
		}
		if(Input.GetKeyDown(KeyCode.F))
		{
			Act_Gun_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.F))
		{
			Act_Gun_KeyUp() ;
		}
		if(Input.GetKeyDown(KeyCode.R))
		{
			Act_Missile_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.R))
		{
			Act_Missile_KeyUp() ;
		}
        if (Input.GetKeyDown(KeyCode.E))
		{
			Act_AutoDrive_KeyDown() ;
		}
        if (Input.GetKeyUp(KeyCode.E))
		{
			Act_AutoDrive_KeyUp() ;
		}
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			Act_SpeedUp_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.Q))
		{
			Act_SpeedUp_KeyUp() ;
		}
		
		
		
		if(Input.GetKeyDown(KeyCode.W))
		{
			Act_Speed_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.W))
		{
			Act_Speed_KeyUp() ;
		}
		
		if(Input.GetKeyDown(KeyCode.S))
		{
			Act_Brake_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			Act_Brake_KeyUp() ;
		}
		if(Input.GetKeyDown(KeyCode.D))
		{
			Act_Move_Right_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.D))
		{
			Act_Move_Right_KeyUp() ;
		}
		if(Input.GetKeyDown(KeyCode.A))
		{
			Act_Move_Left_KeyDown() ;
		}
		if(Input.GetKeyUp(KeyCode.A))
		{
			Act_Move_Left_KeyUp() ;
		}
	}
	
    /// <summary>
    /// Rotates the tachometer needle to 58 degrees plus the absolute engine RPM × 0.03, so 3000 RPM
    /// gives 148 degrees. Skipped when the car has no engine controller.
    /// </summary>
    void Meter_update()
    {
        CarAI_CKIT cs = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if (cs.gcomp_JCtrl)
		{
			float fswaprpm = Mathf.Abs(cs.gcomp_JCtrl.EngineRPM*0.03f) ;
			image41.setRotation(58 + fswaprpm);
		}
    }

	// key parameter
	private int g_nGlobalRunCount;
	/// <summary>
	/// Frames since the first share press, counted in ResultMenu_Anim_Capture.
	/// </summary>
	private int g_nScreenCapture_TimeCount;
    private float g_fBattleStartCountDown;
    /// <summary>
    /// Countdown stage as stepped by CountDown; 20 means mode 10 is waiting for the room.
    /// </summary>
    private int g_nBattleStartCountDownStage = 0;

	
    /// <summary>
    /// Places each car's minimap icon from its world x and z. x is negated, so positive world x
    /// moves the icon left, while positive z moves it down. Example: with a ratio of 2 and a car at
    /// x 10, z -5, the icon centre sits 20 pixels left of and 10 pixels above the map centre.
    /// </summary>
    private void MapPos_update()
    {
        
        Rect mapP1;
        float fx1, fy1;
        Vector2 v2Pos;
        v2Pos = new Vector2();

		mapP1 = image15.getAbsoluteRect();
		
		for(int jj = 0 ; jj < g_nTotalCar ; jj ++)
		{
			switch(jj)
			{
				case 0 : mapP1 = image15.getAbsoluteRect(); break ;
				case 1 : mapP1 = image16.getAbsoluteRect(); break ;
				case 2 : mapP1 = image17.getAbsoluteRect(); break ;
				case 3 : mapP1 = image18.getAbsoluteRect(); break ;
				case 4 : mapP1 = image19.getAbsoluteRect(); break ;
				case 5 : mapP1 = image20.getAbsoluteRect(); break ;
				case 6 : mapP1 = image21.getAbsoluteRect(); break ;
			}
			fx1 = gobjs_Car[jj].transform.position.x * g_fMap_Mid_X_Ratio;
			fy1 = gobjs_Car[jj].transform.position.z * g_fMap_Mid_Y_Ratio;
			
			mapP1.x = fx1 ;
			mapP1.y = fy1 ;
			v2Pos.x = -mapP1.x + g_fMap_Mid_X - mapP1.width / 2;
			v2Pos.y = mapP1.y + g_fMap_Mid_Y - mapP1.height / 2;
			
			switch(jj)
			{
				case 0 : image15.setPosition(v2Pos) ; break ;
				case 1 : image16.setPosition(v2Pos) ; break ;
				case 2 : image17.setPosition(v2Pos) ; break ;
				case 3 : image18.setPosition(v2Pos) ; break ;
				case 4 : image19.setPosition(v2Pos) ; break ;
				case 5 : image20.setPosition(v2Pos) ; break ;
				case 6 : image21.setPosition(v2Pos) ; break ;
			}
		}
	}
	/// <summary>
	/// Control type 0 turns g_nPlayerMoveDir into steering commands 0 (left), 1 (right) or -1
	/// (none) every frame; other control types leave steering to the car. While the race HUD is up,
	/// image35 mirrors the wrong-direction flag.
	/// </summary>
	private void Car_Moving()
	{
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		
		if(g_nPlayerControlType == 0)
		{
			if(g_nPlayerMoveDir == -1)
			{
				cc0.Car_Touch_Ctrl(0);
			}
			if(g_nPlayerMoveDir == 1)
			{
				cc0.Car_Touch_Ctrl(1);
			}
			if(g_nPlayerMoveDir == 0)
			{
				cc0.Car_Touch_Ctrl(-1);
			}
		}
        if (container1.enabled)
        {
            if (cc0.g_b_WrongDir)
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
	/// Runs every tenth frame. It refreshes the item counts when the car flags a change, then shows
	/// lap, speed in km/h and lap time. Example: 75.456 s splits into 1, 15 and 45 and is shown as
	/// 1:15:45 (minutes, seconds, hundredths).
	/// </summary>
	private void Racing_Menu_Info(){
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
		if(cc0.g_bReqUIUpdate)
		{
			cc0.g_bReqUIUpdate = false ;
			g_nRec_Item_Gun = cc0.g_nItem_Gun ;
			g_nRec_Item_Speed = cc0.g_nItem_Speed ;
			g_nRec_Item_Missile = cc0.g_nItem_Missile ;
			g_nRec_Item_Mine = cc0.g_nItem_Mine ;

			label54.label.text = g_nRec_Item_Gun.ToString() ;
			label55.label.text = g_nRec_Item_Missile.ToString() ;
			label56.label.text = g_nRec_Item_Mine.ToString() ;
			label57.label.text = g_nRec_Item_Speed.ToString() ;
		}
		
		label1.label.text = cc0.g_nCircle.ToString() + "  /  " +  cc0.g_nRace_TotalCircle.ToString() ;
		label4.label.text = Mathf.Round(cc0.rigidbody.velocity.magnitude * 3.6f).ToString() ;
		int n1 = Mathf.FloorToInt(cc0.g_fCircleTime / 60) ;
		int n2 = Mathf.FloorToInt(cc0.g_fCircleTime - n1 * 60) ;
		int n3 = Mathf.FloorToInt((cc0.g_fCircleTime - n1 * 60 - n2)*100) ;
		g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", n1, n2, n3);
				
		label3.label.text = g_str_niceTime ;
	}
	
	/// <summary>
	/// Live rank while the player is running and the results are closed. It starts at the car count
	/// and drops by one for each opponent whose distance (accumulated plus current run) is below
	/// the player's, so with 6 cars and the player ahead of 4 the rank is 2. Equal distances count
	/// against the player. Single-player modes then adjust computer pace.
	/// </summary>
	private void Running_diff_mode(){
		g_bWin = false ;
		CarAI_CKIT cc0 ;
		cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(cc0.g_bRun && !container2.enabled)
		{
			int nRank = g_nTotalCar ;
			float fAcc0 = cc0.g_Race_fAccDistance + cc0.g_Race_fRunLength ;
			
			if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)
			{
		        nRank = g_nTotalCar; 
				for (int ii = 1; ii < g_nTotalCar; ii++)
				{
					cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
					float fAcc1 = cc0.g_Race_fAccDistance + cc0.g_Race_fRunLength ;
					if(fAcc0 > fAcc1)
					{
						nRank -- ;
					}
				}
                label2.label.text = nRank.ToString();
				
				if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
				{
					Monitor_CPU_Car_Speed(nRank) ;
				}
				
				g_nPlayer_Rank = nRank ;
			}
			g_strPlayer_Time = g_str_niceTime ;
		}
	}
	
	/// <summary>
	/// Modes 1 to 3, once the player car stops running. Switches to the result panel and view 3,
	/// ranks the player by race time and records the best rank per scene. Then it pays prizes for
	/// the top three, unlocks the next scene, saves items and sets mode-specific result text and
	/// banners.
	/// </summary>
	private void Result_Mode()
	{
 		CarAI_CKIT cc0 ;
		int nRank = g_nTotalCar;

		cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		
		if(!cc0.g_bRun && !container2.enabled)
		{

			if(g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
			{
				container1.setEnabled(false);
				container2.setEnabled(true);
				g_nPrev_View_Type = gDat_Battle.g_nSet_View ;
				gDat_Battle.g_nSet_View = 3 ;
				
				if(g_b_Hide_FB_Button)
				{
					button16.setEnabled(false) ;
					button18.setEnabled(false) ;
				}
				
				float fAcc0 = cc0.g_faccRaceTime;
				
		        nRank = g_nTotalCar; 
				// Opponents whose accumulated time is larger than the player's count as behind.
				// Example: with 5 cars and two larger times, the rank is 3.
				for (int ii = 1; ii < g_nTotalCar; ii++)
				{
					cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
					float fAcc1 = cc0.g_faccRaceTime;
					if(fAcc1 > fAcc0)
					{
						nRank -- ;
					}
				}
				g_nPlayer_Rank = nRank ;
				
				// The best rank per scene defaults to 8 when unsaved and is only ever lowered.
				// Example: with 3 stored, a finish of 2 saves 2, and a finish of 4 keeps 3.
				int nCNT = 8 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID))
				{
					nCNT = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID);
				}
				if(g_nPlayer_Rank < nCNT)
				{
					ES2.Save<int>(g_nPlayer_Rank, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue+gDat_Battle.g_s_nSceneID);
					nCNT = g_nPlayer_Rank ;
				}
				label5.label.text = nCNT.ToString() ;
				label6.label.text = g_nPlayer_Rank.ToString() ;
				label7.label.text = g_strPlayer_Time ;

				cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>() ;
				
				if((g_nPlayer_Rank < 4))
				{
					int nRankCnt = 0 ;
					if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
					{
						nRankCnt = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
					}
					nRankCnt ++ ;
		            ES2.Save<int>(nRankCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

					// PrizeType0 lists prizes by rank, joined with '_'; rank r uses entry r-1, so
					// the list needs three entries.
					string[] arrayAward = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_') ;
					label8.label.text = arrayAward[g_nPlayer_Rank - 1] ;
					int nAward = 0 ;
					nAward = int.Parse(arrayAward[g_nPlayer_Rank - 1]) ;
					Get_Award(nAward) ;

					// Modes 2 and 3 add the prize to the carried score and save it to both score
					// keys.
					if(g_nGameMode > 1)
					{
						g_nRec_Acc_Score_New = g_nRec_Acc_Score_New + int.Parse(arrayAward[g_nPlayer_Rank - 1]) ;
						label26.label.text = g_nRec_Acc_Score_New.ToString() ;
						
						int nScoreTmp = g_nRec_Acc_Score_New ;
						ES2.Save<int>(nScoreTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
						ES2.Save<int>(nScoreTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					}
					button5.setEnabled(false) ;
					label22.setEnabled(false) ;
					
					// For any scene but the last, the next button is offered and the next scene's
					// lock is cleared; label22 appears only when that scene was locked before.
					if(gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1)
					{
						button5.setEnabled(true) ;
						
						int nSel_Scene = gDat_Battle.g_s_nSceneID + 1 ;
						string sLockr = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nSel_Scene.ToString() ;
						int nLockr = 1 ;
						string strFileLock = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + sLockr ;
					    if(ES2.Exists(strFileLock))
					    {
							nLockr = ES2.Load<int>(strFileLock);
						}
						if(nLockr == 1)
						{
							label22.setEnabled(true) ;
							nLockr = 0 ;
							ES2.Save<int>(nLockr, strFileLock);
						}
					}
				}
				cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
				g_nRec_Item_Gun = cc0.g_nItem_Gun ;
				g_nRec_Item_Speed = cc0.g_nItem_Speed ;
				g_nRec_Item_Missile = cc0.g_nItem_Missile ;
				g_nRec_Item_Mine = cc0.g_nItem_Mine ;
				
				int nAccTmp ;
				nAccTmp = g_nRec_Item_Gun ;
				ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
				nAccTmp = g_nRec_Item_Speed ;
				ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
				nAccTmp = g_nRec_Item_Missile ;
				ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
				nAccTmp = g_nRec_Item_Mine ;
				ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
				
				
				// Mode 1 zeroes the current score key and hides the continue and score widgets.
				if(g_nGameMode == 1)
				{
					int n111 = 0 ;
					ES2.Save<int>(n111, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					button4.setEnabled(false) ;
					button5.setEnabled(false) ;
					image38.setEnabled(false) ;
					label25.setEnabled(false) ;
					label26.setEnabled(false) ;
					label27.setEnabled(false) ;
					Color c = new Color();
					c.r = 0;
					c.g = 255;
					c.b = 255;
					c.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28", 1)  ;
					label28.setColor(c) ;
				}
				else if(g_nGameMode == 2)
				{
					Color c = new Color();
					c.r = 0;
					c.g = 255;
					c.b = 132;
					c.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28", 2)  ;
					label28.setColor(c) ;
				}
				else if(g_nGameMode == 3)
				{
					button4.setEnabled(false) ;
					Color c = new Color();
					c.r = 255;
					c.g = 128;
					c.b = 128;
					c.a = 255;
					label28.label.text = XML_Get_ITEM_Text("label28", 3)  ;
					label28.setColor(c) ;
					// Mode 3 zeroes the current score on a rank of 4 or worse; a top-three finish
					// on the last scene saves the game-success flag.
					if(g_nPlayer_Rank >= 4)
					{
						int n111 = 0 ;
						ES2.Save<int>(n111, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
					}
					if(gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count && g_nPlayer_Rank < 4)
					{
						ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
					}
				}

                image27.setEnabled(true);
		        // Banners exist in ENG, BIG5 and GB, and any other language falls back to ENG.
		        string sGuageLang = "ENG" ;
		        if(g_str_Lang == "BIG5" || g_str_Lang == "GB" )
		        {
					sGuageLang = g_str_Lang ;
		        }

		
		        // Ranks 1 to 3 each pick their own banner and rank badge; any rank above 3 shows
		        // the failure banner and hides the badge.
		        switch(g_nPlayer_Rank)
		        {
		        case 1 : 
                  image27.image = (Texture)Resources.Load("game/over_ui_ordinary_" + sGuageLang) ;
                  image28.image = (Texture)Resources.Load("track/rank_1") ;
		          break ;
		        case 2 : 
                  image27.image = (Texture)Resources.Load("game/over_ui_perfect_" + sGuageLang) ;
                  image28.image = (Texture)Resources.Load("track/rank_2") ;
		          break ;
		        case 3 : 
                  image27.image = (Texture)Resources.Load("game/over_ui_good_" + sGuageLang) ;
                  image28.image = (Texture)Resources.Load("track/rank_3") ;
		          break ;
		        }
		        if(g_nPlayer_Rank > 3)
			    {
                  image27.image = (Texture)Resources.Load("game/over_ui_failure_" + sGuageLang) ;
                  image28.setEnabled (false); 
			    }
			}
		}

	}

	/// <summary>
	/// Mode 10 result received from the host. It runs once when work_ggs raises the result flag,
	/// fills the result rows from the received order, finds the local rank, pays the prize and
	/// saves items. It follows the same layout and payout rules as Result_Mode_Multiplayer.
	/// </summary>
	private void Result_Mode_Multiplayer_Come()
	{
		if(work_ggs.g_Net_n_Result_Come == 1)
		{
			work_ggs.g_n_Battle_Finish = 2 ;
			
			container1.setEnabled(false);
			container2.setEnabled(true);
			container5.setEnabled(true) ;
			g_nPrev_View_Type = gDat_Battle.g_nSet_View ;
			gDat_Battle.g_nSet_View = 3 ;
			
			image49.setEnabled(false) ;
			label19.setEnabled(false) ;
			label5.setEnabled(false) ;
			
			work_ggs.g_Net_n_Result_Come = 0 ;
			
			// The host's order is the participant ids joined with '~'.
			string strRank = work_ggs.g_Net_str_Rank ;
			string[] arrayRank = strRank.Split('~') ;
			// Ids beyond the six rows are ignored.
			for(int ii = 0 ; ii < arrayRank.Length && ii < g_lis_ResultGUIItems.Count ; ii ++)
			{
				g_lis_ResultGUIItems[ii].strParticiptant = arrayRank[ii] ;
			}
			
			int nMemberIndex ;
			string[] arrayAward = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_') ;
			for(int ii = 0 ; ii < g_lis_ResultGUIItems.Count ; ii ++)
			{
				if(ii < g_nTotalCar)
				{
					for(nMemberIndex = 0 ; nMemberIndex < work_ggs.g_lis_RoomMemeber.Count  ; nMemberIndex ++)
					{
						if(work_ggs.g_lis_RoomMemeber[nMemberIndex].bUse && g_lis_ResultGUIItems[ii].strParticiptant == work_ggs.g_lis_RoomMemeber[nMemberIndex].ParticipantId)
						{
							g_lis_ResultGUIItems[ii].img_Pic.image = work_ggs.g_lis_RoomMemeber[nMemberIndex].TexProfilePic ;
							g_lis_ResultGUIItems[ii].img_Pic.setEnabled(true) ;
							g_lis_ResultGUIItems[ii].lblName.label.text = work_ggs.g_lis_RoomMemeber[nMemberIndex].strName ;
							if(g_lis_ResultGUIItems[ii].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
							{
								g_nPlayer_Rank = ii + 1 ;
							}
							
						}
					}
					
					// Only the first three rows show a prize.
					if(ii < 3)
					{
						g_lis_ResultGUIItems[ii].lblScore.label.text = arrayAward[ii] ;
					}
				}
			}

			// Pays only for ranks 1 to 3; a rank of 0 means the local player was not found in the
			// order.
			if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
			{
				int nRankCnt = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
				{
					nRankCnt = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				}
				nRankCnt ++ ;
	            ES2.Save<int>(nRankCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

				label6.label.text = g_nPlayer_Rank.ToString() ;
				label8.label.text = arrayAward[g_nPlayer_Rank - 1] ;
				int nAward = 0 ;
				// The multiplayer prize is multiplied by the number of opponents, so a prize of 50
				// with 4 cars gives 150. It is added to both mode 10 award totals.
				nAward = int.Parse(arrayAward[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1) ;
				work_ggs.g_Result_Score_Got = nAward ;
				Get_Award(nAward) ;
				
				int nContribution = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
				{
					nContribution = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				}
				nContribution += nAward ;
				ES2.Save<int>(nContribution, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				
				nContribution = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
				{
					nContribution = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				}
				nContribution += nAward ;
				ES2.Save<int>(nContribution, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
				
				button5.setEnabled(false) ;
				label22.setEnabled(false) ;
			}
			
			
			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			g_nRec_Item_Gun = cc0.g_nItem_Gun ;
			g_nRec_Item_Speed = cc0.g_nItem_Speed ;
			g_nRec_Item_Missile = cc0.g_nItem_Missile ;
			g_nRec_Item_Mine = cc0.g_nItem_Mine ;
			
			int nAccTmp = g_nRec_Item_Gun ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			nAccTmp = g_nRec_Item_Speed ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			nAccTmp = g_nRec_Item_Missile ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			nAccTmp = g_nRec_Item_Mine ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			if(g_nGameMode == 10)
			{
				int n111 = 0 ;
				ES2.Save<int>(n111, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				button4.setEnabled(false) ;
				button5.setEnabled(false) ;
				image38.setEnabled(false) ;
				label25.setEnabled(false) ;
				label26.setEnabled(false) ;
				label27.setEnabled(false) ;
				Color c = new Color();
				c.r = 255;
				c.g = 128;
				c.b = 0;
				c.a = 255;
				label28.label.text = XML_Get_ITEM_Text("label28", 10)  ;
              	label28.setColor(c) ;
			}
			
			// ui updates
			
		    string sGuageLang = "ENG" ;
		    if(g_str_Lang == "BIG5" || g_str_Lang == "GB" )
		    {
				sGuageLang = g_str_Lang ;
		    }
		
			image27.setEnabled(true) ;
		    switch(g_nPlayer_Rank)
		    {
		    case 1 : 
              image27.image = (Texture)Resources.Load("game/over_ui_ordinary_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_1") ;
		      break ;
		    case 2 : 
              image27.image = (Texture)Resources.Load("game/over_ui_perfect_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_2") ;
		      break ;
		    case 3 : 
              image27.image = (Texture)Resources.Load("game/over_ui_good_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_3") ;
		      break ;
		    }
		    if(g_nPlayer_Rank > 3)
			{
              image27.image = (Texture)Resources.Load("game/over_ui_failure_" + sGuageLang) ;
              image28.setEnabled (false); 
			}

		}
	}
	
	
	/// <summary>
	/// Mode 10 result when this device's race finishes (battle finish state 1). It sets the state
	/// to 2 so it runs once, sorts all cars by distance and sends the order if this device is the
	/// host. It then fills the rows and pays in the same way as the received-order path.
	/// </summary>
	private void Result_Mode_Multiplayer()
	{
		if(g_nGameMode == 10 && work_ggs.g_n_Battle_Finish == 1)
		{
			work_ggs.g_n_Battle_Finish = 2 ;
			
			int nRank = g_nTotalCar;
			work_ggs.g_n_Battle_Finish = 2 ;
			container1.setEnabled(false);
			container2.setEnabled(true);
			container5.setEnabled(true) ;
			g_nPrev_View_Type = gDat_Battle.g_nSet_View ;
			gDat_Battle.g_nSet_View = 3 ;
			
			if(g_b_Hide_FB_Button)
			{
				button16.setEnabled(false) ;
				button18.setEnabled(false) ;
			}
			
			image49.setEnabled(false) ;
			label19.setEnabled(false) ;
			label5.setEnabled(false) ;
			
			int ii ,jj ;
			CarAI_CKIT cc0 ;
			for(ii = 0 ; ii < g_nTotalCar ; ii ++)
			{
				  cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
				  g_lis_ResultGUIItems[ii].fRacLength =  cc0.g_Race_fAccDistance + cc0.g_Race_fRunLength;
				  g_lis_ResultGUIItems[ii].strParticiptant = cc0.g_str_ParticipantId;
			}
			
			// Exchange sort, largest distance first: for each slot ii, a later row is swapped in
			// whenever it has gone further. Distances 10, 30 and 20 end as 30, 20 and 10, with the
			// ids moved along with them.
			for(ii = 0 ; ii < g_nTotalCar - 1 ; ii ++)
			{
				for(jj = ii + 1 ; jj < g_nTotalCar ; jj ++)
				{
					if(g_lis_ResultGUIItems[ii].fRacLength < g_lis_ResultGUIItems[jj].fRacLength)
					{
						float f_T = g_lis_ResultGUIItems[ii].fRacLength ;
						string s_T = g_lis_ResultGUIItems[ii].strParticiptant ;
						
						g_lis_ResultGUIItems[ii].fRacLength = g_lis_ResultGUIItems[jj].fRacLength ;
						g_lis_ResultGUIItems[ii].strParticiptant = g_lis_ResultGUIItems[jj].strParticiptant ;
						
						g_lis_ResultGUIItems[jj].fRacLength = f_T ;
						g_lis_ResultGUIItems[jj].strParticiptant = s_T ;
					}
				}
			}
			
			
			// The host joins the ids with '~' and sends them to the other players under message
			// code 110.
			if(work_ggs.g_n_RoomHost == 3)
			{
				string s_T = string.Empty ;
				for(ii = 0 ; ii < g_nTotalCar ; ii ++)
				{
					s_T += g_lis_ResultGUIItems[ii].strParticiptant ;
					if(ii < g_nTotalCar - 1)
					{
						s_T += "~" ;
					}
				}
				string strSend = work_ggs.Convert2JSON("110", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), s_T) ;
	            work_ggs.Net_Msg_Send_Reliable(strSend);
			}
			
			
			int nMemberIndex ;
			string[] arrayAward = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_') ;
			for(ii = 0 ; ii < g_lis_ResultGUIItems.Count ; ii ++)
			{
				if(ii < g_nTotalCar)
				{
					for(nMemberIndex = 0 ; nMemberIndex < work_ggs.g_lis_RoomMemeber.Count  ; nMemberIndex ++)
					{
						if(work_ggs.g_lis_RoomMemeber[nMemberIndex].bUse && g_lis_ResultGUIItems[ii].strParticiptant == work_ggs.g_lis_RoomMemeber[nMemberIndex].ParticipantId)
						{
							g_lis_ResultGUIItems[ii].img_Pic.image = work_ggs.g_lis_RoomMemeber[nMemberIndex].TexProfilePic ;
							g_lis_ResultGUIItems[ii].img_Pic.setEnabled(true) ;
							g_lis_ResultGUIItems[ii].lblName.label.text = work_ggs.g_lis_RoomMemeber[nMemberIndex].strName ;
							if(g_lis_ResultGUIItems[ii].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
							{
								g_nPlayer_Rank = ii + 1 ;
							}
						}
					}
					
					if(ii < 3)
					{
						g_lis_ResultGUIItems[ii].lblScore.label.text = arrayAward[ii] ;
					}
				}
			}
			
			
			cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			if(g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
			{
				int nRankCnt = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
				{
					nRankCnt = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				}
				nRankCnt ++ ;
	            ES2.Save<int>(nRankCnt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
				
				label6.label.text = g_nPlayer_Rank.ToString() ;
				label8.label.text = arrayAward[g_nPlayer_Rank - 1] ;
				int nAward = 0 ;
				nAward = int.Parse(arrayAward[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1) ;
				work_ggs.g_Result_Score_Got = nAward ;
				Get_Award(nAward) ;
				
				int nContribution = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
				{
					nContribution = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				}
				nContribution += nAward ;
				ES2.Save<int>(nContribution, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
				
				nContribution = 0 ;
				if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
				{
					nContribution = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				}
				nContribution += nAward ;
				ES2.Save<int>(nContribution, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
				
				
				button5.setEnabled(false) ;
				label22.setEnabled(false) ;
			}
			
			
			cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			g_nRec_Item_Gun = cc0.g_nItem_Gun ;
			g_nRec_Item_Speed = cc0.g_nItem_Speed ;
			g_nRec_Item_Missile = cc0.g_nItem_Missile ;
			g_nRec_Item_Mine = cc0.g_nItem_Mine ;
			
			int nAccTmp = g_nRec_Item_Gun ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
			nAccTmp = g_nRec_Item_Speed ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
			nAccTmp = g_nRec_Item_Missile ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
			nAccTmp = g_nRec_Item_Mine ;
			ES2.Save<int>(nAccTmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
			
			
			if(g_nGameMode == 10)
			{
				int n111 = 0 ;
				ES2.Save<int>(n111, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
				button4.setEnabled(false) ;
				button5.setEnabled(false) ;
				image38.setEnabled(false) ;
				label25.setEnabled(false) ;
				label26.setEnabled(false) ;
				label27.setEnabled(false) ;
				Color c = new Color();
				c.r = 255;
				c.g = 128;
				c.b = 0;
				c.a = 255;
				label28.label.text = XML_Get_ITEM_Text("label28", 10)  ;
              	label28.setColor(c) ;
			}
			
			// ui updates
			
		    string sGuageLang = "ENG" ;
		    if(g_str_Lang == "BIG5" || g_str_Lang == "GB" )
		    {
				sGuageLang = g_str_Lang ;
		    }
		
			image27.setEnabled(true) ;
		    switch(g_nPlayer_Rank)
		    {
		    case 1 : 
              image27.image = (Texture)Resources.Load("game/over_ui_ordinary_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_1") ;
		      break ;
		    case 2 : 
              image27.image = (Texture)Resources.Load("game/over_ui_perfect_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_2") ;
		      break ;
		    case 3 : 
              image27.image = (Texture)Resources.Load("game/over_ui_good_" + sGuageLang) ;
              image28.image = (Texture)Resources.Load("track/rank_3") ;
		      break ;
		    }
		    if(g_nPlayer_Rank > 3)
			{
              image27.image = (Texture)Resources.Load("game/over_ui_failure_" + sGuageLang) ;
              image28.setEnabled (false); 
			}
		}
	}

	/// <summary>
	/// Prefix of the language asset name; the language code is appended to it, for example ENG.
	/// </summary>
	private string g_lang_table_name = "Language_game_" ;
	
	private void Language_Update()
	{
		SQL_2_LANG() ;
	}
	
	
    /// <summary>
    /// Reloads g_lis_Lang from the xml resource for the current language, adding one entry per BTN
    /// tag with Name, Var, SEQ, DFS and TEXT attributes. The asset must exist for every language
    /// code that can be saved.
    /// </summary>
    void SQL_2_LANG()
    {
        g_lis_Lang.Clear();

		TextAsset asset = (TextAsset)Resources.Load("xml/"+g_lang_table_name + g_str_Lang,typeof(TextAsset));
		string testString = asset.ToString();
		
		XMLInStream decoder_Item = new XMLInStream(testString);
		decoder_Item.List("BTN", entryStream =>
        {

            // on each BTN tag
            string sName ;
			int nSEQ ;
			string sVAR ;
			float fDFS ;
			string s_TEXT ;
			
            entryStream.Attribute("Name", out sName).Attribute("Var", out sVAR).Attribute("SEQ", out nSEQ)
				.Attribute("DFS", out fDFS).Attribute("TEXT", out s_TEXT)
			;
			
            clsLang Item = new clsLang();
            Item.Name = sName ;
            Item.SEQ = nSEQ ;
            Item.VAR = sVAR ;
            Item.fDFS = fDFS ;
            Item.sTEXT = XML_TO_STRING_ADD_LineBreak(s_TEXT) ;
			
            g_lis_Lang.Add(Item);
         });

    }
	/// <summary>
	/// Turns each '~' into a line break, so "Tap~to start" becomes two lines. A text without '~'
	/// comes back unchanged.
	/// </summary>
	private string XML_TO_STRING_ADD_LineBreak(string strSource)
	{
		string strTarget ;
		string[] strSEQ = strSource.Split('~');
		
		strTarget = strSEQ[0] ;
		for(int jj = 1 ; jj < strSEQ.Length ; jj ++)
		{
			strTarget = strTarget + "\n" + strSEQ[jj] ;
		}
		return strTarget ;
	}
	/// <summary>
	/// True when any row has this VAR and SEQ.
	/// </summary>
	public static bool CHK_VAR_Exist(string strVar, int nSeq)
	{
		for(int ii = 0 ; ii < g_lis_Lang.Count ; ii ++)
		{
			if(g_lis_Lang[ii].VAR == strVar && g_lis_Lang[ii].SEQ == nSeq)
			{
				return true ;
			}
		}
		return false ;

	}
	/// <summary>
	/// Returns the text of the first row with this VAR and SEQ, or "none" when there is no such
	/// row.
	/// </summary>
	public static string Get_VAR_Text(string strVar, int nSeq)
	{
		string strDefault = "none" ;
		for(int ii = 0 ; ii < g_lis_Lang.Count ; ii ++)
		{
			if(g_lis_Lang[ii].VAR == strVar && g_lis_Lang[ii].SEQ == nSeq)
			{
				return g_lis_Lang[ii].sTEXT ;
			}
		}
		return strDefault ;
	}
	/// <summary>
	/// Returns the font size of the first matching row times the aspect ratio over 16:9, or an
	/// unscaled 0.5 when nothing matches.
	/// </summary>
	public static float Get_VAR_DFS(string strVar, int nSeq)
	{
		float fDefault = 0.5f ;

		float fRatio = Screen.width/(float)Screen.height ;
		fRatio /= 1.777f ;
		for(int ii = 0 ; ii < g_lis_Lang.Count ; ii ++)
		{
			if(g_lis_Lang[ii].VAR == strVar && g_lis_Lang[ii].SEQ == nSeq)
			{
				return g_lis_Lang[ii].fDFS  * fRatio;
			}
		}
		return fDefault ;
	}
    /// <summary>
    /// Looks up text by Name and SEQ and returns "none" when it is missing, which is what a widget
    /// then shows.
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string strDefault = "none";
        for (int ii = 0; ii < g_lis_Lang.Count; ii++)
        {
            if (g_lis_Lang[ii].Name == strName && g_lis_Lang[ii].SEQ == nSeq)
            {
                return g_lis_Lang[ii].sTEXT;
            }
        }
        return strDefault;
    }

    // export the track way points found by ray casting
    public void button7_ClickUp(iGUI.iGUIButton caller)
    {
        StreamWriter sw = File.CreateText("e:\\scene000.TXT");
        sw.WriteLine("<SCENE>");
        string sLine ;
        GameObject goBlock ;
        Vector3 v3Pos ;
        Vector3 v3Right = new Vector3() ;
        Vector3 v3Left = new Vector3() ;
        Ray ray = new Ray() ;
        RaycastHit hit ;

        for (int ii = 0; ii < 300; ii++)
        {
            // Zero-pads the index to three digits, so 7 becomes SB_007 and 42 becomes SB_042.
            if (ii < 10)
            {
                goBlock = GameObject.Find("SB_00" + ii.ToString());
            }
            else if (ii >= 10 && ii < 100)
            {
                goBlock = GameObject.Find("SB_0" + ii.ToString());
            }
            else
            {
                goBlock = GameObject.Find("SB_" + ii.ToString());
            }

            if (goBlock)
            {
                v3Pos = goBlock.transform.position;
                v3Pos.y += 0.2f;
                ray.origin = v3Pos;

                ray.direction = goBlock.transform.right;
                if (Physics.Raycast(ray, out hit, 1000))
                {
                    v3Right = hit.point;
                }
                ray.direction = -goBlock.transform.right;
                if (Physics.Raycast(ray, out hit, 1000))
                {
                    v3Left = hit.point;
                }

                sLine = "<WAYPOINT ID=\"" + ii.ToString()
                    + "\" x0=\"" + v3Pos.x.ToString() + "\" y0=\"" + v3Pos.y.ToString() + "\" z0=\"" + v3Pos.z.ToString()
                    + "\" x1=\"" + v3Right.x.ToString() + "\" y1=\"" + v3Right.y.ToString() + "\" z1=\"" + v3Right.z.ToString()
                    + "\" x2=\"" + v3Left.x.ToString() + "\" y2=\"" + v3Left.y.ToString() + "\" z2=\"" + v3Left.z.ToString()
                    + "\" >" + ii.ToString() + "</WAYPOINT>";
                sw.WriteLine(sLine);
            }
        }

        sw.WriteLine("</SCENE>");
        sw.Close();
    }

    public void button19_ClickUp(iGUI.iGUIButton caller)
    {
    }

	/// <summary>
	/// Turns the steering wheel icon toward a target each frame, moving 35 percent of the remaining
	/// gap. With anti-slip on, the target is 10 × the auto-slip range and label58 shows the
	/// remaining auto-drive seconds, truncated. With it off, the target is 30 × the car's steer
	/// angle and both the wheel and the label hide.
	/// </summary>
	void Menu_Wheel_Anim()
	{
		CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if(cc0.g_n_AnitSlipOut == 1)
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle,  10 * cc0.g_f_AutoSlip_DrivingRange, 0.35f);
            int CD = (int)cc0.g_float_Auto_Driving_RemainTime;
            this.label58.label.text = CD.ToString();
            this.label58.setEnabled(true);
			image22.setEnabled(true) ;
		}
		else
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 30 * cc0.g_fRT_SteerAngle, 0.35f);
            this.label58.setEnabled(false);
			image22.setEnabled(false) ;
		}
		image22.setRotation(g_f_Pic_tiring_angle);
	}

	/// <summary>
	/// Last formatted lap time, copied into g_strPlayer_Time during the race.
	/// </summary>
	private string g_str_niceTime = "none" ;
	private bool g_b_AutoRun = false ;
	/// <summary>
	/// Defaults to six; car creation overwrites it for each mode and scene.
	/// </summary>
	private int g_nTotalCar = 6 ;
    private bool g_bBrake;

	/// <summary>
	/// Paces computer cars by the player's rank once the player car has passed the middle waypoint
	/// block. In scene 0, rank 1 sets full pace and a later rank of 4 or worse slows them to 0.85.
	/// In other scenes, rank 1 or 2 sets full pace and rank 5 or worse slows them to 0.9. The state
	/// flag makes each change apply once, and ranks between the thresholds change nothing.
	/// </summary>
	void Monitor_CPU_Car_Speed(int _PlayerRank)
	{
		if(!g_b_Monitor_Speed_Start)
		{
			CarAI_CKIT cc0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
			if(cc0.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count/2)
			{
				g_b_Monitor_Speed_Start = true ;
			}
			return ;
		}
		bool bSetNPCSpeed = false ;
		float fSpeedRatio = 1.0f ;
		
		if(gDat_Battle.g_s_nSceneID == 0)
		{
			if(g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2)
			{
				g_n_CPU_CAR_Speed = 1 ;
				bSetNPCSpeed = true ;
				fSpeedRatio = 1.0f ;
			}
			else if(g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
			{
				g_n_CPU_CAR_Speed = -1 ;
				bSetNPCSpeed = true ;
				fSpeedRatio = 0.85f ;
			}
		}
		else
		{
			if(g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
			{
				g_n_CPU_CAR_Speed = 1 ;
				bSetNPCSpeed = true ;
				fSpeedRatio = 1.0f ;
			}
			else if(g_n_CPU_CAR_Speed == 1 && _PlayerRank > 4)
			{
				g_n_CPU_CAR_Speed = -1 ;
				bSetNPCSpeed = true ;
				fSpeedRatio = 0.9f ;
			}
		}

		if(bSetNPCSpeed)
		{
			for(int ii = 1 ; ii < g_nTotalCar ; ii ++)
			{
				CarAI_CKIT cc0 = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
				cc0.g_f_CPU_Car_Speed_T2 = fSpeedRatio ;
			}
		}
	}
}
