/*
 * Handles the click events of the world menu's iGUI buttons. Each handler usually plays click
 * sound 0, switches which containers are enabled or passive, updates shared fields of the partial
 * class, and writes changed values to ES2 keys built from XML_DB.g_obs_SaveFile plus a string from
 * XML_DB.g_lis_BaseValue_S. Game mode, selected car and track, last page and the coin-shop origin
 * are kept in fields, so later handlers (back buttons, the coin-shop close button, the race
 * launcher) can route back or continue correctly. The add-coins screen opens from four menus, and
 * each one records its origin for button40 to restore. A race starts with button29 followed by
 * Fight_Now, and name entry in button41 posts the score chosen by the current rank input type.
 */
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
	// World Map positions=========================
	
	public void button13_ClickUp(iGUI.iGUIButton caller)
	{
		// Chooses game mode 2 and opens the track map panels. The mode is saved and is read later
		// by button28 to reopen these same panels.
		XML_DB.SndEffect_Play( 0 );
		
		g_nGameMode = 2;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container12.setEnabled(true);
		
		sel_track_show_map();
		
		Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue );
		Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue );
		
		// The save key is the save-file prefix joined to table string 87. button14 uses the same
		// key, so whichever mode was picked last is the one stored.
		ES2.Save( g_nGameMode, (string)XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[87].sValue );
	}
	
	public void button14_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Mode 3 uses container34 instead of the map panels, and button28 routes back to
		// container34 for this mode.
		g_nGameMode = 3;
		container6.setEnabled(false);
		container34.setEnabled(true);
		
		ES2.Save( g_nGameMode, (string)XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[87].sValue );	
		
	}
	
	
	public void button15_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Back from the map: reverses what button13 enabled, without changing g_nGameMode.
		container6.setEnabled(true);
		container11.setEnabled(false);
		container12.setEnabled(false);		
	}
		
	
	public void button16_ClickUp(iGUI.iGUIButton caller)
	{
		// A locked track (nLock == 1) ignores the click with no sound, so only unlocked tracks
		// reach the detail panel container7 and the race button29.
		if( lis_SceneData[g_nTrackSel].nLock == 1 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		// Recorded so button28 knows where to return. button28 compares it with table string 129,
		// and any value that does not match falls through to the game-mode switch.
		g_str_last_page = "track";
		
		container11.setEnabled(false);
		container12.setEnabled(false);
		container7.setEnabled(true);		
		button29.setEnabled(true);
	}
	
	
	public void button17_ClickUp(iGUI.iGUIButton caller)
	{
		// Buys the selected track. The balance must be strictly greater than the price: with 500
		// coins and a price of 500 nothing happens, while with 501 the track unlocks and 1 coin
		// remains.
		XML_DB.SndEffect_Play( 0 );
		
		if( (int)g_obs_nMoney > (int)XML_DB.g_lis_Scene[g_nTrackSel].Price )
		{
			g_obs_nMoney -= (int)XML_DB.g_lis_Scene[g_nTrackSel].Price;
			
			// nLock 0 marks the track as unlocked, which lets button16 proceed for it.
			lis_SceneData[g_nTrackSel].nLock = 0;
			
			g_nRec_Daily_Scene++;
			
			sel_track_show_map();
			
			// Money is saved before SecureCheck_value(2) runs. The lock state then goes under a
			// per-track key of prefix + table string 13 + table string 15 + the index; for
			// example, track 4 ends in "4".
			ES2.Save( (int)g_obs_nMoney, (string)(XML_DB.g_obs_SaveFile +(string)(XML_DB.g_lis_BaseValue_S[0].sValue)) );
			SecureCheck_value(2);
			
			string str_track = XML_DB.g_lis_BaseValue_S[15].sValue +g_nTrackSel.ToString();
			
			ES2.Save( lis_SceneData[g_nTrackSel].nLock, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[13].sValue +str_track );
				
			// The daily unlock count incremented above is persisted so button41 can post it when
			// g_n_Rank_Input_Type is 1.
			ES2.Save( (int)g_nRec_Daily_Scene, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[41].sValue );	
			
			
			// Go to rank menu
			if( !g_b_Hide_Ranking )
			{
				// Type 1 makes button41 post the number of unlocked scenes together with the daily
				// scene count.
				g_n_Rank_Input_Type = 1;
				
				Update_Rank_Input_UI();
				
				// All containers go passive first, then only the rank input container19 is made
				// active again so it alone takes input. The banner is hidden, and the flag records
				// that.
				Set_All_Container_Passive(true);	
				
				container19.passive = false;
				container19.setEnabled(true);				
				container26.setEnabled(false);
				
				SmartAd.Instance().HideBannerAd();
				g_b_Adv_Hide_Banner = true;
			}		
		}		
		
	}

	// AddCoin position-------------------------------------------
	public void button18_ClickUp(iGUI.iGUIButton caller)
	{
		// At warning level 2 or above the add-coins screen does not open at all.
		if( g_nRec_Device_Warn_Level >= 2 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		Update_Label_moeny_now();
		
		// Records the map as the origin. button40 matches this string (table index 122) to redraw
		// the map and make container11 active again.
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[122].sValue;
		
		// The map stays visible but passive underneath the add-coins container21.
		container11.passive = true;
		container21.setEnabled(true);
		
		// Bill Check
		
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		
		
		// The five pack buttons are first reset to active and the notice is hidden. When billing
		// is not ready, all five are then made passive and label125 is shown, so the state is
		// right whatever it was left as last time.
		if( !g_b_BillReady )
		{		
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
					
			label125.setEnabled(true);			
		}
	}
	
	
	// Help position--------------------------------------------
	
	public void button19_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Help always starts on the image14/label62 page with container23 hidden; button20
		// switches between the two pages.
		container2.setEnabled(true);
		container3.setEnabled(false);		
		image14.setEnabled(true);
		label62.setEnabled(true);		
		container23.setEnabled(false);
	}
	
	public void button20_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// label62's enabled state decides which page is showing, so exactly one of the two pages
		// is enabled after each click.
		if( label62.enabled ) 
		{
			label62.setEnabled(false);	
			image14.setEnabled(false);
			container23.setEnabled(true);		
		}
		else
		{			
			image14.setEnabled(true);
			label62.setEnabled(true);
			container23.setEnabled(false);
		}		
	}

	
	public void button21_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container2.setEnabled(true);
		container5.setEnabled(false);		
	}
	
	
	// Setting position------------------------------------
	
	public void button22_ClickUp(iGUI.iGUIButton caller)
	{
		// Cycles 0 → 1 → 0. Unlike the other setting buttons, the click sound plays after
		// setup_message_sound_update rather than before it.
		g_nSet_SW_Snd++;
		
		if( g_nSet_SW_Snd > 1 ) { g_nSet_SW_Snd = 0; }
		
		setup_message_sound_update();
		
		XML_DB.SndEffect_Play( 0 );
	}
	
	public void button23_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Vibration toggles between 0 and 1 in the same way.
		g_nSet_SW_Vibra++;
		
		if( g_nSet_SW_Vibra > 1 ) { g_nSet_SW_Vibra = 0; }
		
		setup_message_sound_update();
	}
		
	public void button24_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// The view setting has three values: 0 → 1 → 2 → 0.
		g_nSet_View++;
		
		if( g_nSet_View > 2 ) { g_nSet_View = 0; }
		
		setup_message_sound_update();
	}
		
	public void button25_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		g_nSet_SW_Music++;
		
		if( g_nSet_SW_Music > 1 ) { g_nSet_SW_Music = 0; }
		
		setup_message_sound_update();
	}
	
	public void button81_ClickUp(iGUI.iGUIButton caller)
	{
		// Sensitivity cycles through five levels, 0 to 4, with 4 wrapping to 0. The button text
		// comes from the XML item text for that level, and this handler saves the value at once.
		g_nRec_Sensitive++;
		
		if( g_nRec_Sensitive > 4 ) { g_nRec_Sensitive = 0; }
		
		button81.label.text = XML_Get_ITEM_Text( "button81", g_nRec_Sensitive ) ;
		
		XML_DB.SndEffect_Play( 0 );
		
		ES2.Save( g_nRec_Sensitive, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[33].sValue );
	}
	
	

	//--------------------------------------------------
	
	
	public void button28_ClickUp(iGUI.iGUIButton caller)
	{
		// Back from the detail panel container7, which also hides the race button29.
		XML_DB.SndEffect_Play( 0 );
		
		container7.setEnabled(false);
		button29.setEnabled(false);
		
		// If the detail was opened from the page named by table string 129, container2 reopens.
		// Otherwise the current game mode's menu is restored: modes 1 and 2 share the map panels,
		// mode 3 uses container34, and any other mode enables nothing.
		if( g_str_last_page == XML_DB.g_lis_BaseValue_S[129].sValue )
		{
			container2.setEnabled(true);
		}
		else
		{
			switch( g_nGameMode )
			{
			case 1:
				container11.setEnabled(true);
				container12.setEnabled(true);
				break;
				
			case 2:
				container11.setEnabled(true);
				container12.setEnabled(true);
				break;
				
			case 3:
				container34.setEnabled(true);
				break;
			}		
		}
	}
	
	
	void Fight_Now()
	{
		// Expects button29 to have set g_nCarSel_battle and g_nTrackSel_battle. It writes the
		// battle car's colour and upgrade levels, the four item counts and several settings, then
		// loads level g_nTrackSel_battle + 2 (track 0 → level 2, track 3 → level 5).
		container23.setEnabled(true);
		
		// save state 
		ES2.Save( lis_CarData[g_nCarSel_battle].nColor, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[193].sValue );
		
		// ver acc
		ES2.Save( lis_CarData[g_nCarSel_battle].nColor, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[222].sValue );
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Engine, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[223].sValue );		
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Turbo, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[224].sValue );
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Gears, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[225].sValue );
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Wheels, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[226].sValue );
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Brake, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[227].sValue );
		ES2.Save( lis_CarData[g_nCarSel_battle].nL_Susp, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[228].sValue );

		
		
		// save val
		int nVal = g_nRec_Item_Gun;	
		ES2.Save( nVal, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[1].sValue );
		
		nVal = g_nRec_Item_Speed;
		ES2.Save( nVal, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[2].sValue );
		
		nVal = g_nRec_Item_Missile;
		ES2.Save( nVal, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[3].sValue );
		
		nVal = g_nRec_Item_Mine;
		ES2.Save( nVal, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[4].sValue );
		

		// Besides the game mode, 3D quality and g_nAntiSO, the keys at table indices 107, 84 and
		// 214 are reset to 0 before the level starts.
		ES2.Save( 0, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[107].sValue );			
		ES2.Save( g_nGameMode, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[108].sValue );		
		ES2.Save( g_nSet_3D_Quality, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[111].sValue );
		ES2.Save( g_nAntiSO, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[46].sValue );
		ES2.Save( 0, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[84].sValue );
		ES2.Save( 0, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[107].sValue );
		ES2.Save( 0, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[214].sValue );
		
		StartCoroutine( NewLevel( g_nTrackSel_battle +2 ) );
	}
	
	
	
	public void button29_ClickUp(iGUI.iGUIButton caller)
	{
		// Starts a race. It copies the current car and track into the battle fields and saves both
		// the selection and the battle copies under separate keys before calling Fight_Now, which
		// reads the battle fields.
		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;
		
		XML_DB.SndEffect_Play( 0 );
		
		container7.setEnabled(false);
		
		
		g_nCarSel_battle = g_nCarSel;
		g_nTrackSel_battle = g_nTrackSel;
		
		ES2.Save( g_nCarSel, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[45].sValue );
		ES2.Save( g_nTrackSel, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[88].sValue );
		
		ES2.Save( g_nCarSel_battle, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[103].sValue );
		ES2.Save( g_nTrackSel_battle, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[104].sValue );
			
		Fight_Now();		
	}
	

	public void button30_ClickUp(iGUI.iGUIButton caller)
	{
		// A locked car cannot be chosen, and the click is ignored with no sound. Otherwise the
		// selection is saved and the menu returns to container2.
		if( lis_CarData[g_nCarSel].nLock == 1 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		ES2.Save( g_nCarSel, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[45].sValue );
		
		container15.setEnabled(false);
		container2.setEnabled(true);
	}
	
	

	public void button31_ClickUp(iGUI.iGUIButton caller)
	{	
		XML_DB.SndEffect_Play( 0 );
		
		Buy_Car();		
	}
	
	public void button32_ClickUp(iGUI.iGUIButton caller)
	{
		// Same add-coins opening as button18, but from the car screen. The origin is table string
		// 78, which makes button40 call sel_car and reactivate container15.
		if( g_nRec_Device_Warn_Level >= 2 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		Update_Label_moeny_now();
		
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[78].sValue;
		
		container15.passive = true;
		container21.setEnabled(true);
		
		// Bill Check
		
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		
		
		if( !g_b_BillReady )
		{		
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
					
			label125.setEnabled(true);			
		}
	}
	
	public void button33_ClickUp(iGUI.iGUIButton caller)
	{
		
		XML_DB.SndEffect_Play( 0 );
		
		// Closes the shop and its item detail panel container10, whichever of them is open.
		container2.setEnabled(true);
		container9.setEnabled(false);
		container10.setEnabled(false);
	}
	
	
	public void button34_ClickUp(iGUI.iGUIButton caller)
	{
		// Add-coins opened from the shop, container9. button40 restores it through table string
		// 121.
		if( g_nRec_Device_Warn_Level >= 2 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		Update_Label_moeny_now();
		
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[121].sValue;
		
		container9.passive = true;
		container21.setEnabled(true);
		
		// Bill Check
		
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		
		if( !g_b_BillReady )
		{		
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
					
			label125.setEnabled(true);			
		}
	}
	
	
	
	public void button35_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// A purchase is attempted only when the warning level is not exactly 2. The five pack
		// buttons differ only in the product id, taken from table strings 128 down to 124.
		if( g_nRec_Device_Warn_Level != 2 )
		{
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase( (string)(XML_DB.g_lis_BaseValue_S[128].sValue) );
		}
	}
	
	public void button36_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		if( g_nRec_Device_Warn_Level != 2 )
		{
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase( (string)(XML_DB.g_lis_BaseValue_S[127].sValue) );
		}
	}
	
	public void button37_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		if( g_nRec_Device_Warn_Level != 2 )
		{
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase( (string)(XML_DB.g_lis_BaseValue_S[126].sValue) );
		}
	}
	
	public void button38_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		if( g_nRec_Device_Warn_Level != 2 )
		{
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase( (string)(XML_DB.g_lis_BaseValue_S[125].sValue) );
		}
	}
	
	public void button39_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		if( g_nRec_Device_Warn_Level != 2 )
		{
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase( (string)(XML_DB.g_lis_BaseValue_S[124].sValue) );
		}
	}
	
	


	
	public void button40_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Matches g_str_AddCoins_PrevMenu against the four strings set by the opening handlers and
		// reactivates that menu; the map and car screens are also redrawn. If nothing matches,
		// only container21 is closed.
		container21.setEnabled(false);
		
		if( g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[115].sValue )
		{
			container20.passive = false;
		}
		else if( g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[121].sValue )
		{
			container9.passive = false;
		}
		else if( g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[122].sValue )
		{
			sel_track_show_map();
			container11.passive = false;
		}
		else if( g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[78].sValue )	
		{
			sel_car();
			container15.passive = false;
		}
		
	}

	void Test_Function()
	{
		
		
	}
	
	public void button41_ClickUp(iGUI.iGUIButton caller)
	{
		
		XML_DB.SndEffect_Play( 0 );
		
		image203.setEnabled(false);
		
		// A name shorter than 3 or longer than 12 characters aborts before anything is saved or
		// posted, though image203 is already hidden by then.
		g_Rec_Name = textfield1.value;
		
		print( g_Rec_Name.Length );
		
		if( g_Rec_Name.Length < 3 || g_Rec_Name.Length > 12 )
		{ 
			return;
		}	
				
		ES2.Save( g_Rec_Name, XML_DB.g_obs_SaveFile +XML_DB.g_lis_BaseValue_S[25].sValue );
		
		Update_Label_moeny_now();
		
		
		Car_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue );
		Car_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue );
		
		Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue );
		Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue );
		
		// button41 is disabled only after validation, so a rejected name leaves the button usable
		// for another try.
		button41.setEnabled(false);		
		
		
		// The posted data depends on g_n_Rank_Input_Type: 0 and 6 post arcade or career scores
		// with the selected car, 1 and 2 post unlocked scene or car counts, and 3–5, 7 and 10 post
		// total and daily counters under a category string. Any other value posts nothing, but the
		// banner and DataSave still run.
		if( g_n_Rank_Input_Type == 0 )
		{		
			StartCoroutine( PostScoreT3( 0, (int)g_nRec_UID, g_Rec_Name, (int)g_nRec_Acc_Score_Arcade, 
						                 (int)g_nRec_Daily_Score_Arcade, g_nCarSel ) );
		}
		else if( g_n_Rank_Input_Type == 1 )
		{
			int nVal = Get_Scenes_unlock();
			
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[116].sValue, 
									   nVal, (int)g_nRec_Daily_Scene ) );
		}
		else if( g_n_Rank_Input_Type == 2 )
		{
			int nVal = Get_Cars_unlock();
			
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[117].sValue, 
									   nVal, (int)g_nRec_Daily_Cars ) );
		}
		else if( g_n_Rank_Input_Type == 3 )
		{
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[118].sValue, 
									   (int)g_nRec_Acc_MoneyAdd, (int)g_nRec_Daily_AddCoin ) );
		}
		else if( g_n_Rank_Input_Type == 4 )
		{
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[119].sValue, 
									   (int)g_nRec_Acc_AdvClick, (int)g_nRec_Daily_AdvClick ) );
		}
		else if( g_n_Rank_Input_Type == 5 )
		{
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[120].sValue, 
									   (int)g_nRec_Acc_FBShare, (int)g_nRec_Daily_FBShare ) );
		}
		else if( g_n_Rank_Input_Type == 6 )
		{
			StartCoroutine( PostScoreT3( 1, (int)g_nRec_UID, g_Rec_Name, (int)g_nRec_Acc_Score_Career, 
						                 (int)g_nRec_Daily_Score_Career, g_nCarSel ) );
		}
		else if( g_n_Rank_Input_Type == 7 )
		{
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, "gift", g_nRec_GIFT_Total, g_nRec_GIFT_Daily ) );
		}
		else if( g_n_Rank_Input_Type == 10 )
		{
			StartCoroutine( PostIndiv( (int)g_nRec_UID, g_Rec_Name, "multi", (int)g_nRec_Acc_Score_Multi, (int)g_nRec_Daily_Score_Multi ) );
		}
		
		
		// The banner hidden when the rank screen opened is shown again, and DataSave runs after
		// the post coroutine has been started.
		SmartAd.Instance().ShowBannerAd();
		g_b_Adv_Hide_Banner = false;
		
		DataSave();
		
		
	}
	
	// Rank Sel position--------------------------------
	
	public void button47_ClickUp(iGUI.iGUIButton caller)
	{
		button48.setEnabled(true);
			
		// Steps the rank list back by one. At index 0 it clamps and disables this button, and
		// DropDownList_TriggerAction then sets both arrow buttons from the final index.
		dropDownList1.selectedIndex--;
		
		if( dropDownList1.selectedIndex < 0 ) 
		{
			dropDownList1.selectedIndex = 0;
			
			button47.setEnabled(false);
		}
		
		XML_DB.SndEffect_Play( 0 );
		
		DropDownList_TriggerAction();
	}
	
	public void button48_ClickUp(iGUI.iGUIButton caller)
	{
		button47.setEnabled(true);
			
		// Forward step, clamped at 17, the last of the 18 options filled by
		// Change_Drop_Down_List_Text.
		dropDownList1.selectedIndex++;
		
		if( dropDownList1.selectedIndex >= 17 ) 
		{		
			button48.setEnabled(false);
			
			dropDownList1.selectedIndex = 17;
		}
		
		XML_DB.SndEffect_Play( 0 );
		
		DropDownList_TriggerAction();
	}
	
	public void button49_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Re-applies the current selection without changing it.
		DropDownList_TriggerAction();	
	}
	
	
	
	public void button42_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container20.setEnabled(false);
		container2.setEnabled(true);
	}

	public void button43_ClickUp(iGUI.iGUIButton caller)
	{
		// Add-coins opened from the rank screen, container20, with origin table string 115.
		if( g_nRec_Device_Warn_Level >= 2 ) { return; }
		
		XML_DB.SndEffect_Play( 0 );
		
		Update_Label_moeny_now();
		
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[115].sValue;
		
		container20.passive = true;
		container21.setEnabled(true);
		
		// Bill Check
		
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		
		
		if( !g_b_BillReady )
		{		
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
					
			label125.setEnabled(true);			
		}
	}
		
	
	// Shop position--------------------------------------------
	
	public void button50_ClickUp(iGUI.iGUIButton caller)
	{
		// Shop items 0 to 3 open the same detail panel container10 and differ only by the index
		// passed.
		XML_DB.SndEffect_Play( 0 );
		
		container10.setEnabled(true);
		setup_shop_item_detail_show( 0 );
	}
	
	public void button51_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container10.setEnabled(true);
		setup_shop_item_detail_show( 1 );
	}
	
	public void button52_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container10.setEnabled(true);
		setup_shop_item_detail_show( 2 );
	}
	
	public void button53_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container10.setEnabled(true);
		setup_shop_item_detail_show( 3 );
	}
	
	public void button54_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Shop_Buy_Item runs before the detail panel closes and the shop is reactivated. button55
		// does the same without buying.
		Shop_Buy_Item();
		
		container9.passive = false;
		container10.setEnabled(false);
	}
	
	public void button55_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		container9.passive = false;
		container10.setEnabled(false);
	}
	
		
	public void button57_ClickUp(iGUI.iGUIButton caller)
	{
		// Opens a share feed dialog whose store link is chosen by g_nSel_PlatformID. IDs 2 and 4
		// each have their own link, 5 posts nothing, and any other value uses the remaining link;
		// g_b_Adv_Click_Down is cleared first in every case.
		g_b_Adv_Click_Down = false;
		
		XML_DB.SndEffect_Play( 0 );
		
		if( g_nSel_PlatformID == 2 )
		{
			FacebookSNS.Instance().PostStoryWithFeedDialog( (string)null,
														    "Come play this game!",
															"This is really an awesome battle rally racing game",
    														(string)("Armored Off-Road Racing is a wonderful battle rally racing game. " +
															         "Using accelerometer to steer the car has more realistic driving experience. " +
																	 "Detail and high quality picture definitely give the players an " +
															         "adrenalin-pumping, high-speed racing experience."),
														    "https://itunes.apple.com/us/app/furious-wheel-hd/id905738286?l=zh&ls=1&mt=8",
    														"http://www.gamestudio.example/game_logo.png",
    														(string)(null)
														   );	
		}
		else if( g_nSel_PlatformID == 4 )
		{
			FacebookSNS.Instance().PostStoryWithFeedDialog( (string)null,
														    "Come play this game!",
															"This is really an awesome battle rally racing game",
    														(string)("Armored Off-Road Racing is a wonderful battle rally racing game. " +
															         "Using accelerometer to steer the car has more realistic driving experience. " +
																	 "Detail and high quality picture definitely give the players an " +
															         "adrenalin-pumping, high-speed racing experience."),
														    "http://www.amazon.com/gp/product/B00MF2MOSC",
    														"http://www.gamestudio.example/game_logo.png",
    														(string)(null)
														   );	
		}
		else if( g_nSel_PlatformID != 5 )
		{
			FacebookSNS.Instance().PostStoryWithFeedDialog( (string)null,
														    "Come play this game!",
															"This is really an awesome battle rally racing game",
    														(string)("Armored Off-Road Racing is a wonderful battle rally racing game. " +
															         "Using accelerometer to steer the car has more realistic driving experience. " +
																	 "Detail and high quality picture definitely give the players an " +
															         "adrenalin-pumping, high-speed racing experience."),
														    "https://play.google.com/store/apps/details?id=com.wellador.aor",
    														"http://www.gamestudio.example/game_logo.png",
    														(string)(null)
														   );		
		}
	}
	
	

	void Change_Drop_Down_List_Text()
	{
		// Fills exactly 18 options, indices 0 to 17, from the DDL_T_1 item texts, so the list must
		// already hold at least 18 options.
		for( int i = 0; i < 18; i++ )
		{
			dropDownList1.options[i].text =  XML_Get_ITEM_Text("DDL_T_1", i ) ;
		}		
	}
	
	

	void DropDownList_TriggerAction()
	{
		// Copies the list index into g_nRec_rank_sel_type and enables both arrows, then disables
		// back at index 0 or forward at 17. For example, index 5 leaves both enabled.
		g_nRec_rank_sel_type =  dropDownList1.selectedIndex ;
		
		Update_Rank_Sel_Type_Image_data();
		
		button47.setEnabled(true);
		button48.setEnabled(true);
		
		if( dropDownList1.selectedIndex == 0 )	
		{
			button47.setEnabled(false);
			button48.setEnabled(true);
		}
		else if( dropDownList1.selectedIndex == 17 )
		{
			button47.setEnabled(true);
			button48.setEnabled(false);
		}
	}
	
	void RankSelType_2_DropDownList()
	{
		// The reverse of DropDownList_TriggerAction: sets the list from the stored type but does
		// not update the arrow buttons.
		dropDownList1.selectedIndex =  g_nRec_rank_sel_type ;
	}
	
	public void dropDownList1_ValueChange( iGUI.iGUIDropDownList caller )
	{
		XML_DB.SndEffect_Play( 0 );
		
		DropDownList_TriggerAction();
	}
	
	
	
	
	//--------------------------------------------
	
	public void button60_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play( 0 );
		
		// Closing this dialog quits the application when g_n_ForceClose is 2 or the version status
		// is "upgrade". Otherwise all containers become active again, container24 closes and the
		// banner returns.
		if( g_n_ForceClose == 2 )
		{
			Application.Quit();
		}
		else
		{
			if( g_str_Version_Status == "upgrade" )
			{
				Application.Quit();
			}
			else
			{
				Set_All_Container_Passive(false);
				container24.setEnabled(false);
				
				SmartAd.Instance().ShowBannerAd();
				g_b_Adv_Hide_Banner = false;
			}
		}
		
	}
    
	void OnApplicationPause(bool pauseStatus)
	{
	}
}
