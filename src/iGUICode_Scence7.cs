/*
 * Runs the in-race screen. Once XML_DB and gDat_Battle report loading done, the first Update loads
 * saved settings through ES2 (InitG), fills the language table and applies it to the registered
 * labels and buttons. A one-shot InitPlaySet then spawns the cars, with slot 0 of gobjs_Car
 * holding the local player's car. Each frame, keyboard and touch input becomes Car_Touch_Ctrl
 * calls on that car's CarAI_CKIT, while the countdown, minimap, HUD effects and Facebook share
 * states advance. Every tenth frame the rank and result checks run, and results save item counts
 * and awards to ES2. g_nPopUpMenuStage 1 (pause menu open) blocks most input handlers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Single scene controller: Awake publishes the instance, Start wires the GUI lists, and Update
/// drives everything else, so the fields below act as shared state between the per-frame helper
/// methods rather than as independent settings.
/// </summary>
public class iGUICode_Scence7 : MonoBehaviour
{
    /// <summary>
    /// The iGUI element references below are hidden from the Inspector. Several groups have fixed
    /// roles in the code further down: image15 to image21 are minimap car markers, image60 to
    /// image65 are multiplayer head pictures, image67 to image72 with label39 to label50 form the
    /// six result rows, and image55 to image58 are the touch areas for the pickup items.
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
    /// <summary>
    /// Shown by Update when work_ggs.g_n_RoomCloseReq is raised, after which the pause menu is
    /// hidden and the room is left.
    /// </summary>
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
    /// <summary>
    /// Enabled only by the two multiplayer result paths, next to container2.
    /// </summary>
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
    /// <summary>
    /// Opening overlay: Opening_Show lowers its opacity by 0.01 per frame, and the retry paths
    /// re-enable it at opacity 1 before restarting.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container4;
    /// <summary>
    /// Pause menu: image5_Click opens it and button6, button14 and button15 close it. While it is
    /// enabled, SpeedUP_Menu_Effect does nothing.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container3;
    /// <summary>
    /// Result panel: its enabled flag is the "race is over" marker tested by Result_Mode,
    /// Running_diff_mode, AndroidControlling and ResultMenu_Anim_Capture, so enabling it stops
    /// input and rank updates.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container2;
    /// <summary>
    /// In-race HUD: disabled when results show and re-enabled by reStartGame. Car_Moving shows the
    /// wrong-direction icon only while it is enabled.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container1;
    [HideInInspector]
    public iGUI.iGUISwitch switch1;
    /// <summary>
    /// Turbo cooling bar: SpeedUP_Menu_Effect shows it with the car's cooling count while turbo is
    /// not allowed, and hides it when button10 is re-enabled.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar2;
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar1;
    [HideInInspector]
    public iGUI.iGUIRoot root1;


    /// <summary>
    /// One row of the language table loaded by SQL_2_LANG. Name is matched against an element's
    /// variableName to set its text, VAR is a second key used for size and lookup by Get_VAR_*, and
    /// SEQ selects one of several texts stored under the same key.
    /// </summary>
    public class clsLang
    {
        public string Name;                     // element name
        public int SEQ;                         // text sequence
        public string VAR;               // variable name
        public float fDFS;                 // Dynamic font
        public string sTEXT;                 // text        
    }
    /// <summary>
    /// Holds the head picture shown over another player's car. The list is indexed by the
    /// room-member index, not by car slot.
    /// </summary>
    public class clsGGSGUIItems
    {
        public iGUI.iGUIImage img_Pic = null;            
    }
    /// <summary>
    /// One row of the result panel. In multiplayer, strParticiptant and fRacLength are filled per
    /// car and then sorted together, so the two must always be swapped as a pair.
    /// </summary>
    public class clsResultGUIItems
    {
        public iGUI.iGUIImage img_Pic = null;
        public iGUI.iGUILabel lblName = null;
        public iGUI.iGUILabel lblScore = null;
        public string strParticiptant = string.Empty;
        public float fRacLength = 0.0f;
    }
    /// <summary>
    /// Prefix of the language resource name; SQL_2_LANG appends g_str_Lang and loads it from the
    /// xml resource folder.
    /// </summary>
    private string g_lang_table_name = "Language_game_";
    public AudioSource bgmMusic; 
    Texture2D Texx2D;
    /// <summary>
    /// Static so the static text lookups at the bottom of the class can reach it. It is created
    /// empty in Start and refilled by SQL_2_LANG, so lookups before the first Update initialisation
    /// return their defaults.
    /// </summary>
    public static List<clsLang> g_lis_Lang;         // Language resources

    int g_n_Car_Color = 0;
    /// <summary>
    /// Six rows, built in Start. The multiplayer result methods write into it by rank position.
    /// </summary>
    public static List<clsResultGUIItems> g_lis_ResultGUIItems;
    /// <summary>
    /// Six slots, built in Start. Create_Cars_Mode10 and Multiplayer_Other_Pic_Pos_update index it
    /// by room-member index, so that index must stay below six.
    /// </summary>
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems;
    int g_Rec_Now_nAdvClick = 0;
    int g_nSel_PlatformID = 0;
    /// <summary>
    /// Screen centre of the minimap image and the world-to-pixel scale on each axis.
    /// Update_Image_PosMap computes them and MapPos_update reads them each frame.
    /// </summary>
    float g_fMap_Mid_X = 0.0f;
    float g_fMap_Mid_Y = 0.0f;
    float g_fMap_Mid_X_Ratio = 0.0f;
    float g_fMap_Mid_Y_Ratio = 0.0f;
    /// <summary>
    /// Edge flags for touch-held weapon buttons: AndroidControlling fires a KeyDown only when a
    /// flag goes from false to true and a KeyUp on the way back, so a held finger fires once.
    /// </summary>
    bool g_b_Trigger_Gun = false;
    bool g_b_Trigger_Missile = false;
    bool g_b_Trigger_AutoDrive = false;
    bool g_b_Trigger_Mine = false;
    /// <summary>
    /// Frame counter used only by the host while waiting to start a multiplayer race; it resends
    /// the countdown message after more than 60 frames.
    /// </summary>
    int g_nMultiplayer_Start_CountDownCount = 0;
	float g_f_prev_FOV = 0.0f;
    
    /// <summary>
    /// Share flow state: 0 idle, 1 screenshot being taken and previewed, 2 preview shown and ready
    /// to post. button16_ClickUp and ResultMenu_Anim_Capture advance it.
    /// </summary>
    int g_n_Facebook_Stage = 0;
    /// <summary>
    /// Frames spent waiting for a Facebook login; Checking_FB_UserInfo gives up at 120.
    /// </summary>
    int g_n_FB_wait_login_count = 0;
    int g_n_Facebook_logon_status = 0;
    int g_n_facebook_wait_Count = 90;
    List<iGUI.iGUILabel> g_lis_igui_lbl;
    List<iGUI.iGUIButton> g_lis_igui_btn;
    /// <summary>
    /// Profile picture state: 0 hidden, 1 shown or loading, 2 waiting for login. button18_ClickUp
    /// ignores clicks in state 2.
    /// </summary>
    int g_n_Show_FB_Profile_Pic = 0;
    /// <summary>
    /// Screenshot pipeline: button16 sets 1, then Check_FB_Share steps 1 to 2 to 3 over two frames
    /// and captures on the third, so the result art is at full scale in the image.
    /// </summary>
    int g_n_Start_Screen_Capture = 0;
    /// <summary>
    /// Set once the player has passed half of the track's waypoints; before that
    /// Monitor_CPU_Car_Speed changes nothing.
    /// </summary>
    bool g_b_Monitor_Speed_Start = false;
    /// <summary>
    /// Consecutive frames below 20 km/h, counted by Repos_icon to decide when to show the
    /// reposition button.
    /// </summary>
    private int g_n_repos_time_count = 0;
    private bool g_b_brake_sound_play = false;
    int g_n_FB_Logon = 0;
    string g_str_User_ID = string.Empty;
    string g_str_User_Name = string.Empty;
    string g_str_User_Profile = string.Empty;

    /// <summary>
    /// Written by Application.CaptureScreenshot, then read back from persistentDataPath, so both
    /// sides must use this same name.
    /// </summary>
    public static string screenshotFilename = "FWHD_Screenshot.png";

    /// <summary>
    /// True until the first Update after data loading runs InitG and the language pass.
    /// </summary>
    bool g_bReq_Init = true;            // request init

    ObscuredInt g_Rec_nMoney = 0;               // game money
    int g_nRec_Sensitive = 2;           // sensitive setting

    int g_Race_nLastSetBlock_scene = 0;


    float g_f_Open_FadeOutRate = 1.0f;          // open fading alpha


    int g_Rec_Now_nFBShare = 0;             // record now FB share click
    int g_nRec_FBShare = 0;                 // record FB share click
    int g_nRec_Daily_FBShare = 0;                 // record daily FB share click
    /// <summary>
    /// Starting car count only; Create_Cars sets it per scene and Create_Cars_Mode10 sets it to the
    /// number of fighting room members.
    /// </summary>
    int g_nTotalCar = 6;
    int g_nTestValue = 123;



    /// <summary>
    /// Car objects by slot. InitG allocates seven entries, and slot 0 is the local player. Most
    /// per-frame methods read gobjs_Car[0] without a null check, so they depend on InitPlaySet
    /// having run.
    /// </summary>
    GameObject[] gobjs_Car;


    /// <summary>
    /// Steering intent from the move keys: -1 left, 0 none, 1 right. Car_Moving turns it into a
    /// Car_Touch_Ctrl code each frame.
    /// </summary>
    int g_nPlayerMoveDir = 0;
	string g_str_niceTime = "none";


    bool g_bReqGotoTrackSel = false;                 // goto track selection
    bool g_b_Hide_Add_Button = false;
    bool g_b_Hide_ADC_Button = false;
    bool g_b_Hide_FB_Button = false;

    /// <summary>
    /// CPU pace state for Monitor_CPU_Car_Speed: -1 means the slower factor is in effect (or
    /// nothing set yet), 1 means normal pace.
    /// </summary>
    int g_n_CPU_CAR_Speed = -1;
    int g_nScreenCapture_TimeCount = 0;
    /// <summary>
    /// Control scheme, stored under the g_nSet_Ctrl key: Car_Moving sends steering only when it is
    /// 0, and Act_Brake_Left picks button scales from it.
    /// </summary>
    int g_nPlayerControlType = 0;
    int g_nGlobalRunCount = 0;
    /// <summary>
    /// 0 until the countdown starts the cars. Several handlers return early while it is 0, and
    /// AndroidControlling runs only when it is 1.
    /// </summary>
    int g_nBattleStart = 0;
    int g_nSpeedUpStage = 0;
    /// <summary>
    /// Counts Update calls; the slower race logic at the end of Update runs each time it reaches
    /// 10.
    /// </summary>
    int g_nRunCount = 0;

    /// <summary>
    /// Set in Awake. getInstance returns null until then and keeps the last scene instance
    /// afterwards.
    /// </summary>
    static iGUICode_Scence7 instance;
    /// <summary>
    /// Runs before any Start, so other objects can call getInstance from their own Start.
    /// </summary>
    void Awake()
    {
        iGUICode_Scence7.instance = this;

        // Keeps the screen awake and caps the frame rate at 30; InitG sets the same cap again. The
        // frame-counted timers in this class assume roughly this rate.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
    }

    public static iGUICode_Scence7 getInstance()
    {
        return iGUICode_Scence7.instance;
    }




    /// <summary>
    /// Item and score values mirrored from the player's car and ES2, kept as ObscuredInt; they are
    /// copied back from the car before each save.
    /// </summary>
    ObscuredInt g_nRec_Item_Speed = 0;
    ObscuredInt g_nRec_Item_Gun = 0;
    ObscuredInt g_nRec_Item_Missile = 0;
    ObscuredInt g_nRec_Item_Mine = 0;
    ObscuredInt g_nRec_Acc_Score_New = 0;
    ObscuredInt g_nRec_Item_AutoDrive = 0;


    // setting
    int g_nCarSel = 0;
    int g_nAntiSlipOut = 1;
    int g_nTrackSel = 0;
    string g_str_Lang = "ENG";
    int g_nLang = 0;            // save language
    /// <summary>
    /// One-shot flag for InitPlaySet. It is never set back in this class, so reStartGame rebuilds
    /// cars directly instead.
    /// </summary>
    bool g_nInitPlay = true;


    int g_nGameMode = 1;        // game mode, 1 normal, 2 breathless



    float g_f_FB_ShareDone_Opacity = 0.0f;

    /// <summary>
    /// Loads the minimap texture named by the current scene and sets the world-to-map scale.
    /// Example: map image 200 px wide and PosMapSize 400 give a ratio of 0.5, so a car at world x =
    /// 100 lands 50 px from the centre. Both axes divide by the same PosMapSize, which makes the
    /// mapped area square. It must run after the cars are created so g_nTotalCar is final.
    /// </summary>
    void Update_Image_PosMap()
    {

        int nSelScene = gDat_Battle.g_s_nSceneID;

        image4.image = Resources.Load("map/" + (XML_DB.g_lis_Scene[nSelScene].PosMapName)) as Texture;
        g_fMapWidth = XML_DB.g_lis_Scene[nSelScene].PosMapSize;


        Rect r = image4.getAbsoluteRect();
        g_fMap_Mid_X = r.x + (r.width / 2);
        g_fMap_Mid_Y = r.y + (r.height / 2);
        g_fMap_Mid_X_Ratio = r.width / g_fMapWidth;
        g_fMap_Mid_Y_Ratio = r.height / g_fMapWidth;



        // Hides markers for slots the race does not use. With 4 cars the loop visits slots 4 and 5
        // and disables image19 and image20.
        for (int i = g_nTotalCar; i < 6; i++)
        {
            switch (i)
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
    /// Opacity of the control-hint arrows. Arrow_Anim lowers it by 0.04 per frame from 1.5, so the
    /// hints stay fully opaque for about 13 frames and disappear after about 38.
    /// </summary>
    float g_fEduOpt = 1.5f;


    /// <summary>
    /// Shows the anti-slip icon in green or grey and pushes the setting into the player's car, so a
    /// toggle takes effect mid-race.
    /// </summary>
    void AntiSlipOut_Update()
    {
        // car parameter update   
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }
        scriptCar.g_n_AnitSlipOut = g_nAntiSlipOut;

    }
    void Touch_Disp_Update()
    {
    }


	// Use this for initialization
	void Start ()
    {
        // 擋住FB功能，遊戲分享、FB排名
        if (work_ggs.g_b_Hide_Game_FB)
        {
            // Hides the share and profile buttons when work_ggs.g_b_Hide_Game_FB is set.
            button16.setEnabled( false);
            button18.setEnabled(false);
        }

	    // These lists must exist before the first data-ready Update, which runs the language pass
	    // over them; Start runs earlier, so this order holds.
	    g_lis_Lang = new List<clsLang>();
        g_lis_igui_lbl = new List<iGUI.iGUILabel>();
        g_lis_igui_btn = new List<iGUI.iGUIButton>();
        // list label btn for language
        Add_LabBtn_To_Bank();



        // Lets iGUI scale fonts with the screen; the language pass also sets a per-element size
        // factor.
        root1.dynamicFontResizing = true;

        // image13 and image14 are the speed-up flash frames driven by SpeedUP_Menu_Effect; they
        // start hidden.
        image13.setEnabled(false);
        image14.setEnabled(false);


        
        // Six head-picture slots, all hidden until Create_Cars_Mode10 shows those of other room
        // members.
        g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
        for(int i = 0; i < 6; i++)
        {
            clsGGSGUIItems z = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(z);
        }
        g_lis_GGSGUIItems[0].img_Pic = image60;
        g_lis_GGSGUIItems[1].img_Pic = image61;
        g_lis_GGSGUIItems[2].img_Pic = image62;
        g_lis_GGSGUIItems[3].img_Pic = image63;
        g_lis_GGSGUIItems[4].img_Pic = image64;
        g_lis_GGSGUIItems[5].img_Pic = image65;
        for (int i = 0; i < g_lis_GGSGUIItems.Count; i++)
        {
            g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
        }



        // Six result rows, each tying one picture to a name label and a score label; they start
        // hidden and blank.
        g_lis_ResultGUIItems = new List<clsResultGUIItems>();
        for (int i = 0; i < 6; i++)
        {
            clsResultGUIItems z = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(z);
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
        for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
        {
            g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
        }
	}
    /// <summary>
    /// Turns engine RPM into the needle angle. Example: EngineRPM 3000 gives |3000 × 0.03| = 90, so
    /// the needle rotates to 58 + 90 = 148 degrees. The if skips cars without a JCtrl component.
    /// </summary>
    void Meter_update()
    {
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.gcomp_JCtrl)
        {
            float fEngineRPM = Mathf.Abs(scriptCar.gcomp_JCtrl.EngineRPM * 0.03f);
            image41.setRotation(58 + fEngineRPM);
        }
    }

    /// <summary>
    /// Placeholder width; Update_Image_PosMap replaces it with the scene's PosMapSize.
    /// </summary>
    float g_fMapWidth = 100.0f;
    // update mappos
    void MapPos_update()
    {


        Rect sz;
        float fx, fy;
        Vector2 pos;

        pos = new Vector2();


        // Default rectangle; the switch below replaces it with the marker that belongs to slot i.
        sz = image15.getAbsoluteRect();
        for (int i = 0; i < g_nTotalCar; i++)
        {
            switch (i)
            {
                case 0:
                    sz = image15.getAbsoluteRect();
                    break;
                case 1:
                    sz = image16.getAbsoluteRect();
                    break;
                case 2:
                    sz = image17.getAbsoluteRect();
                    break;
                case 3:
                    sz = image18.getAbsoluteRect();
                    break;
                case 4:
                    sz = image19.getAbsoluteRect();
                    break;
                case 5:
                    sz = image20.getAbsoluteRect();
                    break;
                case 6:
                    sz = image21.getAbsoluteRect();
                    break;
            }


            fx = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
            fy = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;

            // Only the size of sz is used afterwards; its x and y are overwritten with the scaled
            // world position.
            sz.x = fx;
            sz.y = fy;


            pos.x = (-sz.x) + g_fMap_Mid_X - (sz.width / 2);
            pos.y = sz.y + g_fMap_Mid_Y - (sz.height / 2);

            switch (i)
            {
                case 0:
                    image15.setPosition(pos);
                    break;
                case 1:
                    image16.setPosition(pos);
                    break;
                case 2:
                    image17.setPosition(pos);
                    break;
                case 3:
                    image18.setPosition(pos);
                    break;
                case 4:
                    image19.setPosition(pos);
                    break;
                case 5:
                    image20.setPosition(pos);
                    break;
                case 6:
                    image21.setPosition(pos);
                    break;
            }

        }


    }
    /// <summary>
    /// Keyboard mapping for desktop play: V mine, F gun, R missile, E auto-drive, Q speed-up, W
    /// throttle, S brake, D and A steer. Each key calls the same KeyDown/KeyUp handlers that touch
    /// input uses.
    /// </summary>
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
    /// Opens the pause menu and shows the current sensitivity and mode texts. In mode 10 the game
    /// is not frozen and the restart button is hidden, because a shared race cannot be paused or
    /// restarted by one player.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(true);
        button14.setEnabled(g_nGameMode != 10);
        if (g_nGameMode != 10)
        {
            Time.timeScale = 0.0f;
        }
        g_nPopUpMenuStage = 1;
        label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode);
    }

    /// <summary>
    /// Clears the steering only if it is still left, so releasing A while D is held keeps steering
    /// right.
    /// </summary>
    void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nBattleStart == 0)
        {
            return;
        }
        if (g_nPlayerMoveDir == -1)
        {
            g_nPlayerMoveDir = 0;
        }
        image7.setScale(1.0f);
    }

    /// <summary>
    /// Steers left and enlarges image7 as press feedback. Input before the race starts is dropped,
    /// and CountDown also forces the direction to 0 until then.
    /// </summary>
    void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nBattleStart == 0)
        {
            return;
        }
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
    /// Unlike the left pair, the right pair has no g_nBattleStart check; before the start CountDown
    /// resets the direction each frame anyway.
    /// </summary>
    void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nPlayerMoveDir == 1)
        {
            g_nPlayerMoveDir = 0;
        }
        image6.setScale(1.0f);
    }
    void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        g_nPlayerMoveDir = 1;
        image6.setScale(1.2f);

    }
    public void button2_ClickUp(iGUI.iGUIButton caller)
    {

    }
    public void button2_ClickDown(iGUI.iGUIButton caller)
    {

    }

    void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }

    }
    /// <summary>
    /// Fires turbo (Car_Touch_Ctrl code 5) when the car holds a speed item and broadcasts it in
    /// mode 10. button10 is disabled here even when no item was used, and SpeedUP_Menu_Effect
    /// re-enables it once the car reports g_turbo_b_allow.
    /// </summary>
    void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (button10.enabled == false)
        {
            return;
        }
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_nItem_Speed > 0)
        {
            scriptCar.Car_Touch_Ctrl(5);
            SendWeapon2Other(5, scriptCar.transform.position, scriptCar.transform.rotation);
            g_nSpeedUpStage = 1;
        }
        button10.setEnabled(false);
        button10.label.text = string.Empty;

    }

    public void button10_ClickUp(iGUI.iGUIButton caller)
    {

    }
    public void button10_ClickDown(iGUI.iGUIButton caller)
    {

    }
    int g_nSet_Ctrl = 0;
    int g_nSet_SW_Snd = 1;
    int g_nSet_SW_Music = 1;
    int g_nSet_SW_Vibra = 1;


    /// <summary>
    /// KeyUp handlers for the weapons only check the pause state; the shot happens on KeyDown.
    /// </summary>
    void Act_Gun_KeyUp()
    {

        if (g_nPopUpMenuStage == 1)
        {
            return;
        }

    }
    /// <summary>
    /// Fires the gun (code 2) when the car has gun items; the label shows the count read after the
    /// call. The record and button text are synced from the car even when nothing was fired.
    /// </summary>
    void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
                return;
        }
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_nItem_Gun > 0)
        {
            scriptCar.Car_Touch_Ctrl(2);
            label54.label.text = scriptCar.g_nItem_Gun.ToString();
            SendWeapon2Other(2, scriptCar.transform.position, scriptCar.transform.rotation);
        }
        g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
        button11.label.text = g_nRec_Item_Gun.ToString();   
    }


    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyUp();
    }
    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyDown();
    }



    /// <summary>
    /// Throttle press (code 8). It has no race-start check, so touching throttle during the
    /// countdown still sends the code to the car.
    /// </summary>
    void Act_Speed_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        button9.setScale(1.2f);
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        scriptCar.Car_Touch_Ctrl(8);    
    }
    /// <summary>
    /// Throttle release (code 9), ignored before the race starts.
    /// </summary>
    void Act_Speed_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nBattleStart == 0)
        {
            return;
        }
        button9.setScale(1.0f);
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        scriptCar.Car_Touch_Ctrl(9);    
    }
    /// <summary>
    /// Brake press (code 6). The skid sound plays once per press, with a level equal to speed in
    /// km/h over the car's max speed. Example: 25 m/s × 3.6 = 90 km/h and max 180 give 0.5.
    /// </summary>
    void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nBattleStart == 0)
        {
            return;
        }
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        // AndroidControlling calls this every frame while a finger is on the brake, so this flag
        // keeps the sound from restarting each frame.
        if (g_b_brake_sound_play == false)
        {
            g_b_brake_sound_play = true;
            float fskidmark = scriptCar.rigidbody.velocity.magnitude * 3.6f / scriptCar.g_f_MaxSpeed;
            XML_DB.SndEffect_Play(5, fskidmark);
        }
        g_bBrake = true;
        button8.setScale(1.2f);

        scriptCar.Car_Touch_Ctrl(6);
    }
    /// <summary>
    /// Brake release (code 7); clearing g_b_brake_sound_play lets the next press play the skid
    /// sound again.
    /// </summary>
    void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        if (g_nBattleStart == 0)
        {
            return;
        }
        g_b_brake_sound_play = false;
        g_bBrake = false;
        button8.setScale(1.0f);
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        scriptCar.Car_Touch_Ctrl(7);
    }
    public void button8_ClickUp(iGUI.iGUIButton caller)
    {

    }
    public void button8_ClickDown(iGUI.iGUIButton caller)
    {

    }
    /// <summary>
    /// Toggles the control scheme between 0 and 1, pushes it into the player's car and saves it
    /// under the g_nSet_Ctrl key, so InitG restores it next race.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        XML_DB.SndEffect_Play(4);

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (g_nPlayerControlType == 0)
        {
            g_nPlayerControlType = 1;
        }
        else
        {
            g_nPlayerControlType = 0;
        }
        Touch_Disp_Update();
        scriptCar.g_PlayerControlType = g_nPlayerControlType;
        // write inside
        ES2.Save(g_nPlayerControlType, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
        

    }

    /// <summary>
    /// Toggles the brake on each call rather than following a held state. The brake and throttle
    /// buttons scale to 1.2/1.0 in scheme 0 and to 1.8/1.5 in scheme 1, and the car receives code 6
    /// or 7 to match.
    /// </summary>
    void Act_Brake_Left()
    {

        if (g_bBrake == false)
        {
            g_bBrake = true;
        }
        else
        {
            g_bBrake = false;
        }
        if (g_bBrake == true)
        {
            // 0 old , 1 new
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

            CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            scriptCar.Car_Touch_Ctrl(6);

        }
        else
        {
            if (g_nPlayerControlType == 0)
            {
                button8.setScale(1.0f);
                button9.setScale(1.0f);
            }
            else
            {
                button8.setScale(1.5f);
                button9.setScale(1.5f);

            }
            CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            scriptCar.Car_Touch_Ctrl(7);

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
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }

    }
    /// <summary>
    /// Fires a missile (code 3) if any remain and broadcasts it in mode 10; then syncs the record
    /// and button text from the car.
    /// </summary>
    void Act_Missile_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_nItem_Missile > 0)
        {
            scriptCar.Car_Touch_Ctrl(3);
            label55.label.text = scriptCar.g_nItem_Missile.ToString();
            SendWeapon2Other(3, scriptCar.transform.position, scriptCar.transform.rotation);
        }
        g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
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

    /// <summary>
    /// Cycles the camera view 0, 1, 2, 0, saves it, and swaps the eye icon. View 3 is set only by
    /// the result screens and is not part of this cycle.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
	{
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        gDat_Battle.g_nSet_View++;
        if (gDat_Battle.g_nSet_View > 2)
        {
            gDat_Battle.g_nSet_View = 0;
        }
        ES2.Save(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);

		print ("setview save 1   " + gDat_Battle.g_nSet_View);
		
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

    void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }

    }
    /// <summary>
    /// Drops a mine (code 4) if any remain, broadcasts it in mode 10, then syncs the record and
    /// button text.
    /// </summary>
    void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_nItem_Mine > 0)
        {
            scriptCar.Car_Touch_Ctrl(4);
            label56.label.text = scriptCar.g_nItem_Mine.ToString();
            SendWeapon2Other(4, scriptCar.transform.position, scriptCar.transform.rotation);
        }
        g_nRec_Item_Mine = scriptCar.g_nItem_Mine;
        button13.label.text = g_nRec_Item_Mine.ToString();
    }

    void Act_AutoDrive_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }


    }
    /// <summary>
    /// Auto-drive spends one speed item for 15 more seconds of auto-driving time on the car; it
    /// shares the g_nItem_Speed count with turbo.
    /// </summary>
    void Act_AutoDrive_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_nItem_Speed > 0)
        {
            scriptCar.g_float_Auto_Driving_RemainTime += 15.0f;
            scriptCar.g_nItem_Speed--;
            label57.label.text = scriptCar.g_nItem_Speed.ToString();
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
    /// Restarts the current race in place: saves the running score to both score keys, resets the
    /// result and camera state, destroys every car, rebuilds them, and returns the HUD and
    /// countdown to their start state. The minimap scale and g_nInitPlay are not touched, so this
    /// path assumes the same scene and car count.
    /// </summary>
    void reStartGame()
    {

        // record money
        int nMoney = g_nRec_Acc_Score_New;

        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);

        g_n_Show_FB_Profile_Pic = 0;
        image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);
        // camfollow's FOV and distance are set through static members, so they are reset for any
        // camera using that script.
        camfollow.CamFOV = 50.0f;
        camfollow.distance = 9.0f;
        gDat_Battle.g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);

		print ("setview load 1   " + gDat_Battle.g_nSet_View);

        image13.setEnabled(false);
        image14.setEnabled(false);

        // Traps stay off until CountDown starts the cars again.
        CreateTraps.g_b_Allow = false;


        // remove old car
        for (int i = 0; i < g_nTotalCar; i++)
        {
            Destroy(gobjs_Car[i]);
        }

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        // Create_Cars builds cars only in modes 1 to 3.
        Create_Cars();


        container1.setEnabled(true);
        container2.setEnabled(false);

        // Zeroing these three makes CountDown replay the 3-2-1 sequence from the beginning.
        g_fBattleStartCountDown = 0;
        g_nBattleStart = 0;
        g_nBattleStartCountDownStage = 0;
    }

    // create cars of multiplayer room members
    void Create_Cars_Mode10()
    {
        if (g_nGameMode != 10)
        {
            return;
        }
        GameObject gobjPos;
        int i;
        int nSelScene = gDat_Battle.g_s_nSceneID;
        int nCarType = 0;
        int nTemp;
        List<int> lisMember = new List<int>();

        // Counts fighting members, so g_nTotalCar becomes the car count for the rest of the race.
        g_nTotalCar = 0;
        for (i = 0; i < work_ggs.g_lis_RoomMemeber.Count; i++)
        {
            if (work_ggs.g_lis_RoomMemeber[i].bUse == true && work_ggs.g_lis_RoomMemeber[i].strStatus == "Fight")
            {
                lisMember.Add(i);
                // self always in first place
                if (work_ggs.g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0)
                {
                    // Swap example: members 0, 1 and 2 fight and the local player is member 2.
                    // When member 2 is added, lisMember is [0, 1, 2] and g_nTotalCar is still 2,
                    // so entries 0 and 2 swap to give [2, 1, 0]. The swap uses g_nTotalCar before
                    // its increment, which is the index of the entry just added.
                    nTemp = lisMember[0];
                    lisMember[0] = lisMember[g_nTotalCar];
                    lisMember[g_nTotalCar] = nTemp;
                }
                // Head pictures are indexed by member index i, not by car slot; the local player's
                // own picture stays hidden.
                g_lis_GGSGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[i].TexProfilePic;
                if (work_ggs.g_lis_RoomMemeber[i].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                {
                    g_lis_GGSGUIItems[i].img_Pic.setEnabled(true);
                }
                g_nTotalCar++;
            }
        }

        if (nSelScene >= 0 && nSelScene < XML_DB.g_lis_Scene.Count)
        {
            for (i = 0; i < g_nTotalCar; i++)
            {
                int nMember = lisMember[i];
                int nCarPos = work_ggs.g_lis_RoomMemeber[nMember].nCarPos;
                // Each member's start point is the object tagged "Pos" plus its nCarPos; a missing
                // tag leaves gobjPos null and the next line throws.
                gobjPos = GameObject.FindWithTag("Pos" + nCarPos.ToString());
                Vector3 vPos = gobjPos.transform.position;
                Vector3 vRot = new Vector3(0.0f, gobjPos.transform.eulerAngles.y, 0.0f);
                // Spawned with zero rotation and lifted one unit; the heading is applied later
                // through Set_Init_Rot.
                Quaternion qRot = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                vPos.y += 1.0f;

                nCarType = work_ggs.g_lis_RoomMemeber[nMember].nSelCar;
                GameObject gobjPrefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarType].PreFabName, typeof(GameObject)) as GameObject;
                gobjs_Car[i] = Instantiate(gobjPrefab, vPos, qRot) as GameObject;

                CarAI_CKIT scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                work_ggs.g_lis_RoomMemeber[nMember].CAR__AI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scriptCar.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[nMember].ParticipantId;
                scriptCar.g_n_GGS_id = nMember;
                scriptCar.g_n_Car_Sel = nCarType;
                scriptCar.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[nMember].Car_nColor;
                scriptCar.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[nMember].Car_nEngine;
                scriptCar.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[nMember].Car_nTurbo;
                scriptCar.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[nMember].Car_nGears;
                scriptCar.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[nMember].Car_nWheels;
                scriptCar.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[nMember].Car_nBrake;
                scriptCar.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[nMember].Car_nSusp;
                scriptCar.g_n_AnitSlipOut = 1;
                if (i == 0)
                {
                    scriptCar.g_bPlayerControl = true;
                }
                else
                {
                    // Remote cars have gravity, drag and rotation physics turned off.
                    scriptCar.g_bPlayerControl = false;
                    scriptCar.rigidbody.useGravity = false;
                    scriptCar.rigidbody.angularDrag = 0.0f;
                    scriptCar.rigidbody.drag = 0.0f;
                    scriptCar.rigidbody.freezeRotation = true;
                }
                scriptCar.g_nGameMode = g_nGameMode;
                scriptCar.Update_Inside_Property();
                scriptCar.g_v3_Start_Pos = vPos;
                scriptCar.g_v3_Start_Rot = vRot;
                scriptCar.Set_Init_Rot(gobjPos.transform.eulerAngles.y);
                scriptCar.nLine = i + 1;
                scriptCar.g_nSet_SW_Snd = g_nSet_SW_Snd;
                scriptCar.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                scriptCar.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
                scriptCar.g_nRace_TotalCircle = 1;
                scriptCar.nSpeed = (int)XML_DB.g_lis_Car[nCarType].Speed;

                if (i == 0)
                {
                    scriptCar.g_PlayerControlType = g_nPlayerControlType;
                    // Sensitivity levels 0 to 4 map to factors 0.5 to 1.5 in steps of 0.25; any
                    // other value leaves the car's own default.
                    switch (g_nRec_Sensitive)
                    {
                        case 0:
                            scriptCar.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            scriptCar.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            scriptCar.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            scriptCar.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            scriptCar.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                if (i != 0)
                {
                    // Non-player cars get 1000 of each item, so their item use is not limited in
                    // practice.
                    scriptCar.g_nItem_Gun = 1000;
                    scriptCar.g_nItem_Speed = 1000;
                    scriptCar.g_nItem_Missile = 1000;
                    scriptCar.g_nItem_Mine = 1000;
                }
                // The player's car takes the saved item counts and the scene's anti-slip
                // direction, and the main camera follows it.
                if (i == 0)
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    scriptCar.g_nItem_Gun = g_nRec_Item_Gun;
                    scriptCar.g_nItem_Speed = g_nRec_Item_Speed;
                    scriptCar.g_nItem_Missile = g_nRec_Item_Missile;
                    scriptCar.g_nItem_Mine = g_nRec_Item_Mine;
                    scriptCar.g_nAntiSODir = XML_DB.g_lis_Scene[nSelScene].AntiSODir;
                    scriptCar.g_PlayerControlType = g_nPlayerControlType;
                    camfollow scriptCam = Camera.main.GetComponent<camfollow>();
                    scriptCam.target = gobjs_Car[0].transform;
                }
            }
        }
    }

    // create player car and NPC cars
    void Create_Cars()
    {
        // Builds cars only in modes 1 to 3. InitPlaySet also calls Create_Cars_Mode10, which
        // handles mode 10.
        if (g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)
        {
            // Modes outside 1 to 3 return here without touching cars.
            return;
        }
        GameObject gobjPos;
        int i;
        string[] strNPCCars, strLineIDs;
        int nSelScene = gDat_Battle.g_s_nSceneID;
        int nValue = 0;
        int nCarType = 0;

        // With g_b_AutoRun set, the race uses two cars, one lap, and no player control on slot 0.
        if (g_b_AutoRun)
        {
            g_nTotalCar = 2;
        }
        // Car count per scene in modes 1 and 2: scenes 0 and 1 use 4 cars, 2 and 3 use 5, and 4 to
        // 7 use 6. Mode 3 keeps the current g_nTotalCar.
        if (g_nGameMode == 1 || g_nGameMode == 2)
        {
            switch (gDat_Battle.g_s_nSceneID)
            {
                case 0:
                case 1:
                    g_nTotalCar = 4;
                    break;
                case 2:
                case 3:
                    g_nTotalCar = 5;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    g_nTotalCar = 6;
                    break;
            }
        }

        if (nSelScene >= 0 && nSelScene < XML_DB.g_lis_Scene.Count)
        {
            for (i = 0; i < g_nTotalCar; i++)
            {
                // Slot i starts at the object tagged "Pos" plus i, so the scene needs tags Pos0 up
                // to one less than the car count.
                gobjPos = GameObject.FindWithTag("Pos" + i.ToString());
                int nMin, nMax;
                Vector3 vPos = gobjPos.transform.position;
                Vector3 vRot = new Vector3(0.0f, gobjPos.transform.eulerAngles.y, 0.0f);
                Quaternion qRot = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                string strValue;
                vPos.y += 1.0f;

                // NPC_Car lists car types split by '_'; entry i - 1 is the type of car i. Example:
                // "2_3_1" makes car 1 type 2, car 2 type 3 and car 3 type 1. It needs at least
                // g_nTotalCar - 1 integer entries.
                strNPCCars = XML_DB.g_lis_Scene[nSelScene].NPC_Car.Split('_');
                if (i == 0)
                {
                    nCarType = g_nCarSel;
                }
                else
                {
                    strValue = strNPCCars[i - 1];
                    nValue = int.Parse(strValue);
                    nCarType = nValue;
                }
                GameObject gobjPrefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarType].PreFabName, typeof(GameObject)) as GameObject;
                gobjs_Car[i] = Instantiate(gobjPrefab, vPos, qRot) as GameObject;

                int nColor = 0;
                CarAI_CKIT scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scriptCar.g_n_Car_Sel = nCarType;
                if (i == 0)
                {
                    // The player's colour and six part levels come from the saved car-selection
                    // keys; these loads do not check that the keys exist.
                    scriptCar.g_n_CS0_Color = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
                    scriptCar.g_n_CS1_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
                    scriptCar.g_n_CS2_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
                    scriptCar.g_n_CS3_Gear = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
                    scriptCar.g_n_CS4_Wheel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
                    scriptCar.g_n_CS5_brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
                    scriptCar.g_n_CS6_susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
                }
                else
                {
                    // random color and parts for NPC cars
                    nColor = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
                    if (nColor >= 4)
                    {
                        nColor = 3;
                    }
                    scriptCar.g_n_CS0_Color = nColor;

                    // NPC part levels are drawn from [nMin, nMax) around the car type, capped at
                    // the scene number + 1. Example: type 2 in scene 1 gives nMin 1, nMax 3 capped
                    // to 2, so every part is level 1. Type 0 in scene 0 gives range [0, 1), so
                    // level 0.
                    nMin = nCarType - 1;
                    if (nMin < 0)
                    {
                        nMin = 0;
                    }
                    nMax = nCarType + 1;
                    if (nMax >= XML_DB.g_lis_Car.Count)
                    {
                        nMax = XML_DB.g_lis_Car.Count;
                    }
                    if (nMax >= gDat_Battle.g_s_nSceneID + 1)
                    {
                        nMax = gDat_Battle.g_s_nSceneID + 1;
                    }
                    scriptCar.g_n_CS1_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                    scriptCar.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                    scriptCar.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                    scriptCar.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                    scriptCar.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                    scriptCar.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(nMin, nMax));
                }
                // Recomputes the car's derived properties from the part levels just set; the part
                // fields must be assigned before this call.
                scriptCar.Update_Inside_Property();
                scriptCar.g_v3_Start_Pos = vPos;
                scriptCar.g_v3_Start_Rot = vRot;
                scriptCar.Set_Init_Rot(gobjPos.transform.eulerAngles.y);
                scriptCar.nLine = i + 1;
                scriptCar.g_bPlayerControl = false;
                scriptCar.g_nSet_SW_Snd = g_nSet_SW_Snd;
                scriptCar.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                scriptCar.SetCarKit_Sound_Flag(g_nSet_SW_Snd);

                // Lap count for modes 1 and 2 by scene: scenes 0 and 1 run 1 lap, 2 to 4 run 2,
                // and 5 to 7 run 3. Mode 3 keeps the car's own value.
                if (g_nGameMode == 1 || g_nGameMode == 2)
                {
                    scriptCar.g_nRace_TotalCircle = 3;
                    switch (gDat_Battle.g_s_nSceneID)
                    {
                        case 0:
                        case 1:
                            scriptCar.g_nRace_TotalCircle = 1;
                            break;
                        case 2:
                        case 3:
                        case 4:
                            scriptCar.g_nRace_TotalCircle = 2;
                            break;
                        case 5:
                        case 6:
                        case 7:
                            scriptCar.g_nRace_TotalCircle = 3;
                            break;
                    }
                }
                if (g_b_AutoRun)
                {
                    scriptCar.g_nRace_TotalCircle = 1;
                }

                if (i == 0)
                {
                    scriptCar.nSpeed = (int)XML_DB.g_lis_Car[nCarType].Speed;
                    scriptCar.g_PlayerControlType = g_nPlayerControlType;
                    switch (g_nRec_Sensitive)
                    {
                        case 0:
                            scriptCar.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            scriptCar.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            scriptCar.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            scriptCar.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            scriptCar.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                else
                {
                    scriptCar.nSpeed = (int)XML_DB.g_lis_Car[nCarType].Speed;
                }
                // Armor and control come from the car table, and every car starts with 500 life.
                scriptCar.g_nArmor = XML_DB.g_lis_Car[nCarType].Acc;
                scriptCar.g_nControl = XML_DB.g_lis_Car[nCarType].Control;
                if (i != 0)
                {
                    scriptCar.g_nItem_Gun = 1000;
                    scriptCar.g_nItem_Speed = 1000;
                    scriptCar.g_nItem_Missile = 1000;
                    scriptCar.g_nItem_Mine = 1000;
                }
                scriptCar.g_fRaceTrackLineID = 0.0f;
                scriptCar.g_nGameMode = g_nGameMode;
                scriptCar.g_nLife = 500;

                // Car_LineID is split by '_': entry 0 is the player's auto-slip driving range, and
                // entries 1 onward are track line IDs for the NPCs. It needs g_nTotalCar entries.
                strLineIDs = XML_DB.g_lis_Scene[nSelScene].Car_LineID.Split('_');
                strValue = strLineIDs[i];
                if (i > 0)
                {
                    // NPC entries are parsed as integers as well as floats, so they must be
                    // written in integer form or int.Parse throws.
                    nValue = int.Parse(strValue);
                    scriptCar.g_fRaceTrackLineID = float.Parse(strLineIDs[i]);
                    scriptCar.Init_Set_TargetPos();
                }
                else
                {
                    scriptCar.g_f_AutoSlip_DrivingRange = float.Parse(strLineIDs[0]);
                }

                if (i == 0)
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    scriptCar.g_nItem_Gun = g_nRec_Item_Gun;
                    scriptCar.g_nItem_Speed = g_nRec_Item_Speed;
                    scriptCar.g_nItem_Missile = g_nRec_Item_Missile;
                    scriptCar.g_nItem_Mine = g_nRec_Item_Mine;
                    scriptCar.g_nAntiSODir = XML_DB.g_lis_Scene[nSelScene].AntiSODir;
                    if (g_b_AutoRun)
                    {
                        scriptCar.g_bPlayerControl = false;
                    }
                    else
                    {
                        scriptCar.g_bPlayerControl = true;
                    }
                    scriptCar.g_PlayerControlType = g_nPlayerControlType;
                    camfollow scriptCam = Camera.main.GetComponent<camfollow>();
                    scriptCam.target = gobjs_Car[0].transform;
                }
            }
        }
    }

    // list labels and buttons for language update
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

    // load saved settings and init menu
    void InitG()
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

        // The saved control setting becomes the active scheme, and its icon is chosen to match.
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

        // Label scale grows with screen width. Example: 800 px gives 1.0, 1280 px gives 1 + 0.5 ×
        // 480 / 480 = 1.5, and 640 px gives about 0.83.
        float fScale = 1.0f + 0.5f * (Screen.width - 800) / 480.0f;
        label1.setScale(fScale);
        label2.setScale(fScale);
        label3.setScale(fScale);
        label4.setScale(fScale);
        label5.setScale(fScale);
        label6.setScale(fScale);
        label7.setScale(fScale);
        label8.setScale(fScale);
        label26.setScale(fScale);
        label9.setScale(fScale);
        label10.setScale(fScale);
        label11.setScale(fScale);
        label12.setScale(fScale);

        // Seven slots give room for the six-car maximum.
        gobjs_Car = new GameObject[7];

        button11.label.text = g_nRec_Item_Gun.ToString();
        button12.label.text = g_nRec_Item_Missile.ToString();
        button13.label.text = g_nRec_Item_Mine.ToString();

        // The score carried from the previous round is copied to the current-score key, so both
        // keys agree at race start.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue))
        {
            g_nRec_Acc_Score_New = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            int nMoney = g_nRec_Acc_Score_New;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
        }

        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }

        if (g_nGameMode == 1 || g_nGameMode == 2)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
        }

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);

        // Increases the daily round counter, but only when the key already exists.
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
        {
            int nCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
            nCount++;
            ES2.Save(nCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
        }

        // Stage 20 holds the multiplayer countdown until the host's start message arrives; it also
        // stops Opening_Show from fading.
        if (g_nGameMode == 10)
        {
            g_nBattleStartCountDownStage = 20;
        }
    }

    // adjust CPU car speed by player rank
    void Monitor_CPU_Car_Speed(int _PlayerRank)
    {
        CarAI_CKIT scriptCar;
        if (g_b_Monitor_Speed_Start == false)
        {
            scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            // The first calls only watch for the halfway point and return; the pace logic starts
            // on the call after it is reached.
            if (scriptCar.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
            {
                g_b_Monitor_Speed_Start = true;
            }
            return;
        }

        bool bChange = false;
        float fSpeed = 1.0f;
        if (gDat_Battle.g_s_nSceneID == 0)
        {
            if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2)
            {
                g_n_CPU_CAR_Speed = 1;
                bChange = true;
                fSpeed = 1.0f;
            }
            else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
            {
                g_n_CPU_CAR_Speed = -1;
                bChange = true;
                fSpeed = 0.85f;
            }
        }
        else if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
        {
            g_n_CPU_CAR_Speed = 1;
            bChange = true;
            fSpeed = 1.0f;
        }
        else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 4)
        {
            g_n_CPU_CAR_Speed = -1;
            bChange = true;
            fSpeed = 0.9f;
        }

        if (bChange)
        {
            // Slot 0 is the player, so only NPC slots 1 and up get the new factor.
            for (int i = 1; i < g_nTotalCar; i++)
            {
                scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scriptCar.g_f_CPU_Car_Speed_T2 = fSpeed;
            }
        }
    }

    float g_f_Anim_Opacity = 0.0f;
    /// <summary>
    /// Animates the result art and finishes the screenshot preview. The opacity counter rises by
    /// 0.05 per frame and wraps from above 2.5 to 0.2, and image27 grows with it while it is below
    /// 1, so the art zooms in over about 20 frames. It stays at scale 1 while a capture or share is
    /// in progress.
    /// </summary>
    void ResultMenu_Anim_Capture()
    {
        if (container2.enabled == true)
        {
            g_f_Anim_Opacity += 0.05f;
            if (g_f_Anim_Opacity > 2.5f)
            {
                g_f_Anim_Opacity = 0.2f;
            }

            if (g_n_Start_Screen_Capture == 0)
            {
                if (g_f_Anim_Opacity < 1.0f)
                {
                    image27.setScale(g_f_Anim_Opacity);
                }
                else
                {
                    image27.setScale(1.0f);
                }
            }
            else
            {
                image27.setScale(1.0f);
            }

            if (g_n_Facebook_Stage == 1)
            {
                image27.setScale(1.0f);
            }

            g_nScreenCapture_TimeCount++;
            // During a share, the "making image" message appears 15 frames after the click, and
            // the preview loads after frame 60.
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 1);       // 分享圖片生成中
                label23.setOpacity(1.0f);
                label23.setEnabled(true);
            }

            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                label23.setOpacity(0.0f);
                label23.setEnabled(false);
                g_n_Facebook_Stage = 2;
                button16.passive = false;


                // load screen shot
                string finalFilename = Application.persistentDataPath + "/" + screenshotFilename;
                // The capture started by Check_FB_Share must be written by now; ReadAllBytes
                // throws if the file does not exist.
                byte[] bytes = File.ReadAllBytes(finalFilename);

                print(bytes);

                
                image33.setEnabled(true);
                // The 4 × 4 texture is a placeholder; LoadImage replaces its size with that of the
                // PNG.
                Texture2D tx = new Texture2D(4, 4);
                tx.LoadImage(bytes);
                image33.image = tx;

                // Stage 2 means the preview is ready, so the next button16 click posts it.
                g_n_Facebook_logon_status = 1;

                button16.label.text = XML_Get_ITEM_Text("button16", 5);           // 發布至FB
            }
        }
    }




    /// <summary>
    /// Countdown stage: 0 waiting, 1 to 3 showing 3-2-1, 8 cars running with GO shown, 9 finished,
    /// 20 waiting for a multiplayer start signal.
    /// </summary>
    int g_nBattleStartCountDownStage = 0;



    /// <summary>
    /// Seconds since the countdown began, advanced by Time.deltaTime, so a timeScale of 0 freezes
    /// it.
    /// </summary>
    float g_fBattleStartCountDown = 0.0f;



    /// <summary>
    /// Plays the start sequence from the timer: "3" at 2 s, "2" between 3 and 4 s, "1" between 4
    /// and 5 s, start between 5 and 6 s, and GO hidden after 8 s. Each window advances only from
    /// the stage before it. Stage 20 and above is not below 9, so a waiting multiplayer race does
    /// not count down.
    /// </summary>
    void CountDown()
    {
        if (g_nBattleStart == 0)
        {
            if (g_nBattleStartCountDownStage < 9)
            {
                g_nPlayerMoveDir = 0;
                g_fBattleStartCountDown += Time.deltaTime;
                if (g_fBattleStartCountDown >= 2.0f && g_nBattleStartCountDownStage == 0)
                {
                    image11.setEnabled(true);
                    image11.setOpacity(1.0f);
                    image11.image = Resources.Load("game/CoutDown_3") as Texture;
                    image11.fadeTo(0.0f, 1.0f);
                    g_nBattleStartCountDownStage = 1;
                    XML_DB.SndEffect_Play(0);

                }

                if (g_fBattleStartCountDown > 3.0f && g_fBattleStartCountDown < 4.0f)
                {

                    if (g_nBattleStartCountDownStage == 1)
                    {
                        image11.setOpacity(1.0f);
                        image11.image = Resources.Load("game/CoutDown_2") as Texture;
                        image11.fadeTo(0.0f, 1.0f);
                        g_nBattleStartCountDownStage = 2;
                        XML_DB.SndEffect_Play(1);

                    }
                    image11.image = Resources.Load("game/CoutDown_2") as Texture;
                }
                else if (g_fBattleStartCountDown > 4.0f && g_fBattleStartCountDown < 5.0f)
                {


                    if (g_nBattleStartCountDownStage == 2)
                    {
                        image11.setOpacity(1.0f);
                        image11.image = Resources.Load("game/CoutDown_1") as Texture;
                        image11.fadeTo(0.0f, 1.0f);
                        g_nBattleStartCountDownStage = 3;
                        XML_DB.SndEffect_Play(2);

                    }
                }

                else if (g_fBattleStartCountDown > 5.0f && g_fBattleStartCountDown < 6.0f)
                {
                    if (g_nBattleStartCountDownStage == 3)
                    {
                        // Stage 8 starts every car, allows traps, swaps the number image for GO
                        // and starts the looping music if enabled.
                        g_nBattleStartCountDownStage = 8;
                        for (int i = 0; i < g_nTotalCar; i++)
                        {
                            CarAI_CKIT scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                            scriptCar.RunStart(1);
                            g_nBattleStart = 1;

                        }
                        CreateTraps.g_b_Allow = true;
                        image11.setEnabled(false);
                        image12.setEnabled(true);
                        image12.setOpacity(1.0f);
                        image12.setScale(1.0f);
                        image12.fadeTo(0.0f, 1.0f);
                        image12.scaleTo(3f, 1.0f);
                        XML_DB.SndEffect_Play(3);
                        if (g_nSet_SW_Music == 1)
                        {
                            bgmMusic.Play();
                            bgmMusic.loop = true;
                        }

                    }


                }


                else if (g_fBattleStartCountDown > 8.0f)
                {
                    if (g_nBattleStartCountDownStage == 8)
                    {
                        g_nBattleStartCountDownStage = 9;
                        image12.setEnabled(false);
                    }


                }


            }
        }
    }
    /// <summary>
    /// 1 while the pause menu is open. Input handlers, image clicks and image5_Click return early
    /// in that state.
    /// </summary>
    int g_nPopUpMenuStage = 0;// 0 normal, 1 setmenu popup
    string g_strPlayer_Time = string.Empty;
    int g_nPlayer_Rank = 1;
    int g_nPrev_View_Type = 0;
    /// <summary>
    /// Drives the turbo feedback. While the car reports speed-up, image13 shows on frames where the
    /// counter is a multiple of 3 and the frames are hidden otherwise. The turbo button is
    /// re-enabled once the car reports turbo allowed again.
    /// </summary>
    void SpeedUP_Menu_Effect()
    {
        if (container3.enabled == true)
        {
            return;
        }

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_b_SpeedUp == true)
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

        // While turbo is cooling, the bar shows the car's remaining cooling count.
        if (scriptCar.g_turbo_n_coolingTime_Count != 0 && scriptCar.g_turbo_b_allow == false)
        {
            progressBar2.setEnabled(true);
            progressBar2.value = scriptCar.g_turbo_n_coolingTime_Count;
        }
        if (button10.enabled == false && scriptCar.g_turbo_b_allow == true)
        {
            button10.setEnabled(true);
            progressBar2.setEnabled(false);
        }
    }


    /// <summary>
    /// Post state: 0 idle, 1 posted and waiting for the listener, 2 fading in the done message, 3
    /// finished.
    /// </summary>
    int g_nFB_Share_Status = 0;
    /// <summary>
    /// Takes the delayed screenshot and, after a post, updates the share counters and the check
    /// string, then fades a confirmation message.
    /// </summary>
    void Check_FB_Share()
    {
        if (work_ggs.g_b_Hide_Game_FB)
        {
            return;
        }
        if (g_n_Start_Screen_Capture == 1)
        {
            g_n_Start_Screen_Capture = 2;
            image27.setScale(1.0f);
        }
        else if (g_n_Start_Screen_Capture == 2)
        {
            g_n_Start_Screen_Capture = 3;
            image27.setScale(1.0f);
        }
        else if (g_n_Start_Screen_Capture == 3)
        {
            // The capture runs two frames after the click, once image27 is at scale 1.
            Application.CaptureScreenshot(screenshotFilename);
            g_n_Start_Screen_Capture = 0;
        }



        // A reported post failure is turned into the success flag, so the counters below advance
        // either way.
        if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1)
        {
            FacebookSNSListener.g_n_imagepost = 1;
        }


        if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepost == 1)
        {
            g_nFB_Share_Status = 2;
            FacebookSNSListener.g_n_imagepost = 2;

            // record FB share point
            int nFBShare = 0;
            // nFBShare is read from and written back to the open-game-times key, so that key
            // counts shares here.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue) == true)
            {
                nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);
            }




            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue) == true)
            {
                g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue) == true)
            {
                g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue) == true)
            {
                g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
            }

            // These three loads have no Exists check; they expect the keys to be present.
            int nTotalMoney = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
            int g_Rec_Now_nFBShare_next = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
            int g_nRec_FBShare_next = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

            g_nRec_FBShare++;
            g_Rec_Now_nFBShare++;
            g_nRec_Daily_FBShare++;
            nFBShare++;

            g_Rec_Now_nFBShare_next++;

            // save total
            ES2.Save(g_Rec_Now_nFBShare_next, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);

            
            // The check string is a hash of the points total, the share counts and the string at
            // base value 210. The three ints are added before the string is appended: 500, 3 and 2
            // give "505" followed by that string. Get_Award uses the same formula, so both must
            // change together.
            string stlu = XML_DB.g_lis_BaseValue_S[210].sValue;
            string mdsave = Md5Sum(nTotalMoney + g_Rec_Now_nFBShare_next + g_nRec_FBShare_next + stlu).ToLower();

            ES2.Save(mdsave, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);

            ES2.Save(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);
            ES2.Save(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);
            ES2.Save(nFBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);


            g_f_FB_ShareDone_Opacity = 0.0f;
            label23.setOpacity(0.0f);
            label23.setEnabled(true);
        }
        else if (g_nFB_Share_Status == 2)
        {
            // The message fades in at 0.02 per frame, reaches full opacity after 50 frames and
            // hides after 100, which re-enables button16.
            g_f_FB_ShareDone_Opacity += 0.02f;
            if (g_f_FB_ShareDone_Opacity < 1)
            {
                label23.setOpacity(g_f_FB_ShareDone_Opacity);
            }
            else
            {
                label23.setOpacity(1.0f);
            }


            if (g_f_FB_ShareDone_Opacity > 2)
            {
                g_nFB_Share_Status = 3;
                label23.setOpacity(0.0f);
                label23.setEnabled(false);

                button16.passive = false;
            }
            button16.label.text = (XML_Get_ITEM_Text("button16", 0));
        }
    }

    void Editor_Input()
    {
    }

    /// <summary>
    /// Runs once, on the first Update after loading. Both create methods are called because each
    /// returns early unless the mode is its own. The minimap follows so g_nTotalCar is final.
    /// </summary>
    void InitPlaySet()      // at playing set initial
    {
        if (g_nInitPlay == true)
        {
            g_nInitPlay = false;

            Create_Cars();
            Create_Cars_Mode10();

            Update_Image_PosMap();

            // work_ggs keeps its own copy of the mode, which SendWeapon2Other checks.
            work_ggs.g_n_GameMode = g_nGameMode;
            if (g_nPlayerControlType == 1)
            {
                Touch_Disp_Update();
            }
        }
    }

    /// <summary>
    /// Fades the control hints: the steer arrows in scheme 0, image2 in scheme 1. The images are
    /// hidden once the value reaches 0.
    /// </summary>
    void Arrow_Anim()
    {
        if (g_fEduOpt > 0.0f)
        {
            g_fEduOpt -= 0.04f;
            if (g_nPlayerControlType == 0)
            {
                image8.setOpacity(g_fEduOpt);
                image9.setOpacity(g_fEduOpt);

                if (g_fEduOpt <= 0.0f)
                {
                    image8.setEnabled(false);
                    image9.setEnabled(false);
                }
            }
            else
            {
                image2.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0.0f)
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
    /// Back to the menu. In modes below 5 it saves items and score and sets the go-to-menu flag and
    /// the last mode. In mode 10 it tells the room the game is complete. Level 1 is loaded in every
    /// case.
    /// </summary>
    public void button3_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

        if (g_nGameMode < 5)
        {

            CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
            g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
            g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
            g_nRec_Item_Mine = scriptCar.g_nItem_Mine;

            g_nTestValue = 888;
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);

            int nMoney = g_nRec_Acc_Score_New;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            nMoney = g_nRec_Item_Gun;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nMoney = g_nRec_Item_Speed;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nMoney = g_nRec_Item_Missile;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nMoney = g_nRec_Item_Mine;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            // change seq, record rank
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
    /// Retry: saves the items taken from the car, shows the opening overlay again and restarts the
    /// race in place.
    /// </summary>
    public void button4_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
        g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
        g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
        g_nRec_Item_Mine = scriptCar.g_nItem_Mine;

        int nMoney = g_nRec_Item_Gun;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        nMoney = g_nRec_Item_Speed;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        nMoney = g_nRec_Item_Missile;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        nMoney = g_nRec_Item_Mine;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);



        g_f_Open_FadeOutRate = 1.0f;
        container4.setEnabled(true);
        reStartGame();
    }


    int g_nTg_Dist = 0;
    int g_nTg_Award = 0;
    /// <summary>
    /// Next track. The level index is scene + 3, so scene 0 opens level 3. The next scene index is
    /// clamped to the last scene. If that track is unlocked (saved 0), the items and score are
    /// saved and its level loads; otherwise it saves and returns to level 1.
    /// </summary>
    public void button5_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);


        int nSel = gDat_Battle.g_s_nSceneID + 3;
        int nSelN = gDat_Battle.g_s_nSceneID + 1;

        if (nSelN >= XML_DB.g_lis_Scene.Count)
        {
            nSelN = XML_DB.g_lis_Scene.Count - 1;
        }




        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
        g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
        g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
        g_nRec_Item_Mine = scriptCar.g_nItem_Mine;



        string StrGetTrackUnLockMark_nn = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nSelN.ToString();
        // A track counts as locked when its key is missing.
        ObscuredInt nTrackLock = 1;
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + StrGetTrackUnLockMark_nn) == true)
        {
            nTrackLock = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + StrGetTrackUnLockMark_nn);
        }




        if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && nTrackLock == 0)
        {
            int nMoney = g_nRec_Item_Gun;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nMoney = g_nRec_Item_Speed;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nMoney = g_nRec_Item_Missile;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nMoney = g_nRec_Item_Mine;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            // write inside
            nMoney = g_nRec_Acc_Score_New;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            Application.LoadLevel(nSel);
        }
        else
        {
            // change seq, record rank
            g_nTestValue = 888;
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);


            int nMoney = g_nRec_Acc_Score_New;
            // write inside
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
            nMoney = g_nRec_Item_Gun;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nMoney = g_nRec_Item_Speed;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nMoney = g_nRec_Item_Missile;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nMoney = g_nRec_Item_Mine;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
            nMoney = g_nRec_Acc_Score_New;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);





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

        Time.timeScale = 1.0f;
        g_nPopUpMenuStage = 0;		
	}
    /// <summary>
    /// Restart from the pause menu: stops the music, shows the overlay, restarts in place and
    /// unfreezes time.
    /// </summary>
    public void button14_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;

        XML_DB.SndEffect_Play(4);
        bgmMusic.Stop();
        container3.setEnabled(false);
        g_f_Open_FadeOutRate = 1.0f;
        container4.setEnabled(true);

        reStartGame();
        Time.timeScale = 1.0f;
    }
	/// <summary>
	/// Quit from the pause menu. In modes below 5 it saves items and flags, in mode 10 it tells the
	/// room the game is unfinished, and level 1 loads in every case.
	/// </summary>
	public void button15_ClickUp(iGUI.iGUIButton caller)
	{
        g_nPopUpMenuStage = 0;

        XML_DB.SndEffect_Play(4); 
        container3.setEnabled(false);

        if (g_nGameMode < 5)
        {
        Time.timeScale = 1.0f;
        // write inside
        g_nTestValue = 888;
		ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
		ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
        g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
        g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
        g_nRec_Item_Mine = scriptCar.g_nItem_Mine;

        int nMoney = g_nRec_Item_Gun;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
        nMoney = g_nRec_Item_Speed;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
        nMoney = g_nRec_Item_Missile;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
        nMoney = g_nRec_Item_Mine;
        ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);
        // change seq, record rank
        g_bReqGotoTrackSel = true;
        }

        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 2;
            work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
        }


        Application.LoadLevel(1);
	}
    /// <summary>
    /// Applies SEQ 0 language entries to each registered button: a Name match sets text and size, a
    /// VAR match sets size only, and later matches override earlier ones. The size factor is the
    /// aspect ratio over 1.777: a 1024 × 768 screen gives 0.75, so DFS 0.6 becomes 0.45.
    /// </summary>
    void Update_Direct_Button_Change()
    {
        int i;
        int j;
        float auto_width_factor = Screen.width / (float)Screen.height;
        auto_width_factor = auto_width_factor / 1.777f;
        for (j = 0; j < g_lis_igui_btn.Count; j++)
        {
            if (g_lis_igui_btn[j] != null)
            {
                for (i = 0; i < g_lis_Lang.Count; i++)
                {
                    if ((g_lis_Lang[i].Name == g_lis_igui_btn[j].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * auto_width_factor);
                    }
                    if ((g_lis_Lang[i].VAR == g_lis_igui_btn[j].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * auto_width_factor);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same matching as the button pass, applied to the registered labels.
    /// </summary>
    void Update_Direct_Label_Change()
    {
        int i;
        int j;
        float auto_width_factor = Screen.width / (float)Screen.height;
        auto_width_factor = auto_width_factor / 1.777f;
        for (j = 0; j < g_lis_igui_lbl.Count; j++)
        {
            if (g_lis_igui_lbl[j] != null)
            {
                for (i = 0; i < g_lis_Lang.Count; i++)
                {
                    if ((g_lis_Lang[i].Name == g_lis_igui_lbl[j].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_lbl[j].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * auto_width_factor);
                    }
                    if ((g_lis_Lang[i].VAR == g_lis_igui_lbl[j].variableName) && (g_lis_Lang[i].SEQ == 0))
                    {
                        g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * auto_width_factor);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Toggles anti-slip between 0 and 1, updates the car and icon, and saves the setting.
    /// </summary>
    public void image29_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
        {
            return;
        }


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

        ES2.Save(g_nAntiSlipOut, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
    }

    /// <summary>
    /// Posts the saved screenshot with a promotional text chosen by the platform ID: 2 and 4 have
    /// their own texts, 5 posts nothing, and any other value uses the default text.
    /// </summary>
    void Publish_Image_On_Facebook()
    {
        string finalFilename = Application.persistentDataPath + "/" + screenshotFilename;

        byte[] bytes = File.ReadAllBytes(finalFilename);
        if (g_nSel_PlatformID == 2)            
        {
            FacebookSNS.Instance().PostImage(bytes,
                "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://itunes.apple.com/us/app/furious-wheel-hd/idAPP_STORE_ID_PLACEHOLDER?l=zh&ls=1&mt=8");
        }
        else if (g_nSel_PlatformID == 4)
        {
            FacebookSNS.Instance().PostImage(bytes,
                "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n http://www.amazon.com/gp/product/AMAZON_PRODUCT_ID_PLACEHOLDER");
        }
        else if (g_nSel_PlatformID == 5)
        {
        }
        else 
        {
            FacebookSNS.Instance().PostImage(bytes,
                "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://play.google.com/store/apps/details?id=PLAY_STORE_PACKAGE_PLACEHOLDER");
        }
    }
    /// <summary>
    /// Share button. Without a network it shows the failure message. At stage 0 it starts the
    /// capture sequence. Any other stage hides the preview, posts the image and sets
    /// g_nFB_Share_Status to 1 so Check_FB_Share waits for the result.
    /// </summary>
    public void button16_ClickUp(iGUI.iGUIButton caller)
    {

        XML_DB.SndEffect_Play(4); 
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            label23.opacity = 1.0f;
            label23.setEnabled(true);
            label23.label.text = (XML_Get_ITEM_Text("label23", 2));       // 分享失敗
            return;
        }



        label23.setEnabled(false);
        if (g_n_Facebook_Stage == 0)
        {
            g_n_Start_Screen_Capture = 1;           // begin screen capturing;
            g_n_Facebook_Stage = 1;                 // capturing screen
            g_nScreenCapture_TimeCount = 0;
            button16.label.text = (XML_Get_ITEM_Text("button16", 1));           // 畫面擷取中
            button16.passive = true;
        }
        else
        {

            image33.setEnabled(false);
            button16.passive = true;



            Publish_Image_On_Facebook();

            g_nFB_Share_Status = 1;
            button16.label.text = XML_Get_ITEM_Text("button16", 6);         // 分享中...
            g_n_Facebook_Stage = 0;
            if (!work_ggs.g_b_Hide_Ranking)
            {
                label23.label.text = (XML_Get_ITEM_Text("label23", 0));       // 分享圖片完成
            }
            else
            {
                label23.label.text = (XML_Get_ITEM_Text("label23", 3));       
            }
            g_n_Facebook_logon_status = 0;
        }
    }
    /// <summary>
    /// Returns true when GetHtmlFromUri returns any text. GetHtmlFromUri already catches its own
    /// errors and returns empty, so failures come back as false.
    /// </summary>
    public bool IsConnected(string hostedURL)
    {
        try
        {
            // Load HTML
            string html = GetHtmlFromUri(hostedURL);
            // Have we managed to load the page?
            if (html == string.Empty)
            {
                return false;
            }
            
                return true;
        }
        catch (IOException)
        {
            return false;
        }
    }
    /// <summary>
    /// Returns the first 80 characters of a 2xx response body, or empty on any other status or
    /// error. The whole 80-character buffer is appended, so a 2-character body "ok" comes back as
    /// "ok" plus 78 null characters, which is still not empty.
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
                        // read only the first 80 characters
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

    public void button17_ClickUp(iGUI.iGUIButton caller)
    {

    }    
    /// <summary>
    /// Returns the SHA-256 hash of the input's ASCII bytes as 64 uppercase hex characters; callers
    /// lower-case it. Characters outside ASCII become '?' before hashing.
    /// </summary>
    public string Md5Sum(string input)
    {
        SHA256 md5 = SHA256.Create();

		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		
		
		
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }
    /// <summary>
    /// Profile picture toggle. From state 0 it shows the picture if a login is saved, or starts a
    /// login and waits in state 2 for Checking_FB_UserInfo. From state 1 it hides the picture.
    /// </summary>
    public void button18_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_n_Show_FB_Profile_Pic == 2)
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

            if (g_n_FB_Logon == 1)
            {

                string strFB_ID = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
                StartCoroutine(Load_Facebook_Image(strFB_ID));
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
    /// Downloads the large profile picture for the given ID from the Graph API and shows it in
    /// image34; the loop body runs once because of the break.
    /// </summary>
    IEnumerator Load_Facebook_Image(string _strFBID)
    {
        // The texture is kept in a field so image34 keeps a reference after the coroutine ends.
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

    private bool g_b_AutoRun = false;


    /// <summary>
    /// Maps touches to the HUD controls. Touch y is flipped because touches count from the bottom
    /// of the screen while GUI rectangles count from the top. Each touch hits the first matching
    /// rectangle only. Brake and throttle are re-sent every frame as held states, while the reset
    /// and item areas act on the edges.
    /// </summary>
    void AndroidControlling()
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
        bool bTouch = false;
        Vector3 vPos;
        bool bBrake = false;
        bool bSpeed = false;
        bool bSpU = false;
        bool bReset = false;
        bool bBrakeLeft = false;
        bool bBrakeRight = false;
        bool bSetAntiSlipDown = false;
        bool bAutoSlipDown = false;
        foreach (Touch touch in Input.touches)
        {
            bTouch = true;

            vPos = touch.position;
            vPos.y = Screen.height - vPos.y;
            if (button8.rect.Contains(vPos)) // brake
            {
                bBrake = true;
            }
            else if (button9.rect.Contains(vPos))
            {
                bSpeed = true;  // speed

            }
            else if (button10.rect.Contains(vPos))
            {
                bSpU = true;  // speedup
            }
            else if (button19.rect.Contains(vPos))
            {
                bReset = true;  // reset
            }
            else if (image56.rect.Contains(vPos))
            {
                bBrakeLeft = true;  // gun
            }
            else if (image57.rect.Contains(vPos))
            {
                bBrakeRight = true;  // missile
            }
            else if (image58.rect.Contains(vPos))
            {
                bSetAntiSlipDown = true;  // mine
            }
            else if (image55.rect.Contains(vPos))
            {
                bAutoSlipDown = true;  // auto drive
            }


        }


        // With no touch on the brake this sends a release every frame, which also clears a brake
        // set by the keyboard.
        if (bBrake == true)
        {
            Act_Brake_KeyDown();
        }
        else
        {
            Act_Brake_KeyUp();
        }


        // Throttle is not sent at all while the brake is held.
        if (bBrake == false)    // no brake at the same time
            if (bSpeed == true)
            {
                Act_Speed_KeyDown();
            }
            else
            {
                Act_Speed_KeyUp();
            }

        if (bSpU == true)
        {
            if (button10.enabled == true)
            {
                Act_SpeedUp_KeyDown();
            }
        }


        if (bReset == true)
        {
            if (button19.enabled == true)
            {
                CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                scriptCar.Reposition_ClosePoint();
            }
        }

        // The gun, missile, auto-drive and mine areas fire once per touch through their trigger
        // flags.
        if (bBrakeLeft == true && g_b_Trigger_Gun == false)
        {
            g_b_Trigger_Gun = true;
            Act_Gun_KeyDown();
        }
        else if (bBrakeLeft == false && g_b_Trigger_Gun == true)
        {
            g_b_Trigger_Gun = false;
            Act_Gun_KeyUp();
        }


        if (bBrakeRight == true && g_b_Trigger_Missile == false)
        {
            g_b_Trigger_Missile = true;
            Act_Missile_KeyDown();
        }
        else if (bBrakeRight == false && g_b_Trigger_Missile == true)
        {
            g_b_Trigger_Missile = false;
            Act_Missile_KeyUp();
        }

        if (bAutoSlipDown == true && g_b_Trigger_AutoDrive == false)
        {
            g_b_Trigger_AutoDrive = true;
            Act_AutoDrive_KeyDown();
        }
        else if (bAutoSlipDown == false && g_b_Trigger_AutoDrive == true)
        {
            g_b_Trigger_AutoDrive = false;
            Act_AutoDrive_KeyUp();
        }



        if (bSetAntiSlipDown == true && g_b_Trigger_Mine == false)
        {
            g_b_Trigger_Mine = true;
            Act_Mine_KeyDown();
        }
        else if (bSetAntiSlipDown == false && g_b_Trigger_Mine == true)
        {
            g_b_Trigger_Mine = false;
            Act_Mine_KeyUp();
        }

    }




    /// <summary>
    /// Shows the reposition button after more than 30 frames below 20 km/h (about one second at 30
    /// fps) and hides it once the car speeds up. The check is skipped while the car's last block is
    /// -1.
    /// </summary>
    void Repos_icon()
    {
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();


        if (scriptCar.g_Race_nLastSetBlock == -1)
        {
            return;
        }

        float velocity = Mathf.Round(scriptCar.rigidbody.velocity.magnitude * 3.6f);

        if (velocity < 20.0f)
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
            if (button19.enabled == true)
                button19.setEnabled(false);
        }
    }

    public void button19_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// In scheme 0, steering intent becomes a Car_Touch_Ctrl code each frame: 0 left, 1 right, -1
    /// straight. It also shows the wrong-direction icon while the HUD is up.
    /// </summary>
    void Car_Moving()
    {


        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (g_nPlayerControlType == 0)
        {
            if (g_nPlayerMoveDir == -1)
            {
                scriptCar.Car_Touch_Ctrl(0);
            }
            if (g_nPlayerMoveDir == 1)
            {
                scriptCar.Car_Touch_Ctrl(1);
            }
            if (g_nPlayerMoveDir == 0)
            {
                scriptCar.Car_Touch_Ctrl(-1);
            }
        }
        // wrong direction indicator
        if (container1.enabled == true)
        {
            if (scriptCar.g_b_WrongDir == true)
            {
                image35.setEnabled(true);
            }
            else
            {
                image35.setEnabled(false);
            }
        }

    }

    // lap, speed and time display
    void Racing_Menu_Info()
    {
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_bReqUIUpdate)
        {
            scriptCar.g_bReqUIUpdate = false;
            g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
            g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
            g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
            g_nRec_Item_Mine = scriptCar.g_nItem_Mine;
            label54.label.text = g_nRec_Item_Gun.ToString();
            label55.label.text = g_nRec_Item_Missile.ToString();
            label56.label.text = g_nRec_Item_Mine.ToString();
            label57.label.text = g_nRec_Item_Speed.ToString();
        }
        label1.label.text = scriptCar.g_nCircle.ToString() + "  /  " + scriptCar.g_nRace_TotalCircle.ToString();
        label4.label.text = Mathf.Round(scriptCar.rigidbody.velocity.magnitude * 3.6f).ToString();

        int nMinute = Mathf.FloorToInt(scriptCar.g_fCircleTime / 60.0f);
        int nSecond = Mathf.FloorToInt(scriptCar.g_fCircleTime - nMinute * 60);
        int nFraction = Mathf.FloorToInt((scriptCar.g_fCircleTime - nMinute * 60 - nSecond) * 100.0f);
        g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", nMinute, nSecond, nFraction);
        label3.label.text = g_str_niceTime;
    }

    // player rank while running
    void Running_diff_mode()
    {
        g_bWin = false;
        int i;
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_bRun && container2.enabled == false)
        {
            int nRank = g_nTotalCar;
            float fPlayerLength = scriptCar.g_Race_fAccDistance + scriptCar.g_Race_fRunLength;
            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)
            {
                nRank = g_nTotalCar;
                for (i = 1; i < g_nTotalCar; i++)
                {
                    scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                    float fLength = scriptCar.g_Race_fAccDistance + scriptCar.g_Race_fRunLength;
                    if (fPlayerLength > fLength)
                    {
                        nRank--;
                    }
                }
                label2.label.text = nRank.ToString();
                if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
                {
                    Monitor_CPU_Car_Speed(nRank);
                }
                g_nPlayer_Rank = nRank;
            }
            g_strPlayer_Time = g_str_niceTime;
        }
    }

    // single player result
    void Result_Mode()
    {
        int nRank = g_nTotalCar;
        int i;
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_bRun == false && container2.enabled == false)
        {
            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
            {
                container1.setEnabled(false);
                container2.setEnabled(true);
                g_nPrev_View_Type = gDat_Battle.g_nSet_View;
                gDat_Battle.g_nSet_View = 3;
                if (g_b_Hide_FB_Button)
                {
                    button16.setEnabled(false);
                    button18.setEnabled(false);
                }

                float fPlayerTime = scriptCar.g_faccRaceTime;
                nRank = g_nTotalCar;
                // An opponent is behind only if its accumulated time is already larger than the
                // player's. Example: player 90 s and opponents at 80, 95 and 100 s gives rank 4 -
                // 2 = 2.
                for (i = 1; i < g_nTotalCar; i++)
                {
                    scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                    float fTime = scriptCar.g_faccRaceTime;
                    if (fTime > fPlayerTime)
                    {
                        nRank--;
                    }
                }
                g_nPlayer_Rank = nRank;

                // best rank of this scene
                int nBestRank = 8;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID))
                {
                    nBestRank = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
                }
                if (g_nPlayer_Rank < nBestRank)
                {
                    ES2.Save(g_nPlayer_Rank, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);
                    nBestRank = g_nPlayer_Rank;
                }
                label5.label.text = nBestRank.ToString();
                label6.label.text = g_nPlayer_Rank.ToString();
                label7.label.text = g_strPlayer_Time;

                scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                if (g_nPlayer_Rank < 4)
                {
                    string[] strPrize;
                    int nWinCount = 0;
                    if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                    {
                        nWinCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                    }
                    nWinCount++;
                    ES2.Save(nWinCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

                    // PrizeType0 lists prizes by place, split by '_'. Example: "300_200_100" with
                    // rank 2 pays 200.
                    strPrize = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
                    label8.label.text = strPrize[g_nPlayer_Rank - 1];
                    int nPrize = int.Parse(strPrize[g_nPlayer_Rank - 1]);
                    Get_Award(nPrize);

                    // Modes 2 and 3 add the prize to the running score and save it; mode 1 resets
                    // the saved score to 0 further down.
                    if (g_nGameMode > 1)
                    {
                        g_nRec_Acc_Score_New = g_nRec_Acc_Score_New + int.Parse(strPrize[g_nPlayer_Rank - 1]);
                        label26.label.text = g_nRec_Acc_Score_New.ToString();
                        int nScore = g_nRec_Acc_Score_New;
                        ES2.Save(nScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);
                        ES2.Save(nScore, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    }

                    button5.setEnabled(false);
                    label22.setEnabled(false);
                    // Finishing in the top three on any scene but the last enables the next-track
                    // button and unlocks the next scene if it was locked, showing label22.
                    if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1)
                    {
                        // unlock next track
                        button5.setEnabled(true);
                        int nNext = gDat_Battle.g_s_nSceneID + 1;
                        string strUnLockMark = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + nNext.ToString();
                        int nTrackLock = 1;
                        string strKey = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + strUnLockMark;
                        if (ES2.Exists(strKey))
                        {
                            nTrackLock = ES2.Load<int>(strKey);
                        }
                        if (nTrackLock == 1)
                        {
                            label22.setEnabled(true);
                            nTrackLock = 0;
                            ES2.Save(nTrackLock, strKey);
                        }
                    }
                }

                scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
                g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
                g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
                g_nRec_Item_Mine = scriptCar.g_nItem_Mine;
                int nMoney = g_nRec_Item_Gun;
                ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
                nMoney = g_nRec_Item_Speed;
                ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
                nMoney = g_nRec_Item_Missile;
                ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
                nMoney = g_nRec_Item_Mine;
                ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

                // Mode-specific result screen: mode 1 hides the carry-on controls, and mode 3
                // resets the score on a loss and marks the game as succeeded after a top-three
                // finish on the last scene.
                if (g_nGameMode == 1)
                {
                    ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    button4.setEnabled(false);
                    button5.setEnabled(false);
                    image38.setEnabled(false);
                    label25.setEnabled(false);
                    label26.setEnabled(false);
                    label27.setEnabled(false);
                    Color colMode = new Color(0.0f, 255.0f, 255.0f, 255.0f);
                    label28.label.text = XML_Get_ITEM_Text("label28", 1);
                    label28.setColor(colMode);
                }
                else if (g_nGameMode == 2)
                {
                    Color colMode = new Color(0.0f, 255.0f, 132.0f, 255.0f);
                    label28.label.text = XML_Get_ITEM_Text("label28", 2);
                    label28.setColor(colMode);
                }
                else if (g_nGameMode == 3)
                {
                    button4.setEnabled(false);
                    Color colMode = new Color(255.0f, 128.0f, 128.0f, 255.0f);
                    label28.label.text = XML_Get_ITEM_Text("label28", 3);
                    label28.setColor(colMode);
                    if (g_nPlayer_Rank >= 4)
                    {
                        ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                    }
                    if (gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count && g_nPlayer_Rank < 4)
                    {
                        ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);
                    }
                }

                image27.setEnabled(true);
                // Result art exists in ENG, BIG5 and GB versions; any other language falls back to
                // ENG.
                string strLang = "ENG";
                if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
                {
                    strLang = g_str_Lang;
                }
                switch (g_nPlayer_Rank)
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
                if (g_nPlayer_Rank > 3)
                {
                    image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
                    image28.setEnabled(false);
                }
            }
        }
    }

    // multiplayer result received from room host
    void Result_Mode_Multiplayer_Come()
    {
        if (work_ggs.g_Net_n_Result_Come == 1)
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

            // There are only six result rows, so at most six IDs are taken.
            string strRank = work_ggs.g_Net_str_Rank;
            string[] strParticipants = strRank.Split('~');
            int i, j;
            // Only six result rows exist, so at most six IDs are taken.
            for (i = 0; i < strParticipants.Length && i < g_lis_ResultGUIItems.Count; i++)
            {
                g_lis_ResultGUIItems[i].strParticiptant = strParticipants[i];
            }

            string[] strPrize = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (i = 0; i < g_lis_ResultGUIItems.Count; i++)
            {
                if (i < g_nTotalCar)
                {
                    for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[j].bUse == true && g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
                        {
                            g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
                            g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
                            g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
                            if (g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
                            {
                                g_nPlayer_Rank = i + 1;
                            }
                        }
                    }
                    // Only the first three places show a prize value.
                    if (i < 3)
                    {
                        g_lis_ResultGUIItems[i].lblScore.label.text = strPrize[i];
                    }
                }
            }

            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                int nWinCount = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                {
                    nWinCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                }
                nWinCount++;
                ES2.Save(nWinCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = strPrize[g_nPlayer_Rank - 1];
                // The multiplayer prize scales with the number of opponents. Example: prize 100 in
                // a 4-car race pays 100 × 3 = 300. It is added to both mode-10 award totals.
                int nAward = int.Parse(strPrize[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = nAward;
                Get_Award(nAward);

                int nAccAward = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
                {
                    nAccAward = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                }
                nAccAward += nAward;
                ES2.Save(nAccAward, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                nAccAward = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
                {
                    nAccAward = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                }
                nAccAward += nAward;
                ES2.Save(nAccAward, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

                button5.setEnabled(false);
                label22.setEnabled(false);
            }

            CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
            g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
            g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
            g_nRec_Item_Mine = scriptCar.g_nItem_Mine;
            int nMoney = g_nRec_Item_Gun;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nMoney = g_nRec_Item_Speed;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nMoney = g_nRec_Item_Missile;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nMoney = g_nRec_Item_Mine;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);
                Color colMode = new Color(255.0f, 128.0f, 0.0f, 255.0f);
                label28.label.text = XML_Get_ITEM_Text("label28", 10);
                label28.setColor(colMode);
            }

            image27.setEnabled(true);
            string strLang = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
            {
                strLang = g_str_Lang;
            }
            switch (g_nPlayer_Rank)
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
            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
                image28.setEnabled(false);
            }
        }
    }

    // multiplayer result when own race finished
    void Result_Mode_Multiplayer()
    {
        if (g_nGameMode == 10 && work_ggs.g_n_Battle_Finish == 1)
        {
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

            int i, j;
            CarAI_CKIT scriptCar;
            for (i = 0; i < g_nTotalCar; i++)
            {
                scriptCar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                g_lis_ResultGUIItems[i].fRacLength = scriptCar.g_Race_fAccDistance + scriptCar.g_Race_fRunLength;
                g_lis_ResultGUIItems[i].strParticiptant = scriptCar.g_str_ParticipantId;
            }

            // sort by race length
            float fTemp;
            string strTemp;
            // Exchange sort that keeps distance and ID together. Example: distances [300, 500,
            // 400] become [500, 400, 300].
            for (i = 0; i < g_nTotalCar - 1; i++)
            {
                for (j = i + 1; j < g_nTotalCar; j++)
                {
                    if (g_lis_ResultGUIItems[i].fRacLength < g_lis_ResultGUIItems[j].fRacLength)
                    {
                        fTemp = g_lis_ResultGUIItems[i].fRacLength;
                        strTemp = g_lis_ResultGUIItems[i].strParticiptant;
                        g_lis_ResultGUIItems[i].fRacLength = g_lis_ResultGUIItems[j].fRacLength;
                        g_lis_ResultGUIItems[i].strParticiptant = g_lis_ResultGUIItems[j].strParticiptant;
                        g_lis_ResultGUIItems[j].fRacLength = fTemp;
                        g_lis_ResultGUIItems[j].strParticiptant = strTemp;
                    }
                }
            }

            // room host sends the ranking
            if (work_ggs.g_n_RoomHost == 3)
            {
                strTemp = string.Empty;
                for (i = 0; i < g_nTotalCar; i++)
                {
                    strTemp += g_lis_ResultGUIItems[i].strParticiptant;
                    if (i < g_nTotalCar - 1)
                    {
                        strTemp += "~";
                    }
                }
                string strMsg = work_ggs.Convert2JSON("110", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), strTemp);
                work_ggs.Net_Msg_Send_Reliable(strMsg);
            }

            string[] strPrize = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (i = 0; i < g_lis_ResultGUIItems.Count; i++)
            {
                if (i < g_nTotalCar)
                {
                    for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[j].bUse == true && g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
                        {
                            g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
                            g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
                            g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;
                            if (g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
                            {
                                g_nPlayer_Rank = i + 1;
                            }
                        }
                    }
                    if (i < 3)
                    {
                        g_lis_ResultGUIItems[i].lblScore.label.text = strPrize[i];
                    }
                }
            }

            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                int nWinCount = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue))
                {
                    nWinCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
                }
                nWinCount++;
                ES2.Save(nWinCount, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);

                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = strPrize[g_nPlayer_Rank - 1];
                int nAward = int.Parse(strPrize[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = nAward;
                Get_Award(nAward);

                int nAccAward = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue))
                {
                    nAccAward = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                }
                nAccAward += nAward;
                ES2.Save(nAccAward, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                nAccAward = 0;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue))
                {
                    nAccAward = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                }
                nAccAward += nAward;
                ES2.Save(nAccAward, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

                button5.setEnabled(false);
                label22.setEnabled(false);
            }

            scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = scriptCar.g_nItem_Gun;
            g_nRec_Item_Speed = scriptCar.g_nItem_Speed;
            g_nRec_Item_Missile = scriptCar.g_nItem_Missile;
            g_nRec_Item_Mine = scriptCar.g_nItem_Mine;
            int nMoney = g_nRec_Item_Gun;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);
            nMoney = g_nRec_Item_Speed;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);
            nMoney = g_nRec_Item_Missile;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);
            nMoney = g_nRec_Item_Mine;
            ES2.Save(nMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);

            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);
                Color colMode = new Color(255.0f, 128.0f, 0.0f, 255.0f);
                label28.label.text = XML_Get_ITEM_Text("label28", 10);
                label28.setColor(colMode);
            }

            image27.setEnabled(true);
            string strLang = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
            {
                strLang = g_str_Lang;
            }
            switch (g_nPlayer_Rank)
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
            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture;
                image28.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// Cycles the sensitivity level through 0 to 4, relabels the button, applies the factor to the
    /// player's car right away and saves the level.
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

        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        switch (g_nRec_Sensitive)
        {
            case 0:
                scriptCar.g_f_Sensitive = 0.5f;
                break;
            case 1:
                scriptCar.g_f_Sensitive = 0.75f;
                break;
            case 2:
                scriptCar.g_f_Sensitive = 1.0f;
                break;
            case 3:
                scriptCar.g_f_Sensitive = 1.25f;
                break;
            case 4:
                scriptCar.g_f_Sensitive = 1.5f;
                break;
        }
        // write sensitive to inside variable
        ES2.Save(g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);
    }
    /// <summary>
    /// Fades the opening overlay by 0.01 per frame and hides it after about 100 frames. It holds
    /// while a multiplayer race waits at stage 20.
    /// </summary>
    void Opening_Show()
    {
        if (container4.enabled == false)
        {
            return;
        }
        if (g_nBattleStartCountDownStage == 20)
        {
            return;
        }
        g_f_Open_FadeOutRate -= 0.01f;
        container4.opacity = g_f_Open_FadeOutRate;

        if (g_f_Open_FadeOutRate < 0.0f)
        {
            container4.setEnabled(false);
        }
    }
    /// <summary>
    /// In mode 10, sends a fired weapon to the room as message "140" with the payload
    /// type_x_y_z_w_x_y_z from the car position and rotation. Example: gun at (1.5, 0, 3) with
    /// identity rotation gives "2_1.5_0_3_1_0_0_0". Numbers use the default ToString format of the
    /// current culture.
    /// </summary>
    void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot)
    {
        if (work_ggs.g_n_GameMode != 10)
        {
            return;
        }
        string str;

        str = _nType.ToString();
        str += "_" + v3Pos.x.ToString();
        str += "_" + v3Pos.y.ToString();
        str += "_" + v3Pos.z.ToString();

        str += "_" + quaRot.w.ToString();
        str += "_" + quaRot.x.ToString();
        str += "_" + quaRot.y.ToString();
        str += "_" + quaRot.z.ToString();

        string str1 = work_ggs.Convert2JSON("140", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), str);
        work_ggs.Net_Msg_Send_Reliable(str1);
    }
    /// <summary>
    /// Saves user details once the listener reports them (state 1 becomes 2). It also completes a
    /// pending profile-picture login, or cancels it after 120 frames or on a login failure.
    /// </summary>
    void Checking_FB_UserInfo()
    {
        // receive data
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
        // logon to load pic.
        if (g_n_Show_FB_Profile_Pic == 2)
        {
            if (FacebookSNSListener.g_n_UserInfoArrived == 2)
            {
                g_n_Show_FB_Profile_Pic = 1;
                button18.label.text = XML_Get_ITEM_Text("button18", 1);
                StartCoroutine(Load_Facebook_Image(g_str_User_ID));
            }
            g_n_FB_wait_login_count++;
            int nWaitSec = 120 - g_n_FB_wait_login_count;
            if (g_n_FB_wait_login_count >= 120)
            {
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);
            }
            if (FacebookSNSListener.g_n_loginFail == 1)
            {
                FacebookSNSListener.g_n_loginFail = 0;
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);
            }

        }
    }

    /// <summary>
    /// Leaves the multiplayer race: sets the game stage in mode 10, loads level 1 and raises the
    /// room-close request.
    /// </summary>
    public void button21_ClickUp(iGUI.iGUIButton caller)
    {

        if(g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 12;
        }
        Application.LoadLevel(1);
        work_ggs.g_n_RoomCloseReq = 1;
    }


    /// <summary>
    /// Per-frame driver. It waits until XML_DB and gDat_Battle are loaded, runs initialisation
    /// once, then calls the input, countdown, HUD and share steps in a fixed order. The rank and
    /// result checks run every tenth frame.
    /// </summary>
    void Update()
    {
        int n;
        string sss = string.Empty;
        if (container2.enabled == true)
        {
            sss = string.Empty;
            // update multi-player result
            for (n = 0; n < work_ggs.g_lis_RoomMemeber.Count; n++)
            {
                if (work_ggs.g_lis_RoomMemeber[n].bUse == true)
                {
                    sss += n.ToString() + " used " + work_ggs.g_lis_RoomMemeber[n].bUse.ToString();
                    sss += " participant id " + work_ggs.g_lis_RoomMemeber[n].ParticipantId;
                    sss += " rank " + work_ggs.g_lis_RoomMemeber[n].nRank;
                    sss += " name " + work_ggs.g_lis_RoomMemeber[n].strName;
                    sss += "\n";
                }
            }
        }


        if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false)
        {
            return;
        }

        // First ready frame: load settings, set the view icon, then load the language table and
        // apply it. The table must load before the two passes that read it.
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

        // The start signal from the network puts the stage back to 0, which lets CountDown begin.
        if (work_ggs.g_n_CountDownStart == 1)
        {
            work_ggs.g_n_CountDownStart = 0;
            g_nBattleStartCountDownStage = 0;
        }

        // While a multiplayer race waits, the host resends the countdown message each time its
        // counter passes 60 frames.
        if (g_nBattleStart == 0)
        {
            if (g_nGameMode == 10)
            {
                if (g_nBattleStartCountDownStage == 20)
                {
                    if (work_ggs.g_n_RoomHost == 3)
                    {
                        if (work_ggs.g_n_CountDownStart == 0)
                        {
                            g_nMultiplayer_Start_CountDownCount++;
                            if (g_nMultiplayer_Start_CountDownCount > 60)
                            {
                                work_ggs.Send2AllCountDown();
                                g_nMultiplayer_Start_CountDownCount = 0;
                            }
                        }
                    }
                }
            }
        }


        Editor_Input();


        Check_FB_Share();
        Sim_Keyboard();
        AndroidControlling();


        // InitPlaySet creates the cars before any later step in this call reads gobjs_Car.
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


        // Each car's race time grows only while it runs and its run stage is 1; Result_Mode ranks
        // by this value.
        for (int i = 0; i < g_nTotalCar; i++)
        {
            CarAI_CKIT scripcar = gobjs_Car[i].GetComponent<CarAI_CKIT>();
            if (scripcar.g_bRun == true)
            {
                if (scripcar.g_nRunStage == 1)
                {
                    scripcar.g_faccRaceTime += Time.deltaTime;
                }
            }
        }
        RandGet_Display();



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

        // When another player leaves, the leave panel is shown, the pause menu is hidden, the
        // current room is left and entering a room is blocked.
        if (work_ggs.g_n_RoomCloseReq == 1)             // other player leave
        {
            g_nRunCount = 0;
            work_ggs.g_n_RoomCloseReq = 0;
            container6.setEnabled(true);
            container3.setEnabled(false);
            GoogleRoom rm = GoogleGPGS.Instance().GetCurrentRoom();
            if (rm != null)
            {
                GoogleGPGS.Instance().LeaveRoom(rm.roomId);
            }
            GoogleGPGSListener.g_n_Allow2Room = 0;      // not allow to room

        }
    }

    bool g_bBrake = false;
    string g_strLabel4content = string.Empty;


    /// <summary>
    /// Pulses each item icon while its pickup counter on the car is above 0: the counter drops by
    /// one per frame, and the icon is at scale 1.0 on multiples of 3 and 1.5 otherwise.
    /// </summary>
    void RandGet_Display()          // item get pic
    {
        CarAI_CKIT scriptcar = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (scriptcar.g_n_RandGet_Speed > 0)
        {
            scriptcar.g_n_RandGet_Speed--;
            if (scriptcar.g_n_RandGet_Speed % 3 == 0)
            {
                image55.setScale(1.0f);
            }
            else
            {
                image55.setScale(1.5f);
            }
        }

        if (scriptcar.g_n_RandGet_Gun > 0)
        {
            scriptcar.g_n_RandGet_Gun--;
            if (scriptcar.g_n_RandGet_Gun % 3 == 0)
            {
                image56.setScale(1.0f);
            }
            else
            {
                image56.setScale(1.5f);
            }


        }

        if (scriptcar.g_n_RandGet_Missile > 0)
        {
            scriptcar.g_n_RandGet_Missile--;
            if (scriptcar.g_n_RandGet_Missile % 3 == 0)
            {
                image57.setScale(1.0f);
            }
            else
            {
                image57.setScale(1.5f);
            }

        }

        if (scriptcar.g_n_RandGet_Mine > 0)
        {
            scriptcar.g_n_RandGet_Mine--;
            if (scriptcar.g_n_RandGet_Mine % 3 == 0)
            {
                image58.setScale(1.0f);
            }
            else
            {
                image58.setScale(1.5f);
            }
        }


    }


    /// <summary>
    /// Adds the amount to the saved points total and to the stage points total if that key exists,
    /// then rewrites the check string with the same formula as Check_FB_Share. The three loads have
    /// no Exists check.
    /// </summary>
    void Get_Award(int _Amount)
    {

        int nTotalMoney = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
        int g_Rec_Now_nFBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
        int g_nRec_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);

        nTotalMoney += _Amount;

        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue))
        {
            int nMoneyAAA = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
            nMoneyAAA += _Amount;
            ES2.Save(nMoneyAAA, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
        }



        ES2.Save(nTotalMoney, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);


        string stlu = XML_DB.g_lis_BaseValue_S[210].sValue;
        string mdsave = Md5Sum(nTotalMoney + g_Rec_Now_nFBShare + g_nRec_FBShare + stlu).ToLower();

        ES2.Save(mdsave, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);

    }

    /// <summary>
    /// Writes the track waypoints to a fixed text file: for each object named SB_000 to SB_299 it
    /// records the position raised 0.2 units and the hit points of rays cast up to 1000 units to
    /// its right and left. A ray that hits nothing keeps the previous point.
    /// </summary>
    public void button7_ClickUp(iGUI.iGUIButton caller)
    {
        StreamWriter objStreamWrite = null;
        objStreamWrite = File.CreateText ("e:\\scene000.TXT");

        objStreamWrite.WriteLine("<SCENE>");



        string str = "aaaa";
        Vector3 v1 = new Vector3();
        Vector3 v2 = new Vector3();
        for (int i = 0; i < 300; i++)
        {
            GameObject gobj;
            // Names are zero-padded to three digits: i = 7 gives SB_007 and i = 42 gives SB_042.
            if (i < 10)
            {
                gobj = GameObject.Find("SB_00" + i.ToString());
            }
            else if (i >= 10 && i < 100)
            {
                gobj = GameObject.Find("SB_0" + i.ToString());
            }
            else
            {
                gobj = GameObject.Find("SB_" + i.ToString());
            }

            if (gobj != null)
            {
                Vector3 vposz = gobj.transform.position;
                vposz.y = vposz.y + 0.2f;

                Ray rayCheckLine;
                rayCheckLine = new Ray();
                RaycastHit hit;

                rayCheckLine.origin = vposz;
                rayCheckLine.direction = gobj.transform.right;
                if (Physics.Raycast(rayCheckLine, out hit, 1000.0f))
                {
                    v1 = hit.point;
                }

                rayCheckLine.direction = -gobj.transform.right;
                if (Physics.Raycast(rayCheckLine, out hit, 1000.0f))
                {
                    v2 = hit.point;
                }

                str = string.Format("<WAYPOINT ID=\"" + i.ToString() + "\" x0=\"" + vposz.x.ToString() + "\" y0=\"" + vposz.y.ToString() + "\" z0=\"" + vposz.z.ToString() + "\" x1=\"" +
                    v1.x.ToString() + "\" y1=\"" + v1.y.ToString() + "\" z1=\"" + v1.z.ToString()
                    + "\" x2=\"" + v2.x.ToString() + "\" y2=\"" + v2.y.ToString() + "\" z2=\"" + v2.z.ToString() + "\" >" + i.ToString() + "</WAYPOINT>");
                objStreamWrite.WriteLine(str);

            }
        }


        objStreamWrite.WriteLine("</SCENE>");

        objStreamWrite.Close();//關閉StreamWriter物件

    }


    /// <summary>
    /// In mode 10, places each other player's head picture above their car on screen when the car
    /// is in view, and hides it otherwise. Pictures are found by room-member index through the
    /// matching participant ID.
    /// </summary>
    void Multiplayer_Other_Pic_Pos_update()
    {
        if (g_nGameMode == 10)
        {
            int i;
            for (int j = 0; j < g_nTotalCar; j++)
            {
                i = 0;
                CarAI_CKIT scriptCar = gobjs_Car[j].GetComponent<CarAI_CKIT>();
                if (scriptCar != null)
                {

                    for (i = 0; i < work_ggs.g_lis_RoomMemeber.Count; i++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[i].bUse == true)
                        {
                            if (work_ggs.g_lis_RoomMemeber[i].ParticipantId == scriptCar.g_str_ParticipantId)
                            {
                                if (work_ggs.g_lis_RoomMemeber[i].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                                {
                                    Rect Rtemp;

                                    Vector3 vTarget = scriptCar.transform.position;
                                    if (Check_Visible_In_Camera(vTarget) == true)
                                    {
                                        float fdist = Vector3.Magnitude(vTarget - Camera.main.transform.position);

                                        // The picture's height above the car grows with distance,
                                        // clamped to 1.5 to 5. Example: 150 units away gives 5 ×
                                        // 150 / 300 = 2.5.
                                        float pic_height_compen = (5.0f * fdist) / 300.0f;
                                        pic_height_compen = Mathf.Clamp(pic_height_compen, 1.5f, 5.0f);

                                        vTarget.y = vTarget.y + pic_height_compen;
                                        Vector3 pos2 = Camera.main.WorldToScreenPoint(vTarget);

                                        if (g_lis_GGSGUIItems[i].img_Pic != null)
                                        {
                                            Rtemp = g_lis_GGSGUIItems[i].img_Pic.getAbsoluteRect();
                                            Vector2 vVec;

                                            vVec.x = pos2.x - Rtemp.width / 2;
                                            // Screen y from WorldToScreenPoint counts from the
                                            // bottom, so it is flipped for the GUI and the picture
                                            // sits above the point.
                                            vVec.y = Screen.height - pos2.y - Rtemp.height;
                                            g_lis_GGSGUIItems[i].img_Pic.setPosition(vVec);
                                            g_lis_GGSGUIItems[i].img_Pic.setEnabled(true);

                                        }
                                    }
                                    else
                                    {
                                        if (g_lis_GGSGUIItems[i].img_Pic != null)
                                        {
                                            g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }

    private float g_f_Pic_tiring_angle = 0.0f;
    /// <summary>
    /// Turns the wheel icon toward its target by 35% per frame. With anti-slip on, the target is 10
    /// × the auto-slip range and the remaining auto-drive seconds are shown. With anti-slip off,
    /// the target is 30 × the steer angle and the icon and label are hidden.
    /// </summary>
    void Menu_Wheel_Anim()
    {
        CarAI_CKIT scriptCar = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (scriptCar.g_n_AnitSlipOut == 1)
        {
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 10.0f * scriptCar.g_f_AutoSlip_DrivingRange, 0.35f);



            int left_m12 = (int)scriptCar.g_float_Auto_Driving_RemainTime;
            label58.label.text = left_m12.ToString();
            label58.setEnabled(true);
            image22.setEnabled(true);
        }
        else
        {
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 30.0f * scriptCar.g_fRT_SteerAngle, 0.35f);
            label58.setEnabled(false);
            image22.setEnabled(false);
        }
        image22.setRotation(g_f_Pic_tiring_angle);
    }


    /// <summary>
    /// True when the point is within 300 units of the main camera and less than 90 degrees from its
    /// forward direction; it does not check screen bounds.
    /// </summary>
    bool Check_Visible_In_Camera(Vector3 vPosObj)                   // check object in front of camera and near
    {
        Vector3 a = vPosObj - Camera.main.transform.position;
        float b = Vector3.Angle(Camera.main.transform.forward, a);
        float dist = Vector3.Magnitude(a);

        if (dist > 300.0f)
        {
            return false;
        }


        if (b < 90)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Reloads the language table for g_str_Lang.
    /// </summary>
    void Language_Update()
    {
        SQL_2_LANG();
    }

    // load language table
    void SQL_2_LANG()
    {
        g_lis_Lang.Clear();
        TextAsset txtLang = Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset)) as TextAsset;
        string strXML = txtLang.ToString();
        XMLInStream inStream = new XMLInStream(strXML);
        inStream.List("BTN", entryStream =>
        {
            string strName;
            int nSeq;
            string strVar;
            float fDFS;
            string strText;
            entryStream.Attribute("Name", out strName).Attribute("Var", out strVar).Attribute("SEQ", out nSeq).Attribute("DFS", out fDFS).Attribute("TEXT", out strText);
            clsLang lang = new clsLang();
            lang.Name = strName;
            lang.SEQ = nSeq;
            lang.VAR = strVar;
            lang.fDFS = fDFS;
            lang.sTEXT = XML_TO_STRING_ADD_LineBreak(strText);
            g_lis_Lang.Add(lang);
        });
    }

    // '~' in text means line break
    string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        string strResult;
        string[] strLines = strSource.Split('~');
        strResult = strLines[0];
        for (int i = 1; i < strLines.Length; i++)
        {
            strResult = strResult + "\n" + strLines[i];
        }
        return strResult;
    }

    /// <summary>
    /// True when an entry has this VAR and SEQ.
    /// </summary>
    public static bool CHK_VAR_Exist(string strVar, int nSeq)
    {
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Text of the first entry with this VAR and SEQ, or "none" if no entry matches.
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq)
    {
        string strText = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return strText;
    }

    /// <summary>
    /// Font size of the first matching entry scaled by the aspect factor, as in the pass methods
    /// above; without a match it returns 0.5 unscaled.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq)
    {
        float fDFS = 0.5f;
        float auto_width_factor = Screen.width / (float)Screen.height;
        auto_width_factor /= 1.777f;
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].fDFS * auto_width_factor;
            }
        }
        return fDFS;
    }

    /// <summary>
    /// Text of the first entry whose Name and SEQ match, or "none". It reads the static table, so
    /// it depends on SQL_2_LANG having run.
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string strText = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return strText;
    }


    int g_nLoadStep = 0;
    bool g_bWin = false;
}
