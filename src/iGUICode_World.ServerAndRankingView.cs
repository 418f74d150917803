/*
 * Handles the menu side of iGUICode_World that talks to a web server and shows the ranking list.
 * Post_GameInit and PostIndiv send WWWForm posts signed with a SHA-256 hex digest from Md5Sum,
 * then parse '_'-separated replies into shared fields such as g_nSysTimeDelta,
 * g_str_Version_Status and g_nRec_UID. Update_Daily_Remain_Hours and Update_version_status read
 * those fields on later calls. GetIndvDailyTotal fills lis_RankData, and Update_SV_Content draws
 * it into 30 rows of labels and images. Those rows must already exist, built either by
 * Create_Dynam_UI or by repeated calls to Create_Dynam_UI_One_Per_Frame. The button handlers
 * switch which container is enabled and set up each screen.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System.Collections.Generic;
using System;
using GooglePlayGames;
using UnityEngine.Advertisements;
using System.Runtime.InteropServices;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;
public partial class iGUICode_World : MonoBehaviour {
	/// <summary>
	/// Sets the passive flag on every element of root1 whose runtime type is exactly iGUIContainer;
	/// subclasses of iGUIContainer fail the type equality test and are left alone. Callers that
	/// want one modal container active set its passive flag back to false after this sweep.
	/// </summary>
	private void Set_All_Container_Passive(bool _bPassive)
	{
		iGUIElement[] AllEle = root1.allItems;
		List<iGUIContainer> tmp_iGUIContainer = new List<iGUIContainer>();
		
		for (int i = 0; i < AllEle.Length; ++i)
		{
			if(AllEle[i].GetType() == typeof(iGUIContainer))
			{
				AllEle[i].passive = _bPassive;
			}
		}
		
	}//private void Set_All_Container_Passive(bool _bPassive)
	
	/// <summary>
	/// Posts a player's name and values, then on success stores the server-assigned UID and
	/// restores the normal menu state. On any other reply it re-enables image203 and button41.
	/// </summary>
	private IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value) 
	{
		image203.setEnabled(false);

		string _name = this.name;

		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// The digest input is the five arguments concatenated in this order with the configured
		// key string last. The form carries the same values, plus the UDID and platform fields,
		// which are not hashed.
		string hash = Md5Sum(	_nUID + _Name + _Type + _Total_Value + _Daily_Value + skey	).ToLower();

		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _nUID);
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name);
		form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
		form.AddField(XML_DB.g_lis_BaseValue_S[144].sValue, _Total_Value);   
		form.AddField(XML_DB.g_lis_BaseValue_S[145].sValue, _Daily_Value);
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);

		form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

		string strWeb = XML_DB.g_lis_BaseValue_S[188].sValue;
      	WWW www = new WWW(strWeb, form);
      
		yield return www;


		// A reply such as "done0_123" splits into ["done0", "123"], so arr[1] gives UID 123. The
		// value is saved with ES2 so it persists across runs.
		if(www.text.Contains("done0"))
		{
			string[] arr = www.text.Split(new char[]{'_', '\n'});
			g_nRec_UID = int.Parse(arr[1]);
			
			int nT = (int)g_nRec_UID;
			ES2.Save(nT, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[34].sValue);
		
			image188.setEnabled(false);
			
			// Undoes the passive sweep so menu containers accept input again. container19 is then
			// hidden and the banner ad shown.
			Set_All_Container_Passive(false);
			
			container19.setEnabled(false);
			SmartAd.Instance().ShowBannerAd();
			g_b_Adv_Hide_Banner = false;
		}
		else
		{
			image203.setEnabled(true);
			button41.setEnabled(true);		
		}
	}
	
	
	
	
 	
	/// <summary>
	/// Runs only while one of the two countdown labels is enabled. It rewrites both labels with
	/// hours, minutes and seconds left until the shifted day boundary.
	/// </summary>
	private void Update_Daily_Remain_Hours()
	{
		if(label50. enabled || label51.enabled)
		{
			// Adding g_nSysTimeDelta, which Post_GameInit sets to server seconds minus local
			// seconds, turns the local tick count into the server clock. Until that reply arrives,
			// the delta keeps whatever value it had before.
			long seconds = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			long _nowSeconds = seconds + g_nSysTimeDelta;
			// Seconds left in the current day, with the day boundary shifted by 8 hours. For
			// example, if the time of day is 3600 s, 86400 - (3600 + 28800) = 54000 remain, and the
			// hour shown is 54000 / 3600 = 15.
			long nRemainSec = 1 * 60 * 60 * 24 - (_nowSeconds + (60 * 60 * 8)) % (1 * 60 * 60 * 24);
			// The remaining seconds break down by successive division. For 50000 s: 50000 / 3600 =
			// 13 hours, with 3200 s left over. Then 3200 / 60 = 53 minutes and 3200 % 60 = 20
			// seconds.
			int nHourNow = (int)nRemainSec / 60 / 60;
			int nSecNow = (int)nRemainSec % (60 * 60);
			int nMitNow = nSecNow / 60;
			int nSec = nSecNow % 60;

			g_str_Daily_Remain_Time = g_str_dailyTime_0 + nHourNow + " \" " + nMitNow + " ' "
					+ nSec + g_str_dailyTime_1;
			
			label50.label.text = g_str_Daily_Remain_Time;
			label51.label.text = g_str_Daily_Remain_Time;
		}//if(label50. enabled || label51.enabled)
	}//private void Update_Daily_Remain_Hours()
	
	/// <summary>
	/// Acts only when Post_GameInit has stored "upgrade" as the version status. The
	/// container24.enabled check makes the dialog set up once, so repeated calls do nothing while
	/// it is open.
	/// </summary>
	private void Update_version_status()
	{
		if(g_str_Version_Status == "upgrade")
		{
			if(container24.enabled == false)
			{
				label115.label.text = XML_Get_ITEM_Text("LB_T_115", 1);
				label116.label.text = XML_Get_ITEM_Text("LB_T_116", 1);
				button60.label.text = XML_Get_ITEM_Text("button60", 1);
			
				// The sweep runs first and container24 is then made active again, leaving it as
				// the only container that takes input. container26 is hidden at the same time.
				Set_All_Container_Passive(true);
				container24.passive = false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}
		}//if(g_str_Version_Status == "upgrade")
	}//private void Update_version_status()
	
	//Game Init
	private IEnumerator Post_GameInit() 
	{
		// Records when this init request started, before the post is sent.
		g_nRec_LastUpdateSystemTime = Get_Server_Time();

		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, g_nRec_UID);
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		int nT = (int)g_obs_nMoney;
		form.AddField(XML_DB.g_lis_BaseValue_S[137].sValue,nT);
		int nT2 = (int)g_obs_Now_nAdvClick;
		form.AddField(XML_DB.g_lis_BaseValue_S[138].sValue, nT2);  		
		int nT3 = (int)g_obs_Now_nFBShare;
		form.AddField(XML_DB.g_lis_BaseValue_S[139].sValue, nT3); 		
		form.AddField(XML_DB.g_lis_BaseValue_S[140].sValue, g_s_InstallVersion);
		form.AddField(XML_DB.g_lis_BaseValue_S[141].sValue, g_n_BattleCount);
		// Sends one combined coin total, the sum of two counters, rather than the two counters
		// separately.
		int nSum = g_n_Acc_AdvFBsCoins + g_nRec_Acc_MoneyAdd;
		form.AddField(XML_DB.g_lis_BaseValue_S[142].sValue, nSum);
		form.AddField(XML_DB.g_lis_BaseValue_S[143].sValue, g_nRec_Acc_Score_Arcade);
		int nT5 = g_n_Total2Money;
		form.AddField(XML_DB.g_lis_BaseValue_S[185].sValue, nT5);

		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// The hash concatenation order is UDID, UID, platform type and version, then the numeric
		// values, with the key last. This differs from the order the fields are added to the form.
		string hash = Md5Sum(	g_strUDID + g_nRec_UID + g_str_PlatformType + g_str_PlatformVer 
			+ nT + nT2 + nT3 + g_s_InstallVersion + g_n_BattleCount + nSum +  g_nRec_Acc_Score_Arcade + nT5 + skey).ToLower();

		form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

		string strWeb = XML_DB.g_lis_BaseValue_S[189].sValue;
      	WWW www = new WWW(strWeb, form);
      
		yield return www;
		
		print(www.text);
		
		int nReduceCoins = 0;
		// Only replies containing PassInit0_ or PassInit1_ are processed. Any other reply changes
		// no state, and g_bReqGameInit keeps its current value. A processed reply needs at least
		// 11 '_' or newline-separated fields or the indexing below throws.
		if(www.text.Contains("PassInit0_") || www.text.Contains("PassInit1_"))
		{
			string[] arr = www.text.Split(new char[]{'_', '\n'});

			long seconds = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			// arr[1] is the server time in seconds. The difference from local seconds is kept so
			// later reads of the local clock can be shifted onto server time.
			g_nSysTimeDelta = long.Parse(arr[1]) - seconds;

			int nSecInOneDay = int.Parse(arr[1]) % (60 * 60 * 24);
			int nHourNow = nSecInOneDay / 3600;
			int nSecNow = nSecInOneDay % 3600;

			string strVerServer = arr[2];

			// Shows the new-version label with the server's version text, but only when the server
			// version is higher and rankings are not hidden.
			if(NewVersionCome(g_str_PlatformVer, strVerServer) == true &&  g_b_Hide_Ranking == false)
			{
				label57.setEnabled(true);
				string sT0 = XML_Get_ITEM_Text("LB_T_57", 0);
				string sT1 = XML_Get_ITEM_Text("LB_T_57", 1);
				label57.label.text = sT0 + arr[2] + sT1;
			}

			g_str_facebook_0 = arr[4];
			g_str_facebook_1 = arr[5];
			g_str_facebook_2 = arr[6];
			g_str_facebook_3 = arr[7];

			// The server-sent number is added to the money balance, so a negative value lowers it.
			// DataSave then persists the result before the money label is refreshed.
			nReduceCoins = int.Parse(arr[8]);
			g_obs_nMoney += nReduceCoins;

			g_nLastTime_GetServerInit = (System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond);

			// Update_version_status reads this field later to decide whether to open the upgrade
			// dialog.
			g_str_Version_Status = arr[10];

			DataSave();

			Update_Label_moeny_now();
			// Clearing this flag happens only on a processed reply.
			g_bReqGameInit = false;
		}


	}//private IEnumerator Post_GameInit() 

	/// <summary>
	/// Packs each dotted version as major*10000 + minor*100 + patch and returns true only when the
	/// server's number is larger. For example, "1.2.3" becomes 10203 and "1.10.0" becomes 11000, so
	/// the latter is newer. Both strings need at least three numeric parts, and the packing orders
	/// correctly only while minor and patch stay below 100.
	/// </summary>
	private bool NewVersionCome(string strVer_Prog, string strVer_Server)
	{
		string[] arr_0 = strVer_Prog.Split(new char[]{'.'});
		string[] arr_1 = strVer_Server.Split(new char[]{'.'});

		int nVer_Prog = int.Parse(arr_0[0])*100*100 + int.Parse(arr_0[1])*100 + int.Parse(arr_0[2]);
		int nVer_Server = int.Parse(arr_1[0])*100*100 + int.Parse(arr_1[1])*100 + int.Parse(arr_1[2]);

		print(nVer_Prog + " ============  " + nVer_Server);
		if(nVer_Server > nVer_Prog)
		{

			return true;
		}
		else
		{
			return false;
		}

	
	}//private bool NewVersionCome(string strVer_Prog, string strVer_Server)

	/// <summary>
	/// Despite its name, this computes SHA-256 and returns 64 uppercase hex characters; both
	/// callers lower-case the result. ASCII encoding turns any non-ASCII character into '?' before
	/// hashing.
	/// </summary>
	public string Md5Sum(string input)
    {
		System.Security.Cryptography.SHA256 sa = System.Security.Cryptography.SHA256.Create();

		// Convert the input string to a byte array and compute the hash.
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = sa.ComputeHash(inputBytes);


        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // Loop through each byte of the hashed data
        // and format each one as a hexadecimal string.
        for (int i = 0; i < hash.Length; i++)
        {
            // The "X2" format gives two uppercase hex digits per byte, zero-padded. For example,
            // byte 10 becomes "0A".
            sb.Append(hash[i].ToString("X2"));
        }

        // Return the hexadecimal string.
        return sb.ToString();
    }//string Md5Sum(string input)

	/// <summary>
	/// Requests a ranking list and loads it into lis_RankData. An empty reply re-enables image201.
	/// A literal "Empty" reply only updates label17. Any other reply is parsed as rows. In every
	/// case the dropdown and three buttons are made active again afterwards.
	/// </summary>
	private IEnumerator GetIndvDailyTotal(string _Type, string _TypeTime, string _TypeGet) 
	{
		image201.setEnabled(false);
		// Subtracts the same 8-hour offset that Update_Daily_Remain_Hours adds, so the daily start
		// sent matches that shifted day boundary.
		int nBaseTimeStart = g_nRec_Daily_TimeStart - (60 * 60 * 8);

		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[130].sValue, getLimitScore); 
		form.AddField(XML_DB.g_lis_BaseValue_S[131].sValue, _TypeGet);
		form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
		form.AddField(XML_DB.g_lis_BaseValue_S[133].sValue, XML_DB.g_lis_BaseValue_S[157].sValue);
		form.AddField(XML_DB.g_lis_BaseValue_S[134].sValue, _TypeTime);
		form.AddField(XML_DB.g_lis_BaseValue_S[135].sValue, nBaseTimeStart);     

		string strWeb = XML_DB.g_lis_BaseValue_S[191].sValue;
		WWW www = new WWW(strWeb, form);
		yield return www;
		if(www.text == string.Empty)		
		{
			image201.setEnabled(true);	
		}
		else if(www.text == "Empty")
		{
			label17.label.text = g_str_LB_T_17_2;
		}
		else
		{
			label17.label.text = g_str_LB_T_17_2;
			g_nCreateCount = 0;
			
			// The reply holds name, score and car picture id per row, separated by tabs and
			// newlines. "A\t10\t2\nB\t8\t1" splits into 6 parts, giving 2 rows. A trailing newline
			// adds one empty part, which the integer division by 3 drops.
			string[] arr = www.text.Split(new char[]{'\t', '\n'});
			
			Rect QQ = scrollView2.getAbsoluteRect();
			g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
			int nCount = arr.Length / 3;
			// Every entry is marked unused first, so a shorter list than last time hides the rows
			// left over from before. lis_RankData must hold at least nCount entries.
			for(int i=0;i<lis_RankData.Count;++i)
			{
				lis_RankData[i].bUse = false;
			}//for(i=0;i<lis_RankData.Count;++i)
			
			for(int i=0;i<nCount;++i)
			{				
				lis_RankData[i].strName = arr[3 * i];
				
				string sTT = arr[3 * i + 1];
				
				lis_RankData[i].nScore = int.Parse(sTT);
				sTT = arr[3 * i + 2];
				lis_RankData[i].nCarPicID = int.Parse(sTT);

				lis_RankData[i].bUse = true;			
			}
			
			Update_SV_Content(g_nRec_rank_sel_type);
			
		}
		
		dropDownList1.passive = false;
		button47.passive = false;
		button48.passive = false;
		button49.passive = false;

	}//private IEnumerator GetIndvDailyTotal()

	
	/// <summary>
	/// Copies each lis_RankData entry into its row widgets, so the g_rank_* arrays must already
	/// hold an element for every index below lis_RankData.Count. The car image is hidden first and
	/// shown only for the rank types 5, 6, 13 and 14. In those cases the texture is loaded from
	/// Resources as "car/rank_car" plus the entry's picture id.
	/// </summary>
	private void Update_SV_Content(int _type)
	{
		iGUIElement[] EachScoreUnit = scrollView2.allItems;
		for (int i = 0; i < lis_RankData.Count; ++i)			
		{
			g_rank_iGUImage[i].setEnabled(false);
			
			if(i < lis_RankData.Count)
			{				
				if(lis_RankData[i].bUse )
				{
					g_rank_iGUI_Name[i].setEnabled(true);
					g_rank_iGUI_Name[i].label.text = lis_RankData[i].strName;
					
					if(	_type == 5 ||	 _type == 6 ||	_type == 13 ||	 _type == 14)//	behicle ID
					{
						g_rank_iGUImage[i].setEnabled(true);
						int nT = lis_RankData[i].nCarPicID;
						g_rank_iGUImage[i].image = Resources.Load("car/rank_car" + nT) as Texture;
							
					}
					
					g_rank_iGUI_Value[i].setEnabled(true);
					g_rank_iGUI_Value[i].label.text = lis_RankData[i].nScore.ToString();
				}
				else 		// !lis_RankData[i].bUse
				{
					g_rank_iGUImage[i].setEnabled(false);
					g_rank_iGUI_Name[i].setEnabled(false);
					g_rank_iGUI_Value[i].setEnabled(false);
				}
				
			}			
				
		}//for(i=0
		
		
	}//private void Update_SV_Content(int _type)
	
	/// <summary>
	/// Builds the 120 ranking widgets one per call: 30 rows of the column selected by
	/// g_n_UI_CreateTypeCount, in the order numbers, names, car images, scores. It sets
	/// g_b_DynamCreate when all columns are done. The flag is shared with Create_Dynam_UI, so
	/// whichever finishes first stops the other from building again.
	/// </summary>
	private void Create_Dynam_UI_One_Per_Frame()
	{
		if(g_b_DynamCreate)
			return;
				
		Rect QQ = scrollView2.getAbsoluteRect();
		int i = g_n_UI_CreateCount;
		
		if(g_n_UI_CreateTypeCount == 0)		//g_rank_iGUI_Num[30]; 
		{
			g_rank_iGUI_Num[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Num[i].setVariableName("Seq_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.019f;
			// Rows are spaced one third of the scroll view's height apart, so three rows fill one
			// view. Each row's top sits 0.167 of a row height down, and each widget is 0.67 of a
			// row tall.
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			g_rank_iGUI_Num[i].label.text = (i + 1).ToString();
			g_rank_iGUI_Num[i].layer = 1;
			g_rank_iGUI_Num[i].setPosition(v2_Pos);		
			g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
			g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
			
			g_rank_iGUI_Num[i].setWidth(QQ.width * 0.1f);
			g_rank_iGUI_Num[i].setHeight((QQ.height / 3f) * 0.67f);
		}//if(g_n_UI_CreateTypeCount == 0)	

		if(g_n_UI_CreateTypeCount == 1)		//g_rank_iGUI_Name[30];		
		{
			g_rank_iGUI_Name[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Name[i].setVariableName("Name_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.13f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			g_rank_iGUI_Name[i].label.text = string.Empty;
			g_rank_iGUI_Name[i].layer = 1;
			
			g_rank_iGUI_Name[i].setPosition(v2_Pos);		
			g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
			g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
			
			g_rank_iGUI_Name[i].setWidth(QQ.width * 0.4f);
			g_rank_iGUI_Name[i].setHeight((QQ.height / 3f) * 0.67f);	
		}//if(g_n_UI_CreateTypeCount == 1)	

		if(g_n_UI_CreateTypeCount == 2)		//g_rank_iGUImage[30];	
		{
			g_rank_iGUImage[i] = scrollView2.addElement<iGUIImage>();
			g_rank_iGUImage[i].image = Resources.Load("car/rank_car0") as Texture;
			g_rank_iGUImage[i].setVariableName("carpic" + i);	
			Vector2 v2_Pos;		
			
			v2_Pos.x = QQ.width * 0.609f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
		
			g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit;
			
			g_rank_iGUImage[i].setPosition(v2_Pos);		
			g_rank_iGUImage[i].setWidth(QQ.width * 0.1f);
			g_rank_iGUImage[i].setHeight((QQ.height / 3f) * 0.67f);	
		
		}//if(g_n_UI_CreateTypeCount == 2)	

		
		
		if(g_n_UI_CreateTypeCount == 3)		//g_rank_iGUI_Value[30];
		{
			g_rank_iGUI_Value[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Value[i].setVariableName("Score_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.6609f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			
			g_rank_iGUI_Value[i].label.text = string.Empty;

			g_rank_iGUI_Value[i].layer = 1;
			
			g_rank_iGUI_Value[i].setPosition(v2_Pos);		
			g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
			g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
			
			g_rank_iGUI_Value[i].setWidth(QQ.width * 0.3f);
			g_rank_iGUI_Value[i].setHeight((QQ.height / 3f) * 0.67f);
		}//if(g_n_UI_CreateTypeCount == 3)

		g_n_UI_CreateCount++;
		
		// After 30 rows the column advances and the row counter resets. Passing the fourth column
		// finishes the build with the progress bar at 100.
		if(g_n_UI_CreateCount >= 30)
		{
			g_n_UI_CreateTypeCount++;
			g_n_UI_CreateCount = 0;
			if(g_n_UI_CreateTypeCount >= 4)
			{
				progressBar2.value = 100;
				g_b_DynamCreate = true;
				return;
			}
		}
		
		// Progress is 45, plus 15 per finished column, plus half the rows done in the current one.
		// For example, column 1 with 10 rows gives 45 + 15 + 5 = 65.
		progressBar2.value = 45 + g_n_UI_CreateTypeCount * 15 + g_n_UI_CreateCount / 2;
	}//private void Create_Dynam_UI_One_Per_Frame()

	
	/// <summary>
	/// Builds all four 30-row columns in one call, using the same positions and sizes as the
	/// one-per-frame version. It returns at once if the widgets were already built.
	/// </summary>
	private void Create_Dynam_UI()
	{
		if(g_b_DynamCreate)
			return;
				
		Rect QQ = scrollView2.getAbsoluteRect();
		int i;
		
		for(i = 0; i < 30; i++)
		{
			g_rank_iGUI_Num[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Num[i].setVariableName("Seq_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.019f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			g_rank_iGUI_Num[i].label.text = (i + 1).ToString();
			g_rank_iGUI_Num[i].layer = 1;
			g_rank_iGUI_Num[i].setPosition(v2_Pos);		
			g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
			g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
			
			g_rank_iGUI_Num[i].setWidth(QQ.width * 0.1f);
			g_rank_iGUI_Num[i].setHeight((QQ.height / 3f) * 0.67f);
		}//for(i = 0; i < 30; i++)

		for(i = 0; i < 30; i++)
		{
			g_rank_iGUI_Name[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Name[i].setVariableName("Name_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.13f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			g_rank_iGUI_Name[i].label.text = string.Empty;
			g_rank_iGUI_Name[i].layer = 1;
			
			g_rank_iGUI_Name[i].setPosition(v2_Pos);		
			g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
			g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
			
			g_rank_iGUI_Name[i].setWidth(QQ.width * 0.4f);
			g_rank_iGUI_Name[i].setHeight((QQ.height / 3f) * 0.67f);
		}//for(i = 0; i < 30; i++)
		
		for(i = 0; i < 30; i++)
		{
			g_rank_iGUImage[i] = scrollView2.addElement<iGUIImage>();
			g_rank_iGUImage[i].image = Resources.Load("car/rank_car0") as Texture;
			g_rank_iGUImage[i].setVariableName("carpic" + i);	
			Vector2 v2_Pos;		
			
			v2_Pos.x = QQ.width * 0.609f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
		
			g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit;
			
			g_rank_iGUImage[i].setPosition(v2_Pos);		
			g_rank_iGUImage[i].setWidth(QQ.width * 0.1f);
			g_rank_iGUImage[i].setHeight((QQ.height / 3f) * 0.67f);
		}//for(i = 0; i < 30; i++)

		
		
		for(i = 0; i < 30; i++)
		{
			g_rank_iGUI_Value[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Value[i].setVariableName("Score_" + i);	
			Vector2 v2_Pos;
			v2_Pos.x = QQ.width * 0.6609f;
			v2_Pos.y = 0.167f * (QQ.height / 3) + (QQ.height / 3) * i;
			
			g_rank_iGUI_Value[i].label.text = string.Empty;

			g_rank_iGUI_Value[i].layer = 1;
			
			g_rank_iGUI_Value[i].setPosition(v2_Pos);		
			g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
			g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
			
			g_rank_iGUI_Value[i].setWidth(QQ.width * 0.3f);
			g_rank_iGUI_Value[i].setHeight((QQ.height / 3f) * 0.67f);
		}//for(i = 0; i < 30; i++)
		
		g_b_DynamCreate = true;
		
		
	}//private void Create_Dynam_UI()

	
	/// <summary>
	/// Switches to container6 and runs Scene_Action twice with two configured argument pairs. It
	/// then sets the state of the interstitial ad button.
	/// </summary>
	public void button98_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		container2.setEnabled(false);
		container6.setEnabled(true);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
	
		long seconds =  System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		// When an interstitial ad has been received, button83 is clickable only in ad stage 1.
		// Otherwise it is shown but passive, and if fewer than 1800 seconds (30 minutes) have
		// passed since g_l_interstitalAdv, the stage is set to 2.
		if(SmartAdListener.g_b_receiveinterstitialAd == true)
		{
			button83.label.text = XML_Get_ITEM_Text("button83", 0);
			button83.setEnabled(true);
			if(g_n_InterAdv_Stage == 1)
			{
				button83.passive = false;
			}
			else
			{
				button83.passive = true;
			}
		}
		else
		{
			if(seconds - g_l_interstitalAdv < (60 * 30))
			{
				g_n_InterAdv_Stage = 2;
			}
			button83.setEnabled(true);
			button83.passive = true;		
		}
	
	
	}//public void button98_ClickUp (iGUIButton caller)

	/// <summary>
	/// Opens container9 and fills the money label and the four item count labels from the stored
	/// counts.
	/// </summary>
	public void button4_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container9.setEnabled(true);
		Update_Label_moeny_now();
		label8.label.text = g_nRec_Item_Speed.ToString();
		label9.label.text = g_nRec_Item_Gun.ToString();
		label10.label.text = g_nRec_Item_Missile.ToString();
		label11.label.text = g_nRec_Item_Mine.ToString();
		
	}//public void button4_ClickUp (iGUIButton caller)
	

	/// <summary>
	/// Opens container15 and runs the same ad-button logic as button98_ClickUp, after the car
	/// actions and sel_car. It finishes by refreshing the full car detail view.
	/// </summary>
	public void button5_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);

		
		container2.setEnabled(false);
		container15.setEnabled(true);
		
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
		
		sel_car();
		
		long seconds =  System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		if(SmartAdListener.g_b_receiveinterstitialAd == true)
		{
			button83.label.text = XML_Get_ITEM_Text("button83", 0);
			button83.setEnabled(true);
			if(g_n_InterAdv_Stage == 1)
			{
				button83.passive = false;
			}
			else
			{
				button83.passive = true;
			}
		}
		else
		{
			if(seconds - g_l_interstitalAdv < (60 * 30))
			{
				g_n_InterAdv_Stage = 2;
			}
			button83.setEnabled(true);
			button83.passive = true;		
		}
		
		CarDetail_Display_FULL();
		
	}//public void button5_ClickUp (iGUIButton caller)
	
	/// <summary>
	/// Opens the ranking screen, container20. It first fills the player name, the countdown text
	/// and a summary line, then applies the stored rank type through the dropdown.
	/// </summary>
	public void button6_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		string sT_LB = XML_Get_ITEM_Text("LB_T_56", 0);
		label56.label.text = g_Rec_Name;
		Update_RankShow_Total_Daily_Remain_Text();
		
		int nMoney = (int)g_obs_nMoney; 
		int nAdvClick = (int)g_obs_Now_nAdvClick; 
		int nFBShare = (int)g_obs_Now_nFBShare; 
		string s0 = XML_Get_ITEM_Text("LB_T_18", 5) + nAdvClick;
		string s1 = XML_Get_ITEM_Text("LB_T_18", 4) + nFBShare;
		// The "c0" format prints money as currency with no decimals, using the current culture's
		// symbol.
		string s2 = XML_Get_ITEM_Text("LB_T_18", 6) + nMoney.ToString("c0");
		string s3 = XML_Get_ITEM_Text("LB_T_46", 1);
		
		// s3 is placed at both ends of the line, framing the money, ad-click and share counts.
		label46.label.text = s3 + "   " + s2+ "   " + s0 + "   " 
			+ s1 + "   " + s3;
		
		RankSelType_2_DropDownList();
		DropDownList_TriggerAction();
		
		container2.setEnabled(false);
		container20.setEnabled(true);
		
		if(g_b_Hide_Add_Button ==true)
		{
			button43.setEnabled(false);
		}
		
		
	}//public void button6_ClickUp (iGUIButton caller)
	
	
	public void button7_ClickUp (iGUIButton caller)
	{
		// Stores a configured page value in g_str_last_page before container7 is opened.
		g_str_last_page = XML_DB.g_lis_BaseValue_S[129].sValue;
		XML_DB.SndEffect_Play(0);
		setup_message_update();
		container2.setEnabled(false);
		container7.setEnabled(true);
		
	}//public void button7_ClickUp (iGUIButton caller)
	
	
	public void button8_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container3.setEnabled(true);
	}//public void button8_ClickUp (iGUIButton caller)
	
	public void button9_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		container2.setEnabled(false);
		container5.setEnabled(true);
	}//public void button9_ClickUp (iGUIButton caller)
	
	/// <summary>
	/// Makes every menu container passive and then reactivates container26, so only that container
	/// takes input while it is shown.
	/// </summary>
	public void button10_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		container26.setEnabled(true);
		container26.passive = false;
		
	}//public void button10_ClickUp (iGUIButton caller)

	
	public void button11_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container6.setEnabled(false);
		
	}//public void button11_ClickUp (iGUIButton caller)
	
	/// <summary>
	/// Starts a battle in game mode 1. It hides the banner, chooses a car and track, saves both
	/// with ES2 and then calls Fight_Now.
	/// </summary>
	public void button12_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 1;
		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;
		XML_DB.SndEffect_Play(0);
		container6.setEnabled(false);

		g_nCarSel_battle = 0;
		g_nTrackSel_battle = 0;
		
		int i;
		
		int nUnlockCarNum = 0;
		for(i = 0; i < lis_CarData.Count; ++i)
		{
			if(lis_CarData[i].nLock == 0)
			{	nUnlockCarNum ++;}
		}//for(i = 0; i < lis_CarData.Count; i++)
		
		if(nUnlockCarNum > 0)
		{
			// Random.Range with int bounds excludes the maximum, so the pick lies in
			// 0..nUnlockCarNum-1. It indexes the first entries of lis_CarData, not only unlocked
			// ones, and a locked pick falls back to 0. For example, with locks [0,1,0],
			// nUnlockCarNum is 2: index 0 is kept, and index 1 is locked so it becomes 0.
			g_nCarSel_battle = Mathf.FloorToInt(UnityEngine.Random.Range(0, nUnlockCarNum));
			if(g_nCarSel_battle < lis_CarData.Count)
			{
				if(lis_CarData[g_nCarSel_battle].nLock == 1)
					g_nCarSel_battle = 0;
			}//if(g_nCarSel_battle < lis_CarData.Count)
			else
				g_nCarSel_battle = 0;
		}
		else
		{
			g_nCarSel_battle = 0;
		}
		
		int nUnlockSceneNum = 0;
		for(i = 0; i < lis_SceneData.Count; ++i)
		{
			if(lis_SceneData[i].nLock == 0)
			{	nUnlockSceneNum ++;}
		}//for(i = 0; i < lis_SceneData.Count; i++)
		
		if(nUnlockSceneNum > 0)
		{
			// The track is picked with the same rule as the car. The pick lies in
			// 0..nUnlockSceneNum-1 over the first scene entries, and a locked pick falls back to
			// 0.
			g_nTrackSel_battle = Mathf.FloorToInt(UnityEngine.Random.Range(0, nUnlockSceneNum));
			if(g_nTrackSel_battle < lis_SceneData.Count)
			{
				if(lis_SceneData[g_nTrackSel_battle].nLock == 1)
				g_nTrackSel_battle = 0;
			}//if(g_nTrackSel_battle < lis_SceneData.Count)
			else
				g_nTrackSel_battle = 0;
		}
		else
		{
			g_nTrackSel_battle = 0;
		}
		
		// Both picks are saved before Fight_Now, so the stored selection matches the battle being
		// started.
		ES2.Save(g_nCarSel_battle,(string)XML_DB.g_obs_SaveFile  + XML_DB.g_lis_BaseValue_S[103].sValue);
		ES2.Save(g_nTrackSel_battle, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[104].sValue);
		
        Fight_Now();

		
	}//public void button12_ClickUp (iGUIButton caller)
	
}
