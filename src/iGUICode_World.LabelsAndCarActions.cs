/*
 * Registers the world screen's iGUI controls in shared lists, keeps a profile picture reloading
 * from the Facebook Graph API, and runs the car shop for paint colours and car unlocks. Each shop
 * feature has one method that both refreshes its controls and makes the purchase, chosen by an
 * argument. Prices are underscore-separated strings read from XML_DB for the car at g_nCarSel. A
 * purchase succeeds only when g_obs_nMoney, g_obs_Now_nAdvClick and, for one price type,
 * g_obs_Now_nFBShare cover the price and SecureCheck_value(0) returns true. It then deducts the
 * price, persists each changed value with ES2.Save and calls SecureCheck_value(2).
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class iGUICode_World : UnityEngine.MonoBehaviour {

// Add ui components to com-responding containers.
private void Add_Label_To_Bank(){
	// Labels, buttons and containers go into three separate lists in the order written here.
	// List.Add keeps duplicates, so a second call would register every control twice.
	g_lis_igui_lbl.Add(label2);
	g_lis_igui_lbl.Add(label3);
	g_lis_igui_lbl.Add(label4);
	g_lis_igui_lbl.Add(label5);
	g_lis_igui_lbl.Add(label6);
	g_lis_igui_lbl.Add(label8);
	g_lis_igui_lbl.Add(label9);
	g_lis_igui_lbl.Add(label10);
	g_lis_igui_lbl.Add(label11);
	g_lis_igui_lbl.Add(label12);
	g_lis_igui_lbl.Add(label158);
	g_lis_igui_lbl.Add(label14);
	g_lis_igui_lbl.Add(label15);
	g_lis_igui_lbl.Add(label16);
	g_lis_igui_lbl.Add(label17);
	g_lis_igui_lbl.Add(label18);
	g_lis_igui_lbl.Add(label19);
	g_lis_igui_lbl.Add(label21);
	g_lis_igui_lbl.Add(label23);
	g_lis_igui_lbl.Add(label24);
	g_lis_igui_lbl.Add(label25);
	g_lis_igui_lbl.Add(label34);
	g_lis_igui_lbl.Add(label35);
	g_lis_igui_lbl.Add(label37);
	g_lis_igui_lbl.Add(label38);
	g_lis_igui_lbl.Add(label39);
	g_lis_igui_lbl.Add(label41);
	g_lis_igui_lbl.Add(label42);
	g_lis_igui_lbl.Add(label43);
	g_lis_igui_lbl.Add(label46);
	g_lis_igui_lbl.Add(label47);
	g_lis_igui_lbl.Add(label48);
	g_lis_igui_lbl.Add(label49);
	g_lis_igui_lbl.Add(label50);
	g_lis_igui_lbl.Add(label51);
	g_lis_igui_lbl.Add(label52);
	g_lis_igui_lbl.Add(label53);
	g_lis_igui_lbl.Add(label54);
	g_lis_igui_lbl.Add(label55);
	g_lis_igui_lbl.Add(label56);
	g_lis_igui_lbl.Add(label57);
	g_lis_igui_lbl.Add(label58);
	g_lis_igui_lbl.Add(label59);
	g_lis_igui_lbl.Add(label60);
	g_lis_igui_lbl.Add(label61);
	g_lis_igui_lbl.Add(label62);
	g_lis_igui_lbl.Add(label63);
	g_lis_igui_lbl.Add(label64);
	g_lis_igui_lbl.Add(label65);
	g_lis_igui_lbl.Add(label66);
	g_lis_igui_lbl.Add(label67);
	g_lis_igui_lbl.Add(label68);
	g_lis_igui_lbl.Add(label69);
	g_lis_igui_lbl.Add(label70);
	g_lis_igui_lbl.Add(label71);
	g_lis_igui_lbl.Add(label72);
	g_lis_igui_lbl.Add(label73);
	g_lis_igui_lbl.Add(label74);
	g_lis_igui_lbl.Add(label75);
	g_lis_igui_lbl.Add(label76);
	g_lis_igui_lbl.Add(label77);
	g_lis_igui_lbl.Add(label78);
	g_lis_igui_lbl.Add(label79);
	g_lis_igui_lbl.Add(label80);
	g_lis_igui_lbl.Add(label81);
	g_lis_igui_lbl.Add(label82);
	g_lis_igui_lbl.Add(label83);
	g_lis_igui_lbl.Add(label84);
	g_lis_igui_lbl.Add(label85);
	g_lis_igui_lbl.Add(label86);
	g_lis_igui_lbl.Add(label87);
	g_lis_igui_lbl.Add(label88);
	g_lis_igui_lbl.Add(label89);
	g_lis_igui_lbl.Add(label90);
	g_lis_igui_lbl.Add(label91);
	g_lis_igui_lbl.Add(label92);
	g_lis_igui_lbl.Add(label93);
	g_lis_igui_lbl.Add(label94);
	g_lis_igui_lbl.Add(label95);
	g_lis_igui_lbl.Add(label96);
	g_lis_igui_lbl.Add(label97);
	g_lis_igui_lbl.Add(label98);
	g_lis_igui_lbl.Add(label99);
	g_lis_igui_lbl.Add(label100);
	g_lis_igui_lbl.Add(label101);
	g_lis_igui_lbl.Add(label102);
	g_lis_igui_lbl.Add(label103);
	g_lis_igui_lbl.Add(label104);
	g_lis_igui_lbl.Add(label105);
	g_lis_igui_lbl.Add(label106);
	g_lis_igui_lbl.Add(label107);
	g_lis_igui_lbl.Add(label114);
	g_lis_igui_lbl.Add(label115);
	g_lis_igui_lbl.Add(label116);
	g_lis_igui_lbl.Add(label117);
	g_lis_igui_lbl.Add(label118);
	g_lis_igui_lbl.Add(label119);
	g_lis_igui_lbl.Add(label120);
	g_lis_igui_lbl.Add(label121);
	g_lis_igui_lbl.Add(label122);
	g_lis_igui_lbl.Add(label123);
	g_lis_igui_lbl.Add(label124);
	g_lis_igui_lbl.Add(label125);
	g_lis_igui_lbl.Add(label126);
	g_lis_igui_lbl.Add(label127);
	g_lis_igui_lbl.Add(label128);
	g_lis_igui_lbl.Add(label129);
	g_lis_igui_lbl.Add(label130);
	g_lis_igui_lbl.Add(label131);
	g_lis_igui_lbl.Add(label132);
	g_lis_igui_lbl.Add(label133);
	g_lis_igui_lbl.Add(label134);
	g_lis_igui_lbl.Add(label135);
	g_lis_igui_lbl.Add(label136);
	g_lis_igui_lbl.Add(label137);
	g_lis_igui_lbl.Add(label138);
	g_lis_igui_lbl.Add(label140);
	g_lis_igui_lbl.Add(label141);
	g_lis_igui_lbl.Add(label142);
	g_lis_igui_lbl.Add(label143);
	g_lis_igui_lbl.Add(label144);
	g_lis_igui_lbl.Add(label145);
	g_lis_igui_lbl.Add(label146);
	g_lis_igui_lbl.Add(label147);
	g_lis_igui_lbl.Add(label148);
	g_lis_igui_lbl.Add(label149);
	g_lis_igui_lbl.Add(label151);
	g_lis_igui_lbl.Add(label152);
	g_lis_igui_lbl.Add(label155);
	g_lis_igui_lbl.Add(label156);
	g_lis_igui_lbl.Add(label157);
	g_lis_igui_lbl.Add(label159);
	g_lis_igui_lbl.Add(label160);

	// Only the buttons named here are registered, and several numbers are skipped, such as 26, 27
	// and 44 to 46.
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
	g_lis_igui_btn.Add(button19);
	g_lis_igui_btn.Add(button20);
	g_lis_igui_btn.Add(button21);
	g_lis_igui_btn.Add(button22);
	g_lis_igui_btn.Add(button23);
	g_lis_igui_btn.Add(button24);
	g_lis_igui_btn.Add(button25);
	g_lis_igui_btn.Add(button28);
	g_lis_igui_btn.Add(button29);
	g_lis_igui_btn.Add(button30);
	g_lis_igui_btn.Add(button31);
	g_lis_igui_btn.Add(button32);
	g_lis_igui_btn.Add(button33);
	g_lis_igui_btn.Add(button34);
	g_lis_igui_btn.Add(button35);
	g_lis_igui_btn.Add(button36);
	g_lis_igui_btn.Add(button37);
	g_lis_igui_btn.Add(button38);
	g_lis_igui_btn.Add(button39);
	g_lis_igui_btn.Add(button40);
	g_lis_igui_btn.Add(button41);
	g_lis_igui_btn.Add(button42);
	g_lis_igui_btn.Add(button43);
	g_lis_igui_btn.Add(button47);
	g_lis_igui_btn.Add(button48);
	g_lis_igui_btn.Add(button49);
	g_lis_igui_btn.Add(button50);
	g_lis_igui_btn.Add(button51);
	g_lis_igui_btn.Add(button52);
	g_lis_igui_btn.Add(button53);
	g_lis_igui_btn.Add(button54);
	g_lis_igui_btn.Add(button55);
	g_lis_igui_btn.Add(button57);
	g_lis_igui_btn.Add(button60);
	g_lis_igui_btn.Add(button61);
	g_lis_igui_btn.Add(button62);
	g_lis_igui_btn.Add(button63);
	g_lis_igui_btn.Add(button64);
	g_lis_igui_btn.Add(button66);
	g_lis_igui_btn.Add(button67);
	g_lis_igui_btn.Add(button68);
	g_lis_igui_btn.Add(button69);
	g_lis_igui_btn.Add(button70);
	g_lis_igui_btn.Add(button71);
	g_lis_igui_btn.Add(button72);
	g_lis_igui_btn.Add(button73);
	g_lis_igui_btn.Add(button74);
	g_lis_igui_btn.Add(button77);
	g_lis_igui_btn.Add(button78);
	g_lis_igui_btn.Add(button81);
	g_lis_igui_btn.Add(button82);
	g_lis_igui_btn.Add(button83);
	g_lis_igui_btn.Add(button84);
	g_lis_igui_btn.Add(button85);
	g_lis_igui_btn.Add(button87);
	g_lis_igui_btn.Add(button88);
	g_lis_igui_btn.Add(button90);
	g_lis_igui_btn.Add(button91);
	g_lis_igui_btn.Add(button92);
	g_lis_igui_btn.Add(button93);
	g_lis_igui_btn.Add(button94);
	g_lis_igui_btn.Add(button95);
	g_lis_igui_btn.Add(button96);
	g_lis_igui_btn.Add(button97);
	g_lis_igui_btn.Add(button98);
	g_lis_igui_btn.Add(button99);
	g_lis_igui_btn.Add(button100);
	g_lis_igui_btn.Add(button110);
	g_lis_igui_btn.Add(button111);
	g_lis_igui_btn.Add(button112);

	// container34 sits between container15 and container19, so list order does not follow the
	// numbers, and any code that reads g_lis_igui_Container by position sees this order.
	g_lis_igui_Container.Add(container3);
	g_lis_igui_Container.Add(container4);
	g_lis_igui_Container.Add(container5);
	g_lis_igui_Container.Add(container6);
	g_lis_igui_Container.Add(container7);
	g_lis_igui_Container.Add(container8);
	g_lis_igui_Container.Add(container9);
	g_lis_igui_Container.Add(container10);
	g_lis_igui_Container.Add(container11);
	g_lis_igui_Container.Add(container12);
	g_lis_igui_Container.Add(container15);
	g_lis_igui_Container.Add(container34);
	g_lis_igui_Container.Add(container19);
	g_lis_igui_Container.Add(container20);
	g_lis_igui_Container.Add(container21);
	g_lis_igui_Container.Add(container22);
	g_lis_igui_Container.Add(container23);
	g_lis_igui_Container.Add(container24);
	g_lis_igui_Container.Add(container25);
	g_lis_igui_Container.Add(container26);
	g_lis_igui_Container.Add(container27);
	g_lis_igui_Container.Add(container28);
	g_lis_igui_Container.Add(container29);
	g_lis_igui_Container.Add(container30);
}

/// <summary>
/// Coroutine that downloads a square profile picture into Texx2D and shows it on image5, repeating
/// without end.
/// </summary>
private IEnumerator Load_Facebook_Image()
{
    print("aaaa");
    // The 4x4 DXT1 texture is only a target: LoadImageIntoTexture replaces its contents and size
    // with the downloaded image.
    Texx2D = new Texture2D( 4, 4, TextureFormat.DXT1, false );

    string Url = "http://graph.facebook.com/" + "FACEBOOK_PROFILE_ID" + "/picture?type=square";
    // The loop has no exit and no wait between rounds, so a new request starts as soon as the
    // previous one finishes. It keeps going until the coroutine is stopped or its object is
    // destroyed.
    while(true)
    {

    	WWW www = new WWW(Url);
    	// Yielding the WWW object suspends the coroutine until the download completes, so the
    	// texture is filled only after the data has arrived.
    	yield return www;
    	www.LoadImageIntoTexture(Texx2D);

    	image5.image = Texx2D;
    }
}

private void doLogic() {
	// Each call starts another independent copy of the endless loop, and earlier copies keep
	// running.
	StartCoroutine(Load_Facebook_Image());
}

/// <summary>
/// Paint purchase for the car at g_nCarSel. _Act 0 refreshes button95's label and clickable state,
/// _Act 1 attempts the purchase, and any other value does nothing.
/// </summary>
private void Car_Color_Action(int _Act){
	if (_Act == 0){
		string Str_Base = XML_Get_ITEM_Text("button95", 0);
		string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].strColor_P;
		// strColor_P holds "cash_clicks", so "5000_3" parses to 5000 cash and 3 ad clicks. A
		// string with fewer than two fields or with non-numeric parts throws here.
		var tCarPrice_Data = tCarPrice.Split('_');
		int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
		int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
		// The cash is formatted as currency with no decimals for the current culture (5000 becomes
		// "$5,000" under en-US). It is followed by the configured separator text and the click
		// count exactly as written.
		button95.label.text = Str_Base + "\n" + nCarPrice_Cash.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + tCarPrice_Data[1];
		// Passive keeps the button visible but unclickable while either balance is short.
		if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click){
			button95.passive = false;
		}else{
			button95.passive = true;
		}
	}
	
	if (_Act == 1){
		string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].strColor_P;
		var tCarPrice_Data = tCarPrice.Split('_');
		int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
		int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
		// Besides affordability, the price itself must be at least 3000 cash and 3 clicks, so a
		// cheaper colour price is refused here even when _Act 0 left the button active.
		// SecureCheck_value(0) is evaluated last and only runs when every other test passes.
		if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && nCarPrice_Cash >= 3000 && nCarPrice_Click >= 3 && SecureCheck_value(0) == true){
			// With 10000 cash and 5 clicks, a "5000_3" price leaves 5000 cash and 2 clicks.
			g_obs_nMoney -= nCarPrice_Cash;
			g_obs_Now_nAdvClick -= nCarPrice_Click;

			// The colour stored is the slot last chosen in Car_Color_Sel, which must run before
			// button95 is clicked.
			lis_CarData[g_nCarSel].nColor = g_n_Cur_Sel_Car_Color;

			int tData = g_obs_nMoney;
			// Each changed balance is saved under its own key: money under the save file name plus
			// setting 0, and clicks under setting 30.
			ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);

			tData = g_obs_Now_nAdvClick;
			ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);

			// The colour key joins the save file name, setting 13, setting 19 and the car index,
			// so each car keeps its own colour entry.
			string tCarLockKeyStr = XML_DB.g_lis_BaseValue_S[19].sValue + g_nCarSel.ToString();
			ES2.Save(g_n_Cur_Sel_Car_Color, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + tCarLockKeyStr);
			// Disabling button95 blocks a repeat purchase until a slot is selected again, which
			// re-enables it.
			button95.setEnabled(false);
			SecureCheck_value(2);
		}
		// The money display is refreshed whether or not the purchase went through.
		Update_Label_moeny_now();
	}
}

/// <summary>
/// Slot buttons button90 to button93 choose colours 0 to 3, and button95 buys the chosen one.
/// </summary>
public void button90_ClickUp(iGUI.iGUIButton caller){ Car_Color_Sel(0); }
public void button91_ClickUp(iGUI.iGUIButton caller){ Car_Color_Sel(1); }
public void button92_ClickUp(iGUI.iGUIButton caller){ Car_Color_Sel(2); }
public void button93_ClickUp(iGUI.iGUIButton caller){ Car_Color_Sel(3); }
public void button95_ClickUp(iGUI.iGUIButton caller){ Car_Color_Action(1); }

/// <summary>
/// Colour slot _nColor (button90 to button93) is highlighted, shown on the car and offered on
/// button95 at its price.
/// </summary>
private void Car_Color_Sel(int _nColor){
	// The chosen slot takes its onHover background as its normal look and the others revert to
	// onNormal, so one slot appears highlighted. A _nColor outside 0 to 3 highlights none but is
	// still stored.
	iGUI.iGUIButton[] tSlot = { button90, button91, button92, button93 };
	for (int i = 0; i < 4; i++) tSlot[i].style.normal.background = (i == _nColor) ? tSlot[i].style.onHover.background : tSlot[i].style.onNormal.background;
	g_n_Cur_Sel_Car_Color = _nColor;
	// The skin change is only a preview: the choice is persisted only by Car_Color_Action(1).
	Change_Car_Skin(_nColor);
	button95.setEnabled(true);
	// Price and clickable state come from the car's single colour price, so all four slots show
	// the same price.
	Car_Color_Action(0);
}

/// <summary>
/// Matching setting 79 in _actType refreshes the price labels and visibility of button66, button67,
/// label122 and button32. Matching setting 114 tries to unlock the car. _PriceType picks the price:
/// setting 181 uses PriceT0, 182 uses PriceT1, 183 and 80 use the numeric Price, and 81 uses
/// Price_PLAY.
/// </summary>
private void Car_Action(string _actType, string _PriceType){
	if (_actType == XML_DB.g_lis_BaseValue_S[79].sValue){
		string Str_Base = XML_Get_ITEM_Text("button66", 0);
		// PriceT0 holds "cash_clicks_shares", so "20000_5_2" shows 20000 dollars, the separator
		// text, 5 clicks and "FBs: 2" on button66.
		if (_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
			string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
			string[] tCarPrice_Data = tCarPrice.Split('_');
			button66.label.text = Str_Base + " $" + tCarPrice_Data[0] + XML_DB.g_lis_BaseValue_S[70].sValue + tCarPrice_Data[1] +  " FBs: " + tCarPrice_Data[2];
		}else if (_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
			string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
			string[] tCarPrice_Data = tCarPrice.Split('_');
			button67.label.text = Str_Base + " $" + tCarPrice_Data[0] + XML_DB.g_lis_BaseValue_S[70].sValue + tCarPrice_Data[1];
		}else if (_PriceType == XML_DB.g_lis_BaseValue_S[183].sValue){
			// This case puts a literal "$" before the unformatted number, giving "$20000", whereas
			// setting 80 uses culture currency formatting.
			button67.label.text = Str_Base + " $" + XML_DB.g_lis_Car[g_nCarSel].Price.ToString();
		}else if (_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue){ 
			button66.label.text = Str_Base + " " + XML_DB.g_lis_Car[g_nCarSel].Price.ToString("c0");
		}else if (_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
			string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
			string[] tCarPrice_Data = tCarPrice.Split('_');
			int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
			button67.label.text = Str_Base + " " + nCarPrice_Cash.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + tCarPrice_Data[1];
		}
		// nLock 0 marks the car as unlocked, so every purchase control and button32 is hidden.
		// Lock values other than 0 and 1 leave the controls as they were.
		if (lis_CarData[g_nCarSel].nLock == 0){
			button66.setEnabled(false);
			button67.setEnabled(false);
			label122.setEnabled(false);
			button32.setEnabled(false);
		}
		if (lis_CarData[g_nCarSel].nLock == 1){
			// For a locked car, button32 is shown again unless g_b_Hide_Add_Button is set.
			if (g_b_Hide_Add_Button == false){
				button32.setEnabled(true);
			}

			// Each price type first shows its button as passive and makes it clickable only when
			// every balance covers the price and the cash price is positive. A zero or negative
			// price therefore never becomes clickable.
			if (_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue){
				button66.setEnabled(true);
				button66.passive = true;
				if (g_obs_nMoney >= XML_DB.g_lis_Car[g_nCarSel].Price && XML_DB.g_lis_Car[g_nCarSel].Price > 0){
					button66.passive = false;
				}
			}

			if (_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
				button67.passive = true;
				button67.setEnabled(true);
				label122.setEnabled(true);
				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
				string[] tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && nCarPrice_Cash > 0){
					button67.passive = false;
					// label122 stays shown only while button66 is shown too. When the price is
					// unaffordable, label122 keeps the enabled state set above.
					if (button66.enabled == true){
						label122.setEnabled(true);
					}else{
						label122.setEnabled(false);
					}
				}
			}

			if (_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
				button66.setEnabled(true);
				button66.passive = true;

				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
				string[] tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				int nCarPrice_Click1 = int.Parse(tCarPrice_Data[2]);
				// This price also requires g_obs_Now_nFBShare to cover the third field.
				if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && g_obs_Now_nFBShare >= nCarPrice_Click1 && nCarPrice_Cash > 0){
					button66.passive = false;
				}
			}

			if (_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
				button67.passive = true;
				button67.setEnabled(true);
				label122.setEnabled(true);
				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
				string[] tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && nCarPrice_Cash > 0){
					button67.passive = false;
					if (button66.enabled == true){
						label122.setEnabled(true);
					}else{
						label122.setEnabled(false);
					}
				}
			}
		}
	}

	// Purchase mode shows button32 whatever the lock state, unless hidden by setting. Everything
	// else here needs the car to still be locked.
	if (_actType == XML_DB.g_lis_BaseValue_S[114].sValue){
		if (g_b_Hide_Add_Button == false){
			button32.setEnabled(true);
		}

		if (lis_CarData[g_nCarSel].nLock == 1){
			// Setting 80 spends cash only, and the security check runs last because of
			// short-circuit evaluation.
			if (_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue && g_obs_nMoney >= XML_DB.g_lis_Car[g_nCarSel].Price && XML_DB.g_lis_Car[g_nCarSel].Price > 0 && SecureCheck_value(0) == true){
				g_obs_nMoney -= XML_DB.g_lis_Car[g_nCarSel].Price;
				// Setting nLock to 0 unlocks the car. g_nRec_Daily_Cars counts purchases and is
				// persisted under setting 40.
				lis_CarData[g_nCarSel].nLock = 0;
				g_nRec_Daily_Cars += 1;

				// Unless ranking is hidden, the rank entry panel opens. Every container becomes
				// passive, container19 is made interactive and shown, container26 is hidden, and
				// the banner ad is hidden, with g_b_Adv_Hide_Banner recording that.
				if (g_b_Hide_Ranking == false){
					g_n_Rank_Input_Type = 2;
					Update_Rank_Input_UI();
					Set_All_Container_Passive(true);
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);
					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;
				}
				int tData = g_obs_nMoney;
				ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
				
				// The lock key uses setting 17 where the colour key uses setting 19, so a car's
				// lock and colour are stored separately under the setting-13 prefix.
				string tCarLockKeyStr = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
				ES2.Save(lis_CarData[g_nCarSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + tCarLockKeyStr);
				tData = g_nRec_Daily_Cars;
				ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);
				SecureCheck_value(2);
			}
			// Price_PLAY spends cash and clicks, which are saved under settings 0 and 30.
			if (_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].Price_PLAY;
				string[] tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				if (g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && nCarPrice_Cash > 0 && SecureCheck_value(0) == true){
					g_obs_nMoney -= nCarPrice_Cash;
					g_obs_Now_nAdvClick -= nCarPrice_Click;
					lis_CarData[g_nCarSel].nLock = 0;
					g_nRec_Daily_Cars += 1;

					if (g_b_Hide_Ranking == false){
						g_n_Rank_Input_Type = 2;
						Update_Rank_Input_UI();
						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);
						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
					}
					int tData = g_obs_nMoney;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
					tData = g_obs_Now_nAdvClick;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
					
					string tCarLockKeyStr = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + tCarLockKeyStr);
					tData = g_nRec_Daily_Cars;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);
					SecureCheck_value(2);
				}
			}

			// This case also deducts the shares balance and saves it under setting 31. It opens
			// the ranking panel after the saves rather than before.
			if (_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT0;
				var tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				int nCarPrice_Click1 = int.Parse(tCarPrice_Data[2]);
				if (SecureCheck_value(0) == true && g_obs_nMoney >= nCarPrice_Cash && g_obs_Now_nAdvClick >= nCarPrice_Click && g_obs_Now_nFBShare >= nCarPrice_Click1  && nCarPrice_Cash > 0){
					g_obs_nMoney -= nCarPrice_Cash;
					g_obs_Now_nAdvClick -= nCarPrice_Click;
					g_obs_Now_nFBShare -= nCarPrice_Click1;
					lis_CarData[g_nCarSel].nLock = 0;
					g_nRec_Daily_Cars += 1;
					int tData = g_obs_nMoney;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
					tData = g_obs_Now_nAdvClick;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
					tData = g_obs_Now_nFBShare;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue);
					
					string tCarLockKeyStr = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + tCarLockKeyStr);
					tData = g_nRec_Daily_Cars;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);

					if (g_b_Hide_Ranking == false){
						g_n_Rank_Input_Type = 2;
						Update_Rank_Input_UI();
						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);
						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
					}
					SecureCheck_value(2);
				}
			}
			// Same as the Price_PLAY case, but the price is read from PriceT1.
			if (_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
				string tCarPrice = XML_DB.g_lis_Car[g_nCarSel].PriceT1;
				var tCarPrice_Data = tCarPrice.Split('_');
				int nCarPrice_Cash = int.Parse(tCarPrice_Data[0]);
				int nCarPrice_Click = int.Parse(tCarPrice_Data[1]);
				if (g_obs_nMoney >= nCarPrice_Cash && SecureCheck_value(0) == true && g_obs_Now_nAdvClick >= nCarPrice_Click && nCarPrice_Cash > 0){
					g_obs_nMoney -= nCarPrice_Cash;
					g_obs_Now_nAdvClick -= nCarPrice_Click;
					lis_CarData[g_nCarSel].nLock = 0;
					g_nRec_Daily_Cars += 1;
					int tData = g_obs_nMoney;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
					tData = g_obs_Now_nAdvClick;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
					
					string tCarLockKeyStr = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel.ToString();
					ES2.Save(lis_CarData[g_nCarSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + tCarLockKeyStr);
					tData = g_nRec_Daily_Cars;
					ES2.Save(tData, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);

					if (g_b_Hide_Ranking == false){
						g_n_Rank_Input_Type = 2;
						Update_Rank_Input_UI();
						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);
						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
					}

					SecureCheck_value(2);
				}
			}

			// Re-running display mode after any attempt switches the controls to the unlocked
			// state when nLock became 0, or re-checks affordability when the purchase was refused.
			// Setting 183 has no purchase case, so for it only this refresh happens.
			Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, _PriceType);
			Update_Label_moeny_now();
			// sel_car runs last, after balances and lock state have their final values.
			sel_car();
		}
	}
}

}
