/*
 * Runs the selected track's price display and purchase flow, and the staged game startup that
 * builds default scene, car and rank data before the menus are used. Scene_Action takes an action
 * type and a price type, both compared against strings in XML_DB.g_lis_BaseValue_S. A buy unlocks
 * the track in lis_SceneData, spends money, ad-click and share counters, saves them with ES2, and
 * then calls itself in price-update mode to refresh the buttons. Start prepares the UI lists and
 * containers, and OneByFrame_Start then does one stage per call, counted by g_n_OneByFrame_Start.
 * The two label methods turn the obscured counters into display text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{

    /// <summary>
    /// Handles one track, the one at index g_nTrackSel, in both lis_SceneData and
    /// XML_DB.g_lis_Scene. The separate ifs are checked one after another rather than as else-if,
    /// so each price type string picks its own block.
    /// </summary>
    private void Scene_Action (string _actType, string _PriceType)
    {
        // 결제 고정 값 처리

        string[] t_str;
        bool b_Bank;
        int t_Price;
        int t_PriceV0;
        int t_PriceV1;
        int t_PriceV2;
        int t_val;
        string t_str0;
        string t_str1;
        string t_str2;



        // Runs in two passes. The first sets the label of button68 or button69 for the given price
        // type. The second sets which buy controls are enabled and clickable, based on the track's
        // lock flag.
        if (_actType == XML_DB.g_lis_BaseValue_S[79].sValue)       // Price Update
        {
            // Every price label starts with the localized text of item "button68", including the
            // label written to button69.
            t_str1 = XML_Get_ITEM_Text ("button68", 0);
            // PriceT0 is an underscore-separated string of three integers. For example, "5000_3_2"
            // shows " $5000", then the S[70] separator, "3", " FBs: " and "2". Fewer than three
            // fields throws IndexOutOfRangeException.
            if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[181].sValue) {
                t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT0;
                t_str = t_str0.Split ('_');
                button68.label.text = t_str1 + " $" + t_str [0] + XML_DB.g_lis_BaseValue_S[70].sValue + t_str [1] + " FBs: " + t_str [2];
            } else if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[182].sValue) {
                // PriceT1 has two fields. The first is shown as written after "$", without
                // currency formatting.
                t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT1;
                t_str = t_str0.Split ('_');
                button69.label.text = t_str1 + " $" + t_str [0] + XML_DB.g_lis_BaseValue_S[70].sValue + t_str [1];
            } else if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue) {
                // Price is a single number. "c0" formats it as currency with no decimals, and the
                // symbol and grouping depend on the current culture.
                button68.label.text = t_str1 + " " + XML_DB.g_lis_Scene [g_nTrackSel].Price.ToString ("c0");
            } else if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue) {
                // Price_PLAY is "money_clicks". The money part is parsed so it can be shown with
                // "c0", and int.Parse throws on non-numeric text.
                t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].Price_PLAY;
                t_str = t_str0.Split ('_');
                t_Price = int.Parse (t_str [0]);
                button69.label.text = t_str1 + " " + t_Price.ToString ("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + t_str [1];
            }

            // A lock value of 0 marks a track the player owns, which is how scene 0 is set at
            // startup. Both buy buttons and label123 are hidden, and button16 is shown.
            if (lis_SceneData [g_nTrackSel].nLock == 0) {
                button68.setEnabled (false);
                button69.setEnabled (false);
                label123.setEnabled (false);
                button18.setEnabled (false);
                button16.setEnabled (true);
            }
            // A lock value of 1 is a locked track. button18 appears only when g_b_Hide_Add_Button
            // is false.
            if (lis_SceneData [g_nTrackSel].nLock == 1) {
                if (!g_b_Hide_Add_Button) {
                    button18.setEnabled (true);
                }
                button16.setEnabled (false);
                // button68 starts passive and becomes clickable only when money covers Price and
                // Price is positive. With money 800 and Price 1000 it stays passive, and a Price
                // of 0 also keeps it passive.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue) {
                    button68.setEnabled (true);
                    button68.passive = true;
                    if ((int)g_obs_nMoney >= (int)XML_DB.g_lis_Scene [g_nTrackSel].Price && (int)XML_DB.g_lis_Scene [g_nTrackSel].Price > 0) {
                        button68.passive = false;
                    }
                }
                // label123 follows button68.enabled as it was left by earlier calls, because this
                // block never sets button68. It only changes when all the costs are met.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue) {
                    button69.passive = true;
                    button69.setEnabled (true);
                    label123.setEnabled (true);
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].Price_PLAY;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_val = int.Parse (t_str [1]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_val && t_Price > 0) {
                        button69.passive = false;
                        if (button68.enabled) {
                            label123.setEnabled (true);
                        } else {
                            label123.setEnabled (false);
                        }
                    }
                }
                // All three PriceT0 parts must be covered. With "5000_3_2", money 6000, 3 clicks
                // and 1 share fail only on the share count, so button68 stays passive.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[181].sValue) {
                    button68.setEnabled (true);
                    button68.passive = true;
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT0;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_val = int.Parse (t_str [1]);
                    t_PriceV2 = int.Parse (t_str [2]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_val && (int)g_obs_Now_nFBShare >= t_PriceV2 && t_Price > 0) {
                        button68.passive = false;
                    }
                }
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[182].sValue) {
                    button69.passive = true;
                    button69.setEnabled (true);
                    label123.setEnabled (true);
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT1;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_val = int.Parse (t_str [1]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_val && t_Price > 0) {
                        button69.passive = false;
                        if (button68.enabled) {
                            label123.setEnabled (true);
                        } else {
                            label123.setEnabled (false);
                        }
                    }
                }
            }

        }
        // A purchase needs the track to be locked (nLock 1). Calls for a track that is already
        // unlocked do nothing, and they also skip the refresh at the end of this branch.
        if (_actType == XML_DB.g_lis_BaseValue_S[114].sValue) {      //  Buy_Track
            if (lis_SceneData [g_nTrackSel].nLock == 1) {    //  Lock 상태인지 체크
                // The conditions short-circuit, so SecureCheck_value(0) runs only if the earlier
                // tests pass. Here it is checked before Price > 0, while the other branches check
                // it last.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue && (int)g_obs_nMoney >= (int)XML_DB.g_lis_Scene [g_nTrackSel].Price &&
                    SecureCheck_value (0) && (int)XML_DB.g_lis_Scene [g_nTrackSel].Price > 0) {
                    // The money check above keeps the balance from going below zero. Unlocking and
                    // the daily-scene counter change together with the deduction.
                    g_obs_nMoney -= (int)XML_DB.g_lis_Scene [g_nTrackSel].Price;
                    lis_SceneData [g_nTrackSel].nLock = 0;
                    g_nRec_Daily_Scene++;
                    sel_track_show_map ();
                    // When ranking is shown, the rank input container (container19) is the only
                    // one left non-passive, container26 is closed, and the banner ad is hidden.
                    // g_b_Adv_Hide_Banner records that the banner is hidden.
                    if(!g_b_Hide_Ranking){
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI ();
                        Set_All_Container_Passive (true);
                        container19.passive = false;
                        container19.setEnabled (true);
                        container26.setEnabled (false);
                        SmartAd.Instance ().HideBannerAd ();
                        g_b_Adv_Hide_Banner = true;
                    }
                    // The obscured counters are cast to plain int before ES2.Save. Each value is
                    // stored under the save file name plus a key from g_lis_BaseValue_S: [0] for
                    // money, [30] for clicks, [31] for shares and [41] for daily scenes.
                    int param = (int)g_obs_nMoney;
                    ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                    // The per-track lock key joins entries [13] and [15] with the track index, so
                    // track 7 is stored under file + S[13] + S[15] + "7".
                    string subKey = XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString ();
                    ES2.Save (lis_SceneData [g_nTrackSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + subKey);
                    param = (int)g_nRec_Daily_Scene;
                    ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
                    // SecureCheck_value is called again with 2 only after the counters have
                    // changed and been saved.
                    SecureCheck_value (2);
                }
                // The Price_PLAY purchase spends both money and ad clicks. It has the same
                // "money_clicks" format used for its label.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue) {
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].Price_PLAY;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_val = int.Parse (t_str [1]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_val && t_Price > 0 && SecureCheck_value (0)) {
                        g_obs_nMoney -= t_Price;
                        g_obs_Now_nAdvClick -= t_val;
                        lis_SceneData [g_nTrackSel].nLock = 0;
                        g_nRec_Daily_Scene++;
                        sel_track_show_map ();
                        if(!g_b_Hide_Ranking){
                            g_n_Rank_Input_Type = 1;
                            Update_Rank_Input_UI ();
                            Set_All_Container_Passive (true);
                            container19.passive = false;
                            container19.setEnabled (true);
                            container26.setEnabled (false);
                            SmartAd.Instance ().HideBannerAd ();
                            g_b_Adv_Hide_Banner = true;
                        }
                        int param = (int)g_obs_nMoney;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                        param = (int)g_obs_Now_nAdvClick;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                        string subKey = XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString ();
                        ES2.Save (lis_SceneData [g_nTrackSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + subKey);
                        param = (int)g_nRec_Daily_Scene;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
                        SecureCheck_value (2);

                    }

                }
                // A PriceT0 purchase spends all three counters. With money 10000, 5 clicks, 3
                // shares and "5000_3_2", it leaves 5000, 2 and 1.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[181].sValue) {
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT0;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_PriceV0 = int.Parse (t_str [1]);
                    t_PriceV1 = int.Parse (t_str [2]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_PriceV0 && (int)g_obs_Now_nFBShare >= t_PriceV1 && t_Price > 0 && SecureCheck_value (0)) {
                        g_obs_nMoney -= t_Price;
                        g_obs_Now_nAdvClick -= t_PriceV0;
                        g_obs_Now_nFBShare -= t_PriceV1;
                        lis_SceneData [g_nTrackSel].nLock = 0;
                        g_nRec_Daily_Scene++;
                        sel_track_show_map ();
                        // In this branch SecureCheck_value(2) runs before the saves, and the
                        // ranking UI switch comes after them. Branches 80 and 81 do the ranking
                        // switch first.
                        SecureCheck_value (2);
                        int param = (int)g_obs_nMoney;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                        param = (int)g_obs_Now_nAdvClick;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                        param = (int)g_obs_Now_nFBShare;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue);
                        string subKey = XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString ();
                        ES2.Save (lis_SceneData [g_nTrackSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + subKey);
                        param = (int)g_nRec_Daily_Scene;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
                        if (!g_b_Hide_Ranking) {
                            g_n_Rank_Input_Type = 1;
                            Update_Rank_Input_UI ();
                            Set_All_Container_Passive (true);
                            container19.passive = false;
                            container19.setEnabled (true);
                            container26.setEnabled (false);
                            SmartAd.Instance ().HideBannerAd ();
                            g_b_Adv_Hide_Banner = true;
                        }
                    }

                }
                // The PriceT1 purchase spends money and ad clicks, the same as the Price_PLAY
                // branch, but reads its costs from PriceT1.
                if (_PriceType == (string)XML_DB.g_lis_BaseValue_S[182].sValue) {
                    t_str0 = (string)XML_DB.g_lis_Scene [g_nTrackSel].PriceT1;
                    t_str = t_str0.Split ('_');
                    t_Price = int.Parse (t_str [0]);
                    t_val = int.Parse (t_str [1]);
                    if ((int)g_obs_nMoney >= t_Price && (int)g_obs_Now_nAdvClick >= t_val && t_Price > 0 && SecureCheck_value (0)) {
                        g_obs_nMoney -= t_Price;
                        g_obs_Now_nAdvClick -= t_val;
                        lis_SceneData [g_nTrackSel].nLock = 0;
                        g_nRec_Daily_Scene++;
                        sel_track_show_map ();
                        int param = (int)g_obs_nMoney;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                        param = (int)g_obs_Now_nAdvClick;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                        string subKey = XML_DB.g_lis_BaseValue_S[15].sValue + g_nTrackSel.ToString ();
                        ES2.Save (lis_SceneData [g_nTrackSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + subKey);
                        param = (int)g_nRec_Daily_Scene;
                        ES2.Save (param, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
                        SecureCheck_value (2);
                        if (!g_b_Hide_Ranking) {
                            g_n_Rank_Input_Type = 1;
                            Update_Rank_Input_UI ();
                            Set_All_Container_Passive (true);
                            container19.passive = false;
                            container19.setEnabled (true);
                            container26.setEnabled (false);
                            SmartAd.Instance ().HideBannerAd ();
                            g_b_Adv_Hide_Banner = true;
                        }
                    }

                }
                // Runs after every attempt on a locked track, whether it succeeded or not. After a
                // successful buy nLock is 0, so the refresh hides both buy buttons and shows
                // button16.
                Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, _PriceType);
                // Redraws the money, click and share labels so they show any amounts just spent.
                Update_Label_moeny_now ();
            }
        }
    }

    /// <summary>
    /// Spreads startup over many calls, doing one case for each value of g_n_OneByFrame_Start.
    /// Because case 2 uses g_lis_igui_Container, Start must have run before this reaches that
    /// stage.
    /// </summary>
    private void OneByFrame_Start ()
    {
        // The default case sets the counter to 1000, and the increment below makes it 1001. Every
        // later call returns here without doing anything.
        if (g_n_OneByFrame_Start > 800) {
            return;
        }
        // The bar moves 2 per stage: stage 0 shows 0 and stage 20 shows 40.
        this.progressBar2.value = g_n_OneByFrame_Start * 2;
        switch (g_n_OneByFrame_Start) {
        case 0:
            // The OS check matches any operating system string that contains "Android OS 4.4".
            // When it matches, no banner ad is loaded here.
            g_strUDID = XML_DB.g_obs_UDID;
            // Ver 177  Android 4.4 admob Loading Error  --> unable to instantiate java.lang.reflect.Constructor
            if (SystemInfo.operatingSystem.Contains ("Android OS 4.4")) {
                g_b_Disable_Admob = true;
            }
            if (!g_b_Disable_Admob) {
                SmartAd.Instance ().LoadBannerAd ();
            }
            break;
        case 1:			
            // Sets the starting money and item counts from the integer table. Whatever DataLoad
            // reads later in this case can replace them.
            g_obs_nMoney = (int)XML_DB.g_lis_BaseValue_I[0].nValue;
            g_nRec_Item_Gun = (int)XML_DB.g_lis_BaseValue_I[1].nValue;
            g_nRec_Item_Speed = (int)XML_DB.g_lis_BaseValue_I[2].nValue;
            g_nRec_Item_Missile = (int)XML_DB.g_lis_BaseValue_I[3].nValue;
            g_nRec_Item_Mine = (int)XML_DB.g_lis_BaseValue_I[4].nValue;
            // 광고  show

            SmartAd.Instance ().ShowBannerAd ();
            g_b_Adv_Hide_Banner = false;   
            // 게임 기본 값 초기화 & 저장된 파일로 셋팅
            lis_SceneData = new List<clsSceneData> ();        
            lis_SceneData_tmp = new List<clsSceneData> ();
            lis_CarData = new List<clsCarData> ();  
            lis_RankData = new List<clsRankData> ();
            lis_SceneData.Clear ();
            lis_SceneData_tmp.Clear ();
            lis_CarData.Clear ();  
            lis_RankData.Clear ();
            // The rank widget arrays have a fixed size of 30, separate from getLimitScore.
            g_rank_iGUImage = new iGUI.iGUIImage[30];
            g_rank_iGUI_Num = new iGUI.iGUILabel[30];
            g_rank_iGUI_Name = new iGUI.iGUILabel[30];
            g_rank_iGUI_Value = new iGUI.iGUILabel[30];
            // Creates getLimitScore empty rank slots, each marked as not in use (bUse false).
            for (int t_val=0; t_val<getLimitScore; t_val++) {
                clsRankData t_data = new clsRankData () ;
                t_data.bUse = false;
                lis_RankData.Add (t_data);
            }
            // The race type cycles 1,2,3 and the scene ID cycles 0..3 by index. For example, scene
            // 5 gets race type 3 and scene ID 1. Every scene starts locked with rank 4.
            for (int t_val=0; t_val<g_nMax_Scene; t_val++) {
                clsSceneData t_data = new clsSceneData () ;
                t_data.nID=t_val;
                t_data.nRaceType = (t_val % 3) + 1;
                t_data.nSceneID = t_val % 4;
                t_data.nRank = 4;
                t_data.nLock = 1;
                t_data.nTrial = 1;
                lis_SceneData.Add (t_data);
            }
            // Scene 0 is the only scene unlocked by default.
            lis_SceneData [0].nLock = 0;


            // Car stats come from XML_DB.g_lis_Car, which needs at least g_nMax_Car entries. Every
            // car starts locked (nLock 1); car 0 is unlocked after the loop.
            for (int t_val=0; t_val<g_nMax_Car; t_val++) {
                clsCarData t_data = new clsCarData () ;
                t_data.nID=t_val;
                t_data.nSpeed = (int)XML_DB.g_lis_Car [t_val].Speed;
                t_data.nAcc = (int)XML_DB.g_lis_Car [t_val].Acc;
                t_data.nControl = (int)XML_DB.g_lis_Car [t_val].Control;
                t_data.nPrice = (int)XML_DB.g_lis_Car [t_val].Price;
                t_data.nLock = 1;
                t_data.nTrial = 1;
                t_data.nColor = -1;
                t_data.nL_Gears = 0;
                t_data.nL_Engine = 0;
                t_data.nL_Wheels = 0;
                t_data.nL_Brake = 0;
                t_data.nL_Turbo = 0;
                t_data.nL_Susp = 0;
                t_data.nB_Gears = 0;
                t_data.nB_Engine = 0;
                t_data.nB_Wheels = 0;
                t_data.nB_Brake = 0;
                t_data.nB_Turbo = 0;
                t_data.nB_Susp = 0;
                lis_CarData.Add (t_data);
            }
            lis_CarData [0].nLock = 0;
            // The defaults above are built before DataLoad. sel_car and Car_Skin_Init come after
            // it, so they use whatever DataLoad left in place.
            DataLoad ();
            sel_car ();
            Car_Skin_Init();

            Add_Label_To_Bank ();
            break;

        case 2:
            // Hides every registered container and resets it to non-passive at full opacity. Later
            // code then enables only the container it needs.
            for (int t_val=0; t_val<g_lis_igui_Container.Count; t_val++) {
                g_lis_igui_Container [t_val].enabled = false;  
                g_lis_igui_Container [t_val].passive = false;
                g_lis_igui_Container [t_val].opacity = 1.0f;    
            }
            SmartAd.Instance ().ShowBannerAd ();
            break;
        case 3:
            // Language_Update runs before Update_IGUI_ITEMS, and label124 is hidden again at stage
            // 9.
            Language_Update ();
            Update_IGUI_ITEMS ();
            label124.setEnabled (false);   // User ID Get Label
            break;
        case 4:
            break;
        case 5:
            break;
        case 6:
            break;
        case 7:
            break;
        case 8:
            //	1,800 초 =반시간의 남은시간 체크 
            button83.passive = true;
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives seconds. If the
            // stored time is 2000 seconds old, stage 1 is chosen and button83 becomes clickable.
            // At 1000 seconds, stage 2 keeps it passive.
            if ((DateTime.Now.Ticks/10000000) - g_l_interstitalAdv > 1800) {
                g_n_InterAdv_Stage = 1;
                button83.passive = false;
            } else {
                g_n_InterAdv_Stage = 2;
                button83.passive = true;
            }
            break;
        case 9:
            // The interstitial ad loads only when stage 8 chose stage 1 and Admob has not been
            // disabled.
            if (g_n_InterAdv_Stage == 1 && !g_b_Disable_Admob) {
                SmartAd.Instance ().LoadInterstitialAd (true);
            }
            label124.setEnabled (false);
            break;
        case 10:
            break;
        case 11:
            break;
        case 12:
            break;
        case 13:     //  without Advertisement
            // Hides the three ad-related buttons when g_b_Hide_Add_Button is set.
            if (g_b_Hide_Add_Button) {
                button34.setEnabled (false);
                button18.setEnabled (false);
                button32.setEnabled (false);
            }
            SecureCheck_value (0);
            break;
        case 14:     //  Newbie data save 
            // Saves right away only when g_b_newbie is set.
            if (g_b_newbie) {
                DataSave ();
            }
            break;
        case 15:    //    Message & Sound
            setup_message_sound_update ();
            break;
        case 16:    //    Hidden buttons
            // Stores the current hide flags under keys [218], [219] and [220] on every startup.
            ES2.Save (g_b_Hide_Add_Button, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[218].sValue);
            ES2.Save (g_b_Hide_ADC_Button, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[219].sValue);
            ES2.Save (g_b_Hide_FB_Button, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[220].sValue);  
            break;
        case 17:    //  Platform 
            ES2.Save (g_nSel_PlatformID, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[239].sValue);  
            break;
        case 18:
            break;
        case 19:
            break;
        case 20:
            break;
        default:
            // Any stage from 21 up falls through to here. This ends the sequence, as the check at
            // the top of the method explains.
            g_n_OneByFrame_Start = 1000;
            break;
        }   
        // The increment runs after every case, the default case included.
        g_n_OneByFrame_Start++;
    }
    
    // Use this for initialization
    void Start ()
    {
        // Unity calls Start once before the first frame update. When ranking is hidden, the three
        // ranking buttons are hidden too.
        if (g_b_Hide_Ranking) {
            button6.setEnabled (false);
            button70.setEnabled (false);
            button73.setEnabled (false);
        }
        // Copies the hide flags into work_ggs so it uses the same settings as this screen.
        work_ggs.g_b_Hide_Ranking = g_b_Hide_Ranking;
     	work_ggs.g_b_Hide_Game_FB = g_b_Hide_Game_FB;
      
        // XML_DB gets the scene and car counts that the startup loops use, g_nMax_Scene and
        // g_nMax_Car.
        XML_DB.g_n_Max_Scene = g_nMax_Scene;
        XML_DB.g_n_Max_Car = g_nMax_Car;

        g_lis_Lang = new List<clsLang> ();   
        root1.setEnabled (true);
        g_lis_igui_lbl = new List<iGUI.iGUILabel> ();
        g_lis_igui_btn = new List<iGUI.iGUIButton> ();
        // The container list is created empty here. Startup stage 2 goes through it, so it must
        // exist before that stage.
        g_lis_igui_Container = new List<iGUI.iGUIContainer> ();
        container1.setEnabled (true);
        container2.setEnabled (true);
        container3.setEnabled (false);
        container4.setEnabled (false);
        container5.setEnabled (false);
        container6.setEnabled (false);
        container7.setEnabled (false);
        container8.setEnabled (false);
        container9.setEnabled (false);
        container10.setEnabled (false);
        container11.setEnabled (false);
        container12.setEnabled (false);
        container15.setEnabled (false);
        container19.setEnabled (false);
        container20.setEnabled (false);
        container21.setEnabled (false);
        container22.setEnabled (false);
        container23.setEnabled (false);
        container24.setEnabled (false);
        container25.setEnabled (false);
        container26.setEnabled (false);
        root1.dynamicFontResizing = true;

        // Handles IDs 0 to 5. Any other ID leaves the platform type and version as they were, and
        // label99 shows those values.
        switch (g_nSel_PlatformID) {
        case 0:
            g_str_PlatformType = "google";
            g_str_PlatformVer = g_str_0_ver_platform_google;
            break;
        case 1:
            g_str_PlatformType = "china";
            g_str_PlatformVer = g_str_1_ver_platform_china;
            break;
        case 2:
            g_str_PlatformType = "ios";
            g_str_PlatformVer = g_str_2_ver_platform_ios;
            break;
        case 3:
            g_str_PlatformType = "wp";
            g_str_PlatformVer = g_str_3_ver_platform_wp;
            break;
        case 4:
            g_str_PlatformType = "amazon";
            g_str_PlatformVer = g_str_4_ver_platform_amazon;
            break;
        case 5:
            g_str_PlatformType = "samsung";
            g_str_PlatformVer = g_str_5_ver_platform_samsung;
            break;
        }
        label99.label.text = g_str_PlatformVer + "  " + g_str_PlatformType;

        if (g_b_Hide_FB_Button) {
            button57.enabled = false;
            image178.enabled = false;
        }

        // Ver 177  Android 4.4 Sign In Out Bug 
        if (SystemInfo.operatingSystem.Contains ("Android OS 4.4")) {
            g_b_Disable_Admob = true;
        }
        // button10 stays visible only when the OS string contains "Android".
        if (SystemInfo.operatingSystem.Contains ("Android")) {
        } else {
            button10.setEnabled (false);
        }
    }

    /// <summary>
    /// Builds three text strings: lifetime totals (label18), daily counts (label43) and current
    /// balances (label46). Each one starts and ends with the same header text.
    /// </summary>
    private void Update_RankShow_Total_Daily_Remain_Text ()
    {
        int t_val;
        int t_CountScene = 0;
        // Unlocked means nLock 0. With scene 0 and one purchased track unlocked, the count is 2,
        // and cars are counted the same way.
        for (t_val=0; t_val<lis_SceneData.Count; t_val++) {   
            if (lis_SceneData [t_val].nLock == 0) {
                t_CountScene ++;
            }
        }
        int t_CountCar = 0;
        for (t_val=0; t_val<lis_CarData.Count; t_val++) {
            if (lis_CarData [t_val].nLock == 0) {
                t_CountCar ++;
            }
        }
        string m_str1;
        string m_str2;
        string m_str3;
        string m_str4;
        string m_str5;
        string m_str6;
        string m_str7;
        string m_str8;
        m_str1 = XML_Get_ITEM_Text ("LB_T_18", 0) + g_nRec_Acc_Score_Arcade;
        m_str2 = XML_Get_ITEM_Text ("LB_T_18", 8) + g_nRec_Acc_Score_Career;
        m_str3 = XML_Get_ITEM_Text ("LB_T_18", 1) + t_CountCar;
        m_str4 = XML_Get_ITEM_Text ("LB_T_18", 2) + t_CountScene;
        m_str5 = XML_Get_ITEM_Text ("LB_T_18", 3) + g_nRec_Acc_MoneyAdd.ToString ("c0"); 
        m_str6 = XML_Get_ITEM_Text ("LB_T_18", 5) + g_nRec_Acc_AdvClick; 
        m_str7 = XML_Get_ITEM_Text ("LB_T_18", 4) + g_nRec_Acc_FBShare;
        m_str8 = XML_Get_ITEM_Text ("LB_T_18", 7);
        // Career score is placed before arcade score, even though the arcade text is built first.
        label18.label.text = m_str8 + "   " + m_str2 + "   " + m_str1 + "   " + m_str3 + "   " + m_str4 + "   " + m_str5 + "   " + m_str6 + "   " + m_str7 + "   " + m_str8;   

        m_str1 = XML_Get_ITEM_Text ("LB_T_18", 0) + g_nRec_Daily_Score_Arcade;
        m_str2 = XML_Get_ITEM_Text ("LB_T_18", 8) + g_nRec_Daily_Score_Career;
        // The daily line uses the g_nRec_Daily_Cars counter, while the totals line counts unlocked
        // cars.
        m_str3 = XML_Get_ITEM_Text ("LB_T_18", 1) + g_nRec_Daily_Cars;
        m_str4 = XML_Get_ITEM_Text ("LB_T_18", 2) + g_nRec_Daily_Scene;
        m_str5 = XML_Get_ITEM_Text ("LB_T_18", 3) + g_nRec_Daily_AddCoin.ToString ("c0"); 
        m_str6 = XML_Get_ITEM_Text ("LB_T_18", 5) + g_nRec_Daily_AdvClick; 
        m_str7 = XML_Get_ITEM_Text ("LB_T_18", 4) + g_nRec_Daily_FBShare;
        m_str8 = XML_Get_ITEM_Text ("LB_T_43", 3);
        label43.label.text = m_str8 + "   " + m_str2 + "   " + m_str1 + "   " + m_str3 + "   " + m_str4 + "   " + m_str5 + "   " + m_str6 + "   " + m_str7 + "   " + m_str8;

        int t_val0;
        int t_val1;
        int t_val2;
        // The obscured counters are cast to int once, then joined into the text.
        t_val0 = (int)g_obs_nMoney;
        t_val1 = (int)g_obs_Now_nAdvClick;
        t_val2 = (int)g_obs_Now_nFBShare;
        m_str6 = XML_Get_ITEM_Text ("LB_T_18", 5) + t_val1;
        m_str7 = XML_Get_ITEM_Text ("LB_T_18", 4) + t_val2;
        m_str5 = XML_Get_ITEM_Text ("LB_T_18", 6) + t_val0.ToString ("c0"); 
        m_str8 = XML_Get_ITEM_Text ("LB_T_46", 1);
        label46.label.text = m_str8 + "   " + m_str6 + "   " + m_str7 + "   " + m_str5 + "   " + m_str8;
    }

    // money value update
    private void Update_Label_moeny_now ()
    {

        int t_val;
        int t_val2;
        int t_val3;
        // The same balance string goes to five labels. In the en-US culture, money 1500 with 3
        // clicks and 2 shares gives "$1,500", then S[179], "3", S[71] and "2".
        t_val = (int)g_obs_nMoney;   
        t_val2 = (int)g_obs_Now_nAdvClick;
        t_val3 = (int)g_obs_Now_nFBShare;
        label55.label.text = t_val.ToString ("c0");
        // When ranking is hidden, the share count and its S[71] separator are left out, so only
        // money and clicks are shown.
        if (!g_b_Hide_Ranking) {
            label12.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2 + XML_DB.g_lis_BaseValue_S[71].sValue + t_val3; 
            label38.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2 + XML_DB.g_lis_BaseValue_S[71].sValue + t_val3;
            label19.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2 + XML_DB.g_lis_BaseValue_S[71].sValue + t_val3; 
            label129.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2 + XML_DB.g_lis_BaseValue_S[71].sValue + t_val3; 
            label135.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2 + XML_DB.g_lis_BaseValue_S[71].sValue + t_val3;     
        } else {
            label12.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2; 
            label38.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2;
            label19.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2; 
            label129.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2; 
            label135.label.text = t_val.ToString ("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + t_val2;     
        }
    }
}
