/*
 * Restores a returning player's saved state from ES2 into this class's fields and into the scene
 * and car lists, then refreshes the car display and the rank drop-down. Every key is
 * XML_DB.g_obs_SaveFile followed by a string from XML_DB.g_lis_BaseValue_S, chosen by an NS.Code
 * or BaseValue_Index entry. Per-track and per-car keys add the list index, so lis_SceneData and
 * lis_CarData must already be filled before DataLoad runs. Whether the money key exists decides
 * the path: without it, defaults are set and the method returns early. With it, each value is
 * loaded only when its key exists, and the car display and sel_car run at the end.
 */
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Some steps depend on earlier ones. The accumulated ad-click and share counts are loaded
	/// before the current counts that fall back to them. g_nCarSel is loaded before the car nodes
	/// are shown. g_nRec_rank_sel_type is loaded before RankSelType_2_DropDownList runs.
	/// </summary>
	void DataLoad ()
	{
		// Scratch values for the few loads that pass through a local before reaching a field.
		string sValue;
		int nValue;
		
		// The money key is the only test for an existing save. If it is absent, the player counts
		// as new and no other key is read.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_1].sValue)) //0
		{
			// On a returning save this sets the money and clears the newbie flag. Everything below
			// may then override defaults one key at a time.
			nValue = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_1].sValue);
			g_obs_nMoney = nValue;
			g_b_newbie = false;
		}
		else
		{
			// First-run defaults: the install version is the running platform version, the battle
			// count is zero, money comes from the integer base-value table and the hash from the
			// string table.
			g_b_newbie = true;
			
			g_s_InstallVersion = g_str_PlatformVer;

			g_n_BattleCount = 0;
						
			g_obs_nMoney = XML_DB.g_lis_BaseValue_I[NS.Code.base_default_value_1].nValue;
			g_str_hash = XML_DB.g_lis_BaseValue_S[NS.Code.cheat_1].sValue;
			
			// The early return skips all per-track and per-car loads, the Show_Car calls and
			// sel_car. On a first run only the drop-down is refreshed.
			RankSelType_2_DropDownList ();
			return;
		}
		
		
		
		// From here on, a missing key leaves its field untouched, so the field keeps whatever
		// value it held before DataLoad. A partial save therefore mixes saved and prior values.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_2].sValue)) //1
		{
			g_nRec_Item_Gun = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_2].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_3].sValue)) //2
		{
			g_nRec_Item_Speed = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_3].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_4].sValue)) //3
		{
			g_nRec_Item_Missile = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_4].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_5].sValue)) //4
		{
			g_nRec_Item_Mine = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_5].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_6].sValue)) //5
		{
			g_nSet_View = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_6].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_7].sValue)) //6
		{
			g_nSet_Ctrl = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_7].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_8].sValue)) //7
		{
			g_nSet_SW_Snd = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_8].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_9].sValue)) //8
		{
			g_nSet_SW_Music = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_9].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_10].sValue)) //9
		{
			g_nSet_SW_Vibra = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_10].sValue);
		}
		
		// Each check stands alone and touches only its own field, so reading this key between two
		// others has no effect on the result.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_70].sValue)) //69
		{
			g_nSet_3D_Quality = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_70].sValue);
		}

		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_11].sValue)) //10
		{
			g_nSet_SW_fog = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_11].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_12].sValue)) //11
		{
			g_nSet_viewrange = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_12].sValue);
		}
		
		int i = 0;
		// Runs once per entry in lis_SceneData. The list's Count sets how many index-suffixed keys
		// are probed, so entries beyond the saved ones just keep their values.
		for (; i < lis_SceneData.Count; ++i)
		{
			// Per-track keys are the Data_Save_14 prefix, then a per-field name, then the list
			// index. For i = 3 that is prefix + name + "3". Records are tied to list position, so
			// reordering lis_SceneData gives each track another track's saved values. The rank is
			// the best rank that the race scenes save, under entry 196 + the index.
			string str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_15].sValue + i.ToString ();
			// Unlike the four fields below, the rank key does not start with the Data_Save_14
			// string: for i = 2 it is the ReviewLimit entry's string followed by "2".
			string str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [(int)BaseValue_Index.BaseValue_Index_g_nHighRank_ReviewLimit].sValue + i.ToString ();
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_SceneData[i].nRank = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			// The lock, trial and two score fields share one pattern. For i = 0 the key is the
			// Data_Save_14 string, then the field string, then "0".
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_16].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_SceneData[i].nLock = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_17].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_SceneData[i].nTrial = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			
			// The two extra score fields are stored under table entries 199 and 198, not next to
			// the lock and trial entries.
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_199].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_SceneData[i].nScore2 = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_198].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_SceneData[i].nScore3 = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
		}
		
		i = 0;
		// Runs once per entry in lis_CarData, with the same key pattern as the track loop. For i =
		// 1, the lock key is the Data_Save_14 string, then the Data_Save_18 string, then "1".
		for (; i < lis_CarData.Count; ++i)
		{
			string str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_18].sValue + i.ToString ();
			string str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nLock = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_19].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nTrial = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_20].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nColor = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_21].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				// Each part level loaded here is also copied into its matching nSel_ field, so the
				// selection starts at the saved level. When the key is absent, both fields keep
				// their prior values.
				lis_CarData[i].nL_Gears = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Gears = lis_CarData[i].nL_Gears;
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_22].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nL_Engine = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Engine = lis_CarData[i].nL_Engine;
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_23].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nL_Wheels = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Wheels = lis_CarData[i].nL_Wheels;
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_24].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nL_Brake = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Brake = lis_CarData[i].nL_Brake;
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_25].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nL_Turbo = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Turbo = lis_CarData[i].nL_Turbo;
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_222].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nL_Susp = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
				lis_CarData[i].nSel_Susp = lis_CarData[i].nL_Susp;
			}
			
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_230].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				// The six nB_ fields are loaded on their own and, unlike the level fields above,
				// leave the nSel_ selections alone.
				lis_CarData[i].nB_Gears = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_231].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nB_Engine = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_232].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nB_Wheels = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_233].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nB_Brake = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_234].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nB_Turbo = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
			
			str_Record_file = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_235].sValue + i.ToString ();
			str_Record_file_Fullpath = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_14].sValue + str_Record_file;
			if (ES2.Exists (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath))
			{
				lis_CarData[i].nB_Susp = ES2.Load<int> (XML_DB.g_obs_SaveFile + str_Record_file_Fullpath);
			}
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_26].sValue)) //25
		{
			// This string field keeps its prior value when the key is absent, like every other
			// field.
			g_Rec_Name = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_26].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_27].sValue)) //26
		{
			g_nRec_Acc_Score_Arcade = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_27].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_216].sValue)) //215
		{
			g_nRec_Acc_Score_Career = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_216].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_28].sValue)) //27
		{
			g_nRec_Acc_MoneyAdd = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_28].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_29].sValue)) //28
		{
			g_nRec_Acc_AdvClick = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_29].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_30].sValue)) //29
		{
			g_nRec_Acc_FBShare = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_30].sValue);
		}
		
		// The current ad-click count falls back to the accumulated count loaded a few steps
		// earlier. A save that lacks this key starts the current count at the saved total, or at
		// the field's prior value if that key is missing too.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_31].sValue)) //30
		{
			nValue = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_31].sValue);
			g_obs_Now_nAdvClick = nValue;
		}
		else
		{
			g_obs_Now_nAdvClick = g_nRec_Acc_AdvClick;
		}
				
		// Same fallback as the ad-click count: the current share count takes the accumulated share
		// count when its own key is missing.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_32].sValue)) //31
		{
			nValue = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_32].sValue);
			g_obs_Now_nFBShare = nValue;
		}
		else
		{
			g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_33].sValue)) //32
		{
			g_nRec_rank_sel_type = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_33].sValue);
		}
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_201].sValue)) 
		{
			g_strUDID = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_201].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_35].sValue)) 
		{
			g_nRec_UID = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_35].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_36].sValue)) //35
		{
			// This value and the other time stamps below are loaded as long. The other counters
			// are loaded as int.
			g_nSysTimeDelta = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_36].sValue);
		}
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_38].sValue)) //37
		{
			g_nRec_Daily_AddCoin = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_38].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_39].sValue)) //38
		{
			g_nRec_Daily_AdvClick = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_39].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_40].sValue)) //39
		{
			g_nRec_Daily_FBShare = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_40].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_41].sValue)) //40
		{
			g_nRec_Daily_Cars = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_41].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_42].sValue)) //41
		{
			g_nRec_Daily_Scene = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_42].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_43].sValue)) //42
		{
			g_nRec_Daily_Score_Arcade = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_43].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_217].sValue)) //216
		{
			g_nRec_Daily_Score_Career = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_217].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_44].sValue)) //43
		{
			g_nRec_Daily_TimeStart = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_44].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_45].sValue)) //44
		{
			g_nRec_LastUpdateSystemTime = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_45].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_46].sValue)) //45
		{
			// The selected car index loaded here is the one the car display step further down
			// marks as shown.
			g_nCarSel = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_46].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_47].sValue)) //46
		{
			g_nAntiSO = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_47].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_48].sValue)) //47
		{
			g_nRec_Device_Warn_Level = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_48].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_37].sValue)) //36
		{
			g_nLastTime_GetServerInit = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_37].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_50].sValue)) //49
		{
			g_str_facebook_0 = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_50].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_51].sValue)) //50
		{
			g_str_facebook_1 = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_51].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_52].sValue)) //51
		{
			g_str_facebook_2 = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_52].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_53].sValue)) //52
		{
			g_str_facebook_3 = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_53].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_49].sValue)) //48
		{
			g_str_Version_Status = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_49].sValue);
		}
		
		i = 0;
		// The loop runs over XML_DB.g_lis_Car, not lis_CarData, and passes false to Show_Car for
		// every node name from index 0 to Count - 1.
		for (; i < XML_DB.g_lis_Car.Count; ++i)
		{
			string Node_name = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_79].sValue + i; //78
			Show_Car (Node_name, false);
		}
		
		// The node name is the same prefix plus g_nCarSel. For g_nCarSel = 3 it is the prefix
		// followed by "3". This true call comes after all the false calls, so it is the last call
		// for that node.
		string show_Node_name = XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_79].sValue + g_nCarSel; //78
		Show_Car (show_Node_name, true);
		
		// This sets g_obs_Now_nFBShare from the same key and uses the same fallback as the earlier
		// block.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_32].sValue)) //31
		{
			nValue = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_32].sValue);
			g_obs_Now_nFBShare = nValue;
		}
		else
		{
			g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
		}
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_59].sValue)) //58
		{
			// The three ad time stamps are independent: each is read only if its own key exists.
			g_l_interstitalAdv = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_59].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_60].sValue)) //59
		{
			g_l_interstitalAdvVungle = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_60].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_61].sValue)) //60
		{
			g_l_interstitalAdvChartboost = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_61].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_58].sValue)) //57
		{
			
			sValue = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_58].sValue);
			g_str_interstitalAdvHash = sValue;
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_62].sValue)) //61
		{
			// On a returning save, the install version comes only from this key. The platform
			// version is assigned only on the first-run path.
			g_s_InstallVersion = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_62].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_63].sValue)) //62
		{
			g_n_BattleCount = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_63].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_64].sValue)) //63
		{
			g_n_Acc_AdvFBsCoins = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_64].sValue);
		}
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_218].sValue)) //217
		{
			g_n_Total2Money = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_218].sValue);
		}
		
		// Only the presence of this first daily-reward key clears g_b_DailyRewardFirstTime. The
		// mine, gun and missile reward keys do not affect that flag.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_65].sValue)) //64
		{
			g_b_DailyRewardFirstTime = false;
			g_n_daily_reward_speed = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_65].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_66].sValue)) //65
		{
			g_n_daily_reward_mine = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_66].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_67].sValue)) //66
		{
			g_n_daily_reward_gun = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_67].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_68].sValue)) //67
		{
			g_n_daily_reward_missile = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_68].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_69].sValue)) //68
		{
			// The last daily-reward time is stored as long, like the other time stamps.
			g_nLastTime_DailyReward = ES2.Load<long> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_69].sValue);
		}
		
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_85].sValue)) //84
		{
			g_n_tmp_Acc_Score_Battle_New = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_85].sValue); 
		}
		
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_87].sValue)) //86
		{
			g_n_WordGUIStatus = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_87].sValue); 
		}
		
		// On a returning save, g_str_hash is set only here. The cheat_1 default is applied only on
		// the first-run path, so without this key the field keeps its prior value.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_103].sValue)) //102
		{
			sValue = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_103].sValue);
			g_str_hash = sValue;
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_34].sValue)) //33
		{
			g_nRec_Sensitive = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_34].sValue);
		}

		// Only the logon-flag key is checked. The user ID, name and profile under entries 237 to
		// 239 are loaded whenever that flag key exists.
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_236].sValue)) //235
		{
			g_n_FB_Logon = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_236].sValue);
			g_str_User_ID = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_237].sValue);
			g_str_User_Name = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_238].sValue);
			g_str_User_Profile = ES2.Load<string> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_239].sValue);
		}
		else
		{
			// With no saved logon flag, the FacebookSNS singleton's Logout is called instead of
			// restoring the user fields.
			FacebookSNS.Instance ().Logout ();
		}

		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_245].sValue)) //244
		{
			g_nRec_GIFT_Total = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_245].sValue);
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_246].sValue)) //245
		{
			g_nRec_GIFT_Daily = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_246].sValue);
		}
		
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_249].sValue)) ///248
		{
			// Both multiplayer scores are copied into work_ggs right after they load, with an int
			// cast. work_ggs changes only when the matching key exists.
			g_nRec_Daily_Score_Multi = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_249].sValue);
			work_ggs.g_nRec_Daily_Score_Multi = (int) g_nRec_Daily_Score_Multi;
		}
		if (ES2.Exists (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_250].sValue)) ///249
		{
			g_nRec_Acc_Score_Multi = ES2.Load<int> (XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S [NS.Code.Data_Save_250].sValue);
			work_ggs.g_nRec_Acc_Score_Multi = (int) g_nRec_Acc_Score_Multi;
		}
		
		///for cars preview
		RankSelType_2_DropDownList ();
		// sel_car runs only on the returning-player path, after the car nodes are shown and the
		// drop-down is refreshed.
		sel_car ();
	}
}
