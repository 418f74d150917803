/*
 * Holds the state of a Unity MonoBehaviour partial class: serialized references to iGUI labels,
 * images, buttons, containers and other widgets, per-instance numbers, flags and strings, and
 * static lists and fields that every instance shares. The widget references are public and marked
 * HideInInspector, so Unity stores their assignments with the scene or prefab while keeping them
 * out of the Inspector. The private fields are not serialized, so each new instance starts from
 * the initializers written here. The static members belong to the type, not to an instance, so
 * their contents outlast any single instance and every instance sees the same values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using iGUI;

public partial class iGUICode_World:MonoBehaviour
{
	/// <summary>
	/// Being public, this reference is serialized by Unity, so a label assigned in the scene or
	/// prefab is restored on load. HideInInspector only hides it from the Inspector and does not
	/// stop serialization. A slot that was never assigned stays null.
	/// </summary>
	[HideInInspector]public iGUILabel label160;
	[HideInInspector]public iGUILabel label159;
	[HideInInspector]public iGUILabel label158;
	[HideInInspector]public iGUILabel label157;
	[HideInInspector]public iGUILabel label156;
	[HideInInspector]public iGUILabel label155;
	[HideInInspector]public iGUILabel label154;
	[HideInInspector]public iGUILabel label153;
	[HideInInspector]public iGUILabel label152;
	[HideInInspector]public iGUILabel label151;
	[HideInInspector]public iGUILabel label149;
	[HideInInspector]public iGUILabel label148;
	[HideInInspector]public iGUILabel label147;
	[HideInInspector]public iGUILabel label146;
	[HideInInspector]public iGUILabel label145;
	[HideInInspector]public iGUILabel label144;
	[HideInInspector]public iGUILabel label143;
	[HideInInspector]public iGUILabel label142;
	[HideInInspector]public iGUILabel label141;
	[HideInInspector]public iGUILabel label140;
	[HideInInspector]public iGUILabel label138;
	[HideInInspector]public iGUILabel label137;
	[HideInInspector]public iGUILabel label136;
	[HideInInspector]public iGUILabel label135;
	[HideInInspector]public iGUILabel label134;
	[HideInInspector]public iGUILabel label133;
	[HideInInspector]public iGUILabel label132;
	[HideInInspector]public iGUILabel label131;
	[HideInInspector]public iGUILabel label130;
	[HideInInspector]public iGUILabel label129;
	[HideInInspector]public iGUILabel label128;
	[HideInInspector]public iGUILabel label127;
	[HideInInspector]public iGUILabel label126;
	[HideInInspector]public iGUILabel label125;
	[HideInInspector]public iGUILabel label124;
	[HideInInspector]public iGUILabel label123;
	[HideInInspector]public iGUILabel label122;
	[HideInInspector]public iGUILabel label121;
	[HideInInspector]public iGUILabel label120;
	[HideInInspector]public iGUILabel label119;
	[HideInInspector]public iGUILabel label118;
	[HideInInspector]public iGUILabel label117;
	[HideInInspector]public iGUILabel label116;
	[HideInInspector]public iGUILabel label115;
	[HideInInspector]public iGUILabel label114;
	[HideInInspector]public iGUILabel label107;
	[HideInInspector]public iGUILabel label106;
	[HideInInspector]public iGUILabel label105;
	[HideInInspector]public iGUILabel label104;
	[HideInInspector]public iGUILabel label103;
	[HideInInspector]public iGUILabel label102;
	[HideInInspector]public iGUILabel label101;
	[HideInInspector]public iGUILabel label100;
	[HideInInspector]public iGUILabel label99;
	[HideInInspector]public iGUILabel label98;
	[HideInInspector]public iGUILabel label97;
	[HideInInspector]public iGUILabel label96;
	[HideInInspector]public iGUILabel label95;
	[HideInInspector]public iGUILabel label94;
	[HideInInspector]public iGUILabel label93;
	[HideInInspector]public iGUILabel label92;
	[HideInInspector]public iGUILabel label91;
	[HideInInspector]public iGUILabel label90;
	[HideInInspector]public iGUILabel label89;
	[HideInInspector]public iGUILabel label88;
	[HideInInspector]public iGUILabel label87;
	[HideInInspector]public iGUILabel label86;
	[HideInInspector]public iGUILabel label85;
	[HideInInspector]public iGUILabel label84;
	[HideInInspector]public iGUILabel label83;
	[HideInInspector]public iGUILabel label82;
	[HideInInspector]public iGUILabel label81;
	[HideInInspector]public iGUILabel label80;
	[HideInInspector]public iGUILabel label79;
	[HideInInspector]public iGUILabel label78;
	[HideInInspector]public iGUILabel label77;
	[HideInInspector]public iGUILabel label76;
	[HideInInspector]public iGUILabel label75;
	[HideInInspector]public iGUILabel label74;
	[HideInInspector]public iGUILabel label73;
	[HideInInspector]public iGUILabel label72;
	[HideInInspector]public iGUILabel label71;
	[HideInInspector]public iGUILabel label70;
	[HideInInspector]public iGUILabel label69;
	[HideInInspector]public iGUILabel label68;
	[HideInInspector]public iGUILabel label67;
	[HideInInspector]public iGUILabel label66;
	[HideInInspector]public iGUILabel label65;
	[HideInInspector]public iGUILabel label64;
	[HideInInspector]public iGUILabel label63;
	[HideInInspector]public iGUILabel label62;
	[HideInInspector]public iGUILabel label61;
	[HideInInspector]public iGUILabel label60;
	[HideInInspector]public iGUILabel label59;
	[HideInInspector]public iGUILabel label58;
	[HideInInspector]public iGUILabel label57;
	[HideInInspector]public iGUILabel label56;
	[HideInInspector]public iGUILabel label55;
	[HideInInspector]public iGUILabel label54;
	[HideInInspector]public iGUILabel label53;
	[HideInInspector]public iGUILabel label52;
	[HideInInspector]public iGUILabel label51;
	[HideInInspector]public iGUILabel label50;
	[HideInInspector]public iGUILabel label49;
	[HideInInspector]public iGUILabel label48;
	[HideInInspector]public iGUILabel label47;
	[HideInInspector]public iGUILabel label46;
	[HideInInspector]public iGUILabel label43;
	[HideInInspector]public iGUILabel label42;
	[HideInInspector]public iGUILabel label41;
	[HideInInspector]public iGUILabel label39;
	[HideInInspector]public iGUILabel label38;
	[HideInInspector]public iGUILabel label37;
	[HideInInspector]public iGUILabel label35; 
	[HideInInspector]public iGUILabel label34;
	[HideInInspector]public iGUILabel label25;
	[HideInInspector]public iGUILabel label24;
	[HideInInspector]public iGUILabel label23;
	[HideInInspector]public iGUILabel label21;
	[HideInInspector]public iGUILabel label19;
	[HideInInspector]public iGUILabel label18;
	[HideInInspector]public iGUILabel label17;
	[HideInInspector]public iGUILabel label16;
	[HideInInspector]public iGUILabel label15;
	[HideInInspector]public iGUILabel label14;
	[HideInInspector]public iGUILabel label12;
	[HideInInspector]public iGUILabel label11;
	[HideInInspector]public iGUILabel label10;
	[HideInInspector]public iGUILabel label9;
	[HideInInspector]public iGUILabel label8;
	[HideInInspector]public iGUILabel label6;
	[HideInInspector]public iGUILabel label5;
	[HideInInspector]public iGUILabel label4;
	[HideInInspector]public iGUILabel label3;
	[HideInInspector]public iGUILabel label2;
	[HideInInspector]public iGUILabel label1;
	/// <summary>
	/// Image references follow the same rule as the labels: serialized because they are public,
	/// hidden by HideInInspector, and null when the scene assigns nothing.
	/// </summary>
	[HideInInspector]public iGUIImage image232;
	[HideInInspector]public iGUIImage image231;
	[HideInInspector]public iGUIImage image217;
	[HideInInspector]public iGUIImage image216;
	[HideInInspector]public iGUIImage image203;
	[HideInInspector]public iGUIImage image201;
	[HideInInspector]public iGUIImage image191;
	[HideInInspector]public iGUIImage image190;
	[HideInInspector]public iGUIImage image189;
	[HideInInspector]public iGUIImage image188;
	[HideInInspector]public iGUIImage image182;
	[HideInInspector]public iGUIImage image181;
	[HideInInspector]public iGUIImage image178;
	[HideInInspector]public iGUIImage image177;
	[HideInInspector]public iGUIImage image174;
	[HideInInspector]public iGUIImage image165;
	[HideInInspector]public iGUIImage image156;
	[HideInInspector]public iGUIImage image146;
	[HideInInspector]public iGUIImage image143;
	[HideInInspector]public iGUIImage image142;
	[HideInInspector]public iGUIImage image126;
	[HideInInspector]public iGUIImage image125;
	[HideInInspector]public iGUIImage image117;
	[HideInInspector]public iGUIImage image113;
	[HideInInspector]public iGUIImage image109;
	[HideInInspector]public iGUIImage image108;
	[HideInInspector]public iGUIImage image107;
	[HideInInspector]public iGUIImage image105;
	[HideInInspector]public iGUIImage image104;
	[HideInInspector]public iGUIImage image103;
	[HideInInspector]public iGUIImage image102;
	[HideInInspector]public iGUIImage image101;
	[HideInInspector]public iGUIImage image100;
	[HideInInspector]public iGUIImage image99;
	[HideInInspector]public iGUIImage image98;
	[HideInInspector]public iGUIImage image97;
	[HideInInspector]public iGUIImage image96;
	[HideInInspector]public iGUIImage image95;
	[HideInInspector]public iGUIImage image94;
	[HideInInspector]public iGUIImage image93;
	[HideInInspector]public iGUIImage image92;
	[HideInInspector]public iGUIImage image91;
	[HideInInspector]public iGUIImage image90;
	[HideInInspector]public iGUIImage image89;
	[HideInInspector]public iGUIImage image88;
	[HideInInspector]public iGUIImage image87;
	[HideInInspector]public iGUIImage image86;
	[HideInInspector]public iGUIImage image85;
	[HideInInspector]public iGUIImage image84;
	[HideInInspector]public iGUIImage image82;
	[HideInInspector]public iGUIImage image77;
	[HideInInspector]public iGUIImage image76;
	[HideInInspector]public iGUIImage image75;
	[HideInInspector]public iGUIImage image71;
	[HideInInspector]public iGUIImage image70;
	[HideInInspector]public iGUIImage image69;
	[HideInInspector]public iGUIImage image68;
	[HideInInspector]public iGUIImage image67;
	[HideInInspector]public iGUIImage image66;
	[HideInInspector]public iGUIImage image64;
	[HideInInspector]public iGUIImage image63;
	[HideInInspector]public iGUIImage image62;
	[HideInInspector]public iGUIImage image61;
	[HideInInspector]public iGUIImage image60;
	[HideInInspector]public iGUIImage image59;
	[HideInInspector]public iGUIImage image58;
	[HideInInspector]public iGUIImage image57;
	[HideInInspector]public iGUIImage image56;
	[HideInInspector]public iGUIImage image55;
	[HideInInspector]public iGUIImage image54;
	[HideInInspector]public iGUIImage image50;
	[HideInInspector]public iGUIImage image49;
	[HideInInspector]public iGUIImage image48;
	[HideInInspector]public iGUIImage image47;
	[HideInInspector]public iGUIImage image46;
	[HideInInspector]public iGUIImage image44;
	[HideInInspector]public iGUIImage image43;
	[HideInInspector]public iGUIImage image42;
	[HideInInspector]public iGUIImage image39;
	[HideInInspector]public iGUIImage image37;
	[HideInInspector]public iGUIImage image18;
	[HideInInspector]public iGUIImage image17;
	[HideInInspector]public iGUIImage image16;
	[HideInInspector]public iGUIImage image15;
	[HideInInspector]public iGUIImage image14;
	[HideInInspector]public iGUIImage image13;
	[HideInInspector]public iGUIImage image12;
	[HideInInspector]public iGUIImage image11;
	[HideInInspector]public iGUIImage image10;
	[HideInInspector]public iGUIImage image9;
	[HideInInspector]public iGUIImage image8;
	[HideInInspector]public iGUIImage image7;
	[HideInInspector]public iGUIImage image6;
	[HideInInspector]public iGUIImage image5;
	[HideInInspector]public iGUIImage image4;
	[HideInInspector]public iGUIImage image3;
	[HideInInspector]public iGUIImage image2;
	[HideInInspector]public iGUIImage image1;
	/// <summary>
	/// Button references are serialized and hidden in the same way as the labels and images above.
	/// </summary>
	[HideInInspector]public iGUIButton button112;
	[HideInInspector]public iGUIButton button111;
	[HideInInspector]public iGUIButton button110;
	[HideInInspector]public iGUIButton button100;
	[HideInInspector]public iGUIButton button99;
	[HideInInspector]public iGUIButton button98;
	[HideInInspector]public iGUIButton button97;
	[HideInInspector]public iGUIButton button96;
	[HideInInspector]public iGUIButton button95;
	[HideInInspector]public iGUIButton button94;
	[HideInInspector]public iGUIButton button93;
	[HideInInspector]public iGUIButton button92;
	[HideInInspector]public iGUIButton button91;
	[HideInInspector]public iGUIButton button90;
	[HideInInspector]public iGUIButton button88;
	[HideInInspector]public iGUIButton button87;
	[HideInInspector]public iGUIButton button85;
	[HideInInspector]public iGUIButton button84;
	[HideInInspector]public iGUIButton button83;
	[HideInInspector]public iGUIButton button82;
	[HideInInspector]public iGUIButton button81;
	[HideInInspector]public iGUIButton button78;
	[HideInInspector]public iGUIButton button77;
	[HideInInspector]public iGUIButton button74;
	[HideInInspector]public iGUIButton button73;
	[HideInInspector]public iGUIButton button72;
	[HideInInspector]public iGUIButton button71;
	[HideInInspector]public iGUIButton button70;
	[HideInInspector]public iGUIButton button69;
	[HideInInspector]public iGUIButton button68;
	[HideInInspector]public iGUIButton button67;
	[HideInInspector]public iGUIButton button66;
	[HideInInspector]public iGUIButton button64;
	[HideInInspector]public iGUIButton button63;
	[HideInInspector]public iGUIButton button62;
	[HideInInspector]public iGUIButton button61;
	[HideInInspector]public iGUIButton button60;
	[HideInInspector]public iGUIButton button57;
	[HideInInspector]public iGUIButton button55;
	[HideInInspector]public iGUIButton button54;
	[HideInInspector]public iGUIButton button53;
	[HideInInspector]public iGUIButton button52;
	[HideInInspector]public iGUIButton button51;
	[HideInInspector]public iGUIButton button50;
	[HideInInspector]public iGUIButton button49;
	[HideInInspector]public iGUIButton button48;
	[HideInInspector]public iGUIButton button47;
	[HideInInspector]public iGUIButton button43;
	[HideInInspector]public iGUIButton button42;
	[HideInInspector]public iGUIButton button41;
	[HideInInspector]public iGUIButton button40;
	[HideInInspector]public iGUIButton button39;
	[HideInInspector]public iGUIButton button38;
	[HideInInspector]public iGUIButton button37;
	[HideInInspector]public iGUIButton button36;
	[HideInInspector]public iGUIButton button35;
	[HideInInspector]public iGUIButton button34;
	[HideInInspector]public iGUIButton button33;
	[HideInInspector]public iGUIButton button32;
	[HideInInspector]public iGUIButton button31;
	[HideInInspector]public iGUIButton button30;
	[HideInInspector]public iGUIButton button29;
	[HideInInspector]public iGUIButton button28;
	[HideInInspector]public iGUIButton button25;
	[HideInInspector]public iGUIButton button24;
	[HideInInspector]public iGUIButton button23;
	[HideInInspector]public iGUIButton button22;
	[HideInInspector]public iGUIButton button21;
	[HideInInspector]public iGUIButton button20;
	[HideInInspector]public iGUIButton button19;
	[HideInInspector]public iGUIButton button18;
	[HideInInspector]public iGUIButton button17;
	[HideInInspector]public iGUIButton button16;
	[HideInInspector]public iGUIButton button15;
	[HideInInspector]public iGUIButton button14;
	[HideInInspector]public iGUIButton button13;
	[HideInInspector]public iGUIButton button12;
	[HideInInspector]public iGUIButton button11;
	[HideInInspector]public iGUIButton button10;
	[HideInInspector]public iGUIButton button9;
	[HideInInspector]public iGUIButton button8;
	[HideInInspector]public iGUIButton button7;
	[HideInInspector]public iGUIButton button6;
	[HideInInspector]public iGUIButton button5;
	[HideInInspector]public iGUIButton button4;
	[HideInInspector]public iGUIButton button3;
	[HideInInspector]public iGUIButton button2;
	[HideInInspector]public iGUIButton button1;
	/// <summary>
	/// Container references are serialized and hidden in the same way as the other widget fields.
	/// </summary>
	[HideInInspector]public iGUIContainer container35;
	[HideInInspector]public iGUIContainer container34;
	[HideInInspector]public iGUIContainer container33;
	[HideInInspector]public iGUIContainer container32;
	[HideInInspector]public iGUIContainer container31;
	[HideInInspector]public iGUIContainer container30;
	[HideInInspector]public iGUIContainer container29;
	[HideInInspector]public iGUIContainer container28;
	[HideInInspector]public iGUIContainer container27;
	[HideInInspector]public iGUIContainer container26;
	[HideInInspector]public iGUIContainer container25;
	[HideInInspector]public iGUIContainer container24;
	[HideInInspector]public iGUIContainer container23;
	[HideInInspector]public iGUIContainer container22;
	[HideInInspector]public iGUIContainer container21;
	[HideInInspector]public iGUIContainer container20;
	[HideInInspector]public iGUIContainer container19;
	[HideInInspector]public iGUIContainer container15;
	[HideInInspector]public iGUIContainer container12;
	[HideInInspector]public iGUIContainer container11;
	[HideInInspector]public iGUIContainer container10;
	[HideInInspector]public iGUIContainer container9;
	[HideInInspector]public iGUIContainer container8;
	[HideInInspector]public iGUIContainer container7;
	[HideInInspector]public iGUIContainer container6;
	[HideInInspector]public iGUIContainer container5;
	[HideInInspector]public iGUIContainer container4;
	[HideInInspector]public iGUIContainer container3;
	[HideInInspector]public iGUIContainer container2;
	[HideInInspector]public iGUIContainer container1;
	/// <summary>
	/// The text field, the two scroll views, the two progress bars and the drop-down list are
	/// serialized and hidden in the same way as the other widget fields.
	/// </summary>
	[HideInInspector]public iGUITextfield textfield1;
	[HideInInspector]public iGUIScrollView scrollView2;
	[HideInInspector]public iGUIScrollView scrollView1;
	[HideInInspector]public iGUIProgressBar progressBar2;
	[HideInInspector]public iGUIProgressBar progressBar1;
	[HideInInspector]public iGUIDropDownList dropDownList1;
	/// <summary>
	/// Unity does not serialize static fields, so this one holds no value from the scene, whatever
	/// the attributes say. A single root reference is shared by every instance of the class.
	/// </summary>
	[HideInInspector]public static iGUIRoot root1;

	/// <summary>
	/// The static initializer runs once for the type, not once per instance, so the list starts
	/// empty only once and keeps its entries across instances.
	/// </summary>
	public static List<clsLang>		g_lis_Lang = new List<clsLang>();

	/// <summary>
	/// With no access modifier this field is private, and with no initializer it starts false.
	/// </summary>
	bool					g_b_Disable_Admob; 

	/// <summary>
	/// With no initializer this string starts as null, not as an empty string.
	/// </summary>
	private string _userId;
	
	/// <summary>
	/// The four daily reward counts each start at 5 in every new instance, because private fields
	/// are not serialized.
	/// </summary>
	private int g_n_daily_reward_speed				= 5;
	private int g_n_daily_reward_mine				= 5;
	private int g_n_daily_reward_gun				= 5;
	private int g_n_daily_reward_missile			= 5;	
	/// <summary>
	/// Declared long, unlike the int counters around it, so it can hold values beyond the int limit
	/// of 2,147,483,647. It starts at -1 rather than 0.
	/// </summary>
	private long g_nLastTime_DailyReward			= -1L;
	private int g_n_DailyReward_Stage				= 0;
	private int g_n_BattleCount						= 0;
	private int g_n_Acc_AdvFBsCoins					= 0;
	private int g_nCheck_Run						= 0;
	
	/// <summary>
	/// Starts at 0 in every new instance, because it is private and not serialized.
	/// </summary>
	private int g_nLang								= 0;	
	/// <summary>
	/// Public and not hidden, so it appears in the Inspector and the assigned AudioSource is
	/// serialized with the scene. It stays null if nothing is assigned there.
	/// </summary>
	public AudioSource bgmMusic;
	private int g_n_InterAdv_Stage					= 0;
	private int g_n_InterAdv_Vungle_Stage			= 0;
	private int g_n_InterAdv_Chartboost_Stage		= 0;
	private int g_n_ForceClose						= 0;
	private int g_n_Total2Money						= 0;	
	private int g_n_FB_Logon						= 0;
	private int g_n_Gift_UploadReq					= 0;
	
	private int g_nRec_GIFT_Total					= 0;
	private int g_nRec_GIFT_Daily					= 0;

	/// <summary>
	/// Static, so a single slot of the class's own type is shared by all instances, and the value
	/// it holds outlives any one instance.
	/// </summary>
	private static iGUICode_World instance;

	/// <summary>
	/// The three long fields start at 999999 rather than 0 in each new instance.
	/// </summary>
	private long			g_l_interstitalAdv						= 999999;
	private long			g_l_interstitalAdvVungle				= 999999;
	private long			g_l_interstitalAdvChartboost			= 999999;
	private bool			g_b_InterAdvShowing						= false;

	/// <summary>
	/// Declared long with a start of 0. The product string that follows starts empty, not null.
	/// </summary>
	private long	 		g_l_purchasedTimeLocal					= 0;
	private string	 		g_str_purchasedProductID				= "";
	private GameObject 		gobjs_Car;

	/// <summary>
	/// These private int fields start at 0 and the flag starts false in every new instance, because
	/// they are not serialized.
	/// </summary>
	private int				g_nStage		    						= 0;

	private int				g_nRunCount								= 0;
	private int				g_nRunClickCount						= 0;

	private int				g_nSel 									= 0;

	private int 			g_nGameMode								= 0;

	/// <summary>
	/// The three setting values start at 0 in each new instance. They are private, so nothing
	/// stored in the scene carries them over.
	/// </summary>
	private int 			g_nSet_Disp									= 0;
	private int 			g_nSet_View									= 0;
	private int 			g_nSet_Ctrl									= 0;

	private int 			g_nSet_3D_Quality							= 0;
	
	private int 			g_nSet_SW_fog		 						= 0;
	private int 			g_nSet_viewrange							= 0;

	/// <summary>
	/// Starts false, and the three buy values that follow start at 0.
	/// </summary>
	private bool			g_b_newbie								= false;
	private int 			g_nBuy_Qty									= 0;
	private int 			g_nBuy_SinglePrice							= 0;
	private int 			g_nBuy_Amount									= 0;

	private int				g_n_tmp_Acc_Score_Battle_New				= 0;
	
	private int 			g_nFBNew									= 0;
	
	private int				g_nRec_Device_Warn_Level				= 0;

	private int				g_n_MoneyAdd_New									= 0;

	/// <summary>
	/// Declared long, like the time-named field after it, so both can hold values past the int
	/// range. Both start at 0.
	/// </summary>
	private long			g_nSysTimeDelta								= 0;
	private long			g_nLastTime_GetServerInit					= 0;
	/// <summary>
	/// These strings, and the three after them, start as empty strings rather than null.
	/// </summary>
	private string			g_str_LB_T_17_0								= "";
	private string			g_str_LB_T_17_1								= "";
	private string			g_str_LB_T_17_2								= "";
	
	private string			g_str_dailyTime_0							= "";
	private string			g_str_dailyTime_1							= "";
	private string			g_str_Daily_Remain_Time						= "";

	/// <summary>
	/// Rect(0,0,1,1) puts x and y at 0 with a width and height of 1, so the rectangle starts with a
	/// nonzero size instead of the all-zero Rect.zero.
	/// </summary>
	private Rect 			g_rect_ScrollView2			 				= new Rect(0,0,1,1);
	
	/// <summary>
	/// This field is private and not serialized, so every new instance starts from the initializer
	/// false, whatever the scene holds, and makes the ranking rows once.
	/// </summary>
	private bool			g_b_DynamCreate								= false;
	/// <summary>
	/// These public fields are not hidden, so they show in the Inspector and are serialized. A
	/// value set on the scene object replaces the initializer written here.
	/// </summary>
	public int				g_nSel_PlatformID							= 0;
	public bool				g_b_Hide_Add_Button							= false;
	public bool				g_b_Hide_ADC_Button							= false;
	public bool				g_b_Hide_FB_Button							= false;
	
	public bool				g_b_Hide_Ranking							= false;
	public bool				g_b_Hide_Game_FB							= false;
	
	/// <summary>
	/// Starts at 0, while the field after it starts at -1.
	/// </summary>
	private int				g_n_OneByFrame_Start						= 0;
	private int				g_nRec_LastUpdateSystemTime 				= -1;
	
	private int				g_n_UI_CreateCount						= 0;
	private int				g_n_UI_CreateTypeCount					= 0;
	
	/// <summary>
	/// The three track values start at 0 in each new instance.
	/// </summary>
	private int				g_nTrackSel 						= 0;
	private int				g_nTrackSel_battle 					= 0;
	private int				g_nTrackStart						= 0;
	
	/// <summary>
	/// Public and static, so other classes can read and write it through the class name, and Unity
	/// does not serialize it. Every instance shares the same value.
	/// </summary>
	public static int				g_nCarSel							= 0;
	private int				g_nCarSel_battle						= 0;
		
	/// <summary>
	/// Each of the three label arrays has three slots, indexes 0 to 2. Every slot starts null until
	/// a label is stored in it.
	/// </summary>
	private iGUILabel[]		g_rank_iGUI_Num				= new iGUILabel[3];
	private iGUILabel[]		g_rank_iGUI_Name				= new iGUILabel[3];
	private iGUILabel[]		g_rank_iGUI_Value			= new iGUILabel[3];
	
	/// <summary>
	/// Has four slots, indexes 0 to 3, one more than the label arrays above. Each slot starts null.
	/// </summary>
	private iGUIImage[]		g_rank_iGUImage = new iGUIImage[4];
	
	private int				g_nItemTypeSel				= 0;
	
	/// <summary>
	/// Starts false in every new instance.
	/// </summary>
	private bool 			g_b_AddValueNow					= false; 

	/// <summary>
	/// Starts at 0, and the float that follows starts at 0.0.
	/// </summary>
	private int				g_CMobile_nStage			= 0;
	private float			g_CMobile_fTime			= 0;

	private int				g_nCreateCount = 0;
	
	/// <summary>
	/// Has 500 slots, indexes 0 to 499, all null at first. Reading or writing index 500 or higher
	/// throws IndexOutOfRangeException.
	/// </summary>
	private iGUIButton[] 			g_bank_igui_btn				= new iGUIButton[500];
	/// <summary>
	/// The three lists are created empty, not null, so they can be counted or added to at once.
	/// </summary>
	private List<iGUILabel>			g_lis_igui_lbl				= new List<iGUILabel>();
	private List<iGUIButton>		g_lis_igui_btn				= new List<iGUIButton>();
	private List<iGUIContainer> 	g_lis_igui_Container			= new List<iGUIContainer>();
	
	/// <summary>
	/// The two static lists are shared by every instance and keep their entries while the type
	/// stays loaded. The temporary scene list between them belongs to each instance and starts
	/// empty.
	/// </summary>
	public static List<clsSceneData>		lis_SceneData					= new	List<clsSceneData>();
	private List<clsSceneData>			lis_SceneData_tmp				= new	List<clsSceneData>();
	public static List<clsCarData>		lis_CarData 					= new	List<clsCarData>();

	/// <summary>
	/// Belongs to each instance and starts empty, unlike the shared static lists above. The texture
	/// field after it starts null.
	/// </summary>
	private	List<clsRankData>		lis_RankData					= new	List<clsRankData>();
	private Texture2D Texx2D;

	/// <summary>
	/// Both flags start false and the float after them starts at 0.
	/// </summary>
	private bool			g_b_Adv_Click_Down		= false;
	private bool			g_b_Adv_Hide_Banner		= false;

	private float			g_f_Adv_Click_Time		= 0;
	/// <summary>
	/// Starts at 99 rather than 0 in each new instance.
	/// </summary>
	private int				g_n_AdvClickDetectStage	= 99;
	
	
	/// <summary>
	/// Unity's API is meant to be called from the main thread, so code running on this thread
	/// should not touch the widget references or GameObjects directly.
	/// </summary>
	private System.Threading.Thread m_Thread;
	/// <summary>
	/// Static, so one dictionary is shared by all instances. Dictionary.Add throws on a key that is
	/// already present, and reading a missing key through the indexer throws KeyNotFoundException.
	/// </summary>
	static Dictionary<string, int>		dl = new Dictionary<string, int>();


}
