/*
 * Loads the game's data file into static tables the first time an XML_DB wakes, and plays sound
 * effects through the XML_DB that woke last. On that first Awake it calls Load_Data to fill the
 * six lists from the file's S, I, Scene, Car, CarDetail and Item elements. It then stores the
 * device ID and reads the saved language from the key built from g_obs_SaveFile and S[12]. A later
 * Awake only takes over the instance that SndEffect_Play uses.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The game's static data hub. It loads the data file xml/GameData once, with XMLInStream, into
/// the base value tables and the scene, car, car part and item tables, and reads the saved
/// language. Every scene reads these tables; g_bLoad_Done tells them the load has finished.
/// </summary>
public class XML_DB : MonoBehaviour
{
	/// <summary>
	/// TimeBoom is pinned at 10, so after LimitMatch (7) the values 8 and 9 carry no name.
	/// </summary>
	public enum g_typeRank_InputLabel { AchiveScene, AchiveCar, AchiveCoins, AddMoney, AdvClick, FBShare, Gift, LimitMatch, TimeBoom = 10 }
	public enum g_typeAdmobClick { Click, Reward }
	public enum g_typeAdvClick { Normal, Forced }
	public enum g_typeUploadReq { None, Need }
	public enum g_typeWorldGUIStatus { Menu, Rank }

	/// <summary>
	/// nID is read from the entry's ID attribute, but the lookups here go by list position, so an S
	/// entry's index is its place in the file, not its nID.
	/// </summary>
	public class clsBaseValue_S { public int nID; public string sValue; }
	public class clsBaseValue_I { public int nID; public int nValue; }

	public class clsScene
	{
		public int Price;
		public string PriceT0, PriceT1, Price_PLAY;
		public string PosMapName, NPC_Car, Car_LineID, PrizeType0;
		public float PosMapSize;
		public int AntiSODir;
	}

	public class clsCar
	{
		public int Price;
		public string PriceT0, PriceT1, Price_PLAY, strColor_P;
		public string nam_eng, nam_big5, nam_gb, PreFabName;
		public float Speed;
		public int Acc, Control, nColor;
	}

	public class clsCarDetail { public int nT, nLv, nP; public string strContent; }
	public class clsItem { public int Price, Quantity; }

	/// <summary>
	/// These are static, so the tables outlive scene loads and every XML_DB shares them; Load_Data
	/// empties and refills them.
	/// </summary>
	public static List<clsBaseValue_S> g_lis_BaseValue_S = new List<clsBaseValue_S>();
	public static List<clsBaseValue_I> g_lis_BaseValue_I = new List<clsBaseValue_I>();
	public static List<clsScene> g_lis_Scene = new List<clsScene>();
	public static List<clsCar> g_lis_Car = new List<clsCar>();
	public static List<clsCarDetail> g_lis_cardetail = new List<clsCarDetail>();
	public static List<clsItem> g_lis_Item = new List<clsItem>();

	public static bool g_bLoad_Done = false;
	public static int g_n_Max_Scene;
	public static int g_n_Max_Car;
	// The save file that every ES2 key is appended to, and this device's ID.
	public static ObscuredString g_obs_SaveFile = "GameSave.txt?tag=";
	public static ObscuredString g_obs_UDID = "";
	public static string g_str_Lang = "ENG";
	// Set while no language has been saved, so the menu asks for one.
	public static bool g_b_req_lang_sel = false;

	// The sound effects, indexed by the numbers the scripts pass to SndEffect_Play.
	public AudioSource[] SndEffects = new AudioSource[0];
	/// <summary>
	/// The XML_DB that woke last; SndEffect_Play reads its SndEffects.
	/// </summary>
	static XML_DB instance;

	void Awake()
	{
		// This is set before the load check, so a scene's new XML_DB takes over the sounds even
		// when the tables are already loaded.
		instance = this;
		if (g_bLoad_Done)
			return;
		Load_Data((TextAsset)Resources.Load("xml/GameData", typeof(TextAsset)));

		g_obs_UDID = SystemInfo.deviceUniqueIdentifier;

		if (ES2.Exists(g_obs_SaveFile + g_lis_BaseValue_S[12].sValue))
			g_str_Lang = ES2.Load<string>(g_obs_SaveFile + g_lis_BaseValue_S[12].sValue);
		else
			g_b_req_lang_sel = true;

		// The flag is set only after the load and the language read finish; if either throws, it
		// stays false and the next Awake loads again.
		g_bLoad_Done = true;
	}

	public static void Load_Data(TextAsset txtAsset)
	{
		// The lists are emptied first so that a second call replaces the tables instead of
		// appending to them.
		g_lis_BaseValue_S.Clear();
		g_lis_BaseValue_I.Clear();
		g_lis_Scene.Clear();
		g_lis_Car.Clear();
		g_lis_cardetail.Clear();
		g_lis_Item.Clear();

		XMLInStream fromString = new XMLInStream(txtAsset.ToString());
		// Each List pass handles the elements of one name in file order, so list positions follow
		// the file.
		fromString.List("S", (entry) =>
		{
			clsBaseValue_S s = new clsBaseValue_S();
			entry.Attribute("ID", out s.nID).Attribute("Value", out s.sValue);
			g_lis_BaseValue_S.Add(s);
		});
		fromString.List("I", (entry) =>
		{
			clsBaseValue_I n = new clsBaseValue_I();
			entry.Attribute("ID", out n.nID).Attribute("Value", out n.nValue);
			g_lis_BaseValue_I.Add(n);
		});
		fromString.List("Scene", (entry) =>
		{
			clsScene s = new clsScene();
			entry.Attribute("Price", out s.Price).Attribute("PriceT0", out s.PriceT0).Attribute("PriceT1", out s.PriceT1)
				.Attribute("Price_PLAY", out s.Price_PLAY).Attribute("PosMapName", out s.PosMapName)
				.Attribute("PosMapSize", out s.PosMapSize).Attribute("NPC_Car", out s.NPC_Car)
				.Attribute("Car_LineID", out s.Car_LineID).Attribute("AntiSODir", out s.AntiSODir)
				.Attribute("PrizeType0", out s.PrizeType0);
			g_lis_Scene.Add(s);
		});
		fromString.List("Car", (entry) =>
		{
			clsCar c = new clsCar();
			entry.Attribute("Price", out c.Price).Attribute("PriceT0", out c.PriceT0).Attribute("PriceT1", out c.PriceT1)
				.Attribute("Price_PLAY", out c.Price_PLAY).Attribute("strColor_P", out c.strColor_P)
				.Attribute("nam_eng", out c.nam_eng).Attribute("nam_big5", out c.nam_big5).Attribute("nam_gb", out c.nam_gb)
				.Attribute("PreFabName", out c.PreFabName).Attribute("Speed", out c.Speed).Attribute("Acc", out c.Acc)
				.Attribute("Control", out c.Control).Attribute("nColor", out c.nColor);
			g_lis_Car.Add(c);
		});
		fromString.List("CarDetail", (entry) =>
		{
			clsCarDetail d = new clsCarDetail();
			entry.Attribute("T", out d.nT).Attribute("Lv", out d.nLv).Attribute("P", out d.nP).Attribute("Content", out d.strContent);
			g_lis_cardetail.Add(d);
		});
		fromString.List("Item", (entry) =>
		{
			clsItem it = new clsItem();
			entry.Attribute("Price", out it.Price).Attribute("Quantity", out it.Quantity);
			g_lis_Item.Add(it);
		});
	}

	public static void SndEffect_Play(int _nID)
	{
		SndEffect_Play(_nID, 1.0f);
	}

	public static void SndEffect_Play(int _nID, float _fVolume)
	{
		// The call does nothing when no XML_DB has woken, when the number is outside SndEffects,
		// or when its slot is empty; while SndEffects stays the initial empty array, every call
		// returns here.
		if (!instance || _nID < 0 || _nID >= instance.SndEffects.Length || instance.SndEffects[_nID] == null)
			return;
		// The volume stays on the source, and the one-argument overload sets it back to 1.0 on its
		// next call.
		instance.SndEffects[_nID].volume = _fVolume;
		instance.SndEffects[_nID].Play();
	}
}
