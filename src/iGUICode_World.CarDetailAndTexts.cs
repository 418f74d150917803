/*
 * Car-part upgrades and the localized text table for the world screen. Buying or equipping a part
 * reads the selected car's entry in lis_CarData, updates its level fields, saves each changed
 * level through ES2 under a key built from base-value strings and the car index, then redraws the
 * detail panel. A separate path loads a language XML resource into the static g_lis_Lang list. The
 * static lookups search that list later by VAR or Name plus SEQ, so SQL_2_LANG must run before
 * they can return real text.
 */
using UnityEngine;
using System.Collections.Generic;

using iGUI;

using System.Xml.Serialization;

public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// One localized entry read from a BTN element. Lookups match on VAR or Name together with SEQ;
	/// fDFS is a base size that Get_VAR_DFS scales, and sTEXT has '~' already turned into line
	/// breaks.
	/// </summary>
	public class clsLang
	{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}
	
	public class clsSceneData
	{
		public int nID;
		public int nRaceType;
		public int nSceneID;
		public int nRank;
		public int nLock;
		public int nTrial;
		public int nScore2;
		public int nScore3;
	}

	/// <summary>
	/// Per-car stats and part levels. For each part, buying sets both the nL_ and nB_ fields to the
	/// nSel_ level. Selecting copies nSel_ into nL_ only when it does not exceed nB_.
	/// </summary>
	public class clsCarData
	{
		public int nID;
		public int nSpeed;
		public int nAcc;
		public int nControl;
		public int nPrice;
		public int nLock;
		public int nTrial;
		public int nColor;
		public int nL_Engine;
		public int nL_Turbo;
		public int nL_Gears;
		public int nL_Wheels;
		public int nL_Brake;
		public int nL_Susp;
		public int nB_Engine;
		public int nB_Turbo;
		public int nB_Gears;
		public int nB_Wheels;
		public int nB_Brake;
		public int nB_Susp;
		public int nSel_Engine;
		public int nSel_Turbo;
		public int nSel_Gears;
		public int nSel_Wheels;
		public int nSel_Brake;
		public int nSel_Susp;
	}

	public class clsRankData
	{
		public bool bUse;
		public int nID;
		public int nCarPicID;
		public string strName;
		public int nScore;
		public int nScenes;
		public int nCars;
		public int nAddCoins;
	}	

	#region CarDetail Process
	/// <summary>
	/// Buys the part of type _type (1 engine to 6 suspension) at the level held in the matching
	/// nSel_ field. It scans every g_lis_cardetail row for that type and level and passes the row's
	/// price nP and _buyType to CarDetail_Buying. Only on success are both the level fields set and
	/// saved. A _type outside 1–6 changes nothing but still redraws.
	/// </summary>
	void CarDetail_buy( int _type, int _buyType )
	{
		int b;
		string sS;
	switch(_type)
	{
		//////// engine
		case 1:
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Engine )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Engine=lis_CarData[g_nCarSel].nSel_Engine;
							lis_CarData[g_nCarSel].nB_Engine=lis_CarData[g_nCarSel].nSel_Engine;
							// The save key is g_obs_SaveFile, then base-value entry 13, then this
							// prefix with the car index appended. For car 3 the suffix is entry
							// 21's text followed by "3". Every other part uses the same pattern
							// with its own prefix entries.
							sS=XML_DB.g_lis_BaseValue_S[21].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Engine, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
							sS=XML_DB.g_lis_BaseValue_S[230].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Engine, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			// Puts the hover texture into this part's normal background. Types 1 and 2 do this
			// after the scan, and types 3–6 do it before it.
			button91.style.normal.background=button91.style.onHover.background;
		break;
		//////// Turbo
		case 2:
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Turbo )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Turbo=lis_CarData[g_nCarSel].nSel_Turbo;
							lis_CarData[g_nCarSel].nB_Turbo=lis_CarData[g_nCarSel].nSel_Turbo;
							sS=XML_DB.g_lis_BaseValue_S[24].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Turbo, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS);
							sS=XML_DB.g_lis_BaseValue_S[233].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Turbo, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			button92.style.normal.background=button92.style.onHover.background;
			break;
		//////// Gears
		case 3:
			button93.style.normal.background=button93.style.onHover.background;
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Gears )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Gears=lis_CarData[g_nCarSel].nSel_Gears;
							lis_CarData[g_nCarSel].nB_Gears=lis_CarData[g_nCarSel].nSel_Gears;
							sS=XML_DB.g_lis_BaseValue_S[20].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Gears, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
							sS=XML_DB.g_lis_BaseValue_S[229].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Gears, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			break;
		//////// Wheels
		case 4:
			button96.style.normal.background=button96.style.onHover.background;
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Wheels )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Wheels=lis_CarData[g_nCarSel].nSel_Wheels;
							lis_CarData[g_nCarSel].nB_Wheels=lis_CarData[g_nCarSel].nSel_Wheels;
							sS=XML_DB.g_lis_BaseValue_S[22].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Wheels, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
							sS=XML_DB.g_lis_BaseValue_S[231].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Wheels, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			break;
		//////// Brake
		case 5:
			button97.style.normal.background=button97.style.onHover.background;
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Brake )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Brake=lis_CarData[g_nCarSel].nSel_Brake;
							lis_CarData[g_nCarSel].nB_Brake=lis_CarData[g_nCarSel].nSel_Brake;
							sS=XML_DB.g_lis_BaseValue_S[23].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Brake, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
							sS=XML_DB.g_lis_BaseValue_S[232].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Brake, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			break;
		//////// Suspet
		case 6:
			button3.style.normal.background=button3.style.onHover.background;
			for(b=0;b<XML_DB.g_lis_cardetail.Count;b++)
			{
				if((int)XML_DB.g_lis_cardetail[b].nT==_type )
				{
					if((int)XML_DB.g_lis_cardetail[b].nLv==lis_CarData[g_nCarSel].nSel_Susp )
					{
						if( CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[b].nP ) )
						{
							lis_CarData[g_nCarSel].nL_Susp=lis_CarData[g_nCarSel].nSel_Susp;
							lis_CarData[g_nCarSel].nB_Susp=lis_CarData[g_nCarSel].nSel_Susp;
							sS=XML_DB.g_lis_BaseValue_S[221].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nL_Susp, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
							sS=XML_DB.g_lis_BaseValue_S[234].sValue+g_nCarSel.ToString();
							ES2.Save(lis_CarData[g_nCarSel].nB_Susp, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
						}
					}
				}
			}
			break;
	}
		// Redraws the panel whether or not the purchase went through, so a failed buy still
		// refreshes the display.
		CarDetail_Display_FULL();
	}
	
	/// <summary>
	/// Same purchase path as button111 except that this one passes buy type 0 and button111 passes
	/// 1. CarDetail_Buying decides what each value means.
	/// </summary>
	public void button110_ClickUp(iGUIButton caller) 
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_buy( g_n_Car_Detail_Sel, 0 );
		CarDetail_Display_Update( g_n_Car_Detail_Sel );
	}
	
	public void button111_ClickUp(iGUIButton caller) 
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_buy( g_n_Car_Detail_Sel, 1 );
		CarDetail_Display_Update( g_n_Car_Detail_Sel );
	}
	
	/// <summary>
	/// Equips an already-bought level without charging. For example, with nB_Engine 2, selecting
	/// level 1 or 2 sets nL_Engine and saves it, while selecting 3 leaves everything unchanged.
	/// Only the nL_ value is saved here.
	/// </summary>
	void CarDetail_Select( int _type )
	{
		switch(_type)
		{
			/////// Engine
			case 1:
				// sS is declared inside case 1, but its scope is the whole switch block, so the
				// later cases assign and use it too.
				string sS="";
				if( lis_CarData[g_nCarSel].nSel_Engine <= lis_CarData[g_nCarSel].nB_Engine )
				{
					lis_CarData[g_nCarSel].nL_Engine=lis_CarData[g_nCarSel].nSel_Engine;
					sS=XML_DB.g_lis_BaseValue_S[21].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Engine, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
			/////// Turbo
			case 2:
				if( lis_CarData[g_nCarSel].nSel_Turbo <= lis_CarData[g_nCarSel].nB_Turbo )
				{
					lis_CarData[g_nCarSel].nL_Turbo=lis_CarData[g_nCarSel].nSel_Turbo;
					sS=XML_DB.g_lis_BaseValue_S[24].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Turbo, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
			/////// Gears
			case 3:
				if( lis_CarData[g_nCarSel].nSel_Gears <= lis_CarData[g_nCarSel].nB_Gears )
				{
					lis_CarData[g_nCarSel].nL_Gears=lis_CarData[g_nCarSel].nSel_Gears;
					sS=XML_DB.g_lis_BaseValue_S[20].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Gears, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
			/////// Wheels
			case 4:
				if( lis_CarData[g_nCarSel].nSel_Wheels <= lis_CarData[g_nCarSel].nB_Wheels )
				{
					lis_CarData[g_nCarSel].nL_Wheels=lis_CarData[g_nCarSel].nSel_Wheels;
					sS=XML_DB.g_lis_BaseValue_S[22].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Wheels, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
			/////// Brake
			case 5:
				if( lis_CarData[g_nCarSel].nSel_Brake <= lis_CarData[g_nCarSel].nB_Brake )
				{
					lis_CarData[g_nCarSel].nL_Brake=lis_CarData[g_nCarSel].nSel_Brake;
					sS=XML_DB.g_lis_BaseValue_S[23].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Brake, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
			/////// Susp
			case 6:
				if( lis_CarData[g_nCarSel].nSel_Susp <= lis_CarData[g_nCarSel].nB_Susp )
				{
					lis_CarData[g_nCarSel].nL_Susp=lis_CarData[g_nCarSel].nSel_Susp;
					sS=XML_DB.g_lis_BaseValue_S[221].sValue+g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nL_Susp, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + sS );
				}
				break;
		}
		CarDetail_Display_FULL();
		// Disables button84 after every select, including when the level was not yet bought.
		button84.setEnabled(false); 
	}
	#endregion CarDetail Process
	
	#region Info Process	
	public void image174_Click(iGUIImage caller) 
	{
		Application.OpenURL(XML_DB.g_lis_BaseValue_S[83].sValue);
	}
	
	/// <summary>
	/// Platform ID 4 opens one store page and ID 2 opens nothing. Every other ID opens the second
	/// store page.
	/// </summary>
	public void image105_Click(iGUIImage caller) 
	{
		if( g_nSel_PlatformID==4 )
            Application.OpenURL("http://www.amazon.com/gp/product/B00N3M5ZNE"); 
		else
		{
			if( g_nSel_PlatformID!=2 )
			{
	            Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.puppydozer2");
			}
		}
	}
	#endregion Info Process	
	
	#region SELECT_CAR Process	
	/// <summary>
	/// Switches screens by enabling the other GUI's root2 before disabling this root1. It also
	/// hides the banner ad.
	/// </summary>
	public void button112_ClickUp(iGUIButton caller) 
	{
		XML_DB.SndEffect_Play(0);
		iGUICode_ggs.root2.setEnabled(true); 
		root1.setEnabled(false); 
		SmartAd.Instance().HideBannerAd();
	}
	#endregion SELECT_CAR Process
	
	void Language_Update()
	{
		SQL_2_LANG();
	}
	
	/// <summary>
	/// Rebuilds g_lis_Lang from scratch. The clear comes first, so calling this again on a language
	/// change replaces the old entries instead of appending duplicates. The resource path is "xml/"
	/// followed by the table name and the current language suffix.
	/// </summary>
	void SQL_2_LANG()
    {
        g_lis_Lang.Clear();

		clsLang sT;
		
		TextAsset txtAsset=(TextAsset)Resources.Load("xml/"+g_lang_table_name+XML_DB.g_str_Lang, typeof(TextAsset));
		string sText=txtAsset.ToString();
		XMLInStream fromString = new XMLInStream(sText);
		// Runs once for each BTN element. Each element's Name, Var, SEQ, DFS and TEXT attributes
		// become one clsLang appended in document order.
		fromString.List("BTN",(entryStream) =>
		{
			string sS;
			int nTemp, nSeq;
			string sStr;
			float fTemp;
			string Text = ""; 
            entryStream.Attribute("Name", out sS).Attribute("Var", out sStr).Attribute("SEQ", out nSeq)
                .Attribute("DFS", out fTemp).Attribute("TEXT", out Text);
            sT = new clsLang();
            sT.Name = sS;
			sT.SEQ = nSeq;
            sT.VAR= sStr;
            sT.fDFS= fTemp;
            sT.sTEXT = XML_TO_STRING_ADD_LineBreak(Text);
			g_lis_Lang.Add(sT);
		});
    }	

    /// <summary>
    /// Splits on '~' and rejoins the pieces with "\n", so "A~B~C" becomes "A\nB\nC". Text without
    /// '~' comes back unchanged, and an empty string gives a single empty piece, so it returns "".
    /// </summary>
    string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        char splitchar = '~';
        string[] words;
        string final_source;

        words = strSource.Split(splitchar);
        final_source = words[0];
        for (int i = 1; i < words.Length; i++)
        {
            final_source = final_source+"\n"+words[i];
        }
        return final_source;
    }

    /// <summary>
    /// Linear search over g_lis_Lang; true only when an entry has both this VAR and this SEQ.
    /// </summary>
    public static bool CHK_VAR_Exist(string strVar, int nSeq)
    {
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first entry matching VAR and SEQ. If nothing matches, it returns the literal
    /// "none", so a missing key shows that word rather than failing.
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq)
    {
        string emp="none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
                return g_lis_Lang[i].sTEXT;
        }
        return emp;
    }
    /// <summary>
    /// Scales the stored size by the screen's aspect ratio divided by 1.777. At 1024x768 the ratio
    /// is 1.333/1.777 ≈ 0.75, so an fDFS of 0.4 yields about 0.3. The 0.5 fallback for a missing
    /// key is returned without scaling.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq)
    {
        float fSize = 0.5f;
        // Casting the height to float keeps the division from being integer division, which would
        // truncate 1024/768 to 1.
        float ratio = Screen.width / (float)Screen.height;
        ratio /= 1.777f;
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
                return g_lis_Lang[i].fDFS*ratio;
        }
        return fSize;
    }

    /// <summary>
    /// Same search as Get_VAR_Text but matches on the Name attribute instead of VAR. It also falls
    /// back to "none".
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string emp = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
                return g_lis_Lang[i].sTEXT;
        }
        return emp;
    }
}
