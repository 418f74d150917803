/*
 * Runs the in-race screen of a Unity car racing game built on the iGUI toolkit. It spawns the
 * player's and rival cars, runs the start countdown, and turns keyboard, touch and GUI events into
 * control codes for each car's CarAI_CKIT component. It also keeps the HUD (lap, speed, lap time,
 * rank, minimap, item counts) in step with the cars. Update waits until XML_DB and gDat_Battle
 * report their data loaded, runs InitG and the language pass once, then creates the cars through
 * InitPlaySet in that same frame. After that it runs the per-frame helpers every frame and the
 * ranking and result logic every tenth frame. Settings, items, points and records go through ES2
 * under keys built from the save-file prefix plus XML_DB base-value strings, and mode 10 builds
 * cars from the room member list and exchanges weapon and result messages through work_ggs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Net;

/// <summary>
/// Only one instance is expected per scene: Awake stores it in a static field so that getInstance
/// can hand it out. Nearly every per-frame helper reads gobjs_Car[0], so none of them may run
/// before InitPlaySet has spawned the cars.
/// </summary>
public class iGUICode_Scence2 : MonoBehaviour
{
    /// <summary>
    /// Started and set to loop when the countdown reaches its go stage, but only when the saved
    /// music switch is 1; stopped by the pause-menu restart.
    /// </summary>
    public AudioSource bgmMusic;
    /// <summary>
    /// Target texture for the profile-picture coroutine; a new 4x4 texture is created on every load
    /// and then filled with the downloaded image.
    /// </summary>
    private Texture2D Texx2D;
    /// <summary>
    /// One row of the language table read by SQL_2_LANG. Name is matched against a GUI element's
    /// variableName to set its text. VAR is used for font-size-only matches and the static VAR
    /// lookups. SEQ selects a variant, for example button16 states 0, 1, 5 and 6. fDFS is the
    /// dynamic font size before it is scaled for aspect ratio.
    /// </summary>
    public class clsLang
    {
        public string Name;
        public int SEQ;
        public string VAR;
        public float fDFS;
        public string sTEXT;
    };
    /// <summary>
    /// Static so that the static lookup helpers can read it. It is cleared and refilled by
    /// SQL_2_LANG; until then every lookup falls through to its default ("none" or 0.5).
    /// </summary>
    public static List<clsLang> g_lis_Lang;
    /// <summary>
    /// Elements registered by Add_LabBtn_To_Bank; only elements in these two lists receive text and
    /// font size from the language pass.
    /// </summary>
    private List<iGUI.iGUILabel> g_lis_igui_lbl;
    private List<iGUI.iGUIButton> g_lis_igui_btn;
    private int g_n_Car_Color;
    /// <summary>
    /// One row of the multiplayer result table. fRacLength and strParticiptant also serve as
    /// scratch fields while Result_Mode_Multiplayer sorts the finishers by distance.
    /// </summary>
    public class clsResultGUIItems
    {
        public iGUI.iGUIImage img_Pic;
        public iGUI.iGUILabel lblName;
        public iGUI.iGUILabel lblScore;
        public string strParticiptant;
        public float fRacLength;
    }
    /// <summary>
    /// Built in Start with exactly six rows bound to image67–72, label39–44 and label45–50; every
    /// loop over it is bounded by its Count.
    /// </summary>
    public static List<clsResultGUIItems> g_lis_ResultGUIItems;

    /// <summary>
    /// Picture shown above a remote car. The list is indexed by room member index, not by car
    /// index, so member m always uses row m.
    /// </summary>
    public class clsGGSGUIItems
    {
        public iGUI.iGUIImage img_Pic;
    }
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems;

    private int g_Rec_Now_nAdvClick;
    private int g_nSel_PlatformID;

    /// <summary>
    /// Screen centre of the minimap image and the pixels per world unit, both set by
    /// Update_Image_PosMap and read by MapPos_update. The X and Y ratios both divide by the same
    /// map width, so the minimap covers a square area of the world.
    /// </summary>
    private float g_fMap_Mid_X;
    private float g_fMap_Mid_Y;
    private float g_fMap_Mid_X_Ratio;   //   width / map width
    private float g_fMap_Mid_Y_Ratio;   //   height / map width

    /// <summary>
    /// Edge flags for the touch weapon buttons in AndroidControlling: a weapon fires once when a
    /// touch arrives and is re-armed only after the touch leaves, so holding a finger on the button
    /// does not fire every frame.
    /// </summary>
    private bool g_b_Trigger_Gun = false;
    private bool g_b_Trigger_Missile = false;
    private bool g_b_Trigger_AutoDrive = false;
    private bool g_b_Trigger_Mine = false;
    /// <summary>
    /// Frame counter the room host uses to re-send the countdown start message about every 61
    /// frames while waiting in stage 20.
    /// </summary>
    private int g_nMultiplayer_Start_CountDownCount;
    private float g_f_prev_FOV;
    /// <summary>
    /// Screenshot-share stage: 0 idle, 1 capture in progress, 2 screenshot loaded into image33 and
    /// ready to post when button16 is pressed again.
    /// </summary>
    private int g_n_Facebook_Stage;
    private int g_n_Facebook_logon_status;
    private int g_n_FB_wait_login_count;
    /// <summary>
    /// Profile picture state: 0 hidden, 1 shown or loading, 2 waiting for a login callback
    /// (button18 clicks are ignored in this state).
    /// </summary>
    private int g_n_Show_FB_Profile_Pic;
    /// <summary>
    /// Capture countdown driven by Check_FB_Share: 1 and 2 each hold image27 at full scale for one
    /// frame, 3 takes the screenshot, and 0 means idle.
    /// </summary>
    private int g_n_Start_Screen_Capture;
    /// <summary>
    /// Set once the player has passed half the track's waypoints; until then Monitor_CPU_Car_Speed
    /// does not adjust rival speed.
    /// </summary>
    private bool g_b_Monitor_Speed_Start;
    /// <summary>
    /// Consecutive result-frames in which the player moved below 20 km/h; once it passes 30 the
    /// reposition button is shown.
    /// </summary>
    private int g_n_repos_time_count = 0;
    /// <summary>
    /// Set on brake press so that the brake sound plays only once per press and not on every frame
    /// that the brake is held.
    /// </summary>
    private bool g_b_brake_sound_play = false;
    private int g_n_FB_Logon;
    private string g_str_User_ID;
    private string g_str_User_Name;
    private string g_str_User_Profile;
    private int g_Race_nLastSetBlock_scene;

    private int g_Rec_Now_nFBShare;
    private int g_nRec_FBShare;
    private int g_nRec_Daily_FBShare;

    /// <summary>
    /// Allocated with 7 slots in InitG; only the first g_nTotalCar entries are filled. Index 0 is
    /// the local player's car in single-player modes, and in mode 10 whenever the player's own
    /// participant is among the fighting members.
    /// </summary>
    GameObject[] gobjs_Car;
    /// <summary>
    /// -1 left, 0 none, 1 right. Car_Moving turns it into a steering code each frame, but only for
    /// control type 0.
    /// </summary>
    private int g_nPlayerMoveDir;
    private bool g_bReqGotoTrackSel = false;
    private bool g_b_Hide_Add_Button;
    private bool g_b_Hide_ADC_Button;
    private bool g_b_Hide_FB_Button;

    private int g_nScreenCapture_TimeCount;
    private bool g_b_AutoRun;
    private int g_nSet_Ctrl;
    private int g_nPlayer_Rank;
    /// <summary>
    /// 0 steers with the on-screen left and right buttons via g_nPlayerMoveDir; for any other value
    /// Car_Moving sends no steering codes. The value is passed to the car as g_PlayerControlType.
    /// </summary>
    private int g_nPlayerControlType;
    private int g_nGlobalRunCount;
    /// <summary>
    /// 0 until the countdown reaches its go stage and sets it to 1. Several handlers and
    /// AndroidControlling ignore input while it is 0.
    /// </summary>
    private int g_nBattleStart;
    /// <summary>
    /// 1 while the pause container (container3) is open; most input handlers return at once while
    /// it is set. Resume, restart and quit set it back to 0.
    /// </summary>
    private int g_nPopUpMenuStage;
    private string g_strPlayer_Time;
    private float g_f_FB_ShareDone_Opacity;
    private int g_nPrev_View_Type;
    private int g_nSpeedUpStage;
    /// <summary>
    /// Facebook post progress: 1 post sent, 2 fading in the done message, 3 finished.
    /// </summary>
    private int g_nFB_Share_Status;
    private float g_f_Anim_Opacity;
    /// <summary>
    /// Frame divider in Update: counts to 10, then runs the ranking and result logic once and
    /// restarts from 0.
    /// </summary>
    private int g_nRunCount;
    /// <summary>
    /// Seconds elapsed in the countdown, plus its stage. Stages 0–3 are the 3-2-1 numbers, 8 means
    /// racing with the go image still shown, and 9 means done. 20 means waiting for the multiplayer
    /// start signal, which keeps CountDown idle because that method runs only for stages below 9.
    /// </summary>
    private float g_fBattleStartCountDown;
    private int g_nBattleStartCountDownStage;
    private int g_nTrackSel;
    private int g_nTg_Dist;
    private int g_nTg_Award;
    private static iGUICode_Scence2 instance;
    private int g_nCarSel;
    private float g_f_Pic_tiring_angle;
    private bool g_bBrake;
    private string g_strLabel4content;
    private int g_nLang;
    private int g_nLoadStep;
    /// <summary>
    /// Prefix of the language asset: with g_str_Lang "ENG", SQL_2_LANG loads the text asset
    /// "xml/Language_game_ENG".
    /// </summary>
    private string g_lang_table_name = "Language_game_";
    /// <summary>
    /// Steering sensitivity index 0–4, mapped to 0.5, 0.75, 1.0, 1.25 and 1.5. The default of 2
    /// gives 1.0.
    /// </summary>
    private int g_nRec_Sensitive = 2;
    /// <summary>
    /// ObscuredInt from the anti-cheat library keeps the value obscured in memory; each save casts
    /// it to System.Int32 before ES2.Save.
    /// </summary>
    private ObscuredInt g_Rec_nMoney = 0;
    /// <summary>
    /// Opacity of the opening cover container4. It starts at 1 and drops by 0.01 per frame in
    /// Opening_Show.
    /// </summary>
    private float g_f_Open_FadeOutRate = 1f;
    private string g_str_niceTime = "none";
    private int g_n_facebook_wait_Count = 90;
    /// <summary>
    /// True until the first Update after data loading has run InitG and the language pass.
    /// </summary>
    private bool g_bReq_Init = true;
    /// <summary>
    /// Number of cars in the race, set by Create_Cars or Create_Cars_Mode10; every per-car loop
    /// uses it as its bound.
    /// </summary>
    private int g_nTotalCar = 6;
    private int g_nSet_SW_Snd = 1;
    private int g_nSet_SW_Music = 1;
    private int g_nSet_SW_Vibra = 1;
    private ObscuredInt g_nRec_Item_Speed = 0;
    private ObscuredInt g_nRec_Item_Gun = 0;
    private ObscuredInt g_nRec_Item_Missile = 0;
    private ObscuredInt g_nRec_Item_Mine = 0;
    private ObscuredInt g_nRec_Acc_Score_New = 0;
    private ObscuredInt g_nRec_Item_AutoDrive = 0;
    private int g_nAntiSlipOut = 1;
    private string g_str_Lang = "ENG";
    /// <summary>
    /// True until InitPlaySet has spawned the cars once; restarts spawn again through reStartGame
    /// instead.
    /// </summary>
    private bool g_nInitPlay = true;
    /// <summary>
    /// Modes 1, 2 and 3 are single-player variants; mode 10 is multiplayer.
    /// </summary>
    private int g_nGameMode = 1;
    /// <summary>
    /// Opacity of the tutorial arrows. It starts above 1 and loses 0.04 per frame, so from 1.5 it
    /// needs 38 frames to reach zero.
    /// </summary>
    private float g_fEduOpt = 1.5f;
    /// <summary>
    /// World width covered by the minimap, replaced by the scene's PosMapSize.
    /// </summary>
    private float g_fMapWidth = 100f;
    /// <summary>
    /// Hysteresis state for rival speed: -1 means rivals are slowed or not yet set, and 1 means
    /// rivals run at full factor.
    /// </summary>
    private int g_n_CPU_CAR_Speed = -1;

    /// <summary>
    /// Written by Application.CaptureScreenshot and read back from Application.persistentDataPath
    /// for preview and posting.
    /// </summary>
    public static string screenshotFilename = "FWHD_Screenshot.png";

    /// <summary>
    /// The iGUI element fields below are hidden from the Inspector. The code reaches each one
    /// through its field, and the language pass also matches elements by variableName.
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
    /// Loads the minimap texture for the current scene and derives its centre and scale. Example:
    /// with a 200-pixel-wide image and PosMapSize 100, the X ratio is 2 pixels per world unit.
    /// </summary>
    void     Update_Image_PosMap()
    {
        int i = gDat_Battle.g_s_nSceneID;
        image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[i].PosMapName) as Texture;
        g_fMapWidth = XML_DB.g_lis_Scene[i].PosMapSize;
        Rect _Rect = image4.getAbsoluteRect();
        g_fMap_Mid_X = _Rect.x + (_Rect.width / 2);
        g_fMap_Mid_Y = _Rect.y + (_Rect.height / 2);
        g_fMap_Mid_X_Ratio = _Rect.width / g_fMapWidth;
        g_fMap_Mid_Y_Ratio = _Rect.height / g_fMapWidth;

        // Hides the markers of unused car slots. For example, with 4 cars the loop covers k = 4
        // and 5, which disables image19 and image20; with the auto-run count of 2 it disables
        // image17 to image20.
        for (int k = g_nTotalCar; k < 6; k++)
        {
            switch (k)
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
    /// Syncs the anti-slip toggle into the icon and into the player's car. It needs gobjs_Car[0] to
    /// exist, so it can only run after the cars have been spawned.
    /// </summary>
    private void        AntiSlipOut_Update()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }
        _CarCKIT.g_n_AnitSlipOut = g_nAntiSlipOut;
    }

    private void        Touch_Disp_Update()
    {
    }
    /// <summary>
    /// Runs before Start. Besides publishing the instance, it keeps the screen awake during the
    /// race and asks for 30 frames per second, which the per-frame counters in this class are tuned
    /// around.
    /// </summary>
    private void        Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
    }
    /// <summary>
    /// Returns null before Awake has run, or when no instance is present in the scene.
    /// </summary>
    public static iGUICode_Scence2 getInstance()
    {
        return instance;
    }
    /// <summary>
    /// Sets up only the parts that need no loaded data: the element banks, the picture rows and the
    /// result rows. Settings, language and cars come later from Update once loading has finished.
    /// </summary>
    void Start()
    {
        // A global flag hides the screenshot-share and profile-picture buttons for the whole game.
        if (work_ggs.g_b_Hide_Game_FB)
        {
            button16.setEnabled(false);
            button18.setEnabled(false);
        }

        g_lis_Lang = new List<clsLang>();
        g_lis_igui_lbl = new List<iGUI.iGUILabel>();
        g_lis_igui_btn = new List<iGUI.iGUIButton>();

        // Must run after the two lists are created and before Update_Direct_*_Change, which walks
        // them.
        Add_LabBtn_To_Bank();

        root1.dynamicFontResizing = true;

        // The boost flash overlays stay hidden until SpeedUP_Menu_Effect starts blinking them.
        image13.setEnabled(false);
        image14.setEnabled(false);
        clsGGSGUIItems _clsGGSGUIItems;
        g_lis_GGSGUIItems = new List<clsGGSGUIItems>();

        // Six picture rows, one for each possible room member index, bound to image60–65 and
        // hidden until a remote car is on screen.
        for (int k = 0; k < 6; k++)
        {
            _clsGGSGUIItems = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(_clsGGSGUIItems);
        }

        g_lis_GGSGUIItems[0].img_Pic = image60;
        g_lis_GGSGUIItems[1].img_Pic = image61;
        g_lis_GGSGUIItems[2].img_Pic = image62;
        g_lis_GGSGUIItems[3].img_Pic = image63;
        g_lis_GGSGUIItems[4].img_Pic = image64;
        g_lis_GGSGUIItems[5].img_Pic = image65;
        for (int k = 0; k < g_lis_GGSGUIItems.Count; k++)
        {
            g_lis_GGSGUIItems[k].img_Pic.setEnabled(false);
        }


        clsResultGUIItems _clsResultGUIItems;
        g_lis_ResultGUIItems = new List<clsResultGUIItems>();

        // Six result rows, bound in order to their picture, name and score elements and cleared so
        // that unused rows stay blank on the multiplayer result screen.
        for (int k = 0; k < 6; k++)
        {
            _clsResultGUIItems = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(_clsResultGUIItems);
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
        
        for (int k = 0; k < g_lis_ResultGUIItems.Count; k++)
        {
            g_lis_ResultGUIItems[k].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[k].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[k].lblScore.label.text = string.Empty;
        }
    }
    /// <summary>
    /// Rotates the rev needle image: the angle is 58 degrees plus |EngineRPM × 0.03|, so 3000 RPM
    /// gives 58 + 90 = 148 degrees. It does nothing when the car has no joystick control component.
    /// </summary>
    private void Meter_update()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.gcomp_JCtrl)
        {
            float fGaugeAngle = Mathf.Abs(_CarCKIT.gcomp_JCtrl.EngineRPM * 0.03f);
            image41.setRotation(58 + fGaugeAngle);
        }
    }

    /// <summary>
    /// Moves each car's minimap marker. World X and Z are scaled by the map ratios; X is mirrored
    /// around the centre, Z is added to it, and the result is shifted by half the marker size so
    /// the marker is centred on the point.
    /// </summary>
    private void MapPos_update()
    {
        Rect _Rect;
        float _x, _y;
        Vector2 _vPos;
        _vPos = new Vector2();
        _Rect = image15.getAbsoluteRect();
        for (int k = 0; k < g_nTotalCar; k++)
        {
            switch (k)
            {
                case 0:
                    _Rect = image15.getAbsoluteRect();
                    break;
                case 1:
                    _Rect = image16.getAbsoluteRect();
                    break;
                case 2:
                    _Rect = image17.getAbsoluteRect();
                    break;
                case 3:
                    _Rect = image18.getAbsoluteRect();
                    break;
                case 4:
                    _Rect = image19.getAbsoluteRect();
                    break;
                case 5:
                    _Rect = image20.getAbsoluteRect();
                    break;
                case 6:
                    _Rect = image21.getAbsoluteRect();
                    break;
            }
            // Trace with ratio 2: a car at x = 10, z = -5 gives _x = 20 and _y = -10. The marker
            // then goes to (midX - 20 - w/2, midY - 10 - h/2).
            _x = gobjs_Car[k].transform.position.x * g_fMap_Mid_X_Ratio;
            _y = gobjs_Car[k].transform.position.z * g_fMap_Mid_Y_Ratio;
            _Rect.x = _x;
            _Rect.y = _y;
            _vPos.x = -_Rect.x + g_fMap_Mid_X - (_Rect.width / 2);
            _vPos.y = _Rect.y + g_fMap_Mid_Y - (_Rect.height / 2);
            switch (k)
            {
                case 0:
                    image15.setPosition(_vPos);
                    break;
                case 1:
                    image16.setPosition(_vPos);
                    break;
                case 2:
                    image17.setPosition(_vPos);
                    break;
                case 3:
                    image18.setPosition(_vPos);
                    break;
                case 4:
                    image19.setPosition(_vPos);
                    break;
                case 5:
                    image20.setPosition(_vPos);
                    break;
                case 6:
                    image21.setPosition(_vPos);
                    break;
            }

        }
    }

    /// <summary>
    /// Desktop key mapping onto the same handlers the touch and GUI paths use: V mine, F gun, R
    /// missile, E auto-drive, Q boost, W accelerate, S brake, D right, A left.
    /// </summary>
    private void Sim_Keyboard()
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
    /// Cycles the camera view 0 → 1 → 2 → 0, saves it, and swaps the eye icon to match. View 3 is
    /// reserved for the result screen and is never reached by this cycle.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1) return;
        gDat_Battle.g_nSet_View++;
        if (gDat_Battle.g_nSet_View > 2)
            gDat_Battle.g_nSet_View = 0;
        // The save key is the save-file prefix plus the base-value string for the view setting;
        // reStartGame reads the same key back.
        ES2.Save(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview save 1   " + gDat_Battle.g_nSet_View);

        if (gDat_Battle.g_nSet_View == 0)
        {
            image3.image = Resources.Load("game/eye_3") as Texture;
        }
        else if (gDat_Battle.g_nSet_View == 1)
        {
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        }
        else if (gDat_Battle.g_nSet_View == 2)
        {
            image3.image = Resources.Load("game/eye_1_T1") as Texture;
        }
    }

    /// <summary>
    /// Opens the pause menu. It first refreshes the sensitivity label, because button20 text
    /// depends on g_nRec_Sensitive.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1) return;
        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(true);
        // Restart is hidden and time is not frozen in multiplayer, so the networked race keeps
        // running behind the menu. In other modes timeScale 0 also stops the countdown, because
        // CountDown uses Time.deltaTime.
        button14.setEnabled(g_nGameMode != 10);
        if (g_nGameMode != 10)  //   not multiplayer
        {
            Time.timeScale = 0;
        }
        g_nPopUpMenuStage = 1;
        label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode);
    }

    /// <summary>
    /// Toggles between control type 0 and type 1, pushes the new value into the player's car and
    /// saves it under the control setting key that InitG reads.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1) return;
        XML_DB.SndEffect_Play(4);

        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nPlayerControlType == 0)
        {
            g_nPlayerControlType = 1;
        }
        else
        { 
            g_nPlayerControlType = 0; 
        }
        Touch_Disp_Update();
        _CarCKIT.g_PlayerControlType = g_nPlayerControlType;
        ES2.Save(g_nPlayerControlType, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
    }


    /// <summary>
    /// Clears the direction only if it is still -1, so releasing left while right is held does not
    /// cancel the right turn.
    /// </summary>
    private void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nBattleStart == 0) return;
        if (g_nPlayerMoveDir == -1) g_nPlayerMoveDir = 0;
        image7.setScale(1f);
    }

    /// <summary>
    /// Sets left steering and enlarges the arrow icon as pressed feedback; Car_Moving turns the
    /// direction into a steering code on later frames.
    /// </summary>
    void    Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nBattleStart == 0) return;
        g_nPlayerMoveDir = -1;
        image7.setScale(1.2f);
    }

    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button1_ClickDown(iGUI.iGUIButton caller)
    {
    }



    /// <summary>
    /// Clears the direction only if it is still 1, mirroring the left-key release.
    /// </summary>
    private void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nPlayerMoveDir == 1) g_nPlayerMoveDir = 0;
        image6.setScale(1f);
    }


    void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        g_nPlayerMoveDir = 1;
        image6.setScale(1.2f);
    }

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button2_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Boost needs no release action; the handler exists so every key has a matching down and up
    /// call.
    /// </summary>
    void    Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }
    /// <summary>
    /// Fires a boost only if button10 is enabled and the car has speed items. It sends control code
    /// 5 to the car and the same weapon type to other players.
    /// </summary>
    void    Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (!button10.enabled) return;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_nItem_Speed > 0)
        {
            _CarCKIT.Car_Touch_Ctrl(5);
            SendWeapon2Other(5, _CarCKIT.transform.position, _CarCKIT.transform.rotation);
            g_nSpeedUpStage = 1;
        }
        // Disables the button whether or not a boost fired. SpeedUP_Menu_Effect re-enables it once
        // the car reports g_turbo_b_allow.
        button10.setEnabled(false);
        button10.label.text = string.Empty;
    }
    
    public void button10_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button10_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    /// <summary>
    /// Fires the gun with control code 2 when the car holds gun items, and announces it to other
    /// players in mode 10.
    /// </summary>
    private void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_nItem_Gun > 0)
        {
            _CarCKIT.Car_Touch_Ctrl(2);
            label54.label.text = _CarCKIT.g_nItem_Gun.ToString();
            SendWeapon2Other(2, _CarCKIT.transform.position, _CarCKIT.transform.rotation);
        }
        // Copies the car's count back into the record field and the button label, so that later
        // saves store the post-shot count.
        g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
        button11.label.text = g_nRec_Item_Gun.ToString();

    }

    /// <summary>
    /// GUI button path onto the same gun handlers used by the keyboard and touch paths.
    /// </summary>
    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyUp();
    }

    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyDown();            
    }

    /// <summary>
    /// Sends control code 8 (accelerate pressed) and enlarges the throttle button as feedback.
    /// </summary>
    private void Act_Speed_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        button9.setScale(1.2f);
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        _CarCKIT.Car_Touch_Ctrl(8);
    }

    /// <summary>
    /// Sends control code 9 (accelerate released); it is ignored before the race starts.
    /// </summary>
    private void Act_Speed_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nBattleStart == 0) return;
        button9.setScale(1f);
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        _CarCKIT.Car_Touch_Ctrl(9);
    }

    /// <summary>
    /// Sends control code 6 (brake pressed). The brake sound plays once per press, with its pitch
    /// set from the current speed.
    /// </summary>
    private void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nBattleStart == 0) return;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_b_brake_sound_play == false)
        {
            g_b_brake_sound_play = true;
            // Pitch is the speed in km/h divided by g_f_MaxSpeed. For example, 25 m/s is 90 km/h,
            // and with g_f_MaxSpeed 180 the pitch is 0.5.
            float fPitch = _CarCKIT.rigidbody.velocity.magnitude * 3.6f / _CarCKIT.g_f_MaxSpeed;
            XML_DB.SndEffect_Play(5, fPitch);
        }

        g_bBrake = true;
        button8.setScale(1.2f);
        _CarCKIT.Car_Touch_Ctrl(6);

    }

    /// <summary>
    /// Sends control code 7 (brake released) and re-arms the brake sound for the next press.
    /// </summary>
    private void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
        if (g_nBattleStart == 0) return;
        g_b_brake_sound_play = false;
        g_bBrake = false;
        button8.setScale(1f);
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        _CarCKIT.Car_Touch_Ctrl(7);
    }

    public void button8_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }

    //   two state
    private void Act_Brake_Left()
    {
        if (g_bBrake == false) g_bBrake = true;
        else g_bBrake = false;
        // Pressed and released scales are larger for control type 1 (1.8 and 1.5) than for type 0
        // (1.2 and 1), matching each layout's button size.
        if (g_bBrake)
        {
            if (g_nPlayerControlType == 0)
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
            CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            _CarCKIT.Car_Touch_Ctrl(6);
        }
        else
        {
            if (g_nPlayerControlType == 0)
            {
                button8.setScale(1f);
                button9.setScale(1f);
            }
            else
            {
                button8.setScale(1.5f);
                button9.setScale(1.5f);
            }
            CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            _CarCKIT.Car_Touch_Ctrl(7);
        }


    }

    public void button9_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button9_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_Missile_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    /// <summary>
    /// Fires a missile with control code 3 when the car holds missiles, then mirrors the count into
    /// the record field and button12.
    /// </summary>
    private void Act_Missile_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_nItem_Missile > 0)
        {
            _CarCKIT.Car_Touch_Ctrl(3);
            label55.label.text = _CarCKIT.g_nItem_Missile.ToString();
            SendWeapon2Other(3, _CarCKIT.transform.position, _CarCKIT.transform.rotation);
        }
        g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
        button12.label.text = g_nRec_Item_Missile.ToString();
           
    }

    public void button12_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Missile_KeyUp();
    }

    public void button12_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Missile_KeyDown();
    }

    private void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    /// <summary>
    /// Drops a mine with control code 4 when the car holds mines, then mirrors the count into the
    /// record field and button13.
    /// </summary>
    private void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_nItem_Mine > 0)
        {
            _CarCKIT.Car_Touch_Ctrl(4);
            label56.label.text = _CarCKIT.g_nItem_Mine.ToString();
            SendWeapon2Other(4, _CarCKIT.transform.position, _CarCKIT.transform.rotation);
        }
        g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;
        button13.label.text = g_nRec_Item_Mine.ToString();
    }

    private void    Act_AutoDrive_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    /// <summary>
    /// Spends one speed item to add 15 seconds of automatic driving. It draws on the same counter
    /// as the boost, so each use leaves one fewer boost.
    /// </summary>
    private void    Act_AutoDrive_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_nItem_Speed > 0)
        {
            _CarCKIT.g_float_Auto_Driving_RemainTime += 15f;
            _CarCKIT.g_nItem_Speed --;
            label57.label.text = _CarCKIT.g_nItem_Speed.ToString();
        }
    }

    public void button13_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Mine_KeyUp();
    }

    public void button13_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Mine_KeyDown();

    }

    /// <summary>
    /// Resets the race in place, without loading a level. It saves the accumulated score, resets
    /// camera and profile picture state, destroys every car, respawns, and returns the countdown to
    /// its start.
    /// </summary>
    private void reStartGame()
    {
        // The accumulated score is written to both the old key and the current key so that InitG
        // on a later load starts from the same value.
        System.Int32 Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

            // Restores the follow camera's default field of view and distance.
            camfollow.CamFOV = 50f;
            camfollow.distance = 9f;
        g_n_Show_FB_Profile_Pic = 0;
        image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);
        gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview load 1   " + gDat_Battle.g_nSet_View);

        image13.setEnabled(false);
        image14.setEnabled(false);

        // Traps stay off from here until the countdown's go stage sets the flag again.
        CreateTraps.g_b_Allow = false;
        // Destroy takes effect at the end of the frame, while Create_Cars overwrites the array
        // slots right away.
        for( int k= 0 ;k<g_nTotalCar;k++)
        {
            Destroy(gobjs_Car[k]);
        }
        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        // Create_Cars spawns only in modes 1 to 3.
        Create_Cars();
        // Shows the race HUD, hides the result screen, and zeroes the countdown so that CountDown
        // replays 3-2-1 from the start.
        container1.setEnabled(true);
        container2.setEnabled(false);
        g_fBattleStartCountDown = 0f;
        g_nBattleStart = 0;
        g_nBattleStartCountDownStage = 0;
    }


    /// <summary>
    /// Spawns one car per room member whose status is "Fight". The player's own member is moved to
    /// slot 0 so that it becomes the controlled car, and each car is set up from the member's saved
    /// choices.
    /// </summary>
    void    Create_Cars_Mode10()
    {
        if (g_nGameMode != 10) return;
        GameObject obj;

       int _nSceneID = gDat_Battle.g_s_nSceneID;

        int nCarSel = 0;
        g_nTotalCar = 0;

        List<int> lis_index = new List<int>();
        g_nTotalCar = 0;
        // lis_index collects member indices in order; g_nTotalCar counts them and doubles as the
        // next free slot.
        for (int m = 0; m < work_ggs.g_lis_RoomMemeber.Count; m++)
        {
            if (work_ggs.g_lis_RoomMemeber[m].bUse == true && work_ggs.g_lis_RoomMemeber[m].strStatus == "Fight")
            {
                lis_index.Add(m);
                // When the player's own member is found after at least one other fighter, its
                // index is swapped into slot 0. Example: if members 0 and 1 fight and 1 is the
                // player, lis_index goes from [0, 1] to [1, 0].
                if (work_ggs.g_lis_RoomMemeber[m].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0)
                {
                    int nTmp = lis_index[0];    //   swap to make lis_index of participant in first place
                    lis_index[0] = lis_index[g_nTotalCar];
                    lis_index[g_nTotalCar] = nTmp;
                }
                // Remote members show their profile picture above their car; the player's own
                // picture is loaded but left hidden.
                g_lis_GGSGUIItems[m].img_Pic.image = work_ggs.g_lis_RoomMemeber[m].TexProfilePic;
                if (work_ggs.g_lis_RoomMemeber[m].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                {
                    g_lis_GGSGUIItems[m].img_Pic.setEnabled(true);
                }
                g_nTotalCar++;
            }
        }

        // Cars are spawned only when the scene ID is a valid index into the scene table.
        if( _nSceneID >= 0 && _nSceneID < XML_DB.g_lis_Scene.Count)
        {
            for (int k = 0; k < g_nTotalCar; k++)
            {
                int m = lis_index[k];
                int nCarPos;
                nCarPos = work_ggs.g_lis_RoomMemeber[m].nCarPos;
                // The start spot comes from the member's nCarPos, as the object tagged "Pos" plus
                // that number, so the game must provide these tags.
                obj = GameObject.FindWithTag("Pos" + nCarPos.ToString());
                Vector3 spawn = obj.transform.position;
                Vector3 spawnrotation = new Vector3(0, obj.transform.eulerAngles.y, 0);
                Vector3 xrot = new Vector3(0f, 0f, 0f);

                // Cars are created unrotated and get their heading afterwards from Set_Init_Rot,
                // while the start rotation keeps only the spot's Y angle.
                Quaternion orientation = Quaternion.Euler(xrot);

                int nSceneID = gDat_Battle.g_s_nSceneID;
                // Lifts the spawn point by one unit above the start marker.
                spawn.y += 1f;
                nCarSel = work_ggs.g_lis_RoomMemeber[m].nSelCar;
                GameObject go = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarSel].PreFabName, typeof(GameObject)) as GameObject;
                gobjs_Car[k] = Instantiate(go, spawn, orientation) as GameObject;

                CarAI_CKIT _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                work_ggs.g_lis_RoomMemeber[m].CAR__AI = gobjs_Car[k].GetComponent<CarAI_CKIT>();

                _CarCKIT.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[m].ParticipantId;
                _CarCKIT.g_n_GGS_id = m;
                _CarCKIT.g_n_Car_Sel = nCarSel;
                _CarCKIT.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[m].Car_nColor;
                _CarCKIT.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[m].Car_nEngine;
                _CarCKIT.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[m].Car_nTurbo;
                _CarCKIT.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[m].Car_nGears;
                _CarCKIT.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[m].Car_nWheels;
                _CarCKIT.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[m].Car_nBrake;
                _CarCKIT.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[m].Car_nSusp;
                _CarCKIT.g_n_AnitSlipOut = 1;

                if (k == 0)     //   player
                {
                    _CarCKIT.g_bPlayerControl = true;
                }
                else     //   other car
                {
                    // Remote cars get no gravity, no drag and frozen rotation; their motion does
                    // not come from local physics forces.
                    _CarCKIT.g_bPlayerControl = false;

                    _CarCKIT.rigidbody.useGravity = false;
                    _CarCKIT.rigidbody.angularDrag = 0;
                    _CarCKIT.rigidbody.drag = 0;
                    _CarCKIT.rigidbody.freezeRotation = true;
                }

                _CarCKIT.g_nGameMode = g_nGameMode;

                _CarCKIT.Update_Inside_Property();
                _CarCKIT.g_v3_Start_Pos = spawn;
                _CarCKIT.g_v3_Start_Rot = spawnrotation;

                _CarCKIT.Set_Init_Rot(obj.transform.eulerAngles.y);
           
                // nLine is the 1-based slot number of the car.
                _CarCKIT.nLine = k + 1;

                _CarCKIT.g_nSet_SW_Snd = g_nSet_SW_Snd;
                _CarCKIT.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                _CarCKIT.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
                // Multiplayer races are one lap.
                _CarCKIT.g_nRace_TotalCircle = 1;
                _CarCKIT.nSpeed = (int)XML_DB.g_lis_Car[(int)nCarSel].Speed;

                if (k == 0)     //   player
                {
                    _CarCKIT.g_PlayerControlType = g_nPlayerControlType;

                    // Sensitivity index to steering factor; an index outside 0–4 leaves the car's
                    // own default in place.
                    switch (g_nRec_Sensitive)
                    {
                        case 0:
                            _CarCKIT.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            _CarCKIT.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            _CarCKIT.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            _CarCKIT.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            _CarCKIT.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                // Cars other than slot 0 get 1000 of each item.
                if (k != 0)     //   AI
                {
                    _CarCKIT.g_nItem_Gun  = 1000;
                    _CarCKIT.g_nItem_Speed = 1000;
                    _CarCKIT.g_nItem_Missile = 1000;
                    _CarCKIT.g_nItem_Mine = 1000;
                }

                // The player's car takes the saved item counts, and the HUD labels show the same
                // numbers.
                if (k == 0)     //   player
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();

                    _CarCKIT.g_nItem_Gun = g_nRec_Item_Gun;
                    _CarCKIT.g_nItem_Speed = g_nRec_Item_Speed;
                    _CarCKIT.g_nItem_Missile = g_nRec_Item_Missile;
                    _CarCKIT.g_nItem_Mine = g_nRec_Item_Mine;


                    _CarCKIT.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID].AntiSODir;

                    _CarCKIT.g_PlayerControlType = g_nPlayerControlType;

                    // Points the follow camera at the player's car.
                    camfollow _camfollow = (camfollow)Camera.main.GetComponent(typeof(camfollow));
                    _camfollow.target = gobjs_Car[0].transform;
                }
            }

        }

    }

    /// <summary>
    /// Spawns the player and the rival cars for modes 1–3: car count and lap count come from the
    /// mode and scene, rival car IDs and AI track lines come from the scene's '_'-separated
    /// strings, and the player's parts come from saved settings.
    /// </summary>
    void Create_Cars()
    {
        // Only modes 1 to 3 spawn cars in this method; mode 10 cars are created by
        // Create_Cars_Mode10.
        if (g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3) return;
        GameObject obj;

        int _nSceneID = gDat_Battle.g_s_nSceneID;

        int nCarID = 0;
        int nCarSel = 0;

        if (g_nGameMode == 10)
        {
            g_nTotalCar = 6;
        }
        // Mode 3 always races six cars.
        if (g_nGameMode == 3)
        {
            g_nTotalCar = 6;
        }

        // Auto-run races two cars. For modes 1 and 2 the scene table below runs later, so its
        // count replaces this value for scenes 0–7.
        if (g_b_AutoRun == true)
        {
            g_nTotalCar = 2;
        }
        // Scenes 0–1 have 4 cars, 2–3 have 5 and 4–7 have 6. Other scene IDs keep the count set
        // earlier.
        if (g_nGameMode == 1 || g_nGameMode == 2)
        {
            switch (gDat_Battle.g_s_nSceneID)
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
        if( _nSceneID >= 0 && _nSceneID < XML_DB.g_lis_Scene.Count)
        {
            for (int k = 0; k < g_nTotalCar; k++)
            {
               // Slot k spawns at the object tagged "Pos" plus k, so scenes need Pos0 up to
               // Pos(count - 1).
               obj = GameObject.FindWithTag("Pos" + k.ToString());
 
                Vector3 spawn = obj.transform.position;
                Vector3 spawnrotation = new Vector3(0, obj.transform.eulerAngles.y, 0);
                Vector3 xrot = new Vector3(0f, 0f, 0f);
         
                Quaternion orientation = Quaternion.Euler(xrot);


                string[] strArr;
                string sCar_ID;
                // NPC_Car holds rival car IDs separated by '_'. Slot k reads entry k - 1, so a
                // six-car race needs at least five entries.
                strArr = XML_DB.g_lis_Scene[_nSceneID].NPC_Car.Split('_');
                int nSceneID = gDat_Battle.g_s_nSceneID;
                spawn.y += 1f;
                if (k == 0)
                {
                    nCarSel = g_nCarSel;
                }
                else
                {
                    sCar_ID = strArr[k - 1];
                    nCarID = int.Parse(sCar_ID);
                    nCarSel = nCarID;
                }
                GameObject go = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarSel].PreFabName, typeof(GameObject)) as GameObject;
                gobjs_Car[k] = Instantiate(go, spawn, orientation) as GameObject;

                CarAI_CKIT _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                _CarCKIT.g_n_Car_Sel = nCarSel;     //   must put here


                if (k == 0)     //   player
                {
                    // The player's colour and parts come from saved keys CS0–CS6, loaded without
                    // an existence check.
                    _CarCKIT.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
                    _CarCKIT.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
                    _CarCKIT.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
                    _CarCKIT.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
                    _CarCKIT.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
                    _CarCKIT.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
                    _CarCKIT.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
                }
                else
                {
                    // Integer Random.Range excludes its maximum, so the colour is 0–3, and the
                    // check keeps it in that range.
                    int randVal;
                    randVal = Mathf.FloorToInt(Random.Range(0, 4));
                    if( randVal >= 4 )
                    {
                        randVal = 3; 
                    }
                    _CarCKIT.g_n_CS0_Color = randVal;

                    // Rival part levels are drawn around the car's own ID, capped by the car count
                    // and by scene ID + 1. Example: car 2 on scene 4 with 6 cars gives low 1 and
                    // high 3, so each part is 1 or 2.
                    int nLowLevel = nCarSel - 1;
                    if (nLowLevel < 0) nLowLevel = 0;
                    int nHighLevel = nCarSel + 1;
                    if (nHighLevel >= XML_DB.g_lis_Car.Count) nHighLevel = XML_DB.g_lis_Car.Count;
                    if (nHighLevel >= gDat_Battle.g_s_nSceneID + 1) nHighLevel = gDat_Battle.g_s_nSceneID + 1;

                    _CarCKIT.g_n_CS1_Engine = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                    _CarCKIT.g_n_CS2_Turbo = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                    _CarCKIT.g_n_CS3_Gear = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                    _CarCKIT.g_n_CS4_Wheel = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                    _CarCKIT.g_n_CS5_brake = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                    _CarCKIT.g_n_CS6_susp = Mathf.FloorToInt(Random.Range(nLowLevel, nHighLevel));
                }

                // Recomputes the car's stats after its part levels are set.
                _CarCKIT.Update_Inside_Property();
                _CarCKIT.g_v3_Start_Pos = spawn;
                _CarCKIT.g_v3_Start_Rot = spawnrotation;
                
                _CarCKIT.Set_Init_Rot(obj.transform.eulerAngles.y);

                _CarCKIT.nLine = k + 1;

                // Every car starts as AI; slot 0 is switched to player control further down unless
                // auto-run is on.
                _CarCKIT.g_bPlayerControl = false;      //   for AI

                _CarCKIT.g_nSet_SW_Snd = g_nSet_SW_Snd;
                _CarCKIT.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                _CarCKIT.SetCarKit_Sound_Flag(g_nSet_SW_Snd);


                if (g_nGameMode == 10)
                {
                    _CarCKIT.g_nRace_TotalCircle = 3;
                }
                // Modes 1 and 2 take the lap count from the scene: 1 lap for scenes 0–1, 2 for
                // scenes 2–4 and 3 for scenes 5–7. Mode 3 uses 3 laps and auto-run 1 lap, and both
                // are applied after this table.
                if (g_nGameMode == 1 || g_nGameMode == 2)
                {
                    _CarCKIT.g_nRace_TotalCircle = 3;
                    switch (gDat_Battle.g_s_nSceneID)
                    {
                        case 0:
                            _CarCKIT.g_nRace_TotalCircle = 1;
                            break;
                        case 1:
                            _CarCKIT.g_nRace_TotalCircle = 1;
                            break;                        
                        case 2:
                            _CarCKIT.g_nRace_TotalCircle = 2;
                            break;
                        case 3:
                            _CarCKIT.g_nRace_TotalCircle = 2;
                            break;
                        case 4:
                            _CarCKIT.g_nRace_TotalCircle = 2;
                            break;
                        case 5:
                            _CarCKIT.g_nRace_TotalCircle = 3;
                            break;
                        case 6:
                            _CarCKIT.g_nRace_TotalCircle = 3;
                            break;
                        case 7:                            
                            _CarCKIT.g_nRace_TotalCircle = 3;
                            break;
                    }
                }
                if (g_nGameMode == 3)
                {
                    _CarCKIT.g_nRace_TotalCircle = 3;
                }
                if (g_b_AutoRun == true)
                {
                    _CarCKIT.g_nRace_TotalCircle = 1;
                }

                if (k == 0)     //   player
                {
                    _CarCKIT.g_PlayerControlType = g_nPlayerControlType;

                    switch (g_nRec_Sensitive)
                    {
                        case 0:
                            _CarCKIT.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            _CarCKIT.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            _CarCKIT.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            _CarCKIT.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            _CarCKIT.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                // Speed, armour and control come from the car table entry of the selected car.
                _CarCKIT.nSpeed = (int)XML_DB.g_lis_Car[(int)nCarSel].Speed;
                _CarCKIT.g_nArmor = XML_DB.g_lis_Car[(int)nCarSel].Acc;
                _CarCKIT.g_nControl = XML_DB.g_lis_Car[(int)nCarSel].Control;


                if (k != 0)     //   AI
                {
                    _CarCKIT.g_nItem_Gun  = 1000;
                    _CarCKIT.g_nItem_Speed = 1000;
                    _CarCKIT.g_nItem_Missile = 1000;
                    _CarCKIT.g_nItem_Mine = 1000;
                }
                _CarCKIT.g_fRaceTrackLineID = 0;



                _CarCKIT.g_nGameMode = g_nGameMode;

                _CarCKIT.g_nLife = 500;
                // Car_LineID holds one '_'-separated value per slot. Rivals use their entry as the
                // track line to follow and get their first target from it, while slot 0 uses entry
                // 0 as the automatic-slip driving range.
                strArr = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].Car_LineID.Split('_');
                sCar_ID = strArr[k];
                if (k > 0)      //         set track id for AI
                {
                    nCarID = int.Parse(sCar_ID);
                    _CarCKIT.g_fRaceTrackLineID = float.Parse(strArr[k]);
                    _CarCKIT.Init_Set_TargetPos();
                }
                else
                {
                    _CarCKIT.g_f_AutoSlip_DrivingRange = float.Parse(strArr[0]);
                }
                // The player's car takes the saved item counts and the HUD shows them. The camera
                // follows this car even when auto-run leaves it under AI control.
                if (k == 0)     //   player
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();

                    _CarCKIT.g_nItem_Gun = g_nRec_Item_Gun;
                    _CarCKIT.g_nItem_Speed = g_nRec_Item_Speed;
                    _CarCKIT.g_nItem_Missile = g_nRec_Item_Missile;
                    _CarCKIT.g_nItem_Mine = g_nRec_Item_Mine;


                    _CarCKIT.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID].AntiSODir;

                    if (g_b_AutoRun == true)
                    {
                        _CarCKIT.g_bPlayerControl = false;
                    }
                    else
                    {
                        _CarCKIT.g_bPlayerControl = true;
                    }

                    _CarCKIT.g_PlayerControlType = g_nPlayerControlType;

                    camfollow _camfollow = (camfollow) Camera.main.GetComponent(typeof(camfollow));
                    _camfollow.target = gobjs_Car[0].transform;
                }
            }            

        }

    }

    /// <summary>
    /// Registers the elements that the language pass may retitle and resize. Elements left out,
    /// such as label26, label33–50, label53–58 and button19, keep whatever text code or layout
    /// gives them.
    /// </summary>
    private void Add_LabBtn_To_Bank()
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

        //************** Buttons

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
    /// Loads saved settings, records and items. Each value is loaded only if its key exists,
    /// otherwise the field keeps its initializer. It then sets icons, label scales, the car array
    /// and per-mode state. It runs once from Update after data loading and before InitPlaySet.
    /// </summary>
    private void    InitG()
    {
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue))
        {
            g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue);
        }

        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue))
        {
            g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue))
        {
            g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue))
        {
            g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue))
        {
            g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue))
        {
            g_n_Car_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue))
        {
            g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue))
        {
            g_nSet_SW_Snd = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue))
        {
            g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue))
        {
            g_nSet_SW_Vibra = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue))
        {
            g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue))
        {
            g_nTrackSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue))
        {
            g_str_Lang = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue))
        {
            g_nAntiSlipOut = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue))
        {
            g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue))
        {
            g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue))
        {
            g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue))
        {
            g_nRec_Sensitive = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
        }
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue))
        {
            g_nSel_PlatformID = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);
        }
        print("===========");
        print(g_str_Lang);
        print("game mode   " + g_nGameMode);
        // The saved control setting becomes the active control type, and the matching icon is
        // chosen.
        g_nPlayerControlType = g_nSet_Ctrl;
        if (g_nPlayerControlType == 1)
        {
            image37.image = Resources.Load("game/zhongli") as Texture;
        }
        else
        {
            image37.image = Resources.Load("game/chuping") as Texture;
        }
        Touch_Disp_Update();

        if (gDat_Battle.g_nSet_View == 0)
        {
            image3.image = Resources.Load("game/eye_3") as Texture;
        }
        else if (gDat_Battle.g_nSet_View == 1)
        {
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        }
        else if (gDat_Battle.g_nSet_View == 2)
        {
            image3.image = Resources.Load("game/eye_1_T1") as Texture;
        }
        Application.targetFrameRate = 30;

        // Label scale grows with screen width around an 800-pixel base: 1 + 0.5 × (width - 800) /
        // 480. A width of 1280 gives 1.5, 800 gives 1.0 and 320 gives 0.5.
        float fZoomInCordRatio = 1 + 0.5f * (Screen.width - 800) / (800F-320F);

        label1.setScale(fZoomInCordRatio);
        label2.setScale(fZoomInCordRatio);
        label3.setScale(fZoomInCordRatio);
        label4.setScale(fZoomInCordRatio);
        label5.setScale(fZoomInCordRatio);
        label6.setScale(fZoomInCordRatio);
        label7.setScale(fZoomInCordRatio);
        label8.setScale(fZoomInCordRatio);
        label26.setScale(fZoomInCordRatio);
        label9.setScale(fZoomInCordRatio);
        label10.setScale(fZoomInCordRatio);
        label11.setScale(fZoomInCordRatio);
        label12.setScale(fZoomInCordRatio);


        // Seven slots, one more than the largest car count used by the spawners.
        gobjs_Car = new GameObject[7];
        button11.label.text = g_nRec_Item_Gun.ToString();
        button12.label.text = g_nRec_Item_Missile.ToString();
        button13.label.text = g_nRec_Item_Mine.ToString();

        // The old accumulated score becomes the current one, and it is copied straight into the
        // current-score key.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue))
        {
            g_nRec_Acc_Score_New = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            System.Int32 Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
        }

        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }

        if (g_nGameMode == 1)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);           //           "Single Play";
        }
        else if (g_nGameMode == 2)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);           //           "Single Play";
        }

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);
        // The daily round counter is incremented only when its key already exists; a missing key
        // is not created here.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
        {
            int _nPlayCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
            _nPlayCount++;
            ES2.Save(_nPlayCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
        }
        // Multiplayer waits in stage 20 until the start signal arrives; this also keeps the
        // opening cover up.
        if (g_nGameMode == 10)      //   multiplayer
        {
            g_nBattleStartCountDownStage = 20;
        }
    }

    /// <summary>
    /// Adjusts rival speed from the player's rank with hysteresis. Rivals are set to factor 1.0
    /// when the player is near the front and slowed when the player falls back, and the factor is
    /// written only when the state flips.
    /// </summary>
    private void Monitor_CPU_Car_Speed(int _PlayerRank)
    {
        CarAI_CKIT _CarCKIT;

        if (g_b_Monitor_Speed_Start == false)
        {
            _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            // Nothing changes until the player's last reached block passes half of the waypoint
            // count.
            if (_CarCKIT.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
            {
                g_b_Monitor_Speed_Start = true;
            }
            return;
        }
        bool _b = false;
        float _fCPU_Car_Speed = 1.0f;
        // On scene 0, rank 1 sets full speed and rank 4 or worse sets 0.85. On other scenes, ranks
        // 1–2 set full speed and rank 5 or worse sets 0.9. Ranks in between keep the current
        // state.
        if (gDat_Battle.g_s_nSceneID == 0)
        {
            if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2)
            {
                g_n_CPU_CAR_Speed = 1;
                _b = true;
                _fCPU_Car_Speed = 1.0f;
            }
            else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
            {
                g_n_CPU_CAR_Speed = -1;
                _b = true;
                _fCPU_Car_Speed = 0.85f;
            }
        }
        else
        {
            if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
            {
                g_n_CPU_CAR_Speed = 1;
                _b = true;
                _fCPU_Car_Speed = 1.0f;
            }
            else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 4)
            {
                g_n_CPU_CAR_Speed = -1;
                _b = true;
                _fCPU_Car_Speed = 0.9f;
            }
        }

        // Only rival slots 1 and up receive the factor.
        if (_b)
        {
            for (int k = 1; k < g_nTotalCar; k++)
            {
                _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                _CarCKIT.g_f_CPU_Car_Speed_T2 = _fCPU_Car_Speed;
            }
        }
    }

    /// <summary>
    /// Runs every frame. It first steps the screenshot capture, then finishes a Facebook share once
    /// the post callback reports, and finally fades the share-done message in and out.
    /// </summary>
    private void    Check_FB_Share()
    {
        if (work_ggs.g_b_Hide_Game_FB)
        {
            return;
        }

        // Stages 1 and 2 each hold image27 at full scale for one frame, so the capture in stage 3
        // does not catch the result icon mid-pulse.
        if (g_n_Start_Screen_Capture == 1)
        {
            g_n_Start_Screen_Capture = 2;
            image27.setScale(1f);
        }
        else if (g_n_Start_Screen_Capture == 2)
        {
            g_n_Start_Screen_Capture = 3;
            image27.setScale(1f);
        }
        else if (g_n_Start_Screen_Capture == 3)
        {
            Application.CaptureScreenshot(screenshotFilename);
            g_n_Start_Screen_Capture = 0;
        }

        // A failed image post is treated as a finished post, so the share flow still completes.
        if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1)
        {
            FacebookSNSListener.g_n_imagepost = 1;
        }

        // On a finished post, status moves to 2 and the listener flag to 2 so this block runs
        // once. Share counters are incremented and saved, and the points hash is rebuilt.
        if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepost == 1)
        {
            g_nFB_Share_Status = 2;
            FacebookSNSListener.g_n_imagepost = 2;

            int _nRec_FBShare_Temp = 0;
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue))
            {
                _nRec_FBShare_Temp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue))
            {
                g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue))
            {
                g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue))
            {
                g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
            }

            // Points and two counters are loaded without existence checks, because they feed the
            // same hash that Get_Award writes.
            int _n0 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);            
            int _n31 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
            int _n30 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

            g_nRec_FBShare++;
            g_Rec_Now_nFBShare++;
            g_nRec_Daily_FBShare++;
            _nRec_FBShare_Temp++;
            _n31++;
            
            ES2.Save(_n31, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
            string _sKey = XML_DB.g_lis_BaseValue_S[210].sValue;
            // _n0 + _n31 + _n30 is integer addition done before the string join. Points 500 and
            // counters 2 and 1 give "503" followed by the key string, and the lowercase digest is
            // saved under the base-value key at index 102.
            string _sHash = Md5Sum(_n0 + _n31 + _n30 + _sKey).ToLower();
            ES2.Save(_sHash, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);

            ES2.Save(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
            ES2.Save(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
            ES2.Save(_nRec_FBShare_Temp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);

            // Starts the done message fully transparent; the status 2 branch fades it in.
            g_f_FB_ShareDone_Opacity = 0f;
            label23.setOpacity(0f);
            label23.setEnabled(true);
        }
        else if (g_nFB_Share_Status == 2)
        {
            // Opacity rises 0.02 per frame: the message is fully shown after 50 frames and hidden
            // after about 100, when the value passes 2. The share button is then released.
            g_f_FB_ShareDone_Opacity += 0.02f;
            if (g_f_FB_ShareDone_Opacity < 1f)
            {
                label23.setOpacity(g_f_FB_ShareDone_Opacity);
            }
            else
            {
                label23.setOpacity(1f);
            }
            if (g_f_FB_ShareDone_Opacity > 2f)
            {
                g_nFB_Share_Status = 3;
                label23.setOpacity(0f);
                label23.setEnabled(false);
                button16.passive = false;
            }
            button16.label.text = XML_Get_ITEM_Text("button16", 0);
        }
    }

    void Editor_Input()
    {
    }
    private int g_nTestValue = 123;

    /// <summary>
    /// Spawns the cars once per scene load. Both spawners are called, and each returns at once
    /// unless the game mode is its own, so exactly one of them builds the field. The minimap is
    /// then set up for the resulting car count.
    /// </summary>
    private void    InitPlaySet()
    {
        if (g_nInitPlay == true)
        {
            g_nInitPlay = false;
            Create_Cars();
            Create_Cars_Mode10();
            Update_Image_PosMap();
            work_ggs.g_n_GameMode = g_nGameMode;
            if ( g_nPlayerControlType == 1)
            {
                Touch_Disp_Update();
            }
        }
    }

    /// <summary>
    /// Fades the tutorial arrows for the active control type and disables them once opacity reaches
    /// zero; after that the method does nothing.
    /// </summary>
    private void    Arrow_Anim()
    {
        if (g_fEduOpt > 0)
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
    /// Runs while the result screen is shown. It pulses the result icon, and in share stage 1 it
    /// shows a capturing message and, after 60 frames, loads the saved screenshot into image33 for
    /// preview.
    /// </summary>
    private void    ResultMenu_Anim_Capture()
    {
        if (container2.enabled == true)
        {
            // The pulse value goes from 0.2 up past 2.5, then wraps. The icon grows while the
            // value is below 1 (16 frames) and holds full size for the rest of the roughly
            // 47-frame cycle.
            g_f_Anim_Opacity += 0.05f;
            if (g_f_Anim_Opacity > 2.5f)
            {
                g_f_Anim_Opacity = 0.2f;
            }
            if (g_n_Start_Screen_Capture == 0)
            {
                if (g_f_Anim_Opacity < 1f)
                {
                    image27.setScale(g_f_Anim_Opacity);
                }
                else
                {
                    image27.setScale(1f);
                }
            }
            else
            {
                image27.setScale(1f);
            }

            if (g_n_Facebook_Stage == 1)
            {
                image27.setScale(1f);
            }

            // Counts frames since button16 started the capture; button16 resets it to 0.
            g_nScreenCapture_TimeCount++;
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 1);
                label23.setOpacity(1f);
                label23.setEnabled(true);
            }
            // By frame 60 the capture taken in stage 3 of Check_FB_Share has to be on disk,
            // because the file is read here without a check.
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                label23.setOpacity(0f);
                label23.setEnabled(false);

                g_n_Facebook_Stage = 2;
                button16.passive = false;

                // The 4x4 texture is resized by LoadImage to the PNG's real size.
                var bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + screenshotFilename);
                print(bytes);
                image33.setEnabled(true);
                Texture2D tex = new Texture2D(4, 4);
                tex.LoadImage(bytes);
                image33.image = tex;
                g_n_Facebook_logon_status = 1;
                button16.label.text = XML_Get_ITEM_Text("button16", 5);
            }
        }
    }

    /// <summary>
    /// Drives the start sequence from accumulated Time.deltaTime. Number 3 shows at 2 s, 2 at 3 s
    /// and 1 at 4 s; at 5 s every car starts and traps are enabled; the go image is hidden after 8
    /// s. Each stage advances only from the previous one inside its one-second window.
    /// </summary>
    private void CountDown()
    {
        // Steering is held at zero while waiting; stages 9 and 20 skip the method entirely.
        if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9)
        {
            g_nPlayerMoveDir = 0;
            g_fBattleStartCountDown += Time.deltaTime;
            if (g_fBattleStartCountDown >= 2f && g_nBattleStartCountDownStage == 0)
            {
                image11.setEnabled(true);
                image11.setOpacity(1f);
                image11.image = Resources.Load("game/CoutDown_3") as Texture;
                image11.fadeTo(0f, 1f);
                g_nBattleStartCountDownStage = 1;
                XML_DB.SndEffect_Play(0);
            }
            if (g_fBattleStartCountDown > 3f && g_fBattleStartCountDown < 4f)
            {
                if (g_nBattleStartCountDownStage == 1)
                {
                    image11.setOpacity(1f);
                    image11.image = Resources.Load("game/CoutDown_2") as Texture;
                    image11.fadeTo(0f, 1f);
                    g_nBattleStartCountDownStage = 2;
                    XML_DB.SndEffect_Play(1);
                } 
                image11.image = Resources.Load("game/CoutDown_2") as Texture;
            
            }
            else if (g_fBattleStartCountDown > 4f && g_fBattleStartCountDown < 5f)
            {
                if (g_nBattleStartCountDownStage == 2)
                {
                    image11.setOpacity(1f);
                    image11.image = Resources.Load("game/CoutDown_1") as Texture;
                    image11.fadeTo(0f, 1f);
                    g_nBattleStartCountDownStage = 3;
                    XML_DB.SndEffect_Play(2);
                }
            }
            else if (g_fBattleStartCountDown > 5f && g_fBattleStartCountDown < 6f)
            {
                // Stage 8 starts every car with RunStart(1), sets g_nBattleStart, and shows the go
                // image growing threefold while fading over one second.
                if (g_nBattleStartCountDownStage == 3)
                {
                    g_nBattleStartCountDownStage = 8;
                    for (int k = 0; k < g_nTotalCar; k++)
                    {
                        CarAI_CKIT _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                        _CarCKIT.RunStart(1);
                        g_nBattleStart = 1;
                    }
                    CreateTraps.g_b_Allow = true;
                    image11.setEnabled(false);
                    image12.setEnabled(true);
                    image12.setOpacity(1f);
                    image12.setScale(1f);
                    image12.fadeTo(0f, 1f);
                    image12.scaleTo(3f, 1f);
                    XML_DB.SndEffect_Play(3);
                    if (g_nSet_SW_Music == 1)
                    {
                        bgmMusic.Play();
                        bgmMusic.loop = true;
                    }
                }

            }
            else if (g_fBattleStartCountDown > 8f && g_nBattleStartCountDownStage == 8)
            {
                g_nBattleStartCountDownStage = 9;
                image12.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// Updates the boost feedback unless the pause menu is open. While the car boosts, overlay
    /// image13 blinks by frame count. During the turbo cooldown the progress bar shows the
    /// remaining count, and button10 comes back when the car allows turbo again.
    /// </summary>
    private void    SpeedUP_Menu_Effect()
    {
        if (container3.enabled == true)
        {
            return;
        }

        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        // The blink counter restarts whenever the boost ends, so each boost blinks from the same
        // phase.
        if (_CarCKIT.g_b_SpeedUp == true)
        {
            g_nGlobalRunCount++;
            if (g_nGlobalRunCount % 3 == 0)
            {
                image13.setEnabled(true);
                image14.setEnabled(false);
            }
            else if (g_nGlobalRunCount % 6 == 3)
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
            g_nGlobalRunCount = 0;
            image13.setEnabled(false);
            image14.setEnabled(false);
        }
        if (_CarCKIT.g_turbo_n_coolingTime_Count != 0 && _CarCKIT.g_turbo_b_allow == false)
        {
            progressBar2.setEnabled(true);
            progressBar2.value = _CarCKIT.g_turbo_n_coolingTime_Count;
        }
        if (button10.enabled == false && _CarCKIT.g_turbo_b_allow == true)
        {
            button10.setEnabled(true);
            progressBar2.setEnabled(false);
        }
    }

    /// <summary>
    /// Shows the reposition button once the player has crawled below 20 km/h for more than 30
    /// checks in a row; any faster reading resets the count and hides it. It does nothing while the
    /// car's last reached block is -1.
    /// </summary>
    private void Repos_icon()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_Race_nLastSetBlock == -1) return;
        // velocity.magnitude is in metres per second, and ×3.6 converts to km/h (5 m/s = 18 km/h,
        // under the limit).
        float fVelocity_kmh = Mathf.Round(_CarCKIT.rigidbody.velocity.magnitude * 3.6f);
        if (fVelocity_kmh < 20f)         //   kmh
        {
            g_n_repos_time_count++;
            if (g_n_repos_time_count > 30)
            {
                button19.setEnabled(true);
            }
        }
        else
        {
            g_n_repos_time_count = 0;
            if (button19.enabled)
            {
                button19.setEnabled(false);
            }
        }

    }
    /// <summary>
    /// For control type 0 it turns g_nPlayerMoveDir into steering codes every frame: -1 sends 0, 1
    /// sends 1, and 0 sends -1. It also shows the wrong-way sign while the race HUD is up.
    /// </summary>
    private void    Car_Moving()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nPlayerControlType == 0)
        {
            if ( g_nPlayerMoveDir == -1)
            {
                _CarCKIT.Car_Touch_Ctrl(0);
            }
            if (g_nPlayerMoveDir == 1)
            {
                _CarCKIT.Car_Touch_Ctrl(1);
            }
            if (g_nPlayerMoveDir == 0)
            {
                _CarCKIT.Car_Touch_Ctrl(-1);
            }
        }
        if (container1.enabled == true)
        {
            if (_CarCKIT.g_b_WrongDir == true)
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
    /// Runs every tenth frame. It copies item counts from the car when the car asks for a UI
    /// refresh, and updates the lap, speed and lap-time labels.
    /// </summary>
    private void    Racing_Menu_Info()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_bReqUIUpdate == true)
        {
            _CarCKIT.g_bReqUIUpdate = false;
            g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
            g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
            g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
            g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

            label54.label.text = g_nRec_Item_Gun.ToString();
            label55.label.text = g_nRec_Item_Missile.ToString();
            label56.label.text = g_nRec_Item_Mine.ToString();
            label57.label.text = g_nRec_Item_Speed.ToString();
        }
        label1.label.text = _CarCKIT.g_nCircle.ToString() + "  /  " + _CarCKIT.g_nRace_TotalCircle.ToString();
        label4.label.text = Mathf.Round(_CarCKIT.rigidbody.velocity.magnitude * 3.6f).ToString();


        // Lap time as minutes:seconds:hundredths. Example: 75.456 s gives nMin 1, nSec 15 and
        // nMSec 45, shown as "1:15:45".
        int nMin = Mathf.FloorToInt(_CarCKIT.g_fCircleTime / 60);
        int nSec = Mathf.FloorToInt(_CarCKIT.g_fCircleTime - nMin * 60);
        int nMSec = Mathf.FloorToInt((_CarCKIT.g_fCircleTime - nMin * 60 - nSec) * 100);
        g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", nMin, nSec, nMSec);


        label3.label.text = g_str_niceTime;
    }

    private bool g_bWin = false;

    /// <summary>
    /// Live rank while the player's car runs and the result screen is hidden. The rank starts at
    /// the car count and drops by one for each rival with a smaller distance, so 6 cars with 3
    /// rivals behind gives rank 3. A tie counts the rival as ahead.
    /// </summary>
    private void    Running_diff_mode()
    {
        g_bWin = false;
        float _f;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if ((_CarCKIT.g_bRun == true && container2.enabled == false))
        {
            int nRank = g_nTotalCar;
            float f0 = _CarCKIT.g_Race_fAccDistance + _CarCKIT.g_Race_fRunLength;
            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)
            {
                nRank = g_nTotalCar;
                for (int k = 1; k < g_nTotalCar; k++)
                {
                    _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                    _f = _CarCKIT.g_Race_fAccDistance + _CarCKIT.g_Race_fRunLength;
                    if (f0 > _f)
                    {
                        nRank--;
                    }
                }
                label2.label.text = nRank.ToString();

                // Rival speed is adjusted from the live rank only in single-player modes.
                if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
                {
                    Monitor_CPU_Car_Speed(nRank);
                }
                g_nPlayer_Rank = nRank;
            }
            g_strPlayer_Time = g_str_niceTime;
        }
    }



    /// <summary>
    /// Builds the single-player result screen once, when the player's car stops running. It ranks
    /// by accumulated race time, saves the best rank per scene, awards prize points for the top
    /// three, saves items, and styles the screen for the mode.
    /// </summary>
    private void    Result_Mode()
    {
        int nRank = g_nTotalCar;
        System.Int32 Int32Saver;
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        // The result screen being enabled is the guard that stops this block from running again on
        // later checks.
        if ((_CarCKIT.g_bRun == false && container2.enabled == false))
        {
            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
            {
                container1.setEnabled(false);
                container2.setEnabled(true);

                // The view in use is remembered, and the view switches to 3 for the result screen.
                g_nPrev_View_Type = gDat_Battle.g_nSet_View;
                gDat_Battle.g_nSet_View = 3;

                if (g_b_Hide_FB_Button)
                {
                    button16.setEnabled(false);
                    button18.setEnabled(false);
                }


                // The rank starts at the car count and drops by one for each rival with a larger
                // accumulated time. Example: player 80 s against rivals at 75, 85 and 90 s gives
                // rank 2.
                float fTime0 = _CarCKIT.g_faccRaceTime;
                nRank = g_nTotalCar;
                for (int k = 1; k < g_nTotalCar; k++)
                {
                    _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                    float _fTime = _CarCKIT.g_faccRaceTime;
                    if (_fTime > fTime0)
                    {
                        nRank--;
                    }
                }

                g_nPlayer_Rank = nRank;
                // The best rank is stored per scene by appending the scene ID to the key. With no
                // record the default 8 is beaten by any rank.
                int _nPrevRank = 8;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID))
                {
                    _nPrevRank = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
                }
                if (g_nPlayer_Rank < _nPrevRank)
                {
                    ES2.Save(g_nPlayer_Rank, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
                    _nPrevRank = g_nPlayer_Rank;
                }
                label5.label.text = _nPrevRank.ToString();
                label6.label.text = g_nPlayer_Rank.ToString();
                label7.label.text = g_strPlayer_Time;
                _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                if (g_nPlayer_Rank < 4)
                {
                    string[] strArr;
                    int _nPlayCount = 0;
                    if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                    {
                        _nPlayCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                    }
                    _nPlayCount++;
                    ES2.Save(_nPlayCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                    // PrizeType0 lists prizes by rank, separated by '_'; rank r reads entry r - 1,
                    // so at least three entries are needed.
                    strArr = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
                    label8.label.text = strArr[g_nPlayer_Rank - 1];
                    int _nGet = 0;
                    _nGet = int.Parse(strArr[g_nPlayer_Rank - 1]);
                    Get_Award(_nGet);
                    // Modes 2 and 3 also add the prize to the accumulated score and save it under
                    // both score keys.
                    if (g_nGameMode > 1)
                    {
                        g_nRec_Acc_Score_New += int.Parse(strArr[g_nPlayer_Rank - 1]);
                        label26.label.text = g_nRec_Acc_Score_New.ToString();
                        Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
                        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
                        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    }

                    button5.setEnabled(false);
                    label22.setEnabled(false);
                    // The next-track button appears only when a later scene exists. The "new
                    // track" label shows once per track: the unlock flag defaults to 1 and is
                    // saved as 0 after the first showing, which button5 then reads.
                    if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1)
                    {
                        button5.setEnabled(true);
                        int _nID = gDat_Battle.g_s_nSceneID + 1;
                        string _strBonusID = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + _nID.ToString();
                        int _nRec_SceneOpen_Bonus = 1;
                        string _s = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strBonusID;
                        if (ES2.Exists(_s))
                        {
                            _nRec_SceneOpen_Bonus = ES2.Load<int>(_s);
                        }
                        if (_nRec_SceneOpen_Bonus == 1)
                        {
                            label22.setEnabled(true);
                            _nRec_SceneOpen_Bonus = 0;
                            ES2.Save(_nRec_SceneOpen_Bonus, _s);
                        }
                    }
                }

                // The item counts left in the car are saved whatever the rank.
                _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

                g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
                g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
                g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
                g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

                Int32Saver = (System.Int32)g_nRec_Item_Gun;
                ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
                Int32Saver = (System.Int32)g_nRec_Item_Speed;
                ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
                Int32Saver = (System.Int32)g_nRec_Item_Missile;
                ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
                Int32Saver = (System.Int32)g_nRec_Item_Mine;
                ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

                // Mode 1 zeroes the saved accumulated score and hides the continue and score
                // elements.
                if (g_nGameMode == 1)
                {
                    ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

                    button4.setEnabled(false);
                    button5.setEnabled(false);
                    image38.setEnabled(false);
                    label25.setEnabled(false);
                    label26.setEnabled(false);
                    label27.setEnabled(false);

                    Color _cc;
                    _cc = new Color();
                    _cc.r = 0f;
                    _cc.g = 255f;
                    _cc.b = 255f;
                    _cc.a = 255f;
                    label28.label.text = XML_Get_ITEM_Text("label28", 1);
                    label28.setColor(_cc);

                }
                else if (g_nGameMode == 2)
                {
                    Color _cc;
                    _cc = new Color();
                    _cc.r = 0f;
                    _cc.g = 255f;
                    _cc.b = 132f;
                    _cc.a = 255f;
                    label28.label.text = XML_Get_ITEM_Text("label28", 2);
                    label28.setColor(_cc);
                }
                else if (g_nGameMode == 3)
                {
                    button4.setEnabled(false);
                    Color _cc;
                    _cc = new Color();
                    _cc.r = 255f;
                    _cc.g = 128f;
                    _cc.b = 128f;
                    _cc.a = 255f;
                    label28.label.text = XML_Get_ITEM_Text("label28", 3);
                    label28.setColor(_cc);
                    // Mode 3 loses its accumulated score when the player finishes outside the top
                    // three. A top-three finish on the last scene saves the success flag.
                    if (g_nPlayer_Rank >= 4)
                    {
                        ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    }
                    if (gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count)
                    {
                        if (g_nPlayer_Rank < 4)
                        {
                            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
                        }
                    }

                }

                image27.setEnabled(true);
                // Only "BIG5" and "GB" have their own result images; any other language uses the
                // "ENG" set.
                string _strUI_LangID = "ENG";
                if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
                {
                    _strUI_LangID = g_str_Lang;
                }

                switch (g_nPlayer_Rank)
                {
                    case 1:
                        image27.image = Resources.Load("game/over_ui_ordinary_" + _strUI_LangID) as Texture;
                        image28.image = Resources.Load("track/rank_1") as Texture;
                        break;
                    case 2:
                        image27.image = Resources.Load("game/over_ui_perfect_" + _strUI_LangID) as Texture;
                        image28.image = Resources.Load("track/rank_2") as Texture;
                        break;
                    case 3:
                        image27.image = Resources.Load("game/over_ui_good_" + _strUI_LangID) as Texture;
                        image28.image = Resources.Load("track/rank_3") as Texture;
                        break;
                }

                // Ranks 4 and worse get the failure image and no rank badge.
                if (g_nPlayer_Rank > 3)
                {
                    image27.image = Resources.Load("game/over_ui_failure_" + _strUI_LangID) as Texture;
                    image28.setEnabled(false);
                }

            }
        }
    }

    /// <summary>
    /// Builds the multiplayer result screen from a ranking received over the network, given as
    /// participant IDs joined by '~'. Prizes and items are handled as in Result_Mode_Multiplayer.
    /// </summary>
    private void Result_Mode_Multiplayer_Come()
    {
        if (work_ggs.g_Net_n_Result_Come == 1)
        {
            // Marks the battle as finished so Result_Mode_Multiplayer does not rebuild the screen,
            // and clears the arrival flag so this block runs once.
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
            string total_mem = work_ggs.g_Net_str_Rank;
            string[] strpid = total_mem.Split('~');

            // Row participants are overwritten from the received string, up to the 6 result rows.
            for (int k = 0; k < strpid.Length && k < g_lis_ResultGUIItems.Count; k++)
            {
                g_lis_ResultGUIItems[k].strParticiptant = strpid[k];
            }

            string[] strArr;
            int _nGet;
            int n;
            // Rows are filled only for racing slots; each row looks up its participant among used
            // room members for the picture and name. The player's rank is the position of their
            // own ID, and only the first three rows show a prize.
            strArr = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (int k = 0; k < g_lis_ResultGUIItems.Count; k++)
            {
                if (k < g_nTotalCar)
                {
                    for (n = 0; n < work_ggs.g_lis_RoomMemeber.Count; n++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[n].bUse == true && g_lis_ResultGUIItems[k].strParticiptant == work_ggs.g_lis_RoomMemeber[n].ParticipantId)
                        {
                            g_lis_ResultGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[n].TexProfilePic;
                            g_lis_ResultGUIItems[k].img_Pic.setEnabled(true);
                            g_lis_ResultGUIItems[k].lblName.label.text = work_ggs.g_lis_RoomMemeber[n].strName;
                            if (g_lis_ResultGUIItems[k].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())        //   put personal only!
                            {
                                g_nPlayer_Rank = k + 1;
                            }
                        }
                    }
                    if (k < 3)
                    {
                        g_lis_ResultGUIItems[k].lblScore.label.text = strArr[k];
                    }
                }
            }

            // Rewards apply only for ranks 1 to 3; rank 0, meaning the player's ID was not found,
            // is excluded.
            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                int _nPlayCount = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                {
                    _nPlayCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                }
                _nPlayCount++;
                ES2.Save(_nPlayCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = strArr[g_nPlayer_Rank - 1];
                _nGet = 0;
                // The multiplayer prize is the rank's table entry times the number of opponents.
                // Example: entry 300 with 4 cars gives 300 × 3 = 900.
                _nGet = int.Parse(strArr[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = _nGet;
                Get_Award(_nGet);

                n = 0;
                // The prize is added both to the running multiplayer award total and to today's
                // total.
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))   //   Daily 
                {
                    n = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                }

                n += _nGet;
                ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                n = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))   //   Daily today
                {
                    n = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                }
                n += _nGet;
                ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);


                button5.setEnabled(false);
                label22.setEnabled(false);
            }

            CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
            g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
            g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
            g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

            System.Int32 Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            // In mode 10 the accumulated single-player score is zeroed and the continue elements
            // are hidden.
            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color _cc;
                _cc = new Color();
                _cc.r = 255f;
                _cc.g = 128f;
                _cc.b = 0f;
                _cc.a = 255f;
                label28.label.text = XML_Get_ITEM_Text("label28", 10); //  "MULTIPLAYER"
                label28.setColor(_cc);
            }

            image27.setEnabled(true);
            string _strUI_LangID = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
            {
                _strUI_LangID = g_str_Lang;
            }

            switch (g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
            }

            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + _strUI_LangID) as Texture;
                image28.setEnabled(false);
            }

        }
    }

    /// <summary>
    /// Builds the multiplayer result screen locally when the battle finishes. It ranks every car by
    /// distance covered, lets the room host broadcast that order, and fills the rows, prizes and
    /// saves as in the received-result path.
    /// </summary>
    private void Result_Mode_Multiplayer()
    {
        if (g_nGameMode == 10 && work_ggs.g_n_Battle_Finish == 1)
        {
            // Setting the finish state to 2 makes this block run once.
            work_ggs.g_n_Battle_Finish = 2;
            int nRank = g_nTotalCar;
            work_ggs.g_n_Battle_Finish = 2;
            container1.setEnabled(false);
            container2.setEnabled(true);
            container5.setEnabled(true);

            g_nPrev_View_Type = gDat_Battle.g_nSet_View;
            gDat_Battle.g_nSet_View = 3;

            if (g_b_Hide_FB_Button)
            {
                button16.setEnabled(false);
                button18.setEnabled(false);
            }

            image49.setEnabled(false);
            label19.setEnabled(false);
            label5.setEnabled(false);
            CarAI_CKIT _CarCKIT;
            // Race length is accumulated distance plus the current run length, the same measure
            // Running_diff_mode uses.
            for (int k = 0; k < g_nTotalCar; k++)
            {
                _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                g_lis_ResultGUIItems[k].fRacLength = _CarCKIT.g_Race_fAccDistance + _CarCKIT.g_Race_fRunLength;
                g_lis_ResultGUIItems[k].strParticiptant = _CarCKIT.g_str_ParticipantId;
            }
            // Exchange sort, largest distance first: every later row with a longer distance is
            // swapped forward, so row 0 is the leader.
            for (int k = 0; k < g_nTotalCar - 1; k++)
            {
                for (int m = k + 1; m < g_nTotalCar; m++)
                {
                    if (g_lis_ResultGUIItems[k].fRacLength < g_lis_ResultGUIItems[m].fRacLength)
                    {
                        float fLen = g_lis_ResultGUIItems[k].fRacLength;
                        string sParticipant = g_lis_ResultGUIItems[k].strParticiptant;
                        g_lis_ResultGUIItems[k].fRacLength = g_lis_ResultGUIItems[m].fRacLength;
                        g_lis_ResultGUIItems[k].strParticiptant = g_lis_ResultGUIItems[m].strParticiptant;
                        g_lis_ResultGUIItems[m].fRacLength = fLen;
                        g_lis_ResultGUIItems[m].strParticiptant = sParticipant;
                    }
                }
            }
            // Only the room host (state 3) sends the order, as message "110" with participant IDs
            // joined by '~'. Result_Mode_Multiplayer_Come on the other players splits it back on
            // '~'.
            if (work_ggs.g_n_RoomHost == 3)
            {
                string total_mem = string.Empty;
                for (int k = 0; k < g_nTotalCar; k++)
                {
                    total_mem = total_mem + g_lis_ResultGUIItems[k].strParticiptant;
                    if (k < g_nTotalCar - 1)
                    {
                        total_mem = total_mem + "~";
                    }
                }
                string _str = work_ggs.Convert2JSON("110", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), total_mem);
                work_ggs.Net_Msg_Send_Reliable(_str);
            }




            string[] strArr;
            int _nGet;
            int n;
            strArr = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (int k = 0; k < g_lis_ResultGUIItems.Count; k++)
            {
                if (k < g_nTotalCar)
                {
                    for (n = 0; n < work_ggs.g_lis_RoomMemeber.Count; n++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[n].bUse == true && g_lis_ResultGUIItems[k].strParticiptant == work_ggs.g_lis_RoomMemeber[n].ParticipantId)
                        {
                            g_lis_ResultGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[n].TexProfilePic;
                            g_lis_ResultGUIItems[k].img_Pic.setEnabled(true);
                            g_lis_ResultGUIItems[k].lblName.label.text = work_ggs.g_lis_RoomMemeber[n].strName;
                            if (g_lis_ResultGUIItems[k].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
                            {
                                g_nPlayer_Rank = k + 1;
                            }
                        }
                    }
                    if (k < 3)
                    {
                        g_lis_ResultGUIItems[k].lblScore.label.text = strArr[k];
                    }
                }
            }
            _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            // Same reward rules as the received-result path: top three only, and the prize is
            // multiplied by the number of opponents.
            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                int _nPlayCount = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                {
                    _nPlayCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                }
                _nPlayCount++;
                ES2.Save(_nPlayCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = strArr[g_nPlayer_Rank - 1];
                _nGet = 0;
                _nGet = int.Parse(strArr[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = _nGet;
                Get_Award(_nGet);

                n = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))   //   Daily 
                {
                    n = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                }
                n += _nGet;
                ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                n = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))   //   Daily today
                {
                    n = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                }
                n += _nGet;
                ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

                button5.setEnabled(false);
                label22.setEnabled(false);
            }
            _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
            g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
            g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
            g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

            System.Int32 Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color _cc;
                _cc = new Color();
                _cc.r = 255f;
                _cc.g = 128f;
                _cc.b = 0f;
                _cc.a = 255f;
                label28.label.text = XML_Get_ITEM_Text("label28", 10); //  "MULTIPLAYER"
                label28.setColor(_cc);
            }
            image27.setEnabled(true);
            string _strUI_LangID = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
            {
                _strUI_LangID = g_str_Lang;
            }

            switch (g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + _strUI_LangID) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
            }

            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + _strUI_LangID) as Texture;
                image28.setEnabled(false);
            }
        }
    }


 

    /// <summary>
    /// Turns the HUD wheel icon. With anti-slip on it eases toward the slip driving range × 10 and
    /// shows the remaining auto-drive seconds, cut to whole numbers; otherwise it eases toward the
    /// steer angle × 30 and hides the icon and label.
    /// </summary>
    private void Menu_Wheel_Anim()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_n_AnitSlipOut == 1)
        {
            // Lerp by 0.35 closes 35% of the gap each frame: from 0 toward 20, the angle goes 7,
            // then 11.55.
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, _CarCKIT.g_f_AutoSlip_DrivingRange * 10, 0.35f);

            int n = (int)_CarCKIT.g_float_Auto_Driving_RemainTime;
            label58.label.text = n.ToString();
            label58.setEnabled(true);
            image22.setEnabled(true);
        }
        else
        {
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, _CarCKIT.g_fRT_SteerAngle * 30, 0.35f);
            label58.setEnabled(false);
            image22.setEnabled(false);
        }
        image22.setRotation(g_f_Pic_tiring_angle);
    }

    /// <summary>
    /// Treats a point as visible when it lies within 300 units of the main camera and less than 90
    /// degrees from its forward axis. Screen edges are not checked.
    /// </summary>
    private bool Check_Visible_In_Camera(Vector3 vPosObj)
    {
        Vector3 direction = vPosObj - Camera.main.transform.position;
        float angle = Vector3.Angle(Camera.main.transform.forward, direction);

        if( Vector3.Magnitude(direction) > 300f)
        {
            return false;
        }
        if (angle < 90f)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// In mode 10, keeps each remote player's picture above their car while the car is visible, and
    /// hides it otherwise. The player's own picture is never placed.
    /// </summary>
    void    Multiplayer_Other_Pic_Pos_update()
    {
        if (g_nGameMode == 10)
        {
            for (int k = 0; k < g_nTotalCar; k++)
            {
                CarAI_CKIT _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                if (_CarCKIT)
                {
                    for (int m = 0; m < work_ggs.g_lis_RoomMemeber.Count; m++)
                    {
                        // A car is matched to its room member by participant ID, and that member's
                        // index selects the picture row.
                        if(work_ggs.g_lis_RoomMemeber[m].bUse == true && work_ggs.g_lis_RoomMemeber[m].ParticipantId == _CarCKIT.g_str_ParticipantId
                            && work_ggs.g_lis_RoomMemeber[m].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                        {
                            Rect _Rect;
                            
                            Vector3 v3 = _CarCKIT.transform.position;
                            if (Check_Visible_In_Camera(v3))
                            {
                                // The picture is raised by 5 × distance / 300, limited to 1.5–5
                                // units, so it clears the car at any range. At 150 units the raise
                                // is 2.5.
                                float fDist = Vector3.Magnitude(v3 - Camera.main.transform.position);
                                float fDownOffset = 5f * fDist / 300f;
                                fDownOffset = Mathf.Clamp(fDownOffset, 1.5f, 5f);
                                v3.y += fDownOffset;
                                Vector3 pos = Camera.main.WorldToScreenPoint(v3);
                                if (g_lis_GGSGUIItems[m].img_Pic)
                                {
                                    _Rect = g_lis_GGSGUIItems[m].img_Pic.getAbsoluteRect();
                                    Vector2 _vPos;
                                    // WorldToScreenPoint measures y from the bottom, while GUI
                                    // positions measure from the top. Flipping and subtracting the
                                    // height puts the picture's bottom edge at the point, centred
                                    // horizontally.
                                    _vPos.x = pos.x - _Rect.width / 2;
                                    _vPos.y = Screen.height - pos.y - _Rect.height;
                                    g_lis_GGSGUIItems[m].img_Pic.setPosition(_vPos);
                                    g_lis_GGSGUIItems[m].img_Pic.setEnabled(true);
                                }
                            }
                            else
                            {
                                if (g_lis_GGSGUIItems[m].img_Pic)
                                {
                                    g_lis_GGSGUIItems[m].img_Pic.setEnabled(false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Main loop. It waits for data loading, runs one-time setup, handles the multiplayer start
    /// handshake, runs the per-frame helpers, accumulates race time, and then runs ranking, results
    /// and room-close handling every tenth frame.
    /// </summary>
    void    Update()
    {
        int k;
        string _s = string.Empty;
        if (container2.enabled == true)
        {
            _s = string.Empty;
            for (k = 0; k < work_ggs.g_lis_RoomMemeber.Count; k++)
            {
                if (work_ggs.g_lis_RoomMemeber[k].bUse == true)
                {
                    _s = _s + k + " used " + work_ggs.g_lis_RoomMemeber[k].bUse + " participant id " + work_ggs.g_lis_RoomMemeber[k].ParticipantId + " rank " + work_ggs.g_lis_RoomMemeber[k].nRank + " name " + work_ggs.g_lis_RoomMemeber[k].strName;
                    _s += "\n";
                }
            }
        }
        // Nothing below may run until both XML_DB and gDat_Battle report loading done; the
        // one-time setup needs their tables.
        if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false) return;

        // One-time setup must run in this order: settings first, then the language table loaded
        // and applied, because the texts and fonts depend on the loaded language.
        if (g_bReq_Init == true)
        {
            g_bReq_Init = false;
            InitG();
            if (gDat_Battle.g_nSet_View == 0)
            {
                image3.image = Resources.Load("game/eye_3") as Texture;
            }
            else if (gDat_Battle.g_nSet_View == 1)
            {
                image3.image = Resources.Load("game/eye_1_T0") as Texture;
            }
            else if (gDat_Battle.g_nSet_View == 2)
            {
                image3.image = Resources.Load("game/eye_1_T1") as Texture;
            }

            print("set view  " + gDat_Battle.g_nSet_View);
            Language_Update();
            Update_Direct_Button_Change();
            Update_Direct_Label_Change();
        }
        // A start signal from the network moves the countdown from waiting stage 20 to stage 0, so
        // CountDown begins the 3-2-1.
        if (work_ggs.g_n_CountDownStart == 1)
        {
            work_ggs.g_n_CountDownStart = 0;
            g_nBattleStartCountDownStage = 0;
        }
        // Only the host, while still waiting in stage 20, re-sends the countdown message about
        // every 61 frames until the signal arrives.
        if (g_nBattleStart == 0 && g_nGameMode == 10 && g_nBattleStartCountDownStage == 20 && work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart == 0)
        {
            g_nMultiplayer_Start_CountDownCount++;
            if (g_nMultiplayer_Start_CountDownCount > 60)
            {
                work_ggs.Send2AllCountDown();
                g_nMultiplayer_Start_CountDownCount = 0;
            }
        }

        Editor_Input();
        Check_FB_Share();
        Sim_Keyboard();
        AndroidControlling();
        // InitPlaySet fills gobjs_Car during the first loaded frame, and the helpers after it
        // index those cars.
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
        CarAI_CKIT _CarCKIT;
        // Race time accumulates per car in Update only while the car runs and is in run stage 1;
        // Result_Mode ranks on this value.
        for (k = 0; k < g_nTotalCar; k++)
        {
            _CarCKIT = gobjs_Car[k].GetComponent<CarAI_CKIT>();
            if (_CarCKIT.g_bRun == true && _CarCKIT.g_nRunStage == 1)
            {
                _CarCKIT.g_faccRaceTime += Time.deltaTime;
            }
        }
        RandGet_Display();


        // Everything below runs every tenth frame.
        g_nRunCount++;
        if (g_nRunCount < 10)
        {
            return;
        }
        g_nRunCount = 0;

        Racing_Menu_Info();

        Running_diff_mode();

        Result_Mode();

        Result_Mode_Multiplayer();
        Result_Mode_Multiplayer_Come();

        // A room-close request opens the room-closed panel, closes the pause menu and leaves the
        // current room if one exists.
        if (work_ggs.g_n_RoomCloseReq == 1)
        {
            g_nRunCount = 0;
            work_ggs.g_n_RoomCloseReq = 0;
            container6.setEnabled(true);
            container3.setEnabled(false);
            GoogleRoom room2 = GoogleGPGS.Instance().GetCurrentRoom();
            if (room2 != null)
            {
                GoogleGPGS.Instance().LeaveRoom(room2.roomId);
            }
            GoogleGPGSListener.g_n_Allow2Room = 0;
        }
    }

    /// <summary>
    /// Pulses an item icon while the car's pickup counter for that item is positive. Each counter
    /// is decremented once per frame, and its icon is at normal size on multiples of 3 and 1.5
    /// times size otherwise.
    /// </summary>
    private void RandGet_Display()
    {
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (_CarCKIT.g_n_RandGet_Speed > 0)
        {
            _CarCKIT.g_n_RandGet_Speed--;
            if (_CarCKIT.g_n_RandGet_Speed % 3 == 0)
            {
                image55.setScale(1f);
            }
            else
            {
                image55.setScale(1.5f);
            }
        }
        if (_CarCKIT.g_n_RandGet_Gun > 0)
        {
            _CarCKIT.g_n_RandGet_Gun--;
            if (_CarCKIT.g_n_RandGet_Gun % 3 == 0)
            {
                image56.setScale(1f);
            }
            else
            {
                image56.setScale(1.5f);
            }
        }
        if (_CarCKIT.g_n_RandGet_Missile > 0)
        {
            _CarCKIT.g_n_RandGet_Missile--;
            if (_CarCKIT.g_n_RandGet_Missile % 3 == 0)
            {
                image57.setScale(1f);
            }
            else
            {
                image57.setScale(1.5f);
            }
        }
        if (_CarCKIT.g_n_RandGet_Mine > 0)
        {
            _CarCKIT.g_n_RandGet_Mine--;
            if (_CarCKIT.g_n_RandGet_Mine % 3 == 0)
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
    /// Adds an award to the saved point total, and to the daily accumulation when that key exists.
    /// It then rewrites the points hash in the same format Check_FB_Share uses, so both writers
    /// must stay in step.
    /// </summary>
    private void Get_Award(int _Amount)
    {
        int _n0 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
        int _n31 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
        int _n30 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

        _n0 = _n0 + _Amount;

        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue))    //   daily
        {
            int _nDaily = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
            _nDaily = _nDaily + _Amount;
            ES2.Save(_nDaily, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
        }
        ES2.Save(_n0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);

        // The sum of points and the two share counters is joined with the key string from base
        // value 210 before hashing; for example 503 points and counters gives "503" followed by
        // the key.
        string _sKey = XML_DB.g_lis_BaseValue_S[210].sValue;
        string _sHash = Md5Sum(_n0 + _n31 + _n30 + _sKey).ToLower();
        ES2.Save(_sHash, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
    }

    /// <summary>
    /// Developer tool: for objects SB_000 to SB_299 it casts rays left and right from 0.2 units
    /// above each block, and writes the block position plus both hit points as WAYPOINT entries
    /// inside a SCENE element in a text file.
    /// </summary>
    public void button7_ClickUp(iGUI.iGUIButton caller)
    {
        System.IO.StreamWriter file = null;

        file = System.IO.File.CreateText("e:\\scene000.TXT");

        file.WriteLine("<SCENE>");
        string sText = "aaaa";
        GameObject goWayBlock;
        Vector3 _v3;
        Vector3 v3_0, v3_1;
        v3_0 = new Vector3();
        v3_1 = new Vector3();
        Ray targetRay = new Ray();
        {
            RaycastHit hit;
            for (int k = 0; k < 300; k++)
            {
                // Names are zero-padded to three digits: k = 7 gives "SB_007" and k = 42 gives
                // "SB_042".
                if (k < 10)
                {
                    goWayBlock = GameObject.Find("SB_00" + k.ToString());
                }
                else if (k >= 10 && k < 100)
                {
                    goWayBlock = GameObject.Find("SB_0" + k.ToString());
                }
                else
                {
                    goWayBlock = GameObject.Find("SB_" + k.ToString());
                }

                if (goWayBlock)
                {
                    _v3 = goWayBlock.transform.position;
                    _v3.y += 0.2f;

                    targetRay.origin = _v3;
                    targetRay.direction = goWayBlock.transform.right;
                    // Each ray reaches up to 1000 units along the block's right axis, and then
                    // along its left axis.
                    if (Physics.Raycast(targetRay, out hit, 1000f))
                    {
                        v3_0 = hit.point;
                    }

                    targetRay.direction = -goWayBlock.transform.right;
                    if (Physics.Raycast(targetRay, out hit, 1000f))
                    {
                        v3_1 = hit.point;
                    }

                    sText = string.Format("<WAYPOINT ID=\"" + k.ToString() + "\" x0=\"" + _v3.x.ToString() + "\" y0=\"" + _v3.y.ToString() + "\" z0=\"" + _v3.z.ToString() + "\" x1=\"" + v3_0.x.ToString() + "\" y1=\"" + v3_0.y.ToString() + "\" z1=\"" + v3_0.z.ToString() + "\" x2=\"" + v3_1.x.ToString() + "\" y2=\"" + v3_1.y.ToString() + "\" z2=\"" + v3_1.z.ToString()) + "\" >" + k.ToString() + "</WAYPOINT>";
                    file.WriteLine(sText);
                }
            }
        }
        file.WriteLine("</SCENE>");

        file.Close();

    }

    /// <summary>
    /// Leaves the race for level 1. Modes 1–3 save the items, accumulated score, last mode and a
    /// go-to-menu flag; mode 10 tells the room the game is complete.
    /// </summary>
    public void button3_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        if (g_nGameMode < 5)
        {
            CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
            g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
            g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
            g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

            g_nTestValue = 888;
            // The go-to-menu flag and the last game mode tell the menu scene where to return.
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            System.Int32 Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
            g_bReqGotoTrackSel = true;
        }

        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 5;
            work_ggs.Send2All_Back2ChatRoom_CompleteGame();
        }

        Application.LoadLevel(1);
    }

    /// <summary>
    /// Restart from the result screen: saves the car's items, raises the opening cover again and
    /// resets the race in place.
    /// </summary>
    public void button4_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
        g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
        g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
        g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

        System.Int32 Int32Saver = (System.Int32)g_nRec_Item_Gun;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        Int32Saver = (System.Int32)g_nRec_Item_Speed;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        Int32Saver = (System.Int32)g_nRec_Item_Missile;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        Int32Saver = (System.Int32)g_nRec_Item_Mine;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
    
        g_f_Open_FadeOutRate = 1f;
        container4.setEnabled(true);

        reStartGame();
    }
    /// <summary>
    /// Next track. The level index is the scene ID plus 3, so scene 2 loads level 5. If the next
    /// track's unlock flag is already 0, meaning it was opened, the race state is saved and that
    /// level loaded; otherwise progress is saved and the game returns to the menu at level 1.
    /// </summary>
    public void button5_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        int _ID = gDat_Battle.g_s_nSceneID + 3;
        int _IDNext = gDat_Battle.g_s_nSceneID + 1;
        if (_IDNext >= XML_DB.g_lis_Scene.Count)
            _IDNext = XML_DB.g_lis_Scene.Count - 1;

        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
        g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
        g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
        g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

        string _strBonusID = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + _IDNext.ToString();
        int _nRec_SceneOpen_Bonus = 1;
        // A missing unlock key counts as 1, which sends the player to the menu.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strBonusID))       //    Check if first enter this level
        {
            _nRec_SceneOpen_Bonus = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strBonusID);
        }
        if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && _nRec_SceneOpen_Bonus == 0)
        {
            System.Int32 Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

            Application.LoadLevel(_ID);
        }
        else
        {
            g_nTestValue = 888;
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            System.Int32 Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            Int32Saver = (System.Int32)g_nRec_Acc_Score_New;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

            g_bReqGotoTrackSel = true;
            Application.LoadLevel(1);
        }
    }
    /// <summary>
    /// Resume: closes the pause menu and restores normal time.
    /// </summary>
    public void button6_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);
        Time.timeScale = 1f;
        g_nPopUpMenuStage = 0;
    }
    /// <summary>
    /// Restart from the pause menu: stops the music, raises the opening cover, resets the race and
    /// restores normal time.
    /// </summary>
    public void button14_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        bgmMusic.Stop();
        container3.setEnabled(false);
        g_f_Open_FadeOutRate = 1f;
        container4.setEnabled(true);
        reStartGame();
        Time.timeScale = 1.0f;

    }

    /// <summary>
    /// Quit from the pause menu. Modes 1–3 restore time and save the items and menu flags, mode 10
    /// tells the room the game ended unfinished, and then level 1 loads.
    /// </summary>
    public void button15_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);


        if (g_nGameMode < 5)
        {
            Time.timeScale = 1f;

            g_nTestValue = 888;
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            g_nRec_Item_Gun = _CarCKIT.g_nItem_Gun;
            g_nRec_Item_Speed = _CarCKIT.g_nItem_Speed;
            g_nRec_Item_Missile = _CarCKIT.g_nItem_Missile;
            g_nRec_Item_Mine = _CarCKIT.g_nItem_Mine;

            System.Int32 Int32Saver = (System.Int32)g_nRec_Item_Gun;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Speed;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Missile;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            Int32Saver = (System.Int32)g_nRec_Item_Mine;
            ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
            g_bReqGotoTrackSel = true;
        }

        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 2;
            work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
        }
        Application.LoadLevel(1);
    }

    //-----  Language ----------

    void Update_Direct_Button_Change()
    {
        int i;
        int k;
        // Font sizes are scaled by the screen's aspect ratio relative to 16:9: 1920×1080 gives
        // about 1.0, and 1024×768 gives 1.333 / 1.777 ≈ 0.75.
        float fFactor_Width_Height_diff = Screen.width / (float)(Screen.height) / 1.777f;

        for (k = 0; k < g_lis_igui_btn.Count; k++)
        {
            if (g_lis_igui_btn[k])
            {
                for (i = 0; i < g_lis_Lang.Count; i++)
                {

                    // A row whose Name matches the element and whose SEQ is 0 sets the text and
                    // size; a row matching only by VAR sets the size alone. Later matching rows
                    // override earlier ones.
                    if ((g_lis_Lang[i].Name == g_lis_igui_btn[k].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {

                        g_lis_igui_btn[k].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_btn[k].setDynamicFontSize(g_lis_Lang[i].fDFS * fFactor_Width_Height_diff);

                    }

                    if ((g_lis_Lang[i].VAR == g_lis_igui_btn[k].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_btn[k].setDynamicFontSize(g_lis_Lang[i].fDFS * fFactor_Width_Height_diff);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Label counterpart of the button pass, with the same Name and VAR matching and the same
    /// aspect scaling.
    /// </summary>
    void Update_Direct_Label_Change()
    {
        int i;
        int k;
        float fFactor_Width_Height_diff = Screen.width / (float)(Screen.height) / 1.777f;

        for (k = 0; k < g_lis_igui_lbl.Count; k++)
        {
            if (g_lis_igui_lbl[k])
            {
                for (i = 0; i < g_lis_Lang.Count; i++)
                {

                    if ((g_lis_Lang[i].Name == g_lis_igui_lbl[k].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {

                        g_lis_igui_lbl[k].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_lbl[k].setDynamicFontSize(g_lis_Lang[i].fDFS * fFactor_Width_Height_diff);

                    }

                    if ((g_lis_Lang[i].VAR == g_lis_igui_lbl[k].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_lbl[k].setDynamicFontSize(g_lis_Lang[i].fDFS * fFactor_Width_Height_diff);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Toggles anti-slip, applies it to the icon and the player's car, and saves it. It is ignored
    /// while paused.
    /// </summary>
    public void image29_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1) return;
        XML_DB.SndEffect_Play(4);
        if (g_nAntiSlipOut == 0)
        {
            g_nAntiSlipOut = 1;
        }
        else
        {
            g_nAntiSlipOut = 0;
        }
        AntiSlipOut_Update();
        System.Int32 Int32Saver = (System.Int32)g_nAntiSlipOut;
        ES2.Save(Int32Saver, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
    }

    /// <summary>
    /// Posts the saved screenshot with a promotional message chosen by the saved platform ID;
    /// platform 5 posts nothing.
    /// </summary>
    void Publish_Image_On_Facebook()
    {
        var bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + screenshotFilename);
        if (g_nSel_PlatformID == 2)
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://apps.example/ios/racing-game");
        }
        else if (g_nSel_PlatformID == 4)
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n http://shop.example/product/racing-game");
        }
        else if (g_nSel_PlatformID == 5)
        {
            return;
        }
        else
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://market.example/details/racing-game");
        }
    }
    /// <summary>
    /// Share button with two presses. The first press starts the screenshot capture and locks the
    /// button. The second press posts the preview and starts the share-completion flow in
    /// Check_FB_Share. Without network it only shows a message.
    /// </summary>
    public void    button16_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            label23.opacity = 1f;
            label23.setEnabled(true);
            label23.label.text = XML_Get_ITEM_Text("label23", 2);
            return;
        }
        label23.setEnabled(false);
        // Stage 0 starts the capture that Check_FB_Share and ResultMenu_Anim_Capture carry on;
        // button16 stays passive until the preview is ready.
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
            // The completion message has a variant for builds where the share award does not
            // apply.
            if (work_ggs.g_b_Hide_Ranking)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 3);   //    "No FB share award"
            }
            else
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 0);
            }
            g_n_Facebook_logon_status = 0;
        }
    }

    /// <summary>
    /// Reports a host as reachable when GetHtmlFromUri returns a non-empty string; fetch errors
    /// become false.
    /// </summary>
    public bool IsConnected(string hostedURL)
    {
        try
        {
            string html = GetHtmlFromUri(hostedURL);
            if (html == "")
                return false;

            return true;
        }
        catch (IOException)
        { return false; }
    }

    /// <summary>
    /// Sends a blocking HTTP GET and keeps at most the first 80 characters of a 2xx response. Any
    /// exception returns an empty string, and a non-2xx status returns the initial empty string.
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
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        char[] cs = new char[80];
                        reader.Read(cs, 0, cs.Length);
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
            return "";
        }
        return html;
    }
    public void button17_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Returns the SHA-256 digest of the input's ASCII bytes as 64 uppercase hex characters;
    /// callers lowercase it before saving.
    /// </summary>
    public string Md5Sum(string input)
    {
        SHA256 md5 = SHA256.Create();
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);
        // Convert the byte array to hexadecimal string
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Toggles the profile picture. Turning it on loads the picture right away if a login was
    /// saved; otherwise it starts a login and waits in state 2, where Checking_FB_UserInfo
    /// completes or times out the request.
    /// </summary>
    public void button18_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_n_Show_FB_Profile_Pic == 2) return;
        XML_DB.SndEffect_Play(4);
        if (g_n_Show_FB_Profile_Pic == 0)
        {
            g_n_Show_FB_Profile_Pic = 1;
            button18.label.text = XML_Get_ITEM_Text("button18", 1);     //"Disable picture";
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue))
            {
                g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
            }
            if (g_n_FB_Logon == 1)
            {
                string _strFBID = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
                StartCoroutine(Load_Facebook_Image(_strFBID));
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
            button18.label.text = XML_Get_ITEM_Text("button18", 0);     //"Display picture";
            g_n_Show_FB_Profile_Pic = 0;
            image34.setEnabled(false);
        }
    }
    /// <summary>
    /// Downloads the profile picture for the given ID from the public graph endpoint into Texx2D
    /// and shows it in image34. The loop body always breaks after one pass.
    /// </summary>
    IEnumerator    Load_Facebook_Image(string _strFBID)
    {
        Texx2D = new Texture2D(4, 4);
        var url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";
        while (true)
        {
            var www = new WWW(url);
            yield return www;
            www.LoadImageIntoTexture(Texx2D);
            image34.image = Texx2D;

            image34.setEnabled(true);
            break;
        }
    }
    /// <summary>
    /// Touch control for the race: runs only while racing and outside the result screen. Each touch
    /// is mapped to the first control whose rectangle contains it, and the resulting state is
    /// applied through the same handlers as the keyboard.
    /// </summary>
    private void AndroidControlling()
    {
        if (container2.enabled == true)
        {
            return;
        }
        if (gobjs_Car.Length <= 0)
        {
            return;
        }
        if (g_nBattleStart != 1)
        {
            return;
        }
        Vector3 v3;
        bool bFound = false;
        bool b_brake = false;
        bool b_speed = false;
        bool b_rocket = false;
        bool b_repos = false;
        bool b_gun = false;
        bool b_missile = false;
        bool b_auto_drive = false;
        bool b_mine = false;
        foreach (Touch touchInfo in Input.touches)
        {
            bFound = true;

            v3 = touchInfo.position;
            // Touch positions measure y from the bottom, while GUI rectangles measure from the
            // top, so y is flipped before hit-testing.
            v3.y = Screen.height - v3.y;
            if (((iGUI.iGUIElement)button8).rect.Contains(v3))
            {
                b_brake = true;
            }
            else if (((iGUI.iGUIElement)button9).rect.Contains(v3))
            {
                b_speed = true;
            }
            else if (((iGUI.iGUIElement)button10).rect.Contains(v3))
            {
                b_rocket = true;
            }
            else if (((iGUI.iGUIElement)button19).rect.Contains(v3))
            {
                b_repos = true;
            }
            else if (((iGUI.iGUIElement)image56).rect.Contains(v3))
            {
                b_gun = true;
            }
            else if (((iGUI.iGUIElement)image57).rect.Contains(v3))
            {
                b_missile = true;
            }
            else if (((iGUI.iGUIElement)image58).rect.Contains(v3))
            {
                b_mine = true;
            }
            else if (((iGUI.iGUIElement)image55).rect.Contains(v3))
            {
                b_auto_drive = true;
            }
        }
        // With no brake touch, brake release runs every frame. Acceleration is handled only when
        // the brake is not pressed, so a brake touch overrides the throttle.
        if (b_brake)
        {
            Act_Brake_KeyDown();
        }
        else
            Act_Brake_KeyUp();
            
        if( ! b_brake )
        {
             if( b_speed )
             {
                Act_Speed_KeyDown();
             }
             else
             {
                Act_Speed_KeyUp();
            }
        }
            // Boost and reposition react while touched, but boost disables button10 after use, so
            // the boost fires once per cooldown.
            if (b_rocket && ((iGUI.iGUIElement)button10).enabled)
            {
                Act_SpeedUp_KeyDown();
            }
            if (b_repos && ((iGUI.iGUIElement)button19).enabled)
            {
                CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                _CarCKIT.Reposition_ClosePoint();
            }

            // Weapons and auto-drive fire on the touch edge using the trigger flags, and release
            // when the touch leaves.
            if (b_gun && g_b_Trigger_Gun == false)
            {
                g_b_Trigger_Gun = true;
                Act_Gun_KeyDown();
            }
            else if (b_gun == false && g_b_Trigger_Gun)
            {
                g_b_Trigger_Gun = false;
                Act_Gun_KeyUp();
            }

            if (b_missile && g_b_Trigger_Missile == false)
            {
                g_b_Trigger_Missile = true;
                Act_Missile_KeyDown();
            }
            else if (b_missile == false && g_b_Trigger_Missile)
            {
                g_b_Trigger_Missile = false;
                Act_Missile_KeyUp();
            }
            if (b_auto_drive && g_b_Trigger_AutoDrive == false)
            {
                g_b_Trigger_AutoDrive = true;
                Act_AutoDrive_KeyDown();
            }
            else if (b_auto_drive == false && g_b_Trigger_AutoDrive)
            {
                g_b_Trigger_AutoDrive = false;
                Act_AutoDrive_KeyUp();
            }

            if (b_mine && g_b_Trigger_Mine == false)
            {
                g_b_Trigger_Mine = true;
                Act_Mine_KeyDown();
            }
            else if (b_mine == false && g_b_Trigger_Mine)
            {
                g_b_Trigger_Mine = false;
                Act_Mine_KeyUp();
            }
    }


    public void button19_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Cycles the sensitivity index 0 → 4 and back to 0, updates the label, applies the matching
    /// factor to the player's car and saves it.
    /// </summary>
    public void button20_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        g_nRec_Sensitive++;
        if (g_nRec_Sensitive > 4)
        {
            g_nRec_Sensitive = 0;
        }

        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
        
        CarAI_CKIT _CarCKIT = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        switch (g_nRec_Sensitive)
        {
            case 0:
                _CarCKIT.g_f_Sensitive = 0.5f;
                break;
            case 1:
                _CarCKIT.g_f_Sensitive = 0.75f;
                break;
            case 2:
                _CarCKIT.g_f_Sensitive = 1.0f;
                break;
            case 3:
                _CarCKIT.g_f_Sensitive = 1.25f;
                break;
            case 4:
                _CarCKIT.g_f_Sensitive = 1.5f;
                break;
        }
        ES2.Save(g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);

    }

    /// <summary>
    /// Fades out the opening cover by 0.01 per frame, which hides it after about 100 frames. It
    /// holds while multiplayer waits in stage 20.
    /// </summary>
    private void Opening_Show()
    {
        if (container4.enabled)
        {
            if (g_nBattleStartCountDownStage == 20)
            {
                return;
            }

            g_f_Open_FadeOutRate -= 0.01f;
            container4.opacity = g_f_Open_FadeOutRate;
            if (g_f_Open_FadeOutRate < 0)
            {
                container4.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// In mode 10, broadcasts a weapon use as message "140". The payload is type, position x/y/z
    /// and rotation w/x/y/z joined by '_': type 2 at (1.5, 0, 3) with no rotation gives
    /// "2_1.5_0_3_1_0_0_0".
    /// </summary>
    void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot)
    {
        if (work_ggs.g_n_GameMode != 10)
        {
            return;
        }
        string _strName;

        _strName = _nType.ToString();

        _strName = _strName + "_" + v3Pos.x.ToString();
        _strName = _strName + "_" + v3Pos.y.ToString();
        _strName = _strName + "_" + v3Pos.z.ToString();

        _strName = _strName + "_" + quaRot.w.ToString();
        _strName = _strName + "_" + quaRot.x.ToString();
        _strName = _strName + "_" + quaRot.y.ToString();
        _strName = _strName + "_" + quaRot.z.ToString();

        string _str = work_ggs.Convert2JSON("140", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), _strName);
        work_ggs.Net_Msg_Send_Reliable(_str);
    }

    /// <summary>
    /// Stores user info once it arrives from the login listener: the listener flag moves from 1 to
    /// 2, and the ID, name and photo are saved. It also completes or abandons a pending
    /// profile-picture request.
    /// </summary>
    private void Checking_FB_UserInfo()
    {
        if (FacebookSNSListener.g_n_UserInfoArrived == 1)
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

        // While waiting, arrival of the info loads the picture. After 120 frames (about 4 s at 30
        // fps), or on a login failure, the button returns to its "Display picture" state.
        if (g_n_Show_FB_Profile_Pic == 2)       //   wait user info. callback
        {
            if (FacebookSNSListener.g_n_UserInfoArrived == 2)       //   updated g_str_User_ID   ... already logged on
            {
                g_n_Show_FB_Profile_Pic = 1;
                button18.label.text = XML_Get_ITEM_Text("button18", 1);     //"Disable picture";
                StartCoroutine(Load_Facebook_Image(g_str_User_ID));
            }
            g_n_FB_wait_login_count++;
            int _nRemain = 120 - g_n_FB_wait_login_count;
            if (g_n_FB_wait_login_count >= 120)
            {
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);     //"Display picture";
            }

            if (FacebookSNSListener.g_n_loginFail == 1)
            {
                FacebookSNSListener.g_n_loginFail = 0;
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);     //"Display picture";
            }
        }
    }
    /// <summary>
    /// Returns to level 1. In mode 10 it sets the game stage to 12 first, and it flags a room-close
    /// request in work_ggs.
    /// </summary>
    public void button21_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 12;
        }
        Application.LoadLevel(1);
        work_ggs.g_n_RoomCloseReq = 1;
    }

    private void Language_Update()
    {
        SQL_2_LANG();
    }

    /// <summary>
    /// Rebuilds the language table from "xml/" + prefix + language. Each BTN entry's Name, Var,
    /// SEQ, DFS and TEXT become one clsLang row, with '~' in the text turned into line breaks.
    /// </summary>
    private void SQL_2_LANG()
    {
        g_lis_Lang.Clear();
        TextAsset textAsset = (TextAsset)Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
        string resAsString = textAsset.ToString();
        XMLInStream inStream = new XMLInStream(resAsString);

        inStream.List("BTN",
            (XMLInStream entryStream) =>
            {
                string sName;
                int nSEQ;
                string sVAR;
                float fDFS;
                string sText;
                entryStream.Attribute("Name", out sName)
                            .Attribute("Var", out sVAR)
                           .Attribute("SEQ", out nSEQ)
                        .Attribute("DFS", out fDFS)
                    .Attribute("TEXT", out sText);

                clsLang _o = new clsLang();
                _o.Name = sName;
                _o.SEQ = nSEQ;
                _o.VAR = sVAR;
                _o.fDFS = fDFS;
                _o.sTEXT = XML_TO_STRING_ADD_LineBreak(sText);
                g_lis_Lang.Add(_o);
            });
    }

    /// <summary>
    /// Splits on '~' and rejoins with newlines: "Start~Race" becomes "Start\nRace". Text without
    /// '~' is returned unchanged.
    /// </summary>
    private string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        string strResult;
        string[] strArr = strSource.Split('~');

        strResult = strArr[0];
        for (int k = 1; k < strArr.Length; k++)
        {
            strResult = strResult + "\n" + strArr[k];
        }

        return strResult;
    }
    /// <summary>
    /// True if any row has this VAR and SEQ.
    /// </summary>
    public static bool CHK_VAR_Exist(string strVar, int nSeq)
    {
        for (int k = 0; k < g_lis_Lang.Count; k++)
        {
            if (g_lis_Lang[k].VAR == strVar && g_lis_Lang[k].SEQ == nSeq)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Text of the first row with this VAR and SEQ, or "none" when no row matches.
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq)
    {
        string strResult = "none";
        for (int k = 0; k < g_lis_Lang.Count; k++)
        {
            if (g_lis_Lang[k].VAR == strVar && g_lis_Lang[k].SEQ == nSeq)
            {
                return g_lis_Lang[k].sTEXT;
            }
        }
        return strResult;
    }

    /// <summary>
    /// Font size of the first row with this VAR and SEQ, scaled by aspect ratio relative to 16:9.
    /// It returns an unscaled 0.5 when nothing matches.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq)
    {
        float fResult = 0.5f;
        float fFactor_Width_Height_diff = Screen.width / (float)(Screen.height);
        fFactor_Width_Height_diff /= 1.777f;
        for (int k = 0; k < g_lis_Lang.Count; k++)
        {
            if (g_lis_Lang[k].VAR == strVar && g_lis_Lang[k].SEQ == nSeq)
            {
                return g_lis_Lang[k].fDFS * fFactor_Width_Height_diff; 
            }
        }
        return fResult;
    }

    //we can get string data of a canvas item such as label, button directly from xml
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        // Text of the first row whose Name and SEQ match, or "none" when no row matches. Before
        // SQL_2_LANG has filled the table, every call returns "none".
        string strResult = "none";
        for (int k = 0; k < g_lis_Lang.Count; k++)
        {
            if (g_lis_Lang[k].Name == strName && g_lis_Lang[k].SEQ == nSeq)
            {
                return g_lis_Lang[k].sTEXT;
            }
        }
        return strResult;
    }

}
