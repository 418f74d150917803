/*
 * Click handlers and helpers for the world screen's iGUI panels. Most handlers play sound effect 0
 * first. They then open a panel by making every container passive with
 * Set_All_Container_Passive(true) and activating one, or close it by reversing that. Language
 * choice, the g_obs_Now_nFBShare conversion, the daily reward and the interstitial-ad offer keep
 * their state in shared fields of this partial class. Changes are written with ES2.Save under keys
 * made from XML_DB.g_obs_SaveFile plus an XML_DB.g_lis_BaseValue_S entry. The car-detail methods
 * build text from XML_DB.g_lis_cardetail for the car at g_nCarSel.
 */
using UnityEngine;

using System;

using iGUI;
using iGUI.Demo;

using Facebook;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Dims all eight flag images to 0.35 opacity, then restores the one matching the code to full.
	/// An unrecognised code leaves every flag dimmed but is still stored. Both g_str_Lang and
	/// XML_DB.g_str_Lang are assigned before Language_Update and Update_IGUI_ITEMS run.
	/// </summary>
	void Select_Flag_Lange(string _strLang)
	{
		image43.setOpacity(0.35f);
		image44.setOpacity(0.35f);
		image46.setOpacity(0.35f);
		image47.setOpacity(0.35f);
		image50.setOpacity(0.35f);
		image70.setOpacity(0.35f);
		image75.setOpacity(0.35f);
		image76.setOpacity(0.35f);
		
		g_str_Lang=_strLang;
		switch(_strLang)
		{
		case "ENG":
			image43.setOpacity(1.0f);
			break;
		case "RUS":
			image44.setOpacity(1.0f);
			break;
		case "IND":
			image46.setOpacity(1.0f);
			break;
		case "BIG5":
			image47.setOpacity(1.0f);
			break;
		case "GB":
			image50.setOpacity(1.0f);
			break;
		case "SPA":
			image70.setOpacity(1.0f);
			break;
		case "KOR":
			image75.setOpacity(1.0f);
			break;
		case "JAP":
			image76.setOpacity(1.0f);
			break;
		}
		
		XML_DB.g_str_Lang=_strLang;
		Language_Update();
		
		Update_IGUI_ITEMS();
	}
	/// <summary>
	/// Each flag handler passes its own fixed language code to Select_Flag_Lange; the code strings
	/// must match the switch cases there.
	/// </summary>
	public void image43_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("ENG");
	}
	public void image44_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("RUS");
	}
	public void image46_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("IND");
	}
	public void image47_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("BIG5");
	}
	public void image50_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("GB");
	}
	public void image70_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("SPA");
	}
	public void image75_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("KOR");
	}
	public void image76_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("JAP");
	}
	/// <summary>
	/// Opens container25 as the only non-passive container; button61 closes it again.
	/// </summary>
	public void button62_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		container25.passive=false;
		container25.setEnabled(true);
	}
	/// <summary>
	/// Closing the panel is where the chosen language is persisted, under the key from
	/// g_lis_BaseValue_S[12]. Flag clicks alone change only the in-memory value.
	/// </summary>
	public void button61_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container25.setEnabled(false);
		
		ES2.Save(XML_DB.g_str_Lang,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[12].sValue);
		
	}
	public void button63_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Application.Quit();
	}
	public void button64_ClickUp (iGUIButton caller) {
		Set_All_Container_Passive(false);
		container26.setEnabled(false);
		XML_DB.SndEffect_Play(0);
	}
	
	void completionHandler(string error, object result)
	{
		
	}
	/// <summary>
	/// Buttons 66–69 do nothing once g_nRec_Device_Warn_Level reaches 2. They differ only in
	/// calling Car_Action or Scene_Action, and in the second key (index 80 or 81).
	/// </summary>
	public void button66_ClickUp (iGUIButton caller) {
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	public void button67_ClickUp (iGUIButton caller) {
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
	}
	public void button68_ClickUp (iGUIButton caller) {
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	public void button69_ClickUp (iGUIButton caller) {
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
	}
	/// <summary>
	/// Same behaviour as button73: opens container29 and disables button83 if either the hide flag
	/// or the disable flag is set.
	/// </summary>
	public void button70_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive=false;
		if(	g_b_Hide_ADC_Button==true || g_b_Disable_Admob==true	)
		{
			button83.enabled=false;
		}
	}
	/// <summary>
	/// Switches label126 to text variant 1 and hides it and button71. The interstitial is shown
	/// only in mode 0 and only after the listener reports a received ad. g_b_InterAdvShowing
	/// records that it is on screen.
	/// </summary>
	public void button71_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label126.label.text=XML_Get_ITEM_Text("label126",1);
		
		label126.setEnabled(false);
		button71.setEnabled(false);
		
		if(g_n_InterAd_Mode==0)
		{
			if(SmartAdListener.g_b_receiveinterstitialAd)
			{
				SmartAd.Instance().ShowInterstitialAd();
				g_b_InterAdvShowing=true;
			}
		}
		
	}
	/// <summary>
	/// Closes container27 and hands input back to container29 without touching other containers'
	/// passive state.
	/// </summary>
	public void button72_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container27.setEnabled(false);
		container29.passive=false;
		
		
		// Ticks are 100 ns units, so dividing by 10,000,000 gives seconds. Example:
		// g_l_interstitalAdv = 1000 and now = 2500 gives 1500 < 1800, so the stage becomes 2.
		if(	(DateTime.Now.Ticks/10000000- g_l_interstitalAdv)<1800	)
		{
			g_n_InterAdv_Stage=2;
		}
		
		// The pending gift-upload request is consumed here: it is reset to 0 even when
		// g_b_Hide_Ranking is set, so in that case the request is dropped.
		if(g_n_Gift_UploadReq==1)
		{
			g_n_Gift_UploadReq=0;
			if(	g_b_Hide_Ranking==false	)
			{
				// Rank input type 7 is set before Update_Rank_Input_UI so the UI is built for that
				// type. The banner is then hidden and g_b_Adv_Hide_Banner records it.
				g_n_Rank_Input_Type=7;
				
				Update_Rank_Input_UI();
				
				Set_All_Container_Passive(true);
				container19.passive=false;
				container19.setEnabled(true);
				container26.setEnabled(false);
				SmartAd.Instance().HideBannerAd();
				g_b_Adv_Hide_Banner=true;


			}
		}
		
	}
	public void button73_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive=false;
		if(	g_b_Hide_ADC_Button==true	|| g_b_Disable_Admob==true)
		{
			button83.enabled=false;
		}
	}
	/// <summary>
	/// Swaps container31 for container32 and reapplies the stored skin unless nColor is -1. It
	/// highlights button90 by copying its onHover background into normal, resets buttons 91–93 to
	/// onNormal, then calls Car_Color_Action(0).
	/// </summary>
	public void button74_ClickUp (iGUIButton caller) {
		container31.setEnabled(false);
		container32.setEnabled(true);
		XML_DB.SndEffect_Play(0);

		if(	lis_CarData[g_nCarSel].nColor!=-1	)
		{
			Change_Car_Skin( lis_CarData[g_nCarSel].nColor );
		}
		
		button90.style.normal.background=button90.style.onHover.background;

		button91.style.normal.background=button91.style.onNormal.background;
		button92.style.normal.background=button92.style.onNormal.background;
		button93.style.normal.background=button93.style.onNormal.background;

		container33.setEnabled(true);
		button95.setEnabled(false);
		Car_Color_Action(0);
	}
	/// <summary>
	/// The current selection lives only in label132's text, so int.Parse throws if that text is not
	/// an integer. The count is capped at g_obs_Now_nFBShare.
	/// </summary>
	public void image62_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		int nShare=int.Parse(label132.label.text);
		nShare++;
		if(nShare>g_obs_Now_nFBShare) nShare=g_obs_Now_nFBShare;
		
		label132.label.text=nShare.ToString();
		// "c0" formats as currency with no decimals in the current culture. Example: 3 gives
		// 150,000. The preview multiplier is the literal 50000.
		label134.label.text=(nShare*50000).ToString("c0");
		label136.setEnabled(false);
	}
	public void image63_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		// Same as image62 but decrements, with a floor of 0.
		int nShare=int.Parse(label132.label.text);
		nShare--;
		if(nShare<0) nShare=0;
		
		label132.label.text=nShare.ToString();
		label134.label.text=(nShare*50000).ToString("c0");
		label136.setEnabled(false);
	}
	/// <summary>
	/// Converts the selected count into money. Nothing happens for 0 or less, and the credit needs
	/// the count to be within g_obs_Now_nFBShare and SecureCheck_value(0) to pass.
	/// </summary>
	public void button77_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		int nShare=int.Parse(label132.label.text);
		
		if(nShare<=0) return;
		
		
		if(	nShare>0 && nShare<=g_obs_Now_nFBShare && SecureCheck_value(0))
		{
			// Example: count 2 with g_lis_BaseValue_I[12] = V adds 2V to each of the three totals
			// and subtracts 2 from g_obs_Now_nFBShare. SecureCheck_value(2) runs after these
			// changes.
			g_n_Acc_AdvFBsCoins=g_n_Acc_AdvFBsCoins+nShare*XML_DB.g_lis_BaseValue_I[12].nValue;
			
			g_obs_nMoney=g_obs_nMoney	+ nShare*XML_DB.g_lis_BaseValue_I[12].nValue;
			
			g_n_Total2Money=g_n_Total2Money	+ nShare*XML_DB.g_lis_BaseValue_I[12].nValue;
			
			g_obs_Now_nFBShare=g_obs_Now_nFBShare-nShare;
			SecureCheck_value(2);
		}
		// Saving happens whether or not the credit was applied. The obscured values are copied
		// into plain ints before ES2.Save.
		Update_Label_moeny_now();
		
		int nMon=g_obs_nMoney;
		ES2.Save(nMon,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[0].sValue);
		ES2.Save(g_n_Acc_AdvFBsCoins,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[63].sValue);
		
		int nShow=g_obs_Now_nFBShare;
		ES2.Save(nShow,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[31].sValue);
		
		int n2Money=g_n_Total2Money;
		ES2.Save(n2Money,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[217].sValue);	
		
		label136.setEnabled(true);
		// The selection is reset to the remaining count so the next conversion starts from what is
		// left.
		nShare=g_obs_Now_nFBShare;
		label132.label.text=nShare.ToString();
		label134.label.text=(nShare*50000).ToString("c0");

	}
	/// <summary>
	/// Closes container28 and returns input to container29, leaving the other containers passive.
	/// </summary>
	public void button78_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container28.setEnabled(false);
		container29.passive=false;
	}
	public void button82_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container29.setEnabled(false);
	}
	/// <summary>
	/// label128 and button71 are hidden first. The offer panel container27 opens only at stage 1
	/// with a received ad; otherwise nothing opens and button71 stays hidden.
	/// </summary>
	public void button83_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		label128.setEnabled(false);
		button71.setEnabled(false);
		if(g_n_InterAdv_Stage==1)
		{
			
			if(SmartAdListener.g_b_receiveinterstitialAd)
			{
				label126.label.text=XML_Get_ITEM_Text("label126",0);
				
				button71.label.text=XML_Get_ITEM_Text("button71",0);
				
				button71.setEnabled(true);
				
				Set_All_Container_Passive(true);
				container27.setEnabled(true);
				container27.passive=false;
				button83.passive=true;
				// Mode 0 is what lets button71 show the interstitial.
				g_n_InterAd_Mode=0;
			}

		}
	}
	/// <summary>
	/// Reapplies CarDetail_Select for the current g_n_Car_Detail_Sel.
	/// </summary>
	public void button84_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		CarDetail_Select(g_n_Car_Detail_Sel);
	}
	/// <summary>
	/// Opens container28 with the selection preset to the full available count.
	/// </summary>
	public void button85_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		label136.setEnabled(false);
		Set_All_Container_Passive(true);
		container28.setEnabled(true);
		container28.passive=false;
		
		int nShare=g_obs_Now_nFBShare;
		label132.label.text=nShare.ToString();
		label134.label.text=(nShare*50000).ToString("c0");

	}
	public void button87_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container30.setEnabled(false);
	}
	
	
	
	/// <summary>
	/// Reopens the reward panel with the last stored amounts. label143 shows missile and label144
	/// shows gun, matching Daily_Reward.
	/// </summary>
	public void button88_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label141.label.text="+"+g_n_daily_reward_speed.ToString();
		
		label142.label.text="+"+g_n_daily_reward_mine.ToString();
		
		label143.label.text="+"+g_n_daily_reward_missile.ToString();
		
		label144.label.text="+"+g_n_daily_reward_gun.ToString();
		
		Set_All_Container_Passive(true);
		container30.setEnabled(true);
		container30.passive=false;	
	}
	
	/// <summary>
	/// A two-stage state machine. It does nothing while container25 or container7 is enabled.
	/// </summary>
	void Daily_Reward()
	{
		
		if(container25.enabled)
		{
			return;
		}
		
		if(container7.enabled)
		{
			return;
		}
		
		if(	g_n_DailyReward_Stage==0)
		{
			// Stage 0 moves to 1 at once. A reward is granted only if more than 86,400 seconds
			// have passed since g_nLastTime_DailyReward; otherwise the call just enters the
			// countdown stage.
			g_n_DailyReward_Stage=1;
			
			long	nNow=DateTime.Now.Ticks/10000000;
			if(	nNow>g_nLastTime_DailyReward+60*60*24	)
			{
				g_nLastTime_DailyReward=nNow;
				
				// With int arguments Random.Range excludes its maximum, so speed, mine and missile
				// get 10–20 and gun gets 50–100. FloorToInt leaves these whole values unchanged.
				int anNumA=Mathf.FloorToInt(UnityEngine.Random.Range(10,21));
				label141.label.text="+"+anNumA.ToString();
				
				int anNumB=Mathf.FloorToInt(UnityEngine.Random.Range(10,21));
				label142.label.text="+"+anNumB.ToString();
				
				int anNumC=Mathf.FloorToInt(UnityEngine.Random.Range(10,21));
				label143.label.text="+"+anNumC.ToString();
				
				int anNumD=Mathf.FloorToInt(UnityEngine.Random.Range(50,101));
				label144.label.text="+"+anNumD.ToString();
				
				g_n_daily_reward_speed=anNumA;
				g_n_daily_reward_mine=anNumB;
				g_n_daily_reward_gun=anNumD;
				g_n_daily_reward_missile=anNumC;
				
				Set_All_Container_Passive(true);
				container30.setEnabled(true);
				container30.passive=false;
				
				
				// The amounts are added to the stored item counts. The amounts and timestamp are
				// saved, and the new totals follow under keys 1–4.
				g_nRec_Item_Speed=g_nRec_Item_Speed+anNumA;
				g_nRec_Item_Gun=g_nRec_Item_Gun+anNumD;
				g_nRec_Item_Missile=g_nRec_Item_Missile+anNumC;
				g_nRec_Item_Mine=g_nRec_Item_Mine+anNumB;
				
				ES2.Save(g_n_daily_reward_speed,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[64].sValue);
				ES2.Save(g_n_daily_reward_mine,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[65].sValue);
				ES2.Save(g_n_daily_reward_gun,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[66].sValue);
				ES2.Save(g_n_daily_reward_missile,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[67].sValue);
				ES2.Save(g_nLastTime_DailyReward,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[68].sValue);	

				int nTemp;
				nTemp=g_nRec_Item_Gun;
				ES2.Save(nTemp,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[1].sValue);
				nTemp=g_nRec_Item_Speed;
				ES2.Save(nTemp,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[2].sValue);
				nTemp=g_nRec_Item_Missile;
				ES2.Save(nTemp,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[3].sValue);
				nTemp=g_nRec_Item_Mine;
				ES2.Save(nTemp,XML_DB.g_obs_SaveFile+XML_DB.g_lis_BaseValue_S[4].sValue);

			}

		}
		else if(	g_n_DailyReward_Stage==1)
		{
			long	nNow=DateTime.Now.Ticks/10000000;
			if(	nNow>g_nLastTime_DailyReward+60*60*24	)
			{
				// Once the day has elapsed, the stage goes back to 0 so the next call can grant
				// again. If the panel is open, it shows text variant 2.
				g_n_DailyReward_Stage=0;
				if(	container30.enabled==true	)
				{
					label145.label.text=XML_Get_ITEM_Text("label145",2);
				}
			}
			else
			{
				if(	container30.enabled==true	)
				{
					// Example: 3725 seconds left gives hour 1, remainder 125, minute 2, second 5,
					// formatted as "1''2'5".
					int nTime=(int)(g_nLastTime_DailyReward+60*60*24-nNow);
					
					int _nHour=nTime/3600;
					int _nLeft;
					int _nMin;
					int _nSec;
					
					_nLeft=nTime%3600;
					
					_nMin=_nLeft/60;
					_nLeft=_nLeft%60;
					
					_nSec=_nLeft;
					
					string str=_nHour.ToString()+"''"+_nMin.ToString()+"'"+_nSec.ToString();
					label145.label.text=XML_Get_ITEM_Text("label145",0)+str+" "+XML_Get_ITEM_Text("label145",1);
				}
			}
		}
	}
	/// <summary>
	/// For each part type 1–6 this finds entries in XML_DB.g_lis_cardetail whose nLv equals the
	/// installed level. It splits strContent on '_' into positional fields; an entry with too few
	/// fields throws IndexOutOfRangeException. Displayed levels are the stored level plus 1.
	/// </summary>
	void CarDetail_Display_FULL()
	{
		string strFull=string.Empty;
		
		string strDisplayA=string.Empty;

		
		string[] strTemp;
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==1 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Engine	)
			{//Engine
				// The engine block assigns rather than appends, so if several entries match only
				// the last is kept. label42 gets the first field as a speed.
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');
				
				int nLevelTemp=lis_CarData[g_nCarSel].nL_Engine+1;
				strDisplayA=XML_Get_ITEM_Text("label6",1)+" "+nLevelTemp+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",2)+" "+strTemp[0]+" km/h\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",3)+" "+strTemp[1]+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",4)+" "+strTemp[2]+"\n\n";

				label42.label.text=strTemp[0]+" km/h";
			}
		}
		
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==2 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Turbo	)
			{//Turbo
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');

				int nLevelTemp=lis_CarData[g_nCarSel].nL_Turbo+1;
				// The turbo text uses fields 0, 2 and 3; field 1 is not shown.
				strDisplayA+=XML_Get_ITEM_Text("label6",5)+" "+nLevelTemp+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",6)+" "+strTemp[0]+"%\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",7)+" "+strTemp[2]+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",8)+" "+strTemp[3]+"\n\n";

			}
		}
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==3 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Gears	)
			{//Gears
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');
				
				int nLevelTemp=lis_CarData[g_nCarSel].nL_Gears+1;
				strDisplayA+=XML_Get_ITEM_Text("label6",9)+" "+nLevelTemp+"\n";
				
				// Gears need at least five fields.
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",10)+" "+strTemp[0]+" "+
					strTemp[1]+" "+
					strTemp[2]+" "+
					strTemp[3]+" "+
					strTemp[4]+"\n\n";


			}
		}

		// Engine, turbo and gears text go to label39. Tire, brake and suspension text goes to
		// label5.
		label39.label.text=strDisplayA;
		
		

		
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==4 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Wheels	)
			{//Tire
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');
				
				int nLevelTemp=lis_CarData[g_nCarSel].nL_Wheels+1;
				// Assigning here restarts the string, so label5 does not repeat label39's text. If
				// no tire entry matches, the earlier text carries over into label5.
				strDisplayA=XML_Get_ITEM_Text("label6",12)+" "+nLevelTemp+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",13)+" "+strTemp[0]+"\n\n";
			}
		}
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==5 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Brake	)
			{//Brake
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');
				
				int nLevelTemp=lis_CarData[g_nCarSel].nL_Brake+1;
				strDisplayA+=XML_Get_ITEM_Text("label6",14)+" "+nLevelTemp+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",15)+" "+strTemp[0]+"\n\n";
				
			}
		}
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if(	(int)XML_DB.g_lis_cardetail[i].nT==6 && (int)XML_DB.g_lis_cardetail[i].nLv==(int) lis_CarData[g_nCarSel].nL_Susp	)
			{//Susp
				strFull=(string)XML_DB.g_lis_cardetail[i].strContent;
				strTemp= strFull.Split('_');
				
				int nLevelTemp=lis_CarData[g_nCarSel].nL_Susp+1;
				
				strDisplayA+=XML_Get_ITEM_Text("label6",16)+" "+nLevelTemp+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",17)+" "+strTemp[0]+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",18)+" "+strTemp[1]+"\n";
				
				strDisplayA+=" "+XML_Get_ITEM_Text("label6",19)+" "+strTemp[2]+"\n\n";

				
			}
		}

		label5.label.text=strDisplayA;
		
	}
	/// <summary>
	/// Discards any pending part selection for the current car by copying each installed level back
	/// into its matching nSel field.
	/// </summary>
	void CarDetail_Sel_Reset()
	{
		lis_CarData[g_nCarSel].nSel_Engine=lis_CarData[g_nCarSel].nL_Engine;
		lis_CarData[g_nCarSel].nSel_Turbo=lis_CarData[g_nCarSel].nL_Turbo;
		lis_CarData[g_nCarSel].nSel_Gears=lis_CarData[g_nCarSel].nL_Gears;
		lis_CarData[g_nCarSel].nSel_Wheels=lis_CarData[g_nCarSel].nL_Wheels;
		lis_CarData[g_nCarSel].nSel_Brake=lis_CarData[g_nCarSel].nL_Brake;
		lis_CarData[g_nCarSel].nSel_Susp=lis_CarData[g_nCarSel].nL_Susp;

	}
	
}
