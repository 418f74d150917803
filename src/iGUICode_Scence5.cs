/*
 * Runs the race screen of one track. Update waits for XML_DB and gDat_Battle to finish loading,
 * then once loads saved settings and the language table and spawns the cars. After that it drives
 * input, countdown, HUD and minimap every frame, and ranking and result screens every tenth frame.
 * Each car is a GameObject in gobjs_Car with a CarAI_CKIT, and slot 0 is the local player.
 * Settings, items, scores and unlocks persist through ES2 keys built from XML_DB rows. Mode 10 is
 * networked: cars come from work_ggs room members, and weapons and final ranks go out as work_ggs
 * messages.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Text;
public class iGUICode_Scence5 : MonoBehaviour
{
    /// <summary>
    /// Background track. CountDown starts it looping at the green light when the music switch is 1,
    /// and button14 stops it.
    /// </summary>
    public AudioSource bgmMusic;
    /// <summary>
    /// Shows the whole seconds of auto-driving left. Menu_Wheel_Anim fills it and shows it only
    /// while the local car's anti-slip flag is 1.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label58;
    /// <summary>
    /// Item count under the speed icon. It is set from the car's g_nItem_Speed by Racing_Menu_Info,
    /// by car creation and by Act_AutoDrive_KeyDown.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label57;
    /// <summary>
    /// Mine count label, refreshed after each mine use and whenever the car asks for a UI update.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label56;
    /// <summary>
    /// Missile count label, refreshed at the same points as the mine label.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label55;
    /// <summary>
    /// Gun count label, refreshed at the same points as the mine label.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label54;
    [HideInInspector]
    public iGUI.iGUILabel label53;
    /// <summary>
    /// Leaves the race through button21_ClickUp and raises the room-close request.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button21;
    [HideInInspector]
    public iGUI.iGUILabel label52;
	[HideInInspector]
    public iGUI.iGUILabel label51;
	[HideInInspector]
    public iGUI.iGUIImage image73;
    /// <summary>
    /// Panel shown when work_ggs reports a room-close request; the pause panel is closed at the
    /// same time.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container6;
    /// <summary>
    /// label45 to label50 form the score column of the multiplayer result table. Start binds them
    /// to rows 0 to 5 of g_lis_ResultGUIItems.
    /// </summary>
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
    /// <summary>
    /// label39 to label44 form the name column of the same result table, rows 0 to 5.
    /// </summary>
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
    /// <summary>
    /// image67 to image72 hold the participant pictures of result rows 0 to 5.
    /// </summary>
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
    /// Extra result panel that only the two multiplayer result paths enable, alongside container2.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container5;
    /// <summary>
    /// image60 to image65 are the floating name tags over other players' cars in mode 10. Start
    /// binds them to g_lis_GGSGUIItems by room member index.
    /// </summary>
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
    /// <summary>
    /// Mine icon. A touch on it fires a mine, and RandGet_Display pulses it after a random mine
    /// pickup.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image58;
    /// <summary>
    /// Missile icon. It is touch-fired and pulsed the same way as the mine icon.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image57;
    /// <summary>
    /// Gun icon. It is touch-fired and pulsed the same way as the mine icon.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image56;
    /// <summary>
    /// Speed item icon. A touch adds auto-driving time through Act_AutoDrive_KeyDown, and the icon
    /// pulses on a random speed pickup.
    /// </summary>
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
    /// <summary>
    /// RPM needle, rotated by Meter_update.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image41;
    [HideInInspector]
    public iGUI.iGUIImage image40;
    [HideInInspector]
    public iGUI.iGUIImage image39;
    [HideInInspector]
    public iGUI.iGUIImage image38;
    /// <summary>
    /// Control type icon. InitG loads its texture to match the saved control type.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image37;
    [HideInInspector]
    public iGUI.iGUIImage image36;
    /// <summary>
    /// Wrong-way sign, toggled by Car_Moving while the HUD panel is up.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image35;
    /// <summary>
    /// Facebook profile picture. Load_Facebook_Image shows it; button18 and reStartGame hide it.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image34;
    /// <summary>
    /// Preview of the captured screenshot, shown before the image is posted.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image33;
    [HideInInspector]
    public iGUI.iGUIImage image32;
    [HideInInspector]
    public iGUI.iGUIImage image31;
    [HideInInspector]
    public iGUI.iGUIImage image30;
    /// <summary>
    /// Anti-slip icon: green texture when g_nAntiSlipOut is 1, grey otherwise.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image29;
    /// <summary>
    /// Rank badge for ranks 1 to 3; it is hidden on rank 4 or worse.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image28;
    /// <summary>
    /// Result banner. Its texture depends on rank and language, and ResultMenu_Anim_Capture pulses
    /// its scale.
    /// </summary>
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
    /// <summary>
    /// Steering wheel icon, rotated by Menu_Wheel_Anim.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image22;
    /// <summary>
    /// image15 to image21 are minimap markers. image15 marks the player and image16 onwards mark
    /// car slots 1 to 5; MapPos_update moves them.
    /// </summary>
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
    /// <summary>
    /// image13 and image14 flash while the car's speed-up is active, driven by SpeedUP_Menu_Effect.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image14;
    [HideInInspector]
    public iGUI.iGUIImage image13;
    /// <summary>
    /// image11 shows the 3-2-1 digits and image12 the start graphic; CountDown drives both.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image12;
    [HideInInspector]
    public iGUI.iGUIImage image11;
    [HideInInspector]
    public iGUI.iGUIImage image10;
    /// <summary>
    /// image8 and image9 are hint arrows for control type 0 that Arrow_Anim fades out. image2 plays
    /// the same role for control type 1.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image9;
    [HideInInspector]
    public iGUI.iGUIImage image8;
    /// <summary>
    /// image7 and image6 grow to scale 1.2 while left or right steering is held, and return to 1.0
    /// on release.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image7;
    [HideInInspector]
    public iGUI.iGUIImage image6;
    [HideInInspector]
    public iGUI.iGUIImage image5;
    /// <summary>
    /// Minimap background. Its texture and screen rectangle define the world-to-map mapping built
    /// in Update_Image_PosMap.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image4;
    /// <summary>
    /// View mode icon. Its texture follows gDat_Battle.g_nSet_View values 0, 1 and 2.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage image3;
    [HideInInspector]
    public iGUI.iGUIImage image2;
    [HideInInspector]
    public iGUI.iGUIImage image1;
    /// <summary>
    /// Pause panel line showing the text for the current game mode.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label29;
    /// <summary>
    /// Result screen line that names the finished game mode, in a colour chosen per mode.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label28;
    [HideInInspector]
    public iGUI.iGUILabel label27;
    /// <summary>
    /// Accumulated score on the result screen. It is updated for modes above 1 when the player
    /// places in the top three.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label26;
    [HideInInspector]
    public iGUI.iGUILabel label25;
    [HideInInspector]
    public iGUI.iGUILabel label24;
    /// <summary>
    /// Message line for the share flow: capture notice, no-network notice and the fading post-done
    /// notice.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label23;
    /// <summary>
    /// Shown when a top-three finish unlocks the next track for the first time.
    /// </summary>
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
    /// <summary>
    /// label8 shows the prize for the player's rank, label7 the race time, label6 the rank and
    /// label5 the best rank stored for this track.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label8;
    [HideInInspector]
    public iGUI.iGUILabel label7;
    [HideInInspector]
    public iGUI.iGUILabel label6;
    [HideInInspector]
    public iGUI.iGUILabel label5;
    /// <summary>
    /// During the race, label4 shows speed in km/h, label3 the lap time, label2 the current
    /// position and label1 the lap as "n  /  total".
    /// </summary>
    [HideInInspector]
    public iGUI.iGUILabel label4;
    [HideInInspector]
    public iGUI.iGUILabel label3;
    [HideInInspector]
    public iGUI.iGUILabel label2;
    [HideInInspector]
    public iGUI.iGUILabel label1;
    /// <summary>
    /// Cycles steering sensitivity through five levels.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button20;
    /// <summary>
    /// Reposition button. Repos_icon shows it after the car has stayed slow for a while, and a
    /// touch on it calls Reposition_ClosePoint.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button19;
    /// <summary>
    /// Toggles display of the Facebook profile picture.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button18;
    [HideInInspector]
    public iGUI.iGUIButton button17;
    /// <summary>
    /// Starts the screenshot share flow, then posts the captured image on a second press.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button16;
    /// <summary>
    /// Pause panel button: back to track selection.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button15;
    /// <summary>
    /// Pause panel button that restarts the race in place; see button14_ClickUp.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button14;
    /// <summary>
    /// button11 to button13 carry the gun, missile and mine counts as their text.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button13;
    [HideInInspector]
    public iGUI.iGUIButton button12;
    [HideInInspector]
    public iGUI.iGUIButton button11;
    /// <summary>
    /// Speed-up button. It stays disabled while the turbo cools down, and SpeedUP_Menu_Effect
    /// enables it again.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button10;
    /// <summary>
    /// Accelerate area; it is scaled up while held.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button9;
    /// <summary>
    /// Brake area; it is scaled up while held.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button8;
    [HideInInspector]
    public iGUI.iGUIButton button7;
    /// <summary>
    /// Pause panel button: resume.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button6;
    /// <summary>
    /// Result screen button: next track. It is enabled only for a top-three finish when a next
    /// track exists.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button5;
    /// <summary>
    /// Result screen button: restart.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button4;
    /// <summary>
    /// Result screen button: back to the menu scene.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button3;
    [HideInInspector]
    public iGUI.iGUIButton button2;
    [HideInInspector]
    public iGUI.iGUIButton button1;
    /// <summary>
    /// Opening overlay that Opening_Show fades out at the start of each race.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container4;
    /// <summary>
    /// Pause panel. image5_Click opens it and sets g_nPopUpMenuStage to 1, which most control
    /// handlers check so they ignore input.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container3;
    /// <summary>
    /// Result panel. Many race-time methods check it so they stop once results are shown.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container2;
    /// <summary>
    /// Race HUD panel, hidden when results appear.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container1;
    [HideInInspector]
    public iGUI.iGUISwitch switch1;
    /// <summary>
    /// Turbo cooldown bar, fed from the car's g_turbo_n_coolingTime_Count.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar2;
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar1;
    /// <summary>
    /// iGUI root. Start turns on its dynamic font resizing so the language pass can set per-widget
    /// font sizes.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIRoot root1;

    /// <summary>
    /// Prefix of the language resource. SQL_2_LANG appends g_str_Lang, so the default language
    /// loads "xml/Language_game_ENG".
    /// </summary>
    private string g_lang_table_name = "Language_game_";
    /// <summary>
    /// Texture filled by Load_Facebook_Image; each call creates a new one.
    /// </summary>
    private Texture2D Texx2D;

    /// <summary>
    /// Static so the static text lookups at the end of the class can read it. Start creates it and
    /// SQL_2_LANG fills it, so lookups that run before Start have no list to read.
    /// </summary>
    public static System.Collections.Generic.List<clsLang> g_lis_Lang;

    /// <summary>
    /// Saved car colour, loaded by InitG when its key exists.
    /// </summary>
    private int g_n_Car_Color;
    /// <summary>
    /// One row of the language table. Name ties a row to a widget's variableName for text and font
    /// size, VAR ties it for font size only, and SEQ picks a variant such as a sensitivity level or
    /// button state. fDFS is the base dynamic font size, and sTEXT is the text with '~' already
    /// turned into line breaks.
    /// </summary>
    public class clsLang
    {
        public string Name;
        public int SEQ;
        public string VAR;
        public float fDFS;
        public string sTEXT;
    }
    
    // Result items
    public class clsResultGUIItems
    {
        /// <summary>
        /// One row of the multiplayer result table: picture, name and score widgets bound in Start.
        /// The participant ID and distance fields are what Result_Mode_Multiplayer sorts by.
        /// </summary>
        public iGUI.iGUIImage img_Pic;
        public iGUI.iGUILabel lblName;
        public iGUI.iGUILabel lblScore;
        public string strParticiptant;
        public float fRacLength;
    }

    /// <summary>
    /// Six rows built in Start, one per possible racer. Once results are filled, the row index
    /// equals finishing place minus one.
    /// </summary>
    public static System.Collections.Generic.List<clsResultGUIItems> g_lis_ResultGUIItems;

    // In game items
    public class clsGGSGUIItems
    {
        /// <summary>
        /// Name tag picture for one room member. Its list index is the member's index in
        /// work_ggs.g_lis_RoomMemeber, not the car slot.
        /// </summary>
        public iGUI.iGUIImage img_Pic;
    }

    /// <summary>
    /// Start builds six entries, so only room member indices 0 to 5 have a tag.
    /// </summary>
    public static System.Collections.Generic.List<clsGGSGUIItems> g_lis_GGSGUIItems;

    private int g_Rec_Now_nAdvClick;
    /// <summary>
    /// Selects the share message in Publish_Image_On_Facebook; loaded by InitG.
    /// </summary>
    private int g_nSel_PlatformID;
    /// <summary>
    /// Screen centre of the minimap image, where world position x = 0, z = 0 is drawn.
    /// </summary>
    private float g_fMap_Mid_X;
    private float g_fMap_Mid_Y;
    /// <summary>
    /// Minimap pixels per world unit. Update_Image_PosMap uses the same world span for both axes.
    /// </summary>
    private float g_fMap_Mid_X_Ratio;
    private float g_fMap_Mid_Y_Ratio;
    private ObscuredInt g_Rec_nMoney = 0;
    /// <summary>
    /// Sensitivity level 0 to 4. Car creation and button20 map it to factors 0.5, 0.75, 1.0, 1.25
    /// and 1.5, so the default 2 gives 1.0.
    /// </summary>
    private int g_nRec_Sensitive = 2;
    /// <summary>
    /// These four flags record whether each touch weapon was held last frame, so AndroidControlling
    /// fires on the press edge rather than every frame.
    /// </summary>
    private bool g_b_Trigger_Gun = false;
    private bool g_b_Trigger_Missile = false;
    private bool g_b_Trigger_AutoDrive = false;
    private bool g_b_Trigger_Mine = false;
    /// <summary>
    /// Frames since the host last broadcast the countdown signal in mode 10.
    /// </summary>
    private int g_nMultiplayer_Start_CountDownCount = 0;
    /// <summary>
    /// Opening overlay opacity. Restarts reset it to 1 and Opening_Show lowers it.
    /// </summary>
    private float g_f_Open_FadeOutRate = 1.0f;
    private float g_f_prev_FOV = 50.0f;
    /// <summary>
    /// Share flow stage: 0 idle, 1 capturing and waiting, 2 preview shown and ready to post.
    /// </summary>
    private int g_n_Facebook_Stage = 0;
    private int g_n_Facebook_logon_status = 0;
    /// <summary>
    /// Frames spent waiting for a Facebook login; Checking_FB_UserInfo gives up at 120.
    /// </summary>
    private int g_n_FB_wait_login_count = 0;
    System.Collections.Generic.List<iGUI.iGUILabel> g_lis_igui_lbl;
    System.Collections.Generic.List<iGUI.iGUIButton> g_lis_igui_btn;
    /// <summary>
    /// Profile picture state: 0 hidden, 1 shown or loading, 2 waiting for login.
    /// </summary>
    private int g_n_Show_FB_Profile_Pic = 0;
    /// <summary>
    /// Screenshot pipeline: it steps 1, 2, 3 on successive frames, captures at 3, then returns to
    /// 0.
    /// </summary>
    private int g_n_Start_Screen_Capture = 0;
    /// <summary>
    /// Set once the player passes the halfway waypoint. Until then Monitor_CPU_Car_Speed does not
    /// adjust the CPU cars.
    /// </summary>
    private bool g_b_Monitor_Speed_Start = false;
    /// <summary>
    /// Consecutive checks with the player below 20 km/h, counted by Repos_icon.
    /// </summary>
    private int g_n_repos_time_count = 0;
    /// <summary>
    /// Keeps the brake sound to one play per brake press.
    /// </summary>
    private bool g_b_brake_sound_play = false;
    private int g_n_FB_Logon;
    private string g_str_User_ID;
    private string g_str_User_Name;
    private string g_str_User_Profile;
    /// <summary>
    /// Screenshot file name, used both when capturing and when reading the file back from
    /// persistentDataPath.
    /// </summary>
    public static string screenshotFilename = "FWHD_Screenshot.png";
	
    private int g_Race_nLastSetBlock_scene = -1;
    private int g_n_facebook_wait_Count = 90;

    /// <summary>
    /// These ObscuredInt values from the anti-cheat library hold the persisted item and score
    /// counts in memory. The code copies them to plain ints before passing them to ES2.Save.
    /// </summary>
    private ObscuredInt g_nRec_Item_Speed = 0;
    private ObscuredInt g_nRec_Item_Gun = 0;
    private ObscuredInt g_nRec_Item_Missile = 0;
    private ObscuredInt g_nRec_Item_Mine = 0;
    private ObscuredInt g_nRec_Acc_Score_New = 0;
    private ObscuredInt g_nRec_Item_AutoDrive = 0;
    /// <summary>
    /// Share counters, reloaded from save and incremented in Check_FB_Share when a post completes.
    /// </summary>
    private int g_Rec_Now_nFBShare;
    private int g_nRec_FBShare =0;
    private int g_nRec_Daily_FBShare =0;
    /// <summary>
    /// 1 turns on the car's anti-slip assistance. image29 toggles it and AntiSlipOut_Update pushes
    /// it to the car.
    /// </summary>
    private int g_nAntiSlipOut = 1;

    /// <summary>
    /// InitG allocates seven slots. Car creation fills slots 0 to g_nTotalCar - 1, and slot 0 is
    /// the local player.
    /// </summary>
    private GameObject[] gobjs_Car;

    /// <summary>
    /// Frames counted by ResultMenu_Anim_Capture since share stage 1 began.
    /// </summary>
    private int g_nScreenCapture_TimeCount;
    /// <summary>
    /// When true, Create_Cars leaves slot 0 without player control and sets one lap.
    /// </summary>
    private bool g_b_AutoRun;
    private int g_nSet_Ctrl;
    /// <summary>
    /// With 0, steering comes from the held left/right state through Car_Moving; with 1, Car_Moving
    /// sends no steering codes. The value is saved under the g_nSet_Ctrl key.
    /// </summary>
    private int g_nPlayerControlType;
    private int g_nGlobalRunCount;
    /// <summary>
    /// 0 until CountDown starts the cars, then 1. Many input handlers ignore input while it is 0.
    /// </summary>
    private int g_nBattleStart;
    /// <summary>
    /// Opacity of the post-done notice while Check_FB_Share fades it.
    /// </summary>
    private float g_f_FB_ShareDone_Opacity;
    /// <summary>
    /// View mode before the result camera (view 3) took over.
    /// </summary>
    private int g_nPrev_View_Type;
    private int g_nSpeedUpStage;
    /// <summary>
    /// Post flow: 1 waiting for the post result, 2 showing the done notice, 3 finished.
    /// </summary>
    private int g_nFB_Share_Status;
    /// <summary>
    /// Frame counter that lets the heavier checks in Update run every tenth frame.
    /// </summary>
    private int g_nRunCount;
    private int g_nTrackSel;
    private int g_nTg_Dist;
    private int g_nTg_Award;
    private int g_nCarSel;
    /// <summary>
    /// Wheel icon angle, eased each frame by Menu_Wheel_Anim.
    /// </summary>
    private float g_f_Pic_tiring_angle;
    private int g_nLang;
    private int g_nLoadStep;
    private bool g_bWin;
    /// <summary>
    /// Latest lap time text. Racing_Menu_Info writes it and Running_diff_mode copies it as the
    /// player's time.
    /// </summary>
    private string g_str_niceTime = "none";
    /// <summary>
    /// Stays true until the first Update after both shared loads report done.
    /// </summary>
    private bool g_bReq_Init = true;
    /// <summary>
    /// Number of racers. Car creation sets it before any per-car loop runs.
    /// </summary>
    private int g_nTotalCar = 6;
    private int g_nTestValue = 123;
    /// <summary>
    /// Sound, music and vibration switches, 1 meaning on. InitG loads them and each spawned car
    /// receives the sound and vibration values.
    /// </summary>
    private int g_nSet_SW_Snd = 1;
    private int g_nSet_SW_Music = 1;
    private int g_nSet_SW_Vibra = 1;
    private string g_str_Lang = "ENG";
    /// <summary>
    /// Lets InitPlaySet spawn the cars exactly once.
    /// </summary>
    private bool g_nInitPlay = true;
    /// <summary>
    /// Modes 1, 2 and 3 are single-player; mode 10 is the networked race. InitG loads the value
    /// from save.
    /// </summary>
    private int g_nGameMode = 1;
    /// <summary>
    /// World size spanned by the minimap, taken from the scene table.
    /// </summary>
    private float g_fMapWidth = 100f;

    /// <summary>
    /// Loads the scene's minimap texture and works out where world positions fall on it. It must
    /// run after car creation because it reads g_nTotalCar. Example: a 200-pixel-wide map image
    /// with PosMapSize 400 gives 0.5 pixels per world unit.
    /// </summary>
    private void Update_Image_PosMap()
    {
        int nSceneID = gDat_Battle.g_s_nSceneID;
        image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture;
        g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;

        // getAbsoluteRect gives the image's on-screen rectangle, and its centre becomes the map
        // origin.
        Rect _r = image4.getAbsoluteRect();
        g_fMap_Mid_X = _r.x + _r.width / 2;
        g_fMap_Mid_Y = _r.y + _r.height / 2;
        g_fMap_Mid_X_Ratio = _r.width / g_fMapWidth;
        g_fMap_Mid_Y_Ratio = _r.height / g_fMapWidth;

        // Hides markers for car slots at or beyond g_nTotalCar. k stops at 5, and slots 0 and 1
        // always keep their markers. Example: 4 cars hides image19 and image20.
        for (int k = g_nTotalCar; k < 6; k ++)
        {
            switch(k)
            {
                case 2: // 2P
                    image17.setEnabled(false);
                    break;
                case 3: // 3P
                    image18.setEnabled(false);
                    break;
                case 4: // 4P
                    image19.setEnabled(false);
                    break;
                case 5: // 5P
                    image20.setEnabled(false);
                    break;
                case 6: // 6P
                    image21.setEnabled(false);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Held steering direction: -1 left, 0 none, 1 right.
    /// </summary>
    private int g_nPlayerMoveDir;
    /// <summary>
    /// Set before a handler leaves for level 1 to return to track selection.
    /// </summary>
    private bool g_bReqGotoTrackSel = false;
    private bool g_b_Hide_Add_Button = false;
    private bool g_b_Hide_ADC_Button = false;
    /// <summary>
    /// When true, the result screens hide both Facebook buttons; InitG loads all three hide flags.
    /// </summary>
    private bool g_b_Hide_FB_Button = false;
    /// <summary>
    /// Shows the anti-slip state on image29 and copies it to the local car, so car slot 0 must
    /// already exist.
    /// </summary>
    private void AntiSlipOut_Update()
    {
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }
        CKIT0.g_n_AnitSlipOut = g_nAntiSlipOut;
    }
    private void Touch_Disp_Update()
    {
    }

    /// <summary>
    /// Runs before Start. It publishes the singleton, keeps the screen awake and caps the frame
    /// rate at 30, so the frame-counted fades and waits below last roughly count / 30 seconds at
    /// full speed.
    /// </summary>
    private void Awake() 
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
    }

    /// <summary>
    /// Set in Awake; getInstance returns whichever instance woke last.
    /// </summary>
    private static iGUICode_Scence5 instance;
	 
	public static iGUICode_Scence5 getInstance(){
		return instance;
	}
    
    /// <summary>
    /// Cycles the view mode 0, 1, 2, 0 and saves it. The click is ignored while the pause panel is
    /// open.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        gDat_Battle.g_nSet_View++;
        if (gDat_Battle.g_nSet_View > 2) gDat_Battle.g_nSet_View = 0;
        // Saved under the g_nSet_View key, which reStartGame reads back after the result camera
        // has changed the view.
        ES2.Save(gDat_Battle.g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview save 1   "+gDat_Battle.g_nSet_View);

        if (gDat_Battle.g_nSet_View == 0){
            image3.image = Resources.Load("game/eye_3") as Texture;
        }else if (gDat_Battle.g_nSet_View == 1){
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        }else if (gDat_Battle.g_nSet_View == 2){
            image3.image = Resources.Load("game/eye_1_T1") as Texture;
        }
    }
    
    /// <summary>
    /// Applies the loaded language rows to every registered button. Font sizes scale by the aspect
    /// ratio relative to 16:9, so a 1280 by 800 screen gives 1.6 / 1.777, about 0.9. Only SEQ 0
    /// rows are used. A Name match sets text and size, a VAR match sets only size, and later
    /// matching rows override earlier ones.
    /// </summary>
    private void Update_Direct_Button_Change()
    {
        float _width_ratio = Screen.width / (float)Screen.height;
        _width_ratio /= 1.777f;

        for (int kg = 0; kg < g_lis_igui_btn.Count; kg ++)
        {
            // Unity's bool conversion skips references that are null or destroyed.
            if (g_lis_igui_btn[kg])
            {
                for (int i = 0; i < g_lis_Lang.Count; i ++)
                {
                    if (g_lis_Lang[i].Name == g_lis_igui_btn[kg].variableName && g_lis_Lang[i].SEQ == 0)
                    {
                        g_lis_igui_btn[kg].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_btn[kg].setDynamicFontSize( g_lis_Lang[i].fDFS * _width_ratio);
                    }
                    if (g_lis_Lang[i].VAR == g_lis_igui_btn[kg].variableName && g_lis_Lang[i].SEQ == 0)
                    {
                        g_lis_igui_btn[kg].setDynamicFontSize( g_lis_Lang[i].fDFS * _width_ratio);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same pass as Update_Direct_Button_Change, applied to the registered labels.
    /// </summary>
    private void Update_Direct_Label_Change()
    {
        float _width_ratio = Screen.width / (float)Screen.height;
        _width_ratio /= 1.777f;

        for (int kg = 0; kg < g_lis_igui_lbl.Count; kg ++)
        {
            if (g_lis_igui_lbl[kg])
            {
                for (int i = 0; i < g_lis_Lang.Count; i ++)
                {
                    if (g_lis_Lang[i].Name == g_lis_igui_lbl[kg].variableName && g_lis_Lang[i].SEQ == 0)
                    {
                        g_lis_igui_lbl[kg].label.text = g_lis_Lang[i].sTEXT;
                        g_lis_igui_lbl[kg].setDynamicFontSize(g_lis_Lang[i].fDFS * _width_ratio);
                    }
                    if (g_lis_Lang[i].VAR == g_lis_igui_lbl[kg].variableName && g_lis_Lang[i].SEQ == 0)
                    {
                        g_lis_igui_lbl[kg].setDynamicFontSize(g_lis_Lang[i].fDFS * _width_ratio);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the pause panel after refreshing the sensitivity text for the current level. In mode
    /// 10 time is not stopped and button14 is disabled.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);

        // Effect 4 is the click sound that the other button handlers in this class also play.
        XML_DB.SndEffect_Play(4);

        container3.setEnabled(true);
        button14.setEnabled(g_nGameMode != 10);

        // Time.timeScale 0 makes Time.deltaTime zero, so physics, CountDown and race time
        // accumulation all stand still until a resume sets it back to 1.
        if (g_nGameMode != 10)  Time.timeScale = 0;
        g_nPopUpMenuStage = 1;

    	// SEQ is the game mode here, so the language table holds one mode text per mode number.
    	label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode);
    }
    
    /// <summary>
    /// Toggles control type 0/1, hands it to the local car and saves it under the g_nSet_Ctrl key
    /// that InitG reads back.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play(4);

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nPlayerControlType == 0)
            g_nPlayerControlType = 1;
        else
            g_nPlayerControlType = 0;

        Touch_Disp_Update();
        
        CKIT0.g_PlayerControlType = g_nPlayerControlType;
        ES2.Save(g_nPlayerControlType, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);
    }

    /// <summary>
    /// Toggles anti-slip, refreshes the icon and the car through AntiSlipOut_Update, and saves the
    /// value.
    /// </summary>
    public void image29_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play(4);

        if (g_nAntiSlipOut == 0)
            g_nAntiSlipOut = 1;
        else
            g_nAntiSlipOut = 0;

        AntiSlipOut_Update();
        ES2.Save(g_nAntiSlipOut, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);
    }
    
    /// <summary>
    /// Clears the direction only if it is still left, so releasing left while right is held does
    /// not stop the right turn.
    /// </summary>
    private void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        if (g_nBattleStart == 0)
            return;

        if (g_nPlayerMoveDir == -1)
            g_nPlayerMoveDir = 0;

        image7.setScale(1.0f); 
    }
    
    /// <summary>
    /// Holding left sets direction -1, and Car_Moving turns that into steering each frame.
    /// </summary>
    private void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        if (g_nBattleStart == 0)
            return;

        g_nPlayerMoveDir = -1;

        image7.setScale(1.2f);
    }

    //-------------------------------------
    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button1_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Mirror of the left release, for right. The right-hand handlers do not check g_nBattleStart,
    /// but CountDown zeroes the direction every frame before the start.
    /// </summary>
    private void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nPlayerMoveDir == 1)
            g_nPlayerMoveDir = 0;

        image6.setScale(1.0f); 
    }
    
    private void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        g_nPlayerMoveDir = 1;

        image6.setScale(1.2f);
    }

    //-------------------------------------

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button2_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

    }
    /// <summary>
    /// Fires the speed-up once and locks button10 until the turbo allows it again. The lock applies
    /// even when no speed item is left. In mode 10 the use is sent to the other players as type 5.
    /// </summary>
    private void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        // A disabled button10 acts as the cooldown lock, so presses during the cooldown do
        // nothing.
        if (button10.enabled == false)
            return;
        
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_nItem_Speed > 0)
        {
            CKIT0.Car_Touch_Ctrl(5);
            SendWeapon2Other(5, CKIT0.transform.position, CKIT0.transform.rotation);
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

    private void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }
    
    /// <summary>
    /// Fires the gun with control code 2 when the car holds gun ammo and sends the shot to other
    /// players. The stored count and the button label then follow the car's count.
    /// </summary>
    private void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_nItem_Gun > 0)
        {
	        CKIT0.Car_Touch_Ctrl(2);
            // label54 shows the car's gun count as it stands right after the control call.
            label54.label.text = CKIT0.g_nItem_Gun.ToString();
            SendWeapon2Other(2, CKIT0.transform.position, CKIT0.transform.rotation);
        }
        g_nRec_Item_Gun = CKIT0.g_nItem_Gun;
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
    /// Code 8 on the car starts accelerating; on release, Act_Speed_KeyUp sends code 9.
    /// </summary>
    private void Act_Speed_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        button9.setScale(1.2f);
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        CKIT0.Car_Touch_Ctrl(8);
    }
    
    private void Act_Speed_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        if (g_nBattleStart == 0)
            return;

        button9.setScale(1.0f);
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        CKIT0.Car_Touch_Ctrl(9);
    }
    
    /// <summary>
    /// Brakes with control code 6; Act_Brake_KeyUp sends 7 on release.
    /// </summary>
    private void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        if (g_nBattleStart == 0)
            return;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        // The brake sound plays once per press, with a parameter equal to speed over top speed.
        // Example: 20 m/s is 72 km/h, and with g_f_MaxSpeed 144 the value is 0.5.
        if (!g_b_brake_sound_play){
            g_b_brake_sound_play = true;
            float keyvalue1 = ((0.0f + CKIT0.rigidbody.velocity.magnitude * 3.6f) / CKIT0.g_f_MaxSpeed);
            XML_DB.SndEffect_Play(5, keyvalue1);
        }
        g_bBrake = true;
        button8.setScale(1.2f);
        CKIT0.Car_Touch_Ctrl(6);
    }
    
    private void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        if (g_nBattleStart == 0)
            return;

        g_b_brake_sound_play = false;
        g_bBrake = false;
        button8.setScale(1.0f);
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        CKIT0.Car_Touch_Ctrl(7);
    }

    public void button8_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Toggling brake: each call flips g_bBrake and sends code 6 or 7. Button scale depends on
    /// control type, 1.2/1.0 for type 0 and 1.8/1.5 for type 1.
    /// </summary>
    private void Act_Brake_Left()
    {
        if (g_bBrake != true)
            g_bBrake = true;
        else
            g_bBrake = false;

        if (g_bBrake)
        {
            if ( g_nPlayerControlType == 0){
                button8.setScale(1.2f);
                button9.setScale(1.2f);
            }else{
                button8.setScale(1.8f);
                button9.setScale(1.8f);
            }
            XML_DB.SndEffect_Play(5);
            CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            CKIT0.Car_Touch_Ctrl(6);
        }
        else
        {
            if ( g_nPlayerControlType == 0){
                button8.setScale(1.0f);
                button9.setScale(1.0f);
            }else{
                button8.setScale(1.5f);
                button9.setScale(1.5f);
            }
            CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            CKIT0.Car_Touch_Ctrl(7);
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
        if (g_nPopUpMenuStage == 1)
            return;

    }
    
    /// <summary>
    /// Missile counterpart of Act_Gun_KeyDown, using control code 3.
    /// </summary>
    private void Act_Missile_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_nItem_Missile > 0)
        {
	        CKIT0.Car_Touch_Ctrl(3);
            label55.label.text = CKIT0.g_nItem_Missile.ToString();
            SendWeapon2Other(3, CKIT0.transform.position, CKIT0.transform.rotation);
        }
        g_nRec_Item_Missile = CKIT0.g_nItem_Missile;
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
        if (g_nPopUpMenuStage == 1)
            return;
    }
    
    /// <summary>
    /// Mine counterpart of Act_Gun_KeyDown, using control code 4.
    /// </summary>
    private void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_nItem_Mine > 0)
        {
	        CKIT0.Car_Touch_Ctrl(4);
            label56.label.text = CKIT0.g_nItem_Mine.ToString();
            SendWeapon2Other(4, CKIT0.transform.position, CKIT0.transform.rotation);
        }
        g_nRec_Item_Mine = CKIT0.g_nItem_Mine;
        button13.label.text = g_nRec_Item_Mine.ToString();
    }

    private void Act_AutoDrive_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }
    
    /// <summary>
    /// Spends one speed item on 15 more seconds of auto-driving, so 5 seconds left becomes 20. The
    /// car's count and label57 drop directly; the stored g_nRec_Item_Speed is refreshed later from
    /// the car. No network message is sent.
    /// </summary>
    private void Act_AutoDrive_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_nItem_Speed > 0)
        {
            CKIT0.g_float_Auto_Driving_RemainTime += 15.0f;
            CKIT0.g_nItem_Speed --;
            label57.label.text = CKIT0.g_nItem_Speed.ToString();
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
    /// Restarts the same track without reloading the scene. It saves the accumulated score and
    /// resets share, profile picture, camera and view state. It then destroys all cars, spawns new
    /// ones, returns to the HUD and resets the countdown so CountDown plays it again. The minimap
    /// mapping is left as built, since the scene ID is unchanged.
    /// </summary>
    private void reStartGame()
    {
        // Add the score to current an update user accumulate score
        int _nn = g_nRec_Acc_Score_New;
        // Both the stored and the current accumulated score keys get the in-memory total, so a
        // later InitG starts from it.
        ES2.Save(_nn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);  // Current User Accumulate Score
        ES2.Save(_nn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state


        g_n_Show_FB_Profile_Pic = 0;
        image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18",0);

        // The camera follow script's static field of view and distance go back to their race
        // values of 50 and 9.
        camfollow.CamFOV = 50.0f;
        camfollow.distance = 9.0f;

        // The view may have been switched to the result camera (3), so the saved view is reloaded.
        gDat_Battle.g_nSet_View = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_View].sValue);
        print("setview load 1   "+gDat_Battle.g_nSet_View);

        image13.setEnabled(false);
        image14.setEnabled(false);
        // Traps stay off until CountDown allows them again at the start.
        CreateTraps.g_b_Allow = false;

        // Destroy takes effect after the current Update, and Create_Cars then writes the new cars
        // into the same slots.
        for (int i=0; i < g_nTotalCar ; i ++)
        {
            Destroy(gobjs_Car[i]);
        }
        
        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16",0);

        // Create_Cars returns for modes other than 1 to 3, so only those modes get new cars here.
        Create_Cars();

        container1.setEnabled(true);
        container2.setEnabled(false);

        // Clearing the timer and both flags puts CountDown back at its first stage.
        g_fBattleStartCountDown = 0;
        g_nBattleStart = 0;
        g_nBattleStartCountDownStage = 0;
    }

    /// <summary>
    /// Spawns one car per room member in the "Fight" state, for mode 10. Racers are collected in
    /// member order, but the local participant is swapped into slot 0 so the rest of the class can
    /// treat slot 0 as the player. Each car takes its start marker, model and upgrades from the
    /// member record, and member and car are linked both ways.
    /// </summary>
    private void Create_Cars_Mode10()
    {
        if (g_nGameMode != 10)
            return;

        //  Create my car 
        GameObject _obj;
        string[] strCarPos;
        int _scene = gDat_Battle.g_s_nSceneID;
        int _selCar = 0;
        int _selStartPos = 0;

        g_nTotalCar = 0;
        // Which racer play
        List<int> _lis_Racer = new List<int>(); 
        g_nTotalCar = 0;
        // Example of the swap: with members A, B and self all fighting, self is added at list
        // position 2, then positions 0 and 2 swap, giving self, B, A.
        for (int k = 0; k < work_ggs.g_lis_RoomMemeber.Count; k ++)
        {
            if (work_ggs.g_lis_RoomMemeber[k].bUse  && work_ggs.g_lis_RoomMemeber[k].strStatus == "Fight")
            {
                _lis_Racer.Add(k);
                // g_nTotalCar still equals the new entry's list position here, because it is
                // incremented at the end of the iteration.
                if (work_ggs.g_lis_RoomMemeber[k].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() && g_nTotalCar != 0)
                {
                    // swap
                    int _tmp = _lis_Racer[0];
                    _lis_Racer[0] = _lis_Racer[g_nTotalCar];
                    _lis_Racer[g_nTotalCar] = _tmp;
                }
                // Profile
                g_lis_GGSGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[k].TexProfilePic;
                if (work_ggs.g_lis_RoomMemeber[k].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                {
                    g_lis_GGSGUIItems[k].img_Pic.setEnabled(true);
                }
                g_nTotalCar ++;
            }
        }

        if (_scene >= 0 && _scene < XML_DB.g_lis_Scene.Count)
        {
            for (int i = 0; i < g_nTotalCar ; i ++)
            {
                int _nwormHole = _lis_Racer[i];
                // nCarPos picks the start marker tagged "Pos<n>". FindWithTag returns null when no
                // object has that tag, and the next line then fails.
                int _nSel = work_ggs.g_lis_RoomMemeber[_nwormHole].nCarPos; 
                _obj = GameObject.FindWithTag("Pos" + _nSel.ToString());
                Vector3 position = _obj.transform.position;
                Vector3 myvec1 = new Vector3( 0.0f, _obj.transform.eulerAngles.y, 0.0f);

                Vector3 vecx = new Vector3( 0.0f, 0.0f, 0.0f);
                // The car spawns with identity rotation; Set_Init_Rot applies the marker's heading
                // further down.
                Quaternion q = Quaternion.Euler(vecx);

                string strCar;
                int _scenne = gDat_Battle.g_s_nSceneID;
                // Spawns one unit above the marker.
                position.y ++;

                _selCar = work_ggs.g_lis_RoomMemeber[_nwormHole].nSelCar;
   
                // The model comes from Resources under "PreFab/" plus the car table's prefab name
                // for the member's chosen car.
                GameObject _PlaneObj = (GameObject)Resources.Load("PreFab/" + XML_DB.g_lis_Car[_selCar].PreFabName, typeof(GameObject));
                gobjs_Car[i] = (GameObject) Instantiate(_PlaneObj, position, q);
                int n1 = 0;

                CarAI_CKIT CKIT0 = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                // The member record keeps the car component, and the car keeps the participant ID
                // and member index, so each can find the other.
                work_ggs.g_lis_RoomMemeber[_nwormHole].CAR__AI = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                CKIT0.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[_nwormHole].ParticipantId;
                CKIT0.g_n_GGS_id = _nwormHole;
                CKIT0.g_n_Car_Sel = _selCar;
                CKIT0.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nColor;
                CKIT0.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nEngine;
                CKIT0.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nTurbo;
                CKIT0.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nGears;
                CKIT0.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nWheels;
                CKIT0.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nBrake;
                CKIT0.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[_nwormHole].Car_nSusp;

                // Anti-slip is switched on for every mode 10 car, whatever the saved setting.
                CKIT0.g_n_AnitSlipOut = 1;

                if (i == 0)
                {
                    CKIT0.g_bPlayerControl = true;
                }
                else
                {
                    CKIT0.g_bPlayerControl = false;
                    // Remote cars get no gravity, no drag and frozen rotation, so local physics
                    // neither drops, slows nor turns them.
                    CKIT0.rigidbody.useGravity = false;
                    CKIT0.rigidbody.angularDrag = 0.0f;
                    CKIT0.rigidbody.drag = 0.0f;
                    CKIT0.rigidbody.freezeRotation = true;
                }

                CKIT0.g_nGameMode = g_nGameMode;
                CKIT0.Update_Inside_Property();

                CKIT0.g_v3_Start_Pos = position;
                CKIT0.g_v3_Start_Rot = myvec1;
                CKIT0.Set_Init_Rot(_obj.transform.eulerAngles.y);

                // nLine numbers the cars from 1 in slot order.
                CKIT0.nLine = i + 1;

                CKIT0.g_nSet_SW_Snd = g_nSet_SW_Snd;
                CKIT0.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                // setup sound flag
                CKIT0.SetCarKit_Sound_Flag( g_nSet_SW_Snd);

                CKIT0.g_nRace_TotalCircle = 1; // 1 Lap

                CKIT0.nSpeed = (int)XML_DB.g_lis_Car[_selCar].Speed;

                if (i == 0)
                {
                    CKIT0.g_PlayerControlType = g_nPlayerControlType;
                    int n = 0;
                    n = g_nRec_Sensitive;
                    // Sensitivity levels 0 to 4 map to 0.5 to 1.5 in steps of 0.25; any other
                    // value leaves the car's own value.
                    switch (n)
                    {
                        case 0:
                            CKIT0.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            CKIT0.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            CKIT0.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            CKIT0.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            CKIT0.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                if (i != 0)
                {
                    // Remote cars get 1000 of each item.
                    CKIT0.g_nItem_Gun = 1000;
                    CKIT0.g_nItem_Speed = 1000;
                    CKIT0.g_nItem_Missile = 1000;
                    CKIT0.g_nItem_Mine = 1000;
                }
                if (i == 0)
                {
                    // The local car starts with the saved item counts, and the main camera follows
                    // slot 0.
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    CKIT0.g_nItem_Gun = g_nRec_Item_Gun;
                    CKIT0.g_nItem_Speed = g_nRec_Item_Speed;
                    CKIT0.g_nItem_Missile = g_nRec_Item_Missile;
                    CKIT0.g_nItem_Mine = g_nRec_Item_Mine;

                    CKIT0.g_nAntiSODir = XML_DB.g_lis_Scene[_scene].AntiSODir;
                    CKIT0.g_PlayerControlType = g_nPlayerControlType;
                    // my play assign
                    camfollow mycam = (camfollow)Camera.main.GetComponent(typeof(camfollow));
                    mycam.target = gobjs_Car[0].transform;
                }
            }
        }
    }

    /// <summary>
    /// Spawns the cars for single-player modes. Slot 0 is the player's saved car with saved
    /// upgrades. Slots 1 onwards are CPU cars listed in the scene's NPC_Car string, with random
    /// colour and upgrades. Car count and lap count depend on mode and scene.
    /// </summary>
    private void Create_Cars()
    {
        // Only modes 1 to 3 create cars here; mode 10 uses Create_Cars_Mode10.
        if (g_nGameMode != 1 && g_nGameMode != 2 && g_nGameMode != 3)
            return;

        //  Create my car 
        Rect _r;
        GameObject _obj;
        string[] strCarPos;
        int _scene = gDat_Battle.g_s_nSceneID;
        int _selCar = 0;
        int _selStartPos = 0;
        int _Direction;


        if (g_nGameMode == 10)
            g_nTotalCar = 6; 

        if (g_nGameMode == 3)
            g_nTotalCar = 6;
        
        // AutoRun sets 2 cars, but in modes 1 and 2 the scene switch below runs afterwards and
        // replaces that value for scenes 0 to 7.
        if (g_b_AutoRun == true)
            g_nTotalCar = 2; 
        
        // Cars per scene in modes 1 and 2: scenes 0 and 1 get 4, scenes 2 and 3 get 5, scenes 4 to
        // 7 get 6. Other scenes keep the previous g_nTotalCar.
        if (g_nGameMode == 1 || g_nGameMode == 2)
        switch(gDat_Battle.g_s_nSceneID)
        {
            case 0: // 3
                g_nTotalCar = 4; 
                break;
            case 1: // 3
                g_nTotalCar = 4; 
                break;
            case 2: // 4
                g_nTotalCar = 5; 
                break;
            case 3: // 4
                g_nTotalCar = 5; 
                break;
            case 4: // 5
                g_nTotalCar = 6; 
                break;
            case 5: // 5
                g_nTotalCar = 6; 
                break;
            case 6: // 6
                g_nTotalCar = 6; 
                break;
            case 7: // 6
                g_nTotalCar = 6; 
                break;
        }
        
        // A scene ID outside the table spawns nothing.
        if (_scene >= 0 && _scene < XML_DB.g_lis_Scene.Count)
        {
            for (int i = 0; i < g_nTotalCar ; i ++)
            {
                // Start markers are tagged Pos0, Pos1 and so on, by slot.
                _obj = GameObject.FindWithTag("Pos" + i.ToString());
                Vector3 position = _obj.transform.position;
                Vector3 myvec1 = new Vector3( 0.0f, _obj.transform.eulerAngles.y, 0.0f);

                Vector3 vecx = new Vector3( 0.0f, 0.0f, 0.0f);
                Quaternion q = Quaternion.Euler(vecx);

                string strCar;
                int _scenne = gDat_Battle.g_s_nSceneID;
                position.y ++;

                // NPC_Car holds car indices separated by '_', and slot i uses entry i - 1.
                // Example: "2_3_1" makes slot 1 car 2, slot 2 car 3 and slot 3 car 1. The string
                // needs at least g_nTotalCar - 1 entries.
                strCarPos = XML_DB.g_lis_Scene[_scene].NPC_Car.Split('_');
                
                    if (i == 0)
                    {
                        _selCar = g_nCarSel;
                    }
                    else
                    {
                        strCar = strCarPos[i-1];
                        _selCar =int.Parse(strCar);
                    }
    
                    _selStartPos = _selCar; 
                // The model comes from Resources under "PreFab/" plus the chosen car's prefab
                // name.
                GameObject _PlaneObj = (GameObject)Resources.Load("PreFab/" + XML_DB.g_lis_Car[_selCar].PreFabName, typeof(GameObject));
                gobjs_Car[i] = (GameObject) Instantiate(_PlaneObj, position, q);
                int n1 = 0;

                CarAI_CKIT CKIT0 = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                CKIT0.g_n_Car_Sel = _selCar;

                if (i == 0)
                {
                    // The player's seven upgrade levels come from the saved keys CS0 to CS6.
                    CKIT0.g_n_CS0_Color = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS0].sValue);
                    CKIT0.g_n_CS1_Engine = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS1].sValue);
                    CKIT0.g_n_CS2_Turbo = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS2].sValue);
                    CKIT0.g_n_CS3_Gear = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS3].sValue);
                    CKIT0.g_n_CS4_Wheel = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS4].sValue);
                    CKIT0.g_n_CS5_brake = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS5].sValue);
                    CKIT0.g_n_CS6_susp = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel_CS6].sValue);
                }
                else
                {
                    // Integer Random.Range excludes its upper bound, so the colour is 0 to 3 and
                    // the clamp below is only a guard.
                    n1 = UnityEngine.Mathf.FloorToInt(Random.Range(0,4));
                    if (n1 >= 4)
                        n1 = 3;
                    CKIT0.g_n_CS0_Color = n1;

                    // Upgrade levels are drawn from [start, end). start is the car index minus 1,
                    // at least 0. end is the car index plus 1, capped by the car count and by
                    // scene ID plus 1. Example: car 2 on scene 4 gives start 1 and end 3, so
                    // levels 1 or 2; car 3 on scene 1 gives start 2 and end 2, and Random.Range
                    // returns 2.
                    int n1_start, n1_end;
                    n1_start = _selCar - 1;
                    if (n1_start < 0)
                        n1_start = 0;
                    n1_end = _selCar + 1;
                    if (n1_end >= XML_DB.g_lis_Car.Count)
                    n1_end = XML_DB.g_lis_Car.Count;
                    if (n1_end >= gDat_Battle.g_s_nSceneID + 1)
                        n1_end = gDat_Battle.g_s_nSceneID + 1;


                    CKIT0.g_n_CS1_Engine = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));
                    CKIT0.g_n_CS2_Turbo = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));
                    CKIT0.g_n_CS3_Gear = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));
                    
                    CKIT0.g_n_CS4_Wheel = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));
                    CKIT0.g_n_CS5_brake = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));
                    CKIT0.g_n_CS6_susp = UnityEngine.Mathf.FloorToInt(Random.Range(n1_start,n1_end));

                }                    

                // Refreshes the car's derived values after the upgrade fields are set, so it must
                // come after them.
                CKIT0.Update_Inside_Property();

                CKIT0.g_v3_Start_Pos = position;
                CKIT0.g_v3_Start_Rot = myvec1;
                CKIT0.Set_Init_Rot(_obj.transform.eulerAngles.y);
                CKIT0.nLine = i + 1;
                // Every car starts AI-controlled; slot 0 is switched to player control further
                // down.
                CKIT0.g_bPlayerControl = false;

                CKIT0.g_nSet_SW_Snd = g_nSet_SW_Snd;
                CKIT0.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                // setup sound flag
                CKIT0.SetCarKit_Sound_Flag( g_nSet_SW_Snd);

                if (g_nGameMode == 10)
                {
                    CKIT0.g_nRace_TotalCircle = 3; 
                }
                // Laps in modes 1 and 2: 3 by default; scenes 0 and 1 get 1, scenes 2 to 4 get 2,
                // scenes 5 to 7 get 3. Mode 3 gets 3, and AutoRun overrides any of these with 1.
                if (g_nGameMode == 1 || g_nGameMode == 2)
                {
                    CKIT0.g_nRace_TotalCircle = 3; 
                    switch(gDat_Battle.g_s_nSceneID)
                    {
                        case 0: // 3
                            CKIT0.g_nRace_TotalCircle = 1; 
                            break;
                        case 1: // 3
                            CKIT0.g_nRace_TotalCircle = 1; 
                            break;
                        case 2: // 4
                            CKIT0.g_nRace_TotalCircle = 2; 
                            break;
                        case 3: // 4
                            CKIT0.g_nRace_TotalCircle = 2; 
                            break;
                        case 4: // 5
                            CKIT0.g_nRace_TotalCircle = 2; 
                            break;
                        case 5: // 5
                            CKIT0.g_nRace_TotalCircle = 3; 
                            break;
                        case 6: // 6
                            CKIT0.g_nRace_TotalCircle = 3; 
                            break;
                        case 7: // 6
                            CKIT0.g_nRace_TotalCircle = 3; 
                            break;
                    }
                }
                else if (g_nGameMode == 3)
                {
                    CKIT0.g_nRace_TotalCircle = 3; 
                }
                
                if (g_b_AutoRun == true)
                {
                    CKIT0.g_nRace_TotalCircle = 1; 
                }
                if (i == 0)
                {
                    CKIT0.nSpeed = (int)XML_DB.g_lis_Car[_selCar].Speed;
                    CKIT0.g_PlayerControlType = g_nPlayerControlType;
                    int n = 0;
                    n = g_nRec_Sensitive;
                    switch (n)
                    {
                        case 0:
                            CKIT0.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            CKIT0.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            CKIT0.g_f_Sensitive = 1.0f;
                            break;
                        case 3:
                            CKIT0.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            CKIT0.g_f_Sensitive = 1.5f;
                            break;
                    }
                }
                else
                {
                    CKIT0.nSpeed = (int)XML_DB.g_lis_Car[_selCar].Speed;
                }
                // Armor and control come from the car table's Acc and Control values.
                CKIT0.g_nArmor = XML_DB.g_lis_Car[_selCar].Acc;
                CKIT0.g_nControl = XML_DB.g_lis_Car[_selCar].Control;

                // CPU cars get 1000 of each item.
                if (i != 0)
                {
                    CKIT0.g_nItem_Gun = 1000;
                    CKIT0.g_nItem_Speed = 1000;
                    CKIT0.g_nItem_Missile = 1000;
                    CKIT0.g_nItem_Mine = 1000;
                }
                CKIT0.g_fRaceTrackLineID = 0.0f;
                CKIT0.g_nGameMode = g_nGameMode;
                // Every car starts with 500 life.
                CKIT0.g_nLife = 500;

                string[] strID1;
                // Car_LineID is split by '_' and indexed by slot, so it needs g_nTotalCar entries.
                // For CPU cars the entry is the track line they follow, and it is also parsed as
                // an int, so those entries must be whole numbers. For slot 0 it is the anti-slip
                // driving range.
                strID1 = XML_DB.g_lis_Scene[_scene].Car_LineID.Split('_');
                      
                strCar = strID1[i];
                if (i > 0)
                {
                    _selCar =int.Parse(strCar);
                    CKIT0.g_fRaceTrackLineID = float.Parse(strID1[i]);
                    CKIT0.Init_Set_TargetPos();
                }
                else
                {
                    CKIT0.g_f_AutoSlip_DrivingRange = float.Parse(strID1[0]);
                }
                

                if (i == 0)
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    CKIT0.g_nItem_Gun = g_nRec_Item_Gun;
                    CKIT0.g_nItem_Speed = g_nRec_Item_Speed;
                    CKIT0.g_nItem_Missile = g_nRec_Item_Missile;
                    CKIT0.g_nItem_Mine = g_nRec_Item_Mine;

                    // _scenne holds the same scene ID as _scene.
                    CKIT0.g_nAntiSODir = XML_DB.g_lis_Scene[_scenne].AntiSODir;
                    
                    // With AutoRun, slot 0 also races on its own.
                    if (g_b_AutoRun == true)
                    {
                        CKIT0.g_bPlayerControl = false;
                    }
                    else
                    {
                        CKIT0.g_bPlayerControl = true;
                    }
                    CKIT0.g_PlayerControlType = g_nPlayerControlType;
    
                    // my play assign
                    camfollow mycam = (camfollow)Camera.main.GetComponent(typeof(camfollow));
                    // The main camera's follow script targets slot 0.
                    mycam.target = gobjs_Car[0].transform;
                }
            }
        }
    }

    /// <summary>
    /// True while the brake is held.
    /// </summary>
    private bool g_bBrake;
    private string g_strLabel4content;
    /// <summary>
    /// Registers the labels and buttons whose text and font size the language pass controls.
    /// Widgets left out keep whatever text the code or the layout gives them: label26, label33 to
    /// label50, label53 to label58 and button19. Start calls this before any language update.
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
    /// Loads saved settings, applies them to icons and HUD, and prepares the car array. Each value
    /// is read only when its ES2 key exists, so missing keys keep the field defaults, such as
    /// sensitivity 2, music on, language "ENG" and mode 1. It runs once from the first ready
    /// Update, before InitPlaySet spawns cars in the same frame.
    /// </summary>
    private void InitG()
    {
        //1	gun			0
        //2	speed		0
        //3	missile		0
        //4	mine		0
        //5	setview		1
        //6	setctrl		1
        //7	setswsnd	1
        //8	setswmusic	1 
        //9	setswvibra	1
        //11 antislipout		1

        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue)) { g_nCarSel = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nCarSel].sValue); }  // Selected car 
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue)) { g_nRec_Item_Gun = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue);}  // Item Gun
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue)) { g_nRec_Item_Speed = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue);}  // Item Speed
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue)) { g_nRec_Item_Missile = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue);}  // Item Missile
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue)) { g_nRec_Item_Mine = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue);}  // Item Mine
        
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue)) { g_n_Car_Color = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_carsel_CS0].sValue);}  // Car Color
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue)) { g_nSet_Ctrl = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_Ctrl].sValue);} // dir type
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue)) { g_nSet_SW_Snd = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Snd].sValue);}  // snd on off
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue)) { g_nSet_SW_Music = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Music].sValue);}  // music on off
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue)) { g_nSet_SW_Vibra = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSet_SW_Vibra].sValue);} // vibra on off
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue)) { g_nGameMode = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode].sValue);}  // game play mode

        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue)) { g_nTrackSel = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nTrackSel].sValue);}     

        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue)) { g_str_Lang = ES2.Load<string>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_str_Lang].sValue);}     
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue)) { g_nAntiSlipOut = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nAntiSlipOut].sValue);}     
        
        // The three hide flags are stored as bools. Only the Facebook flag is read again here, on
        // the result screens.
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue)) { g_b_Hide_Add_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_Add_Button].sValue);}     
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue)) { g_b_Hide_ADC_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_ADC_Button].sValue);}     
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue)) { g_b_Hide_FB_Button = ES2.Load<bool>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_b_Hide_FB_Button].sValue);}     

        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue)) { g_nRec_Sensitive = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);}     

        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue)) { g_nSel_PlatformID = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSel_PlatformID].sValue);}     
        print("===========");
        print(g_str_Lang);
        print("game mode   "+ g_nGameMode);

        
        // Control type starts from the saved g_nSet_Ctrl value.
        g_nPlayerControlType = g_nSet_Ctrl;
        if (g_nPlayerControlType == 1){
            image37.image = Resources.Load("game/zhongli") as Texture;
        }else{
            image37.image = Resources.Load("game/chuping") as Texture;
        }
        Touch_Disp_Update();

        // View type
        if (gDat_Battle.g_nSet_View == 0){
            image3.image = Resources.Load("game/eye_3") as Texture;
        }else if (gDat_Battle.g_nSet_View == 1){
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        }else if (gDat_Battle.g_nSet_View == 2){
            image3.image = Resources.Load("game/eye_1_T1") as Texture;
        }

        Application.targetFrameRate = 30;

        // Label scale by screen width
        float _fLabelScale = 1.0f + 0.5f * (Screen.width - 800) / 480.0f;
        label1.setScale(_fLabelScale);
        label2.setScale(_fLabelScale);
        label3.setScale(_fLabelScale);
        label4.setScale(_fLabelScale);
        label5.setScale(_fLabelScale);
        label6.setScale(_fLabelScale);
        label7.setScale(_fLabelScale);
        label8.setScale(_fLabelScale);
        label26.setScale(_fLabelScale);
        label9.setScale(_fLabelScale);
        label10.setScale(_fLabelScale);
        label11.setScale(_fLabelScale);
        label12.setScale(_fLabelScale);

        // Seven slots, one more than the six racers that car creation makes at most.
        gobjs_Car = new GameObject[7];

        // Button labels start from the saved counts; car creation later fills the item labels.
        button11.label.text = g_nRec_Item_Gun.ToString();
        button12.label.text = g_nRec_Item_Missile.ToString();
        button13.label.text = g_nRec_Item_Mine.ToString();

        // The stored accumulated score becomes the in-memory score and is copied into the
        // current-score key.
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue)) 
        { 
            g_nRec_Acc_Score_New = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);  // Current User Accumulate Score
            int _nacc = g_nRec_Acc_Score_New;
            ES2.Save(_nacc, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
        }

        // Same icon choice as AntiSlipOut_Update, without the car push, because no car exists yet.
        if (g_nAntiSlipOut == 1)
        {
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }

        if (g_nGameMode == 1){
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
        }else if (g_nGameMode == 2){
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
        }

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);

        // The round counter is advanced only when its key already exists.
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) 
        { 
            int jj = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);
            jj ++;
            ES2.Save(jj, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue); // game play counter 
        }
        // Stage 20 holds CountDown and Opening_Show until the host's countdown signal resets the
        // stage in Update.
        if (g_nGameMode == 10)
        {
            g_nBattleStartCountDownStage = 20;
        }
    }
    

    /// <summary>
    /// Runs before the first Update. It builds the language and widget lists and registers the
    /// widgets. It then binds the six name tags and six result rows to fixed images and labels,
    /// hiding and clearing them. InitG and Create_Cars_Mode10 later rely on these lists.
    /// </summary>
    void Start()
    {
        // A global hide flag removes both Facebook buttons for the whole race.
        if (work_ggs.g_b_Hide_Game_FB == true)
        {
            button16.setEnabled(false);
            button18.setEnabled(false);
        }
        g_lis_Lang = new System.Collections.Generic.List<clsLang>();

        g_lis_igui_lbl = new System.Collections.Generic.List<iGUI.iGUILabel>();
        g_lis_igui_btn = new System.Collections.Generic.List<iGUI.iGUIButton>();

        Add_LabBtn_To_Bank();

        root1.dynamicFontResizing = true;
        image13.setEnabled(false);
        image14.setEnabled(false);

        // Multiplayer GGS
        g_lis_GGSGUIItems = new System.Collections.Generic.List<clsGGSGUIItems>();
        
        // initial list
        for (int k = 0; k < 6; k ++)
        {
            clsGGSGUIItems _item = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(_item);
        }

        g_lis_GGSGUIItems[0].img_Pic = image60;
        g_lis_GGSGUIItems[1].img_Pic = image61;
        g_lis_GGSGUIItems[2].img_Pic = image62;
        g_lis_GGSGUIItems[3].img_Pic = image63;
        g_lis_GGSGUIItems[4].img_Pic = image64;
        g_lis_GGSGUIItems[5].img_Pic = image65;

        for (int k = 0; k < g_lis_GGSGUIItems.Count; k ++)
        {
            // Tags stay hidden until Create_Cars_Mode10 assigns a remote member's picture.
            g_lis_GGSGUIItems[k].img_Pic.setEnabled(false);
        }

        // Multiplayer Result
        g_lis_ResultGUIItems = new System.Collections.Generic.List<clsResultGUIItems>();
        
        // initial list
        for (int k = 0; k < 6; k ++)
        {
            clsResultGUIItems _item = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(_item);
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

        for (int k = 0; k < g_lis_ResultGUIItems.Count; k ++)
        {
            g_lis_ResultGUIItems[k].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[k].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[k].lblScore.label.text = string.Empty;
        }
    }

    /// <summary>
    /// Rotates the RPM needle to 58 degrees plus 0.03 degrees per RPM, so 3000 RPM gives 148
    /// degrees. It is skipped when the car has no gcomp_JCtrl.
    /// </summary>
    private void Meter_update()
    {
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.gcomp_JCtrl)
        {
 	        float _fCurNum;
            // For RPM Meter
            _fCurNum = Mathf.Abs (CKIT0.gcomp_JCtrl.EngineRPM*0.030f);
            image41.setRotation(58.0f + _fCurNum);
        }
    }
    
    /// <summary>
    /// Moves each car's minimap marker. World x and z are scaled by the map ratio around the world
    /// origin. x is negated, and z is added to a screen y that grows downward, so the map shows the
    /// track turned 180 degrees from a plain top-down view.
    /// </summary>
    private void MapPos_update()
    {
        Rect Rect_01;
        float _fxxindex,_fyyindex;
        Vector2 p;
        p = new Vector2();

        Rect_01 = image15.getAbsoluteRect();

        for (int i=0 ; i< g_nTotalCar; i ++)
        {
            // This switch only fetches the marker's rectangle for its width and height; x and y
            // are overwritten below.
            switch(i)
            {
                case 0:
                    Rect_01 = image15.getAbsoluteRect();
                    break;
                case 1: // 2P
                    Rect_01 = image16.getAbsoluteRect();
                    break;
                case 2: // 2P
                    Rect_01 = image17.getAbsoluteRect();
                    break;
                case 3: // 3P
                    Rect_01 = image18.getAbsoluteRect();
                    break;
                case 4: // 4P
                    Rect_01 = image19.getAbsoluteRect();
                    break;
                case 5: // 5P
                    Rect_01 = image20.getAbsoluteRect();
                    break;
                case 6: // 6P
                    Rect_01 = image21.getAbsoluteRect();
                    break;
            }
            _fxxindex = (gobjs_Car[i].transform.position.x) * g_fMap_Mid_X_Ratio;
            _fyyindex = (gobjs_Car[i].transform.position.z) * g_fMap_Mid_Y_Ratio;

            // Example: ratio 0.5, centre (400, 300), a 20 by 20 marker and a car at x 100, z 40
            // give p.x = -50 + 400 - 10 = 340 and p.y = 20 + 300 - 10 = 310.
            Rect_01.x = _fxxindex;
            Rect_01.y = _fyyindex;
            p.x = -Rect_01.x + g_fMap_Mid_X - Rect_01.width / 2;
            p.y = Rect_01.y + g_fMap_Mid_Y - Rect_01.height / 2;;

            switch(i)
            {
                case 0:
                    image15.setPosition(p);
                    break;
                case 1: // 2P
                    image16.setPosition(p);
                    break;
                case 2: // 2P
                    image17.setPosition(p);
                    break;
                case 3: // 3P
                    image18.setPosition(p);
                    break;
                case 4: // 4P
                    image19.setPosition(p);
                    break;
                case 5: // 5P
                    image20.setPosition(p);
                    break;
                case 6: // 6P
                    image21.setPosition(p);
                    break;
            }
        }
    }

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
    /// Rubber-band state: -1 at start, 1 after the player reached the lead zone.
    /// </summary>
    private int g_n_CPU_CAR_Speed = -1;

    /// <summary>
    /// Rubber-banding for CPU cars in single-player modes. Nothing changes until the player has
    /// passed more than half the waypoints, and the call that notices this returns without
    /// adjusting. After that, two thresholds with a gap between them switch the state, so small
    /// rank changes do not toggle it. The factor is written to every CPU car only when the state
    /// changes.
    /// </summary>
    private void Monitor_CPU_Car_Speed(int _PlayerRank)
    {
        CarAI_CKIT CKIT0;
        if (g_b_Monitor_Speed_Start == false)
        {
            CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            if (CKIT0.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count/2)
            {
                g_b_Monitor_Speed_Start = true;
            }
            return;
        }
        
        bool b1 = false;
        float fr1 = 1.0f;

        // On scene 0, leading (rank 1) sets factor 1.0 and falling to rank 4 or worse sets 0.85.
        // On other scenes, rank 1 or 2 sets 1.0 and rank 5 or worse sets 0.9. Example on scene 2:
        // rank 2 sets 1.0, then a drop to rank 5 sets 0.9, which holds until the player is back in
        // the top two.
        if (gDat_Battle.g_s_nSceneID == 0)
        {
            if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2)
            {
                g_n_CPU_CAR_Speed = 1;
                b1 = true;
                fr1 = 1.0f;
            }
            else
            if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
            {
                g_n_CPU_CAR_Speed = -1;
                b1 = true;
                fr1 = 0.85f;
            }
        }
        else
        {
            if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
            {
                g_n_CPU_CAR_Speed = 1;
                b1 = true;
                fr1 = 1.0f;
            }
            else
            if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 4)
            {
                g_n_CPU_CAR_Speed = -1;
                b1 = true;
                fr1 = 0.9f;
            }
        }
        
        if (b1 == true)
        {
            // Slots 1 onwards are the CPU cars.
            for (int i = 1; i < g_nTotalCar; i ++)
            {
                CKIT0 = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                    CKIT0.g_f_CPU_Car_Speed_T2 = fr1;
            }
        }
    }

    /// <summary>
    /// Treats a host as reachable when GetHtmlFromUri returns a non-empty string. Any 2xx response
    /// yields 80 characters, padded with '\0' when the body is shorter, so an empty body still
    /// counts as connected.
    /// </summary>
    public bool IsConnected(string hostedURL)
    {
        try
        {
            string _html = GetHtmlFromUri(hostedURL);
            if (_html == "")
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
    /// Fetches up to the first 80 characters of a URL's body. Non-2xx statuses and any exception
    /// during the request give "". Status 299 is treated as failure because the check is below 299.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest) WebRequest.Create (resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader sr = new StreamReader(resp.GetResponseStream ()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // A single Read may return fewer characters. Unread slots stay '\0' and
                        // are still appended, so a successful result is 80 characters long.
                        sr.Read(cs, 0, cs.Length);
                        foreach(char ch in cs)
                        {
                            html +=ch;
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
    /// Runs the share pipeline each frame unless Facebook is hidden. After the button press it
    /// waits two frames with the banner at scale 1, then captures on the third, so the captured
    /// frame shows the banner at full size.
    /// </summary>
    private void Check_FB_Share()
    {
        if (work_ggs.g_b_Hide_Game_FB == true)
            return;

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
            // Writes the screenshot under the shared file name; ResultMenu_Anim_Capture reads it
            // back 60 frames into share stage 1.
            Application.CaptureScreenshot(screenshotFilename);
            g_n_Start_Screen_Capture = 0;
        }
		
		// A reported post failure is folded into the success path, so either outcome moves on to
		// the done notice.
		if (g_nFB_Share_Status == 1)
		{
			if (FacebookSNSListener.g_n_imagepostfail == 1)
			{
				FacebookSNSListener.g_n_imagepost = 1;
			}
		}

        if (g_nFB_Share_Status == 1)
        {
            // When the post completes, the share counters are reloaded, incremented and saved, and
            // a new check string is stored.
            if (FacebookSNSListener.g_n_imagepost == 1) 
			{
				g_nFB_Share_Status = 2;
				FacebookSNSListener.g_n_imagepost = 2;

                int _nn = 0;
				if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue)) { _nn = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue);}     

                if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue)) { g_nRec_FBShare = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue);}  // Touch Times
                if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue)) { g_Rec_Now_nFBShare = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);}  // Touch Times
                if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue)) { g_nRec_Daily_FBShare = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue);}  // Touch Times

                int _nv0 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
                int _nv1 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
                int _nv2 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue); 

                g_nRec_FBShare ++;
                g_Rec_Now_nFBShare ++;
                g_nRec_Daily_FBShare ++;
                _nn ++;

                _nv1 ++;
                ES2.Save(_nv1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue); // Update "now" safe!! Update v1 by v0 parameter + 1

		        // For the check string, C# first adds _nv0 + _nv1 + _nv2 as integers and only then
		        // appends the text of base-value row 210. Example: 500, 4 and 2 give "506"
		        // followed by that text. Its lowercase SHA-256 hex is saved under the key of row
		        // 102, the same key Get_Award writes.
		        string _NoiseMakerX = (string)XML_DB.g_lis_BaseValue_S[210].sValue;
                string _strNoisex = (_nv0 + _nv1 + _nv2 + _NoiseMakerX);
                
                string _strChk = Md5Sum(_strNoisex).ToLower();
                ES2.Save(_strChk, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue); // Update check value to v3 safe!!
                
                ES2.Save(g_nRec_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_FBShare].sValue); // Update "now" safe!! Update v1 by v0 parameter + 1
                ES2.Save(g_nRec_Daily_FBShare, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Daily_FBShare].sValue); // Update "now" safe!! Update v1 by v0 parameter + 1

                ES2.Save(_nn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nOpenGame_Times_Now].sValue); // Update "now" safe!! Update v1 by v0 parameter + 1

                g_f_FB_ShareDone_Opacity = 0.0f;
                label23.setOpacity(0.0f);
                // The done notice starts invisible; the status 2 branch fades it in on the
                // following frames.
                label23.setEnabled(true);
			}
		}
        else if (g_nFB_Share_Status == 2)
        {
            // The done notice fades in by 0.02 per frame and is fully visible after 50 frames. At
            // 2.0, about 100 frames or 3.3 s at 30 fps, it hides and button16 becomes usable
            // again.
            g_f_FB_ShareDone_Opacity += 0.02f;
            if (g_f_FB_ShareDone_Opacity < 1.0f)
                label23.setOpacity(g_f_FB_ShareDone_Opacity);
            else
                label23.setOpacity(1);

            if (g_f_FB_ShareDone_Opacity > 2.0f)
            {
                    g_nFB_Share_Status = 3;
                    label23.setOpacity(0);
                    label23.setEnabled(false);
                    button16.passive = false;
            }
            button16.label.text = XML_Get_ITEM_Text("button16",0);
        }
    }
    private void Editor_Input()
    {
    }
    
    /// <summary>
    /// One-time spawn on the first ready frame. Both creators are called, and each returns unless
    /// its mode matches; the minimap is then laid out from the resulting car count.
    /// </summary>
    private void InitPlaySet()
    {
        if (g_nInitPlay == true)
        {
            g_nInitPlay = false;
            Create_Cars();
            Create_Cars_Mode10();
            Update_Image_PosMap();
        
		    int _sel = gDat_Battle.g_s_nSceneID;
            
            // work_ggs learns the mode here, and SendWeapon2Other checks that copy.
            work_ggs.g_n_GameMode = g_nGameMode;

	        if (g_nPlayerControlType == 1){
                Touch_Disp_Update();
	        }
        }
    }


    // Effect for Easy mode, arrow up and left right
    private float g_fEduOpt = 1.5f; 

    /// <summary>
    /// Fades the hint arrows from 1.5 by 0.04 per frame. Opacity stays above 1 for the first 12
    /// frames and reaches zero after 38 frames, when the arrows are disabled. Control type 0 uses
    /// image8 and image9; type 1 uses image2.
    /// </summary>
    private void Arrow_Anim()
    {
        if (g_fEduOpt > 0)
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

    /// <summary>
    /// 1 while the pause panel opened by image5_Click is up; the input handlers return early then.
    /// </summary>
    private int g_nPopUpMenuStage;
    private void AndroidSpecKey()
    {
    }
    
    private string g_strPlayer_Time;
    /// <summary>
    /// Player's 1-based place, from live ranking during the race and from the result code at the
    /// end.
    /// </summary>
    private int g_nPlayer_Rank;

    private float g_f_Anim_Opacity = 0.0f;

    /// <summary>
    /// While results show, this pulses the banner and drives the capture-and-preview part of
    /// sharing. g_f_Anim_Opacity rises 0.05 per frame and wraps from above 2.5 back to 0.2. The
    /// banner scale follows it below 1 and stays at 1 otherwise, so it grows for about 16 frames,
    /// then holds for about 30. A capture or share stage 1 pins the scale at 1.
    /// </summary>
    private void ResultMenu_Anim_Capture()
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
					image27.setScale(g_f_Anim_Opacity);
                else
					image27.setScale(1.0f);
            }
            else
            {
				image27.setScale(1.0f);
            }

            if (g_n_Facebook_Stage == 1)
            {
				image27.setScale(1.0f);
            }
            
            // Counts frames since button16 started share stage 1; button16 resets it to 0.
            g_nScreenCapture_TimeCount ++;
            
            // At frame 15 a notice appears. After frame 60 the screenshot written by
            // Check_FB_Share is loaded into a preview, and stage 2 lets button16 post it.
            // ReadAllBytes throws if the file is not there.
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                label23.label.text = XML_Get_ITEM_Text("label23",1);
                label23.setOpacity(1.0f);
                label23.setEnabled(true);
            }

            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                label23.setOpacity(0);
                label23.setEnabled(false);
                g_n_Facebook_Stage = 2;
                button16.passive = false;
                
                string pathToFile = Application.persistentDataPath + "/" + screenshotFilename;
                byte[] bytes = System.IO.File.ReadAllBytes(pathToFile);
                print(bytes);

                image33.setEnabled(true);
                // LoadImage replaces the 4 by 4 placeholder with the decoded image and its size.
                Texture2D texture = new Texture2D(4, 4);
				texture.LoadImage(bytes);
                image33.image = texture;
                g_n_Facebook_logon_status = 1;
                
                button16.label.text = XML_Get_ITEM_Text("button16",5);
            }
        }
    }

    /// <summary>
    /// Seconds accumulated since the countdown began; it is scaled time, so a pause stops it.
    /// </summary>
    private float g_fBattleStartCountDown;
    /// <summary>
    /// Countdown stage: 0 to 3 step through the digits, 8 means started, 20 waits for the host in
    /// mode 10.
    /// </summary>
    private int g_nBattleStartCountDownStage = 0;
    /// <summary>
    /// Start sequence driven by accumulated time: 3 at 2 s, 2 between 3 and 4 s, 1 between 4 and 5
    /// s. Between 5 and 6 s it starts every car, allows traps, shows the start graphic and starts
    /// the music. Each step also requires the previous stage number, so each plays once. Holding
    /// g_nPlayerMoveDir at 0 keeps steering neutral before the start.
    /// </summary>
    private void CountDown()
    {
        if (g_nBattleStart == 0 &&  g_nBattleStartCountDownStage < 9)
        {
            g_nPlayerMoveDir = 0;
            g_fBattleStartCountDown += Time.deltaTime;
            if (g_fBattleStartCountDown >= 2.0f)
            {
                if (g_nBattleStartCountDownStage == 0)
                {
                image11.setEnabled(true);
                image11.setOpacity(1.0f);
                image11.image = Resources.Load("game/CoutDown_3") as Texture;
                    image11.fadeTo(0.0f, 1.0f);
                    g_nBattleStartCountDownStage = 1;
                    XML_DB.SndEffect_Play(0);
                }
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
                        // Stage 8 ends the digit steps. Setting g_nBattleStart to 1 makes this
                        // method skip from then on and unlocks the input handlers.
                        g_nBattleStartCountDownStage = 8;

                        for (int i = 0 ; i < g_nTotalCar; i ++)
                        {
                            CarAI_CKIT CKIT0 = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                            // RunStart(1) releases each car; Update then adds race time for cars
                            // running in stage 1.
                            CKIT0.RunStart(1);
                            g_nBattleStart = 1;
                        }
                        
                        CreateTraps.g_b_Allow = true;
                        
                        image11.setEnabled(false);
                        image12.setEnabled(true);
                        image12.setOpacity(1);
                        image12.setScale(1);
                        image12.fadeTo(0.0f, 1.0f);
                        image12.scaleTo(3.0f, 1.0f);
                        
                        XML_DB.SndEffect_Play(3);

                        if (g_nSet_SW_Music == 1)
                        {
                            bgmMusic.Play();
                            bgmMusic.loop = true;
                        }
                }
            }
            else if (g_fBattleStartCountDown > 8.0f && g_nBattleStartCountDownStage == 8)
            {
                g_nBattleStartCountDownStage = 9;
                image12.setEnabled(false);
            }
        }
    }
    /// <summary>
    /// Skipped while the pause panel is open. While the car's speed-up is active, image13 lights on
    /// every third frame. It also drives the turbo cooldown display: the bar shows while cooling,
    /// and once the car allows turbo again button10 returns and the bar hides.
    /// </summary>
    private void SpeedUP_Menu_Effect()
    {
        if (container3.enabled == true)
            return;
        
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_b_SpeedUp)
        {
            g_nGlobalRunCount ++;
            
            if ((g_nGlobalRunCount % 3) == 0) // for flash
            {
                image13.setEnabled(true);
                image14.setEnabled(false);
            }
            else if ((g_nGlobalRunCount % 6) == 3)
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
        if (CKIT0.g_turbo_n_coolingTime_Count != 0 && CKIT0.g_turbo_b_allow == false)
        {
            progressBar2.setEnabled(true);
            progressBar2.value = CKIT0.g_turbo_n_coolingTime_Count;
        }
        if (button10.enabled == false && CKIT0.g_turbo_b_allow == true)
        {
            button10.setEnabled(true);
            progressBar2.setEnabled(false);
        }
    }

    /// <summary>
    /// Shows the reposition button after more than 30 consecutive frames below 20 km/h, about one
    /// second at 30 fps, and hides it once the car reaches 20. Nothing happens while the car's
    /// g_Race_nLastSetBlock is -1.
    /// </summary>
    private void Repos_icon()
    {
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_Race_nLastSetBlock == -1)
            return;
        
        // velocity is in metres per second; multiplying by 3.6 gives km/h.
        float _fspeedkmh = Mathf.Round(CKIT0.rigidbody.velocity.magnitude * 3.6f);
        
        if (_fspeedkmh < 20)
        {
            g_n_repos_time_count ++;
            if (g_n_repos_time_count > 30)
            {
                button19.setEnabled(true);
            }
        }
        else
        {
            g_n_repos_time_count = 0;
            if (button19.enabled == true)
            {
                button19.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// For control type 0, turns the held direction into the car's steering codes every frame: 0
    /// for left, 1 for right, -1 for straight. It also shows the wrong-way sign while the HUD is
    /// up.
    /// </summary>
    private void Car_Moving()
    {
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (g_nPlayerControlType == 0)
        {
            if (g_nPlayerMoveDir == -1) CKIT0.Car_Touch_Ctrl(0);
            if (g_nPlayerMoveDir == 1)  CKIT0.Car_Touch_Ctrl(1);
            if (g_nPlayerMoveDir == 0)  CKIT0.Car_Touch_Ctrl(-1);
        }

        if (container1.enabled == true)
        {
            if (CKIT0.g_b_WrongDir == true)
            {
                image35.setEnabled(true);
            }
            else
            {
                image35.setEnabled(false);
            }
        }
    }

    // show information at game play
    private void Racing_Menu_Info()
    {
        // Item counts are copied from the car only when it raises g_bReqUIUpdate, and clearing the
        // flag makes this happen once per request.
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_bReqUIUpdate)
        {
            CKIT0.g_bReqUIUpdate = false;
            g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
            g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
            g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
            g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;

            label54.label.text = g_nRec_Item_Gun.ToString();
            label55.label.text = g_nRec_Item_Missile.ToString();
            label56.label.text = g_nRec_Item_Mine.ToString();
            label57.label.text = g_nRec_Item_Speed.ToString();
        }

        int n = 0;
        n = CKIT0.g_nCircle;
        label1.label.text = (n).ToString() + "  /  " + (CKIT0.g_nRace_TotalCircle).ToString();
        label4.label.text = Mathf.Round(CKIT0.rigidbody.velocity.magnitude*3.6f).ToString();
        // Splits the lap time into minutes, seconds and hundredths. Example: 75.456 s gives 1, 15
        // and 45, shown as "1:15:45".
        int _itime_int_min = Mathf.FloorToInt (CKIT0.g_fCircleTime / 60.0f);
        int _itime_int_sec = Mathf.FloorToInt(CKIT0.g_fCircleTime - (_itime_int_min * 60));
        int _itime_int_mil = Mathf.FloorToInt ((CKIT0.g_fCircleTime - (_itime_int_min * 60) - _itime_int_sec) * 100);
        
        g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}",_itime_int_min, _itime_int_sec, _itime_int_mil);
        
        label3.label.text = g_str_niceTime;
    }

    /// <summary>
    /// Live position while the player races. It starts from the car count and subtracts one for
    /// each other car whose distance, accumulated plus current run length, is below the player's.
    /// Example: 5 cars with 3 behind gives position 2; equal distances count as ahead. In
    /// single-player modes it also feeds Monitor_CPU_Car_Speed, and it records the time for the
    /// result screen.
    /// </summary>
    private void Running_diff_mode()
    {
        int n = 0;
        g_bWin = false;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_bRun)
        {
            if (container2.enabled == false)
            {
                int _racetotalcount = g_nTotalCar;
                float _racelength = CKIT0.g_Race_fAccDistance + CKIT0.g_Race_fRunLength;

                if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)   
                {
                    _racetotalcount = g_nTotalCar;
                    for (n = 1; n < g_nTotalCar ; n ++)
                    {
                        CKIT0 = gobjs_Car[n].GetComponent<CarAI_CKIT>();
                        float _x = CKIT0.g_Race_fAccDistance + CKIT0.g_Race_fRunLength;
                        if (_racelength > _x)
                        {
                            _racetotalcount --;
                        }
                    }
                    label2.label.text = _racetotalcount.ToString();
                    if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
                    {
                        Monitor_CPU_Car_Speed(_racetotalcount);
                    }
                    g_nPlayer_Rank = _racetotalcount;
                } 

                g_strPlayer_Time = g_str_niceTime;
            }
        }
    }
    
    /// <summary>
    /// Single-player results, built once when the player car stops running while the result panel
    /// is still hidden. Rank uses race time. Cars still racing keep adding frame time in Update
    /// after the player's total stops, and this runs at most every tenth frame, so they end with
    /// larger totals and count as behind. Cars that finished earlier have smaller totals and stay
    /// ahead.
    /// </summary>
    private void Result_Mode()
    {
        int _racetotalcount = g_nTotalCar;
        int n;

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_bRun == false)
        {
            if (container2.enabled == false)
            {
                if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)   
                {
                    container1.setEnabled(false);
                    container2.setEnabled(true);

                    // View 3 is the result camera; the previous view is kept in g_nPrev_View_Type.
                    g_nPrev_View_Type = gDat_Battle.g_nSet_View;
                    gDat_Battle.g_nSet_View = 3;
                    if (g_b_Hide_FB_Button == true)
                    {
                        button16.setEnabled(false);
                        button18.setEnabled(false);
                    }

                    float _time0 = CKIT0.g_faccRaceTime;
                    _racetotalcount = g_nTotalCar;
                    for (n = 1; n < g_nTotalCar ; n ++)
                    {
                        CKIT0 = gobjs_Car[n].GetComponent<CarAI_CKIT>();
                        float _time1 = CKIT0.g_faccRaceTime;
                        if (_time1 > _time0)
                        {
                            _racetotalcount --;
                        }
                    }
                    g_nPlayer_Rank = _racetotalcount;

                    // Best rank per track is stored under the key with the scene ID appended. It
                    // is 8 when nothing is saved, and lower is better.
                    int nRec_Rank_New = 8;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID)) 
                        { nRec_Rank_New = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID);}  // best rank
				    
				    if (g_nPlayer_Rank < nRec_Rank_New)
				    {
                        ES2.Save(g_nPlayer_Rank, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + gDat_Battle.g_s_nSceneID); // Update "best car Rank" safe!!
				        nRec_Rank_New = g_nPlayer_Rank;
				    }

                    label5.label.text = nRec_Rank_New.ToString();
                    label6.label.text = g_nPlayer_Rank.ToString(); 
                    label7.label.text = g_strPlayer_Time; 

                    CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>(); 
                    // Ranks 1 to 3 earn the PrizeType0 entry at rank - 1 through Get_Award.
                    // Example: "300_200_100" pays 200 for second place. Modes above 1 also add the
                    // prize to the accumulated score.
                    if (g_nPlayer_Rank < 4)
                    {
                        string[] strPrizeType0;
                        int _n1 = 0;
                        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) { _n1 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);} 
                        _n1 ++;
                        ES2.Save(_n1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue); // Update "now" safe !! For Challenge !

                        strPrizeType0 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_'); 

                        label8.label.text = strPrizeType0[g_nPlayer_Rank-1];
                        
                        // Need to show GET + Value
                        int n0 = 0;
                        n0 = int.Parse( strPrizeType0[g_nPlayer_Rank-1]);
                        Get_Award(n0);

                        if (g_nGameMode > 1) 
                        {
                            g_nRec_Acc_Score_New += int.Parse( strPrizeType0[g_nPlayer_Rank-1]);
                            label26.label.text = g_nRec_Acc_Score_New.ToString();
        
                            int _nnn = g_nRec_Acc_Score_New;
                            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);  // Current User Accumulate Score
                            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
                        }
                                    
                        button5.setEnabled(false);
                        label22.setEnabled(false);

				        // When a next track exists, button5 is enabled. If that track's lock key
				        // reads 1 or is missing, it is set to 0 and the unlock notice shows.
				        if (gDat_Battle.g_s_nSceneID < (XML_DB.g_lis_Scene.Count - 1)) // Unlock locker for new scene
                        {
                            button5.setEnabled(true);
                            int _n_scenenext = gDat_Battle.g_s_nSceneID+1;
                            string _strlockname = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + _n_scenenext.ToString();
                            int _n_oldlock = 1;
                            string _str_combLockidx = XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strlockname;
                            
                            if (ES2.Exists(_str_combLockidx)) 
                            { 
                                _n_oldlock = ES2.Load<int>(_str_combLockidx);
                            }
                            if (_n_oldlock == 1)
                            {
                                label22.setEnabled(true);
                                _n_oldlock = 0;
                                ES2.Save(_n_oldlock, _str_combLockidx);
                            }
                        }

                    }
                    
                    CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();

                    // Item counts are copied from the car and saved on every finish, whatever the
                    // rank.
                    g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
                    g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
                    g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
                    g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
                    
                    n = g_nRec_Item_Gun;
                    ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
                    n = g_nRec_Item_Speed;
                    ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
                    n = g_nRec_Item_Missile;
                    ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
                    n = g_nRec_Item_Mine;
                    ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 
                    
                    // Mode 1 clears the carried accumulated score and hides restart, next-track
                    // and score widgets. Mode 2 only sets the label. Mode 3 clears the carried
                    // score on rank 4 or worse, and records completion when the last track is
                    // finished in the top three.
                    if (g_nGameMode == 1) // Easy
                    {
                        ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
                        
                        button4.setEnabled(false);
                        button5.setEnabled(false);
                        image38.setEnabled(false);

                        label25.setEnabled(false);
                        label26.setEnabled(false);
                        label27.setEnabled(false);

                        Color _color = new Color();
                        _color.r = (0.0f);
                        _color.g = (255.0f);
                        _color.b = (255.0f);
                        _color.a = (255.0f);

                        label28.label.text = XML_Get_ITEM_Text("label28",1);
                        label28.setColor(_color);
 
                    }
                    else if (g_nGameMode == 2) // Original
                    {
                        Color _color = new Color();
                        _color.r = (0.0f);
                        _color.g = (255.0f);
                        _color.b = (132.0f);
                        _color.a = (255.0f);

                        label28.label.text = XML_Get_ITEM_Text("label28",2);
                        label28.setColor(_color);
                    }
                    else if (g_nGameMode == 3) // Challenge
                    {
                        button4.setEnabled(false);
                      
                        Color _color = new Color();
                        _color.r = (255.0f);
                        _color.g = (128.0f);
                        _color.b = (128.0f);
                        _color.a = (255.0f);

                        label28.label.text = XML_Get_ITEM_Text("label28",3);
                        label28.setColor(_color);
                        
                        if (g_nPlayer_Rank >= 4)
                        {
                            ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
                        }
                        if (((gDat_Battle.g_s_nSceneID + 1) == XML_DB.g_lis_Scene.Count) && g_nPlayer_Rank < 4)
                        {
                            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameSuccess].sValue);  // last track unlock        
                        }
                    }

                    image27.setEnabled(true);

                    // Only BIG5 and GB have their own banner textures; every other language uses
                    // ENG.
                    string _strLangImg = "ENG";

                    if (g_str_Lang == "BIG5" || g_str_Lang == "GB") 
                    {
                        _strLangImg = g_str_Lang;
                    }
                    // Banner and badge follow the rank. Rank 4 or worse gets the failure banner
                    // and the badge is hidden.
                    switch(g_nPlayer_Rank)
                    {
                        case 1:
                            image27.image = Resources.Load("game/over_ui_ordinary_" + _strLangImg) as Texture;
                            image28.image = Resources.Load("track/rank_1") as Texture;
                            break;
                        case 2:
                            image27.image = Resources.Load("game/over_ui_perfect_" + _strLangImg) as Texture;
                            image28.image = Resources.Load("track/rank_2") as Texture;
                            break;
                        case 3:
                            image27.image = Resources.Load("game/over_ui_good_" + _strLangImg) as Texture;
                            image28.image = Resources.Load("track/rank_3") as Texture;
                            break;
                        case 4:
                            break;
                    }
                    if (g_nPlayer_Rank > 3)
                    {
                        image27.image = Resources.Load("game/over_ui_failure_" + _strLangImg) as Texture;
                        image28.setEnabled(false);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Applies the final ranking sent by the host in mode 10. The rank text lists participant IDs
    /// in finishing order separated by '~', for example "idA~idB~idC". Each row is matched to a
    /// room member for picture and name, and the local player's row sets g_nPlayer_Rank. A
    /// top-three place earns the prize times g_nTotalCar - 1, added to both mode 10 award totals.
    /// </summary>
    private void Result_Mode_Multiplayer_Come()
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

            // Cleared right away so the message is handled once.
            work_ggs.g_Net_n_Result_Come = 0;

            string _strRank = work_ggs.g_Net_str_Rank;
            string []_strParticipant = _strRank.Split('~');
            // IDs beyond the six rows are ignored.
            for (int i = 0; i < _strParticipant.Length && i < g_lis_ResultGUIItems.Count; i ++)
            {
                g_lis_ResultGUIItems[i].strParticiptant = _strParticipant[i];
            }

            int _nrgn;
            string[] strPrizeType0 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            
            for (int k = 0; k < g_lis_ResultGUIItems.Count; k ++)
            {
                if (k < g_nTotalCar)
                {
                    for (_nrgn = 0; _nrgn < work_ggs.g_lis_RoomMemeber.Count; _nrgn ++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[_nrgn].bUse  && g_lis_ResultGUIItems[k].strParticiptant == work_ggs.g_lis_RoomMemeber[_nrgn].ParticipantId)
                        {
                            g_lis_ResultGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[_nrgn].TexProfilePic;
                            g_lis_ResultGUIItems[k].img_Pic.setEnabled(true);

                            g_lis_ResultGUIItems[k].lblName.label.text = work_ggs.g_lis_RoomMemeber[_nrgn].strName;

                            if ( g_lis_ResultGUIItems[k].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId()) 
                            {
                                g_nPlayer_Rank = k + 1;
                            }
                        }
                    }
                    // Only the first three rows show a prize.
                    if (k < 3)
                    {
                        g_lis_ResultGUIItems[k].lblScore.label.text = strPrizeType0[k];
                    }
                }
            }
            if (g_nPlayer_Rank < 4)
            {
                // Rank 0 would mean no rank was ever set, so it earns nothing.
                if (g_nPlayer_Rank > 0)
                {
                    int _n1 = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) { _n1 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);} 
                    _n1 ++;
                    ES2.Save(_n1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue); // Update "now" safe !! For Challenge !

                    strPrizeType0 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_'); 

                    label6.label.text = g_nPlayer_Rank.ToString();
                    label8.label.text = strPrizeType0[g_nPlayer_Rank-1];

                    int _n0 = 0;
                    // Example: a prize of 200 for second place in a 4-car race gives 600.
                    _n0 = int.Parse(strPrizeType0[g_nPlayer_Rank-1]) * (g_nTotalCar - 1);
                    work_ggs.g_Result_Score_Got = _n0;
                    Get_Award(_n0);

                    int _nrecord = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue)) 
                    { 
                        _nrecord = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                    }
                    _nrecord += _n0;
                    ES2.Save(_nrecord, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                                        
                    _nrecord = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue)) 
                    { 
                        _nrecord = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                    }
                    _nrecord += _n0;
                    ES2.Save(_nrecord, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

                    button5.setEnabled(false);
                    label22.setEnabled(false);
                }
            }

            CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>(); 
            g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
            g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
            g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
            g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
            
            int _nnx = g_nRec_Item_Gun;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            _nnx = g_nRec_Item_Speed;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            _nnx = g_nRec_Item_Missile;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            _nnx = g_nRec_Item_Mine;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 
            
            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
                        
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);

                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color _color = new Color();
                _color.r = (255.0f);
                _color.g = (128.0f);
                _color.b = (0.0f);
                _color.a = (255.0f);

                label28.label.text = XML_Get_ITEM_Text("label28",10);
                label28.setColor(_color);
                                    
            }

            image27.setEnabled(true);

            string _strLangImg = "ENG";

            if (g_str_Lang == "BIG5" || g_str_Lang == "GB") 
            {
                _strLangImg = g_str_Lang;
            }
            switch(g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
                case 4:
                    break;
            }
            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + _strLangImg) as Texture;
                image28.setEnabled(false);
            }
        }
    }
    /// <summary>
    /// Builds the mode 10 result locally when the race reports finished. Rows are filled with each
    /// car's distance and participant ID, then sorted by distance, longest first, by pairwise
    /// swaps. The host (g_n_RoomHost 3) broadcasts the order as message "110" for
    /// Result_Mode_Multiplayer_Come on the other clients. Awards and saves follow the same rules as
    /// that method.
    /// </summary>
    private void Result_Mode_Multiplayer()
	{
        if (g_nGameMode == 10 && work_ggs.g_n_Battle_Finish == 1 )
        {
          // Moving the finish flag to 2 stops this block from running again.
          work_ggs.g_n_Battle_Finish = 2;

            int _racetotalcount = g_nTotalCar;
            int n;
            work_ggs.g_n_Battle_Finish = 2;

            container1.setEnabled(false);
            container2.setEnabled(true);
            container5.setEnabled(true);

            g_nPrev_View_Type = gDat_Battle.g_nSet_View;
            gDat_Battle.g_nSet_View = 3;
            if (g_b_Hide_FB_Button == true)
            {
                button16.setEnabled(false);
                button18.setEnabled(false);
            }

            image49.setEnabled(false);
            label19.setEnabled(false);
            label5.setEnabled(false);

            // Result 
            CarAI_CKIT CKIT0;
            for (int k = 0; k < g_nTotalCar; k ++)
            {
                CKIT0 = gobjs_Car[k].GetComponent<CarAI_CKIT>();
                g_lis_ResultGUIItems[k].fRacLength = CKIT0.g_Race_fAccDistance + CKIT0.g_Race_fRunLength;
                g_lis_ResultGUIItems[k].strParticiptant = CKIT0.g_str_ParticipantId;
            }
            // Example: distances 300, 500 and 400 end as 500, 400 and 300, with their IDs moved
            // along.
            for (int k = 0; k < g_nTotalCar - 1; k ++)
            {
                for (int k1 = k+1; k1 < g_nTotalCar; k1 ++)
                {
                    if (g_lis_ResultGUIItems[k].fRacLength < g_lis_ResultGUIItems[k1].fRacLength)
                    {
                        // swap_data
                        float _tmp0 = g_lis_ResultGUIItems[k].fRacLength;
                        string _tmp1 = g_lis_ResultGUIItems[k].strParticiptant;

                        g_lis_ResultGUIItems[k].fRacLength = g_lis_ResultGUIItems[k1].fRacLength;
                        g_lis_ResultGUIItems[k].strParticiptant = g_lis_ResultGUIItems[k1].strParticiptant;

                        g_lis_ResultGUIItems[k1].fRacLength = _tmp0;
                        g_lis_ResultGUIItems[k1].strParticiptant = _tmp1;
                    }
                }
            }
            // Send multiplayer result to everyone
            if (work_ggs.g_n_RoomHost == 3)
            {
                string _strRank = string.Empty;
                // IDs are joined with '~' and no trailing separator, the format
                // Result_Mode_Multiplayer_Come splits.
                for (int k = 0; k < g_nTotalCar ; k ++)
                {
                    _strRank += g_lis_ResultGUIItems[k].strParticiptant;
                    if (k < (g_nTotalCar-1))
                    {
                        _strRank += "~";
                    }
                }
                string strJSON;
                strJSON = work_ggs.Convert2JSON("110", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), _strRank);
                work_ggs.Net_Msg_Send_Reliable(strJSON);
            }

            int _nrgn;
            string[] strPrizeType0 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_'); 

            
            for (int k = 0; k < g_lis_ResultGUIItems.Count; k ++)
            {
                if (k < g_nTotalCar)
                {
                    for (_nrgn = 0; _nrgn < work_ggs.g_lis_RoomMemeber.Count; _nrgn ++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[_nrgn].bUse  && g_lis_ResultGUIItems[k].strParticiptant == work_ggs.g_lis_RoomMemeber[_nrgn].ParticipantId)
                        {
                            g_lis_ResultGUIItems[k].img_Pic.image = work_ggs.g_lis_RoomMemeber[_nrgn].TexProfilePic;
                            g_lis_ResultGUIItems[k].img_Pic.setEnabled(true);

                            g_lis_ResultGUIItems[k].lblName.label.text = work_ggs.g_lis_RoomMemeber[_nrgn].strName;

                            if ( g_lis_ResultGUIItems[k].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId()) 
                            {
                                g_nPlayer_Rank = k + 1;
                            }
                        }
                    }
                    if (k < 3)
                    {
                        g_lis_ResultGUIItems[k].lblScore.label.text = strPrizeType0[k];
                    }
                }
            }

            CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            if (g_nPlayer_Rank < 4)
            {
                if (g_nPlayer_Rank > 0)
                {
                    int _n1 = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue)) { _n1 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue);} 
                    _n1 ++;
                    ES2.Save(_n1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nDaily_Round_Number].sValue); // Update "now" safe !! For Challenge !

                    strPrizeType0 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_'); 

                    label6.label.text = g_nPlayer_Rank.ToString();
                    label8.label.text = strPrizeType0[g_nPlayer_Rank-1];

                    int _n0 = 0;
                    _n0 = int.Parse(strPrizeType0[g_nPlayer_Rank-1]) * (g_nTotalCar - 1);
                    work_ggs.g_Result_Score_Got = _n0;
                    Get_Award(_n0);

                    int _nrecord = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue)) 
                    { 
                        _nrecord = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                    }
                    _nrecord += _n0;
                    ES2.Save(_nrecord, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award].sValue);
                                        
                    _nrecord = 0;
                    if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue)) 
                    { 
                        _nrecord = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);
                    }
                    _nrecord += _n0;
                    ES2.Save(_nrecord, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Mode10_Sum_Award_Now].sValue);

                    button5.setEnabled(false);
                    label22.setEnabled(false);
                }
            }
            
            CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>(); 
            g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
            g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
            g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
            g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
            
            n = g_nRec_Item_Gun;
            ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            n = g_nRec_Item_Speed;
            ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            n = g_nRec_Item_Missile;
            ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            n = g_nRec_Item_Mine;
            ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 
            
            if (g_nGameMode == 10)
            {
                ES2.Save(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
                        
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);

                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color _color = new Color();
                _color.r = (255.0f);
                _color.g = (128.0f);
                _color.b = (0.0f);
                _color.a = (255.0f);

                label28.label.text = XML_Get_ITEM_Text("label28",10);
                label28.setColor(_color);
                                    
            }

            image27.setEnabled(true);

            string _strLangImg = "ENG";

            if (g_str_Lang == "BIG5" || g_str_Lang == "GB") 
            {
                _strLangImg = g_str_Lang;
            }
            switch(g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + _strLangImg) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
                case 4:
                    break;
            }
            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + _strLangImg) as Texture;
                image28.setEnabled(false);
            }

        }
	}

    /// <summary>
    /// Animates the steering wheel icon. With anti-slip on, it eases toward 10 times the auto-slip
    /// driving range and shows the auto-drive seconds left. Otherwise it eases toward 30 times the
    /// steering angle. Lerp at 0.35 closes 35 percent of the gap each frame: from 0 toward 30 it
    /// gives 10.5, then about 17.3.
    /// </summary>
    private void Menu_Wheel_Anim()
    {
		CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
		if (CKIT0.g_n_AnitSlipOut == 1)
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 10 * CKIT0.g_f_AutoSlip_DrivingRange, 0.35f);
            // Casting to int truncates, so 14.8 seconds shows 14.
            int n = (int)CKIT0.g_float_Auto_Driving_RemainTime;

			label58.label.text = n.ToString();
			image22.setEnabled(true);
			label58.setEnabled(true);
		}
		else
		{
			g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 30 * CKIT0.g_fRT_SteerAngle, 0.35f);
			image22.setEnabled(false);
			label58.setEnabled(false);
		}
        image22.setRotation(g_f_Pic_tiring_angle);
    }
	

    /// <summary>
    /// A point counts as visible when it is within 300 units of the camera and less than 90 degrees
    /// from the camera's forward direction, which covers the whole front half-space.
    /// </summary>
    private bool Check_Visible_In_Camera(Vector3 vPosObj)
    {
        // get Direction
        Vector3 p0 = vPosObj - Camera.main.transform.position; 
		float angle = Vector3.Angle(Camera.main.transform.forward, p0);
        if (Vector3.Magnitude(p0) > 300.0f) // beyond showing
        {
            return(false);
        }
        if (angle < 90)
        {
            return(true);
        }
        return(false);
    }

    /// <summary>
    /// Keeps each remote player's name tag over their car in mode 10. Cars are matched to room
    /// members by participant ID, and the local player is skipped. A tag hides when its car is
    /// behind the camera or farther than 300 units.
    /// </summary>
    private void Multiplayer_Other_Pic_Pos_update()
    {
        if (g_nGameMode == 10)
        {
            Rect _rt;
            for (int ki0 = 0; ki0 < g_nTotalCar; ki0 ++)
            {
                CarAI_CKIT CKITt = gobjs_Car[ki0].GetComponent<CarAI_CKIT>();
                if ((bool)CKITt == true)
                {
                    for (int ki1 = 0; ki1 < work_ggs.g_lis_RoomMemeber.Count; ki1 ++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[ki1].bUse == true && work_ggs.g_lis_RoomMemeber[ki1].ParticipantId == CKITt.g_str_ParticipantId && work_ggs.g_lis_RoomMemeber[ki1].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                        {
                            Vector3 _v3 = CKITt.transform.position;
                            if (Check_Visible_In_Camera(_v3) == true)
                            {
                                float _f_distance = Vector3.Magnitude(_v3 - Camera.main.transform.position);
                                float _fnOffset;
                                // The tag's lift grows with distance, 5 units per 300, clamped to
                                // 1.5 to 5. Example: at 150 units it is 2.5.
                                _fnOffset = 5.0f * _f_distance / 300.0f;
                                _fnOffset = Mathf.Clamp(_fnOffset,1.5f,5.0f);
                                _v3.y += (_fnOffset);
                                Vector3 _v3x_screencalc = Camera.main.WorldToScreenPoint(_v3);
                                if (g_lis_GGSGUIItems[ki1].img_Pic) 
                                {
                                    _rt = g_lis_GGSGUIItems[ki1].img_Pic.getAbsoluteRect();

                                    Vector2 p;
                                    p.x = _v3x_screencalc.x - (_rt.width/2);
                                    
                                    // WorldToScreenPoint measures y from the bottom and iGUI from
                                    // the top, so y is flipped. Subtracting the height puts the
                                    // tag's bottom on the point, and half the width centres it.
                                    p.y = (Screen.height - _v3x_screencalc.y) - _rt.height;

                                    g_lis_GGSGUIItems[ki1].img_Pic.setPosition(p);
                                    g_lis_GGSGUIItems[ki1].img_Pic.setEnabled(true);
                                }
                            }
                            else
                            if (g_lis_GGSGUIItems[ki1].img_Pic) 
                            {
                                g_lis_GGSGUIItems[ki1].img_Pic.setEnabled(false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frame loop. Until both shared loads finish, only the room-member summary runs. The first
    /// ready frame runs InitG and the language passes, and later calls in the same frame spawn cars
    /// before the per-car methods read them. Ranking, results and the room-close check run every
    /// tenth frame.
    /// </summary>
    void Update() 
    {
        int i;
        string _strTest = string.Empty;
        // While results show, this builds a text summary of the used room members in a local
        // string.
        if (container2.enabled == true)
        {
            _strTest = string.Empty;
            for (i = 0 ; i < work_ggs.g_lis_RoomMemeber.Count; i ++)
            {
                if (work_ggs.g_lis_RoomMemeber[i].bUse == true)
                {
                    _strTest += i.ToString() + " used " + work_ggs.g_lis_RoomMemeber[i].bUse.ToString() ;
                    _strTest += " participant id " + work_ggs.g_lis_RoomMemeber[i].ParticipantId;
                    _strTest += " rank " + work_ggs.g_lis_RoomMemeber[i].nRank;
                    _strTest += " name " + work_ggs.g_lis_RoomMemeber[i].strName;
                    
                    _strTest += "\n";
                    
                }
            }
        }



        if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false)
            return;

		if (g_bReq_Init)
		{
			g_bReq_Init = false;
			InitG();
			if (gDat_Battle.g_nSet_View == 0){
				image3.image = Resources.Load("game/eye_3") as Texture;
			}else if (gDat_Battle.g_nSet_View == 1){
				image3.image = Resources.Load("game/eye_1_T0") as Texture;
			}else if (gDat_Battle.g_nSet_View == 2){
				image3.image = Resources.Load("game/eye_1_T1") as Texture;
			}
            print("set view  "+gDat_Battle.g_nSet_View);
            Language_Update();
            Update_Direct_Button_Change();
            Update_Direct_Label_Change();
		}
        
        // A countdown signal from the host clears stage 20 so CountDown can begin.
        if (work_ggs.g_n_CountDownStart == 1)
        {
            work_ggs.g_n_CountDownStart = 0;
            g_nBattleStartCountDownStage = 0;
        }

        if (g_nBattleStart == 0 && g_nGameMode == 10)
        {
            if (g_nBattleStartCountDownStage == 20)
            {
                // While waiting, the host (g_n_RoomHost 3) resends the countdown signal every 61
                // frames, about 2 s at 30 fps. Once the signal arrives the stage leaves 20 and
                // resending stops.
                if (work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_CountDownStart == 0)
                {
                    g_nMultiplayer_Start_CountDownCount ++;
                    if (g_nMultiplayer_Start_CountDownCount > 60)
                    {
                        work_ggs.Send2AllCountDown();
                        g_nMultiplayer_Start_CountDownCount = 0;
                    }
                }
            }
        }
        
        Editor_Input();

        Check_FB_Share();
        Sim_Keyboard();
        AndroidControlling();
        // InitPlaySet must come before the calls below that read gobjs_Car[0] on the first ready
        // frame.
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

        int n = 0;
        CarAI_CKIT CKIT0;
        // Race time accumulates only for cars running in run stage 1; Result_Mode compares these
        // totals.
        for (n = 0; n < g_nTotalCar; n ++)
        {
            CKIT0 = gobjs_Car[n].GetComponent<CarAI_CKIT>();
            if(CKIT0.g_bRun && (CKIT0.g_nRunStage == 1))
            {
                CKIT0.g_faccRaceTime += Time.deltaTime;
            }
        }

        RandGet_Display();

        // The calls after this return run once every ten frames.
        g_nRunCount ++;
        if (g_nRunCount < 10)
            return;

        g_nRunCount = 0;
		
		Racing_Menu_Info();
		Running_diff_mode();
		Result_Mode();
        Result_Mode_Multiplayer();
        Result_Mode_Multiplayer_Come();

        // A room-close request shows container6, closes the pause panel and leaves the current
        // Google Play Games room if there is one.
        if (work_ggs.g_n_RoomCloseReq == 1)
        {
            g_nRunCount = 0;
            work_ggs.g_n_RoomCloseReq = 0;
            container6.setEnabled(true);
            container3.setEnabled(false);
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            if ((object)room != null)
            {
                GoogleGPGS.Instance().LeaveRoom(room.roomId);
            }
            GoogleGPGSListener.g_n_Allow2Room = 0;
        }

    }
    
    /// <summary>
    /// Pulses the item icons after a random pickup. Each counter the car sets drops by one per
    /// frame, with scale 1.0 on multiples of 3 and 1.5 otherwise. Example: from 9 the scales are
    /// 1.5, 1.5, 1.0, 1.5, 1.5, 1.0, 1.5, 1.5, ending at 1.0 when the counter reaches 0.
    /// </summary>
    private void RandGet_Display()
    {
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (CKIT0.g_n_RandGet_Speed > 0)
        {
            CKIT0.g_n_RandGet_Speed --;
            if (CKIT0.g_n_RandGet_Speed % 3 == 0)
            {
                image55.setScale(1.0f);
            }
            else
            {
                image55.setScale(1.5f);
            }
        }
        if (CKIT0.g_n_RandGet_Gun > 0)
        {
            CKIT0.g_n_RandGet_Gun --;
            if (CKIT0.g_n_RandGet_Gun % 3 == 0)
            {
                image56.setScale(1.0f);
            }
            else
            {
                image56.setScale(1.5f);
            }
        }
        if (CKIT0.g_n_RandGet_Missile > 0)
        {
            CKIT0.g_n_RandGet_Missile --;
            if (CKIT0.g_n_RandGet_Missile % 3 == 0)
            {
                image57.setScale(1.0f);
            }
            else
            {
                image57.setScale(1.5f);
            }
        }
        if (CKIT0.g_n_RandGet_Mine > 0)
        {
            CKIT0.g_n_RandGet_Mine --;
            if (CKIT0.g_n_RandGet_Mine % 3 == 0)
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
    /// Adds an award to the saved points and writes a new check string. The string is the integer
    /// sum of the new points, the share count and the share times, followed by the text of row 210.
    /// Example: points 500 plus award 200, share count 3 and times 2 give "705" followed by that
    /// text; its lowercase SHA-256 hex goes to the row 102 key.
    /// </summary>
    private void Get_Award(int _Amount)
    {
        int _nn = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue);
        int _nv1 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_nFBShare].sValue);
        int _nv2 = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Now_FBShare_Times].sValue);
        
        _nn += _Amount;

		string _NoiseMakerX = (string)XML_DB.g_lis_BaseValue_S[210].sValue;
		string _strNoisex = (_nn + _nv1 + _nv2 + _NoiseMakerX);

        // The stage accumulation total grows only when its key already exists.
        if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue)) { 
            int _nrecord = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
            _nrecord += _Amount;
            ES2.Save(_nrecord, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Stage_Acmulation_Points].sValue);
        }

        ES2.Save(_nn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nSavePoints].sValue); // Update "now" safe!! Update v1 by v0 parameter + 1
        
        string _strChk = Md5Sum(_strNoisex).ToLower();
        ES2.Save(_strChk, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue); // Update check value to v3 safe!!
    }

    /// <summary>
    /// Tool that writes the current track's waypoint layout as SCENE XML to a fixed file path. It
    /// looks up objects named SB_000 to SB_299, zero-padded to three digits. For each, it casts
    /// 1000-unit rays right and left from 0.2 above the object's centre to find the two road edges.
    /// </summary>
    public void button7_ClickUp(iGUI.iGUIButton caller)
    {  
        System.IO.StreamWriter outputFile = null;
        string a0 = "";
        outputFile = System.IO.File.CreateText ("e:\\scene000.TXT");
        outputFile.WriteLine ("<SCENE>");

        Vector3 vCenter;
        vCenter = new Vector3();
        
        Vector3 _Pos4;
        _Pos4 = new Vector3();

        Vector3 _Pos5;
        _Pos5 = new Vector3();

        Ray ray;
        ray = new Ray();

        for (int idx1_0 = 0; idx1_0 < 300; idx1_0 ++)
        {
            GameObject _gotraffic;
            if (idx1_0 < 10)
            {
                _gotraffic = GameObject.Find("SB_00" + idx1_0.ToString());
            }
            else if (idx1_0 >= 10 && idx1_0 < 100)
            {
                _gotraffic = GameObject.Find("SB_0" + idx1_0.ToString());
            }
            else
            {
                _gotraffic = GameObject.Find("SB_" + idx1_0.ToString());
            }
                                            
            if (_gotraffic)
            {
                vCenter = _gotraffic.transform.position;
                
                vCenter.y += 0.2f;

                ray.origin = vCenter;
                RaycastHit hit;
                ray.direction = _gotraffic.transform.right;
                if (Physics.Raycast (ray, out hit, 1000)) 
                {
                    // When a ray hits nothing, _Pos4 or _Pos5 keeps the previous waypoint's hit
                    // point.
                    _Pos4 = hit.point;
                }
                ray.direction = - _gotraffic.transform.right;
                if (Physics.Raycast (ray, out hit, 1000)) 
                {
                    _Pos5 = hit.point;
                }            

                // Each line holds the ID, the centre, then the right and left hits as attributes
                // x0 to z2, with the ID repeated as the element text. Numbers use the current
                // culture's formatting.
                a0 = string.Format("<WAYPOINT ID=\"" + idx1_0.ToString() + "\" x0=\"" + vCenter.x.ToString() + "\" y0=\"" + vCenter.y.ToString() + "\" z0=\"" + vCenter.z.ToString() + "\" x1=\"" + _Pos4.x.ToString()+ "\" y1=\"" + _Pos4.y.ToString() + "\" z1=\"" + _Pos4.z.ToString()  + "\" x2=\"" + _Pos5.x.ToString()+ "\" y2=\"" + _Pos5.y.ToString() + "\" z2=\"" + _Pos5.z.ToString());
                a0 += ("\" >"+idx1_0.ToString()+"</WAYPOINT>");

                outputFile.WriteLine (a0);
             }
        }
        
        outputFile.WriteLine ("</SCENE>");
    	outputFile.Close();
    }
    
    
    // Button 
    // 0b main menu 
    public void button3_ClickUp(iGUI.iGUIButton caller)
    {
		// Single-player modes save item counts and score and set the go-to-menu flag and last
		// mode. Mode 10 tells the room the game completed. Either way, level 1 loads.
		XML_DB.SndEffect_Play(4);
        // g_nGameMode < 5 covers the single-player modes 1 to 3.
        if (g_nGameMode < 5)
        {
            CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
            g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
            g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
            g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
                
            g_nTestValue = 888; 
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
        
            int _nnx = g_nRec_Acc_Score_New;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state

            _nnx = g_nRec_Item_Gun;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            _nnx = g_nRec_Item_Speed;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            _nnx = g_nRec_Item_Missile;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            _nnx = g_nRec_Item_Mine;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 

            g_bReqGotoTrackSel = true;
        }
        if (g_nGameMode == 10)
        {
            // Stage 5 marks a completed networked game for work_ggs.
            work_ggs.g_n_Stage_Game = 5;
            work_ggs.Send2All_Back2ChatRoom_CompleteGame();
        }
            Application.LoadLevel(1);
    }

    // 0c restart game
    public void button4_ClickUp(iGUI.iGUIButton caller)
    {
		// Saves item counts so a later scene load sees them, then restarts in place under the
		// fading overlay.
		XML_DB.SndEffect_Play(4);
        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
        g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
        g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
        g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
        
        int _nnx = g_nRec_Item_Gun;
        ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
        _nnx = g_nRec_Item_Speed;
        ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
        _nnx = g_nRec_Item_Missile;
        ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
        _nnx = g_nRec_Item_Mine;
        ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 

        g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
        reStartGame();
    }

    /// <summary>
    /// Next track. The level to load is scene ID + 3, so scene 0 continues to level 3. It loads
    /// only when the next track's lock key reads 0; otherwise the handler saves and returns to
    /// level 1. On the last track the index is clamped, so the current track's own lock decides.
    /// </summary>
    public void button5_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4);
        int nSceneX = gDat_Battle.g_s_nSceneID + 3;
        int _nSceneidnex = gDat_Battle.g_s_nSceneID + 1;
        if (_nSceneidnex >= XML_DB.g_lis_Scene.Count)
        {
            _nSceneidnex = XML_DB.g_lis_Scene.Count - 1;
        } 

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
        g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
        g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
        g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;

        string _strlockname = XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_StrTrackLocked].sValue + _nSceneidnex.ToString();
        // A missing lock key counts as locked.
        int _n_oldlock = 1;
        if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strlockname)) 
        { 
		     _n_oldlock = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strSelKeyLocked].sValue + _strlockname);
        }
    
		if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && _n_oldlock == 0)
        {
            int _nnx = g_nRec_Item_Gun;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            _nnx = g_nRec_Item_Speed;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            _nnx = g_nRec_Item_Missile;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            _nnx = g_nRec_Item_Mine;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 

            int _nnn = g_nRec_Acc_Score_New;
            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);  // Current User Accumulate Score
            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
            Application.LoadLevel(nSceneX);
        }
        else
        {
            g_nTestValue = 888; 
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            int _nnn = g_nRec_Acc_Score_New;
            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state

            int _nnx = g_nRec_Item_Gun;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            _nnx = g_nRec_Item_Speed;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            _nnx = g_nRec_Item_Missile;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            _nnx = g_nRec_Item_Mine;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 
            _nnn = g_nRec_Acc_Score_New;
            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score_Old].sValue);  // Current User Accumulate Score
            ES2.Save(_nnn, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Acc_Score].sValue);  // will be go state
            g_bReqGotoTrackSel = true;
            Application.LoadLevel(1);
        }
    }

    
    //Restart
    public void button6_ClickUp(iGUI.iGUIButton caller)
    {  
        // Resume: closes the pause panel and restores normal time.
        g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);
        Time.timeScale = 1;
        g_nPopUpMenuStage = 0;
    }

    //main menu
    public void button14_ClickUp(iGUI.iGUIButton caller)
    {  
        // Restarts the current race from the pause panel: stops the music, shows the fade overlay,
        // calls reStartGame and restores normal time.
        g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play(4);
        bgmMusic.Stop();
        container3.setEnabled(false);
        g_f_Open_FadeOutRate = 1.0f;
		container4.setEnabled(true);
        reStartGame();

        Time.timeScale = 1;
    }

    //track select
    public void button15_ClickUp(iGUI.iGUIButton caller)
    {  
        // Leaves for level 1. Single-player modes save item counts and the go-to-menu flags; mode
        // 10 tells the room the game was not finished.
        g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);
        if (g_nGameMode < 5)
        {
            // Time is restored before the scene change because Time.timeScale carries over to the
            // next scene.
            Time.timeScale = 1;

            g_nTestValue = 888; 
            ES2.Save(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_bGoMenu].sValue);
            ES2.Save(g_nGameMode, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_nGameMode_Last].sValue);
            
            CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = (ObscuredInt)CKIT0.g_nItem_Gun;
            g_nRec_Item_Speed = (ObscuredInt)CKIT0.g_nItem_Speed;
            g_nRec_Item_Missile = (ObscuredInt)CKIT0.g_nItem_Missile;
            g_nRec_Item_Mine = (ObscuredInt)CKIT0.g_nItem_Mine;
        
            int _nnx = g_nRec_Item_Gun;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Gun].sValue); 
            _nnx = g_nRec_Item_Speed;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Speed].sValue); 
            _nnx = g_nRec_Item_Missile;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Missile].sValue); 
            _nnx = g_nRec_Item_Mine;
            ES2.Save(_nnx, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Item_Mine].sValue); 
            g_bReqGotoTrackSel = true;
        }
        if (g_nGameMode == 10)
        {
            // Stage 2 marks an unfinished networked game for work_ggs.
            work_ggs.g_n_Stage_Game = 2;
            work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
        }
            Application.LoadLevel(1);
    }

    /// <summary>
    /// Sends a weapon use to the other players in mode 10 as message "140"; other modes send
    /// nothing. The payload joins type, position x, y, z and rotation w, x, y, z with '_'. Types
    /// are 2 gun, 3 missile, 4 mine and 5 speed-up. Example: "2_10.5_0.3_-4_1_0_0_0".
    /// </summary>
    private void SendWeapon2Other(int _nType, Vector3 v3Pos,  Quaternion quaRot)
    {
        if (work_ggs.g_n_GameMode != 10)
            return;
        int _nAction = _nType;

        string _str = _nAction.ToString();

        _str += "_";
        _str += v3Pos.x.ToString();
        _str += "_";
        _str += v3Pos.y.ToString();
        _str += "_";
        _str += v3Pos.z.ToString();

        _str += "_";
        _str += quaRot.w.ToString();
        _str += "_";
        _str += quaRot.x.ToString();
        _str += "_";
        _str += quaRot.y.ToString();
        _str += "_";
        _str += quaRot.z.ToString();
        
        string strJSON;
        strJSON = work_ggs.Convert2JSON("140", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), _str);
        work_ggs.Net_Msg_Send_Reliable(strJSON);
    }
    
    /// <summary>
    /// Computes SHA-256. The input's ASCII bytes are hashed, with characters outside ASCII encoded
    /// as '?', and the 32-byte result is written as 64 uppercase hex digits. The callers here
    /// lowercase it.
    /// </summary>
    public string Md5Sum(string input)
    {
        // Create a new instance of the SHA256 object.
        SHA256 md5Hasher = SHA256.Create ();
 
        // Convert the input string to a byte array and compute the hash.
        byte[] data = md5Hasher.ComputeHash (Encoding.ASCII.GetBytes (input));
 
        // Create a new Stringbuilder to collect the bytes and create a string.
        StringBuilder sBuilder = new StringBuilder ();
 
        // Loop through each byte of the hashed data and format each one
        // as a hexadecimal string.
        for (int i = 0; i < data.Length; i++) {
                // X2 gives two uppercase hex digits per byte, so 10 becomes "0A".
                sBuilder.Append (data [i].ToString ("X2"));
        }
 
        // Return the hexadecimal string.
        return sBuilder.ToString ();
    }

    /// <summary>
    /// Share button. With no network, it shows notice 2 and stops. From stage 0 it starts the
    /// three-frame capture and makes the button passive while ResultMenu_Anim_Capture prepares the
    /// preview. From stage 2 it posts the image, sets post status 1 for Check_FB_Share and resets
    /// the stage to 0. The notice text depends on work_ggs.g_b_Hide_Ranking.
    /// </summary>
    public void button16_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4);
		if (Application.internetReachability == NetworkReachability.NotReachable) 
        {
            label23.opacity = 1.0f;
            label23.setEnabled(true);
            label23.label.text = XML_Get_ITEM_Text("label23",2);
            return;
        }

        label23.setEnabled(false);
		if (g_n_Facebook_Stage == 0)
		{
            g_n_Start_Screen_Capture = 1;

			g_n_Facebook_Stage = 1;
			g_nScreenCapture_TimeCount = 0;
            button16.label.text = XML_Get_ITEM_Text("button16",1);
			button16.passive = true;

		}
		else
		{
			image33.setEnabled(false);
            button16.passive = true;
            // Post Image on Facebook
            Publish_Image_On_Facebook();
            g_nFB_Share_Status = 1;

     		button16.label.text = XML_Get_ITEM_Text("button16",6);
     		g_n_Facebook_Stage = 0;
            if (work_ggs.g_b_Hide_Ranking == false)
            {
     		    label23.label.text = XML_Get_ITEM_Text("label23",0);
            }
            else
            {
     		    label23.label.text = XML_Get_ITEM_Text("label23",3);
            }
            g_n_Facebook_logon_status = 0;
		}
    }
    
    /// <summary>
    /// Posts the saved screenshot with a message chosen by platform ID: IDs 2 and 4 have their own
    /// message, 5 posts nothing, and any other ID uses the default message.
    /// </summary>
    private void Publish_Image_On_Facebook()
    {
        string pathToFile = Application.persistentDataPath + "/" + screenshotFilename;
        byte[] bytes = System.IO.File.ReadAllBytes(pathToFile);

        if (g_nSel_PlatformID == 2)
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://store.example/armored-off-road-racing/ios");
        }
        else if (g_nSel_PlatformID == 4)
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://store.example/armored-off-road-racing/kindle");
        }
        else if (g_nSel_PlatformID == 5)
        {
        }
        else
        {
            FacebookSNS.Instance().PostImage(bytes, "I am playing the [ Armored Off-Road Racing ] Racing Game. It is a very funny and exciting game. I recommend this game to you.  \n https://store.example/armored-off-road-racing/android");
        }
    }

    /// <summary>
    /// Profile picture toggle, ignored while a login is pending (state 2). From state 0, it loads
    /// the picture for the saved Facebook ID if the saved login flag is 1; otherwise it starts a
    /// login and lets Checking_FB_UserInfo finish. From state 1, it hides the picture.
    /// </summary>
    public void button18_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_n_Show_FB_Profile_Pic == 2)
            return;
        XML_DB.SndEffect_Play(4);

        if (g_n_Show_FB_Profile_Pic == 0)
        {
            g_n_Show_FB_Profile_Pic = 1;
            button18.label.text = XML_Get_ITEM_Text("button18",1);
            if (ES2.Exists( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue)) 
            { 
                g_n_FB_Logon = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_n_FB_ID_Logon].sValue);
            }
            if (g_n_FB_Logon == 1)
            {
                string _strFBID = ES2.Load<string>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_strFB_ID].sValue);
                StartCoroutine(Load_Facebook_Image(_strFBID));
            }
            else
            {
                g_n_Show_FB_Profile_Pic = 2;
                g_n_FB_wait_login_count = 0;
                FacebookSNS.Instance().Login(); // On Listener
            }
        }
        else
        {
            button18.label.text = XML_Get_ITEM_Text("button18",0);
            g_n_Show_FB_Profile_Pic = 0;
            image34.setEnabled(false);
        }
     }

    /// <summary>
    /// Downloads the large profile picture for a Facebook ID from the Graph picture endpoint into
    /// Texx2D and shows it in image34. The loop body runs once.
    /// </summary>
    private IEnumerator Load_Facebook_Image(string _strFBID)
    {
        Texx2D = new Texture2D(4, 4);

        string url = "http://graph.facebook.com/"+_strFBID+"/picture?type=large";
        while (true)
        {
            WWW www = new WWW(url);
            // The coroutine resumes after the download finishes.
            yield return www;
            www.LoadImageIntoTexture(Texx2D);

            image34.image = Texx2D;
            image34.setEnabled(true);
            break;
        }
    }

	/// <summary>
	/// Polls touches every frame once the race has started and results are hidden. Touch y is
	/// flipped to iGUI's top-down coordinates, and each touch counts only for the first control it
	/// hits, in the order tested. Brake and accelerate are level-triggered every frame, and brake
	/// wins over accelerate. Weapons and auto-drive fire on the press edge using the g_b_Trigger
	/// flags. Speed-up and reposition need their buttons enabled.
	/// </summary>
	private void AndroidControlling()
	{
        if (container2.enabled == true)
            return;

		// InitG allocates seven slots, so this only guards an empty array.
		if (gobjs_Car.Length <= 0)
			return;
        if (g_nBattleStart != 1)
            return;
        
        bool b_Brake = false;
        bool b_Speed = false;
        bool b_SpeedUp = false;
        bool b_Repost = false;
        bool b_Gun = false; 
        bool b_Missile = false;
        bool b_AD = false;
        bool b_Mine = false;
        Vector3 wp;

        foreach (Touch touch in Input.touches)
        {
            wp = touch.position;
            wp.y = Screen.height - wp.y;

            // if Brake question
            if (button8.rect.Contains(wp))
            {
                b_Brake = true;
            }
            else if (button9.rect.Contains(wp))
            {      
                b_Speed = true;
            }
            else if (button10.rect.Contains(wp))
            {
                b_SpeedUp = true;
            }
            else if (button19.rect.Contains(wp))
            {
                b_Repost = true;
            }

            else if (image56.rect.Contains(wp))
            {
                b_Gun = true;
            }
            else if (image57.rect.Contains(wp))
            {
                b_Missile = true;
             }
            else if (image58.rect.Contains(wp))
            {
                b_Mine = true;
            }
            else if (image55.rect.Contains(wp))
            {
                b_AD = true;
            }
        }

        if (b_Brake == true)
        {
            Act_Brake_KeyDown();
        }
        else
        {
            Act_Brake_KeyUp();
        }

        // While braking, the accelerate state is left as it was.
        if (b_Brake == false)
        {     
            if (b_Speed == true)
            {
                Act_Speed_KeyDown();
            }
            else
            {
                Act_Speed_KeyUp();
            }
        }
        
        if (b_SpeedUp == true && button10.enabled == true)
        {
            Act_SpeedUp_KeyDown();
        }
        
        if (b_Repost == true && button19.enabled == true)
        {
	        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
	        CKIT0.Reposition_ClosePoint();
        }


        if (b_Gun == true && g_b_Trigger_Gun == false)
        {
            g_b_Trigger_Gun = true;
            Act_Gun_KeyDown();
        }
        else if (b_Gun == false && g_b_Trigger_Gun == true)
        {
            g_b_Trigger_Gun = false;
            Act_Gun_KeyUp();
        }

        if (b_Missile == true && g_b_Trigger_Missile == false)
        {
            g_b_Trigger_Missile = true;
            Act_Missile_KeyDown();
        }
        else if (b_Missile == false && g_b_Trigger_Missile == true)
        {
            g_b_Trigger_Missile = false;
            Act_Missile_KeyUp();
        }

        if (b_AD == true && g_b_Trigger_AutoDrive == false)
        {
            g_b_Trigger_AutoDrive = true;
            Act_AutoDrive_KeyDown();
        }
        else if (b_AD == false && g_b_Trigger_AutoDrive == true)
        {
            g_b_Trigger_AutoDrive = false;
            Act_AutoDrive_KeyUp();
        }

        
        if (b_Mine == true && g_b_Trigger_Mine == false)
        {
            g_b_Trigger_Mine = true;
            Act_Mine_KeyDown();
        }
        else if (b_Mine == false && g_b_Trigger_Mine == true)
        {
            g_b_Trigger_Mine = false;
            Act_Mine_KeyUp();
        }
    }

    public void button19_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Sensitivity cycles 0 to 4 and back to 0, updating the label and the car and saving the
    /// level. Example: pressing at level 4 gives level 0 and factor 0.5.
    /// </summary>
    public void button20_ClickUp(iGUI.iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4);
        g_nRec_Sensitive ++;
        if (g_nRec_Sensitive > 4)
            g_nRec_Sensitive = 0;
        
        button20.label.text = XML_Get_ITEM_Text("button20",g_nRec_Sensitive);

        CarAI_CKIT CKIT0 = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        switch(g_nRec_Sensitive)
        {
            case 0:
                CKIT0.g_f_Sensitive = 0.5f;
                break;
            case 1:
                CKIT0.g_f_Sensitive = 0.75f;
                break;
            case 2:
                CKIT0.g_f_Sensitive = 1.0f;
                break;
            case 3:
                CKIT0.g_f_Sensitive = 1.25f;
                break;
            case 4:
                CKIT0.g_f_Sensitive = 1.5f;
                break;
        }

        ES2.Save(g_nRec_Sensitive, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[(int)BaseValue_Index.BaseValue_Index_g_Rec_Sensitive].sValue);  
    }
    
    /// <summary>
    /// Fades the opening overlay by 0.01 per frame, about 100 frames or 3.3 s at 30 fps, then
    /// disables it. It holds while mode 10 waits in stage 20 for the host.
    /// </summary>
    private void Opening_Show()
	{
        if (container4.enabled == false )
            return;
        if (g_nBattleStartCountDownStage == 20)
            return;

        g_f_Open_FadeOutRate -= 0.01f;
        container4.opacity = g_f_Open_FadeOutRate;
        if (g_f_Open_FadeOutRate < 0)
        {
            container4.setEnabled(false);
        }
    }

    //==================================================
    private void Checking_FB_UserInfo()
    {
        // Facebook user info from the listener is consumed once: flag 1 copies and saves the ID,
        // name and photo, then marks the flag 2.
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

        // While button18 waits for a login, flag 2 loads the picture. A 120-frame timeout, about 4
        // s at 30 fps, or a login failure resets the button.
        if (g_n_Show_FB_Profile_Pic == 2)
        {
            if (FacebookSNSListener.g_n_UserInfoArrived == 2)
            {
                g_n_Show_FB_Profile_Pic = 1;
               button18.label.text = XML_Get_ITEM_Text("button18",1);
               StartCoroutine(Load_Facebook_Image(g_str_User_ID));
            }
            g_n_FB_wait_login_count ++;
            int _nrg0 = 120 - g_n_FB_wait_login_count;

            if (g_n_FB_wait_login_count >= 120)
            {
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18",0);
            }
            if (FacebookSNSListener.g_n_loginFail == 1)
            {
                FacebookSNSListener.g_n_loginFail = 0;
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18",0);
            }
        }
    }

    /// <summary>
    /// Leaves to level 1, marking stage 12 in mode 10, and raises the room-close request.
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
#region Add XML handling
    /// <summary>
    /// Reloads the language table; Update follows it with the button and label passes that apply
    /// it.
    /// </summary>
    private void Language_Update()
    {
        SQL_2_LANG();
    }

    /// <summary>
    /// Rebuilds g_lis_Lang from the TextAsset for the current language. Each BTN element becomes
    /// one clsLang built from its Name, Var, SEQ, DFS and TEXT attributes. If the resource is
    /// missing, Dfont1_xml is null and ToString throws.
    /// </summary>
    private void SQL_2_LANG()
    {
        g_lis_Lang.Clear();
        TextAsset Dfont1_xml = (TextAsset)Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
        
        // read the XML_ String
		string _str = Dfont1_xml.ToString();
		XMLInStream inStream = new XMLInStream(_str);
        inStream.List("BTN", (XMLInStream entryStream) => 
        {
            string Name, Var;
            int SEQ;
            float DFS;
            string TEXT;
            
            entryStream.Attribute("Name",out Name).Attribute("Var",out Var).Attribute("SEQ",out SEQ).Attribute("DFS",out DFS).Attribute("TEXT",out TEXT);

            clsLang _HHLangx = new clsLang();
            _HHLangx.Name = Name;
            _HHLangx.SEQ = SEQ;
            _HHLangx.VAR = Var;
            _HHLangx.fDFS = DFS;
            _HHLangx.sTEXT  = XML_TO_STRING_ADD_LineBreak(TEXT);
            g_lis_Lang.Add(_HHLangx);

        });
    }

    /// <summary>
    /// Splits on '~' and rejoins with "\n", so "Lap~Time" becomes two lines. A string without '~'
    /// comes back unchanged.
    /// </summary>
    private string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        string _result;
        string[] strsplit = strSource.Split('~');
        _result = strsplit[0];
        for (int k = 1; k < strsplit.Length; k ++)
        {
            _result = _result + "\n" + strsplit[k];
        }
        return(_result);
    }

    /// <summary>
    /// True when any row has the given VAR and SEQ.
    /// </summary>
    public static bool CHK_VAR_Exist( string strVar, int nSeq)
    {
        for (int j = 0; j < g_lis_Lang.Count; j ++)
        {
            if (g_lis_Lang[j].VAR == strVar && g_lis_Lang[j].SEQ == nSeq)
            {
                return true;
            }
        }
        return(false);
    }

    /// <summary>
    /// Returns the text of the first row with the given VAR and SEQ, or "none".
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq)
    {
        string _result = "none";

        for (int j = 0; j < g_lis_Lang.Count; j ++)
        {
            if (g_lis_Lang[j].VAR == strVar && g_lis_Lang[j].SEQ == nSeq)
            {
                return g_lis_Lang[j].sTEXT; 
            }
        }
        return(_result);
    }

    /// <summary>
    /// Returns the first matching row's font size scaled by aspect ratio over 16:9. Without a match
    /// it returns 0.5, unscaled.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq)
    {
        float _result = 0.5f;
        float _width_ratio = Screen.width / (float)Screen.height;
        _width_ratio /= 1.777f;

        for (int j = 0; j < g_lis_Lang.Count; j ++)
        {
            if (g_lis_Lang[j].VAR == strVar && g_lis_Lang[j].SEQ == nSeq)
            {
                return g_lis_Lang[j].fDFS * _width_ratio;
            }
        }
        return(_result);
    }
    
    /// <summary>
    /// Looks up by Name rather than VAR; the first match wins, or "none" is returned. The code uses
    /// it for button and label texts, with SEQ as the state index.
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string _result = "none";
        for (int j = 0; j < g_lis_Lang.Count; j ++)
        {
            if (g_lis_Lang[j].Name == strName && g_lis_Lang[j].SEQ == nSeq)
            {
                return g_lis_Lang[j].sTEXT; 
            }
        }
        return(_result);
    }
#endregion
}
