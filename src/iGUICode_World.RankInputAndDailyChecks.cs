/*
 * Drives part of the world screen: it fills the rank-input panel for the type stored in
 * g_n_Rank_Input_Type, steps the track and car selectors, and changes the shop purchase quantity.
 * Ad and share rewards arrive as flags that SmartAdListener and FacebookSNSListener set to Click.
 * Check_Admob_Click turns each flag to Reward before granting anything, so one click is granted
 * once; it then updates counters, saves them and can open the rank panel by setting
 * g_n_Rank_Input_Type and calling Update_Rank_Input_UI. check_Daily_Time_Start zeroes the daily
 * counters when the day computed from Get_Server_Time changes.
 */
using System;
using System.Security;

using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {

    /// <summary>
    /// Hides both label groups first so labels from the previous type never stay visible. label51
    /// is not in this list; it is set explicitly in each branch below.
    /// </summary>
    private void Update_Rank_Input_UI() {
        label68.setEnabled(false);
        label70.setEnabled(false);
        label72.setEnabled(false);
        label2.setEnabled(false);
        label3.setEnabled(false);
        label52.setEnabled(false);

        label69.setEnabled(false);
        label71.setEnabled(false);
        label53.setEnabled(false);
        label54.setEnabled(false);
        // AchiveScene, Gift and TimeBoom show only the first group and have no from/to numbers.
        // Every other type shows the from/to pair, label53 for the old value and label54 for the
        // new one.
        if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.AchiveScene || g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.Gift || g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.TimeBoom) {
            label68.setEnabled(true);
            label70.setEnabled(true);
            label72.setEnabled(true);

            label2.setEnabled(true);
            label3.setEnabled(true);
            label52.setEnabled(true);
            label51.setEnabled(true);
        }
        else {
            label69.setEnabled(true);
            label71.setEnabled(true);
            label53.setEnabled(true);
            label54.setEnabled(true);
            label51.setEnabled(false);
        }
        // These stay 0 for the types that do not use them; they only matter for AchiveCar and
        // AchiveCoins.
        int n_From = 0;
        int n_To = 0;


        image188.setEnabled(true);
        button41.setEnabled(true);
        // The name field is refilled from g_Rec_Name each time the panel is rebuilt, so edits that
        // were not saved are replaced.
        textfield1.value = g_Rec_Name;

        // Each case takes the heading for label67 from the label67 text table, using a fixed index
        // per type (0 to 8).
        switch (g_n_Rank_Input_Type) {
            case (int)XML_DB.g_typeRank_InputLabel.AchiveScene:
                label67.label.text = XML_Get_ITEM_Text("label67", 0);
                break;
            case (int)XML_DB.g_typeRank_InputLabel.AchiveCar:                
                label67.label.text = XML_Get_ITEM_Text("label67", 3);
                // The old value is taken as one less than the current unlock count. For example,
                // Get_Scenes_unlock returning 4 shows 3 and then 4.
                n_To = Get_Scenes_unlock();
                n_From = n_To - 1;
                label53.label.text = n_From.ToString();
                label54.label.text = n_To.ToString();
                break;
            case (int)XML_DB.g_typeRank_InputLabel.AchiveCoins:
                label67.label.text = XML_Get_ITEM_Text("label67", 2);
                n_To = Get_Cars_unlock();
                n_From = n_To - 1;
                label53.label.text = n_From.ToString();
                label54.label.text = n_To.ToString();
                break;
            case (int)XML_DB.g_typeRank_InputLabel.AddMoney:
                label67.label.text = XML_Get_ITEM_Text("label67", 1);                
                // The old value is the running total minus this addition. With g_nRec_Acc_MoneyAdd
                // at 500 and g_n_MoneyAdd_New at 120, label53 shows 380 and label54 shows 500. The
                // PostAddCoins coroutine starts on every rebuild with this type.
                label53.label.text = ((int)g_nRec_Acc_MoneyAdd - g_n_MoneyAdd_New).ToString();
                label54.label.text = g_nRec_Acc_MoneyAdd.ToString();
                StartCoroutine(PostAddCoins(g_Rec_Name, g_n_MoneyAdd_New));
                break;
            case (int)XML_DB.g_typeRank_InputLabel.AdvClick:
                label67.label.text = XML_Get_ITEM_Text("label67", 4);
                // A banner click adds exactly one to g_nRec_Acc_AdvClick, so the old value is the
                // total minus 1.
                label53.label.text = ((int)g_nRec_Acc_AdvClick - 1).ToString();
                label54.label.text = g_nRec_Acc_AdvClick.ToString();
                break;
            case (int)XML_DB.g_typeRank_InputLabel.FBShare:
                label67.label.text = XML_Get_ITEM_Text("label67", 5);
                // g_nFBNew counts the shares made since this panel last showed them. With 10
                // shares in total and 2 new, the panel shows 8 and then 10. The counter is zeroed
                // afterwards, so the next FBShare panel shows only newer shares.
                label53.label.text = ((int)g_nRec_Acc_FBShare - g_nFBNew).ToString();
                label54.label.text = g_nRec_Acc_FBShare.ToString();
                g_nFBNew = 0;
                break;
            case (int)XML_DB.g_typeRank_InputLabel.Gift:
                label67.label.text = XML_Get_ITEM_Text("label67", 6);
                break;
            case (int)XML_DB.g_typeRank_InputLabel.LimitMatch:
                label67.label.text = XML_Get_ITEM_Text("label67", 7);
                // The gift total goes up by one per rewarded interstitial click, so the old value
                // is the total minus 1.
                label53.label.text = (g_nRec_GIFT_Total - 1).ToString();
                label54.label.text = g_nRec_GIFT_Total.ToString();
                break;
            case (int)XML_DB.g_typeRank_InputLabel.TimeBoom:
                label67.label.text = XML_Get_ITEM_Text("label67", 8);
                break;
        }
    }

    /// <summary>
    /// Each of the four region images (image66 to image69) plays the click sound, opens container10
    /// and shows shop item detail for its index, 0 to 3.
    /// </summary>
    public void image66_Click(iGUIImage caller) {
        // 選擇區域
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        container10.setEnabled(true);
        setup_shop_item_detail_show(0);
    }
    public void image67_Click(iGUIImage caller) {
        // 選擇區域
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        container10.setEnabled(true);
        setup_shop_item_detail_show(1);
    }
    public void image68_Click(iGUIImage caller) {
        // 選擇區域
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        container10.setEnabled(true);
        setup_shop_item_detail_show(2);
    }
    public void image69_Click(iGUIImage caller) {
        // 選擇區域
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        container10.setEnabled(true);
        setup_shop_item_detail_show(3);
    }
    public void image93_Click(iGUIImage caller) {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        // Quantity never drops below 1, so clicking at quantity 1 only replays the sound and
        // redraws the same values.
        g_nBuy_Qty = g_nBuy_Qty - 1;
        if (g_nBuy_Qty < 1) g_nBuy_Qty = 1;

        g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
        label14.label.text = g_nBuy_Amount.ToString();
        label158.label.text = g_nBuy_Qty.ToString();
        // The buy button is enabled only when the amount is strictly below the balance. With a
        // price of 50, quantity 2 and money 100, the amount is 100, which is not less than 100, so
        // button54 is disabled.
        if (g_nBuy_Amount < (int)g_obs_nMoney) {
            button54.setEnabled(true);
        } else {
            button54.setEnabled(false);
        }
    }

    public void image94_Click(iGUIImage caller) {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        // There is no upper bound here. The buy button turns off once the amount reaches the
        // balance, but the quantity can still go up.
        g_nBuy_Qty = g_nBuy_Qty + 1;

        g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
        label14.label.text = g_nBuy_Amount.ToString();
        label158.label.text = g_nBuy_Qty.ToString();
        if (g_nBuy_Amount < (int)g_obs_nMoney) {
            button54.setEnabled(true);
        } else {
            button54.setEnabled(false);
        }

    }


    //選擇章節
    private void Sel_Track_Prev() {
        // Moves the selection one track back and stops at index 0. It then redraws the map and
        // slides image99 in from the left (direction -1).
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        g_nTrackSel = g_nTrackSel - 1;
        if (g_nTrackSel < 0) g_nTrackSel = 0;

        sel_track_show_map();
        ImageMove(image99, -1.0f);
        // Moving back always leaves a track after this one, so the next arrow is turned back on.
        image109.setEnabled(true);
        // The previous arrow hides only when the selection is now the first track.
        if (g_nTrackSel - 1 < 0) {
            image108.setEnabled(false);
        }
    }

    public void image108_Click(iGUIImage caller) {
        Sel_Track_Prev();
        // After stepping, Scene_Action runs twice with the same first base-value string and two
        // different second ones (entries 80 and 81). image109_Click repeats the same pair.
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
    }

    private void Sel_Track_Next() {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        g_nTrackSel = g_nTrackSel + 1;
        // The selection is clamped to the last index of lis_SceneData. If that list is empty,
        // g_nTrackSel becomes -1.
        if (g_nTrackSel >= lis_SceneData.Count) g_nTrackSel = lis_SceneData.Count - 1;

        //變賽道
        sel_track_show_map();

        print(g_nTrackSel);

        //變照片
        ImageMove(image99, 1.0f);        
        image108.setEnabled(true);
        // The next arrow hides when no track follows the current one.
        if (g_nTrackSel + 1 >= lis_SceneData.Count) {
            image109.setEnabled(false);
        }
    }



    public void image109_Click(iGUIImage caller) {
        Sel_Track_Next();
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
    }

    private void Car_Sel_Prev() {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        // Car objects are found by a tag made of base-value entry 78 plus the index. For example,
        // the prefix followed by 2 names car 2. The current car is hidden before the index
        // changes.
        string strTag = XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
        Show_Car(strTag, false);

        g_nCarSel = g_nCarSel - 1;
        // Using <= means arriving at index 0 also hides the previous arrow, not only attempts to
        // go below it.
        if (g_nCarSel <= 0) {
            g_nCarSel = 0;
            image142.setEnabled(false);
        }

        string strTag_New = XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
        Show_Car(strTag_New, true);
        image143.setEnabled(true);
        // sel_car, the two Car_Action calls and CarDetail_Display_FULL run after g_nCarSel
        // changes, so they see the new index.
        sel_car();

            Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
            Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);

            CarDetail_Display_FULL();

        int n_Car = g_nCarSel;
        // label34 is hidden first and only shown again by one of the two lock checks below.
        // button66 and button67 are made passive there but are not made active again in this
        // method.
        label34.setEnabled(false);        
        // When lis_SceneData entry n_Car has nLock 1, indices 1 to 3 get label34 texts 1 to 3. Any
        // other index keeps whatever text label34 already had.
        if (lis_SceneData[n_Car].nLock == 1) {
            switch (n_Car) {
                case 1:
                    label34.label.text = XML_Get_ITEM_Text("label34", 1);
                    break;
                case 2:
                    label34.label.text = XML_Get_ITEM_Text("label34", 2);
                    break;
                case 3:
                    label34.label.text = XML_Get_ITEM_Text("label34", 3);
                    break;
            }
            button66.passive = true;
            button67.passive = true;
            label34.setEnabled(true);
        }
        // This check runs second, so its text 0 replaces the one above. For n_Car 2 with
        // lis_CarData[1] locked, label34 shows text 0 even if the first check also matched.
        if ((n_Car - 1) >= 0 && lis_CarData[n_Car - 1].nLock == 1) {
            label34.label.text = XML_Get_ITEM_Text("label34", 0);
            button66.passive = true;
            button67.passive = true;
            label34.setEnabled(true);
        }
    }

    public void image142_Click(iGUIImage caller) {
        Car_Sel_Prev();
    }

    private void Show_Car(string strTag, bool _bEnable)
    {
        // FindWithTag returns the first active object with the tag, or null when there is none, in
        // which case the next line throws.
        GameObject _cCarObject = GameObject.FindWithTag(strTag);

        // GetComponentsInChildren includes the object itself. Every renderer is switched, so the
        // car is hidden or shown without deactivating its GameObject.
        Component[] _cArray = _cCarObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer _r in _cArray)
        {
            _r.enabled = _bEnable;
        }
    }

    private void Car_Sel_Next() {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        
        string strTag = XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
        Show_Car(strTag, false);

        g_nCarSel = g_nCarSel + 1;
        // Clamps to the last lis_CarData index. Reaching that index also hides the next arrow
        // image143.
        if (g_nCarSel >= lis_CarData.Count - 1) {
            g_nCarSel = lis_CarData.Count - 1;
            image143.setEnabled(false);
        }

        string strTag_New = XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
        Show_Car(strTag_New, true);
        // After a forward step there is always a car before this one, so the previous arrow is
        // re-enabled.
        image142.setEnabled(true);
        sel_car();

        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);

        CarDetail_Display_FULL();

        // Same lock-label logic as Car_Sel_Prev, applied to the new index.
        int n_Car = g_nCarSel;
        label34.setEnabled(false);
        if (lis_SceneData[n_Car].nLock == 1) {
            switch (n_Car) {
                case 1:
                    label34.label.text = XML_Get_ITEM_Text("label34", 1);
                    break;
                case 2:
                    label34.label.text = XML_Get_ITEM_Text("label34", 2);
                    break;
                case 3:
                    label34.label.text = XML_Get_ITEM_Text("label34", 3);
                    break;
            }

            button66.passive = true;
            button67.passive = true;
            label34.setEnabled(true);
        }
        if ((n_Car - 1) >= 0 && lis_CarData[n_Car - 1].nLock == 1) {
            label34.label.text = XML_Get_ITEM_Text("label34", 0);
            button66.passive = true;
            button67.passive = true;
            label34.setEnabled(true);
        }
    }

    public void image143_Click(iGUIImage caller) {
        Car_Sel_Next();
    }

    public void image177_Click(iGUIImage caller) {
        // The address comes from base-value entry 82, not from a constant.
        Application.OpenURL(XML_DB.g_lis_BaseValue_S[82].sValue);
    }

    public void image178_Click(iGUIImage caller) {
        // g_b_Adv_Click_Down is cleared before the app hands off to the external page.
        g_b_Adv_Click_Down = false;
        Application.OpenURL("https://www.facebook.com/pages/Example-Community/000000000000000");
    }

    /// <summary>
    /// Closes the rank-input panel, and the action depends on the type that opened it. AchiveScene
    /// and Gift save the world GUI status Rank under key entry 86. AchiveCar, AchiveCoins and
    /// AddMoney re-activate their own container and hide container19. Any other type releases all
    /// containers and hides container19.
    /// </summary>
    public void image188_Click(iGUIImage caller) {
        XML_DB.SndEffect_Play((int)X2EditorZ_GameManger.SNDEFFECT_FILE.CLICK_1);
        if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.AchiveScene) {
            g_n_WordGUIStatus = (int)XML_DB.g_typeWorldGUIStatus.Rank;
            ES2.Save(g_n_WordGUIStatus, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue);
        } else if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.AchiveCar) {
            container11.passive = false;
            container19.setEnabled(false);
        } else if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.AchiveCoins) {
            container15.passive = false;
            container19.setEnabled(false);
        } else if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.AddMoney) {
            container21.passive = false;
            container19.setEnabled(false);
        }else if (g_n_Rank_Input_Type == (int)XML_DB.g_typeRank_InputLabel.Gift) {
            g_n_WordGUIStatus = (int)XML_DB.g_typeWorldGUIStatus.Rank;
            ES2.Save(g_n_WordGUIStatus, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue);
        }else {
            Set_All_Container_Passive(false);
            container19.setEnabled(false);
        }

        // These steps run for every type: the money label is refreshed and the car and scene
        // actions replay with entries 80 and 81.
        Update_Label_moeny_now();
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);


        // Runs after the branch above, so every container ends up non-passive whatever the type.
        Set_All_Container_Passive(false);
        DataSave();
        SmartAd.Instance().ShowBannerAd();
        // Showing the banner again undoes the HideBannerAd call Check_Admob_Click makes when it
        // opens this panel, and the flag records that.
        g_b_Adv_Hide_Banner = false;
    }

    /// <summary>
    /// Animates ImgA into the screen centre from one screen width to the side: fDir -1 starts it on
    /// the left, 1 on the right.
    /// </summary>
    private void ImageMove(iGUIImage ImgA, float fDir) {        
        Rect r = ImgA.getAbsoluteRect();        

        Vector2 c = new Vector2();
        c.x = Screen.width / 2;
        c.y = Screen.height / 2;

        Vector2 New0 = new Vector2();
        New0.x = r.x - Screen.width;
        New0.y = r.y   ;
        // The centre position is computed from the image size. On a screen 1280 wide with an image
        // 400 wide, x is 440; with fDir 1 the start x is 440 + 1280 = 1720.
        New0.x = (Screen.width - r.width) / 2;
        New0.y = (Screen.height - r.height) / 2;
        
        Vector2 New1 = new Vector2();
        New1.x = New0.x + Screen.width * fDir;
        New1.y = New0.y;
        // The image is placed at its off-screen start before the move begins.
        ImgA.setEnabled(false);
        ImgA.setPosition(New1);
        ImgA.setEnabled(true);

        Rect r1 = new Rect();
        r1.x = New1.x;
        r1.y = New1.y;
        r1.width = r.width;
        r1.height = r.height;

        Rect r2 = new Rect();
        r2.x = New0.x;
        r2.y = New0.y;
        r2.width = r.width;
        r2.height = r.height;

        // r1 is the off-screen start and r2 the centred end, both with the original size, passed
        // with the timing values 0.0 and 0.35.
        ImgA.moveTo(r1, r2, 0.0f, 0.35f);        
    }

    private int Get_Server_Time() {
        // Ticks divided by TicksPerSecond gives whole seconds counted from the DateTime epoch.
        long n_TicksNow = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;  //取得現在時間秒數
        // g_nSysTimeDelta is added so the result follows the offset stored in that field rather
        // than only the device clock.
        long n_sysTime = n_TicksNow + g_nSysTimeDelta;
        return ((int)n_sysTime) + 28800;//8*60*60
    }

    private void check_Daily_Time_Start() {
        int nTicksNow = Get_Server_Time();//取得現在時間秒數
        // For example, 1000000 % 86400 is 49600, so the day start is 950400. Any time within the
        // same 86400-second block gives the same value.
        int nTicksDaily = nTicksNow - (nTicksNow % 86400);//把秒數過濾後 = 該日的起始秒數

        // Any change of day start, forward or backward, triggers the reset. The new start is
        // stored so the reset happens once per day value.
        if ((int)g_nRec_Daily_TimeStart != nTicksDaily) {
            print("daily time reset");
            g_nRec_Daily_Score_Arcade = 0;
            g_nRec_Daily_Score_Career = 0;
            g_nRec_Daily_AddCoin = 0;
            g_nRec_Daily_AdvClick = 0;
            g_nRec_Daily_FBShare = 0;
            g_nRec_Daily_Cars = 0;
            g_nRec_Daily_Scene=0;
            g_nRec_Daily_TimeStart = nTicksDaily;
            g_nRec_Daily_Score_Multi = 0;

            // Each zeroed counter is saved under its own key entry so the reset survives a
            // restart.
            int n_Rec = (int)g_nRec_Daily_AddCoin;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[37].sValue);
            n_Rec = (int)g_nRec_Daily_AdvClick;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[38].sValue);
            n_Rec = (int)g_nRec_Daily_FBShare;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[39].sValue);
            n_Rec = (int)g_nRec_Daily_Cars;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);
            n_Rec = (int)g_nRec_Daily_Scene;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
            n_Rec = (int)g_nRec_Daily_Score_Arcade;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[42].sValue);
            n_Rec = (int)g_nRec_Daily_TimeStart;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[43].sValue);
            n_Rec = (int)g_nRec_Daily_Score_Multi;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[248].sValue);

            // A day change also logs out of Facebook and saves g_n_FB_Logon as 0 under key entry
            // 235.
            FacebookSNS.Instance().Logout();
            g_n_FB_Logon = 0;
            ES2.Save(g_n_FB_Logon, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[235].sValue);
        }
    }

    private void Check_Admob_Click() {
        // Nothing is processed in forced-close mode or while ranking is hidden, so pending Click
        // flags stay set until later.
        if (g_n_ForceClose == (int)XML_DB.g_typeAdvClick.Forced) return;
        if (g_b_Hide_Ranking == true) return;

        if (g_n_InterAdv_Stage == (int)g_typePicStaue.noClick) {
            // The interstitial cooldown is 30 minutes (1800 seconds) from g_l_interstitalAdv. With
            // 100 seconds elapsed, times is 1700 and the label reads 28'20.
            long lterstitalTime = 60L * 30L;
            long times = lterstitalTime - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond - g_l_interstitalAdv);
            string ltime = (times / 60).ToString() + "'" + (times % 60).ToString();
            if (container29.enabled) {
                button83.label.text = ltime + " " + XML_Get_ITEM_Text("button83", 1);
            }

            // Once the cooldown passes, the stage moves to NeedLoad, and a load is requested only
            // if g_b_Disable_Admob is false.
            if (times < 0) {
                g_n_InterAdv_Stage = (int)g_typePicStaue.NeedLoad;
                if (!g_b_Disable_Admob)
                    SmartAd.Instance().LoadInterstitialAd(true);
            }
        }
        // If an interstitial was marked as showing but the listener no longer reports a received
        // ad, label126 is shown and the flag is cleared.
        if (g_b_InterAdvShowing && !SmartAdListener.g_b_receiveinterstitialAd) {
            label126.setEnabled(true);
            g_b_InterAdvShowing = false;
        }



        // After a requested ad arrives, the stage becomes Ready and button83 becomes clickable
        // with text 0.
        if (g_n_InterAdv_Stage == (int)g_typePicStaue.NeedLoad && SmartAdListener.g_b_receiveinterstitialAd) {
            g_n_InterAdv_Stage = (int)g_typePicStaue.Ready;
            button83.label.text = XML_Get_ITEM_Text("button83", 0);
            button83.passive = false;
        }

        // An interstitial click is rewarded only outside the "upgrade" version status and while
        // container19 (the rank panel) is closed; otherwise the Click flag waits. The flag is set
        // to Reward first, so this branch runs once per click.
        if (SmartAdListener.g_nAdmob_InterAdvClick == (int)XML_DB.g_typeAdmobClick.Click && g_str_Version_Status != "upgrade" && !container19.enabled) {
            SmartAdListener.g_nAdmob_InterAdvClick = (int)XML_DB.g_typeAdmobClick.Reward;//表示已經得到獎勵
            int nWaitTime = 10;
            if (g_nSel_PlatformID == (int)X2EditorZ_GameManger.ENUM_PLATFORM.FB) {
                nWaitTime = 0;
            }
            // The gap between the listener's pause and resume times must be at least 10, or 0 on
            // the FB platform, or the click earns nothing.
            if (SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause >= nWaitTime) {
                // The counters change only when SecureCheck_value(0) returns true, and
                // SecureCheck_value(2) is called after they change. The click count and coin
                // amounts come from base-value integer entries 10 and 11.
                if (SecureCheck_value(0)) {
                    g_obs_Now_nAdvClick = (int)g_obs_Now_nAdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                    g_nRec_Acc_AdvClick = (int)g_nRec_Acc_AdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                    g_nRec_Daily_AdvClick = (int)g_nRec_Daily_AdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                    g_obs_nMoney = (int)g_obs_nMoney + (int)XML_DB.g_lis_BaseValue_I[11].nValue;
                    g_n_Acc_AdvFBsCoins = g_n_Acc_AdvFBsCoins + (int)XML_DB.g_lis_BaseValue_I[11].nValue;
                    g_n_Total2Money = g_n_Total2Money + (int)XML_DB.g_lis_BaseValue_I[11].nValue;

                    SecureCheck_value(2);
                }

                label128.setEnabled(true);
                label126.label.text = XML_Get_ITEM_Text("label126", 2);
                button71.setEnabled(false);
                // These steps run whether or not the check above passed: the cooldown restarts
                // from now, a gift upload is requested and both gift counters go up by one.
                g_l_interstitalAdv = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
                g_n_Gift_UploadReq = (int)XML_DB.g_typeUploadReq.Need;
                g_nRec_GIFT_Total = g_nRec_GIFT_Total + 1;
                g_nRec_GIFT_Daily = g_nRec_GIFT_Daily + 1;
                if (container33.enabled) Car_Color_Action(0);

                // The updated values are saved one per key entry so they survive a restart.
                int n_Rec = (int)g_obs_nMoney;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                n_Rec = (int)g_obs_Now_nAdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                n_Rec = (int)g_nRec_Acc_AdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[28].sValue);
                n_Rec = (int)g_nRec_Daily_AdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[38].sValue);
                ES2.Save(g_n_Acc_AdvFBsCoins, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[63].sValue);
                n_Rec = g_n_Total2Money;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[217].sValue);
                n_Rec = g_nRec_GIFT_Total;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[244].sValue);
                n_Rec = g_nRec_GIFT_Daily;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[245].sValue);

                ES2.Save(g_l_interstitalAdv, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[58].sValue);
                Update_Label_moeny_now();
            } else {
                label126.setEnabled(true);
                label126.label.text = XML_Get_ITEM_Text("label126", 4);
                button71.setEnabled(false);
            }
        }

        // A banner click has the same gating as the interstitial click, but with a wait of 5 and a
        // reward of one click only, and no coins.
        if (SmartAdListener.g_nAdmob_Click == (int)XML_DB.g_typeAdmobClick.Click && g_str_Version_Status != "upgrade" && !container19.enabled) {
            SmartAdListener.g_nAdmob_Click = (int)XML_DB.g_typeAdmobClick.Reward;//表示已經得到獎勵
            int nWaitTime = 5;
            if (g_nSel_PlatformID == (int)X2EditorZ_GameManger.ENUM_PLATFORM.FB) {
                nWaitTime = 0;
            }
            if (SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause >= nWaitTime) {
                if (SecureCheck_value(0)) {
                    g_obs_Now_nAdvClick = g_obs_Now_nAdvClick + 1;
                    g_nRec_Acc_AdvClick = g_nRec_Acc_AdvClick + 1;
                    g_nRec_Daily_AdvClick = g_nRec_Daily_AdvClick + 1;
                    SecureCheck_value(2);
                }

                if (!g_b_Hide_Ranking) {
                    // The type is set before Update_Rank_Input_UI runs, which reads it to show the
                    // total minus 1 and the total.
                    g_n_Rank_Input_Type = (int)XML_DB.g_typeRank_InputLabel.AdvClick;
                    Update_Rank_Input_UI();
                    Set_All_Container_Passive(true);
                    container19.passive = false;
                    container19.setEnabled(true);
                    container26.setEnabled(false);
                    SmartAd.Instance().HideBannerAd();
                    g_b_Adv_Hide_Banner = true;
                }
                if (container33.enabled) Car_Color_Action(0);

                int n_Rec = (int)g_obs_Now_nAdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                n_Rec = (int)g_nRec_Acc_AdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[28].sValue);
                n_Rec = (int)g_nRec_Daily_AdvClick;
                ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[38].sValue);
            } else {
                // If the gap was too short, container24 opens with its messages while all other
                // containers are made passive.
                label115.label.text = XML_Get_ITEM_Text("LB_T_115", 0);
                label116.label.text = XML_Get_ITEM_Text("LB_T_116", 0);
                button60.label.text = XML_Get_ITEM_Text("button60", 0);
                Set_All_Container_Passive(true);
                container24.passive = false;
                container24.setEnabled(true);
                container26.setEnabled(false);
            }
        }

        // A share is rewarded without the version or container19 checks. If ranking is hidden, no
        // panel opens and g_nFBNew keeps counting. After two such shares, the next FBShare panel
        // shows the total minus 2 and then the total.
        if (FacebookSNSListener.g_n_storypost == (int)XML_DB.g_typeAdmobClick.Click) {
            FacebookSNSListener.g_n_storypost = (int)XML_DB.g_typeAdmobClick.Reward;//已經送才給獎勵
            g_nRec_Acc_FBShare = g_nRec_Acc_FBShare + 1;
            g_nRec_Daily_FBShare = g_nRec_Daily_FBShare + 1;
            g_obs_Now_nFBShare = g_obs_Now_nFBShare + 1;
            SecureCheck_value(2);
            g_nFBNew = g_nFBNew + 1;

            int n_Rec = (int)g_nRec_Acc_FBShare;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[29].sValue);
            n_Rec = (int)g_nRec_Daily_FBShare;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[39].sValue);
            n_Rec = (int)g_obs_Now_nFBShare;
            ES2.Save(n_Rec, (string)XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue);
            if (!g_b_Hide_Ranking) { 
                g_n_Rank_Input_Type = (int)XML_DB.g_typeRank_InputLabel.FBShare;
                Update_Rank_Input_UI();
                Set_All_Container_Passive(true);
                container19.passive = false;
                container19.setEnabled(true);
                container26.setEnabled(false);
                SmartAd.Instance().HideBannerAd();
                g_b_Adv_Hide_Banner = true;
            }
        }
    }

    private void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID, string _strDeviceUDID, string _appVersion) {
        bool _b_Match = false;
        // The file id counts as a real id only if it contains at least one of these characters. An
        // id made only of other characters never triggers the reset below.
        if (
                _strFileUDID.Contains("a")
             || _strFileUDID.Contains("1")
             || _strFileUDID.Contains("f")
             || _strFileUDID.Contains("5")
             || _strFileUDID.Contains("8")
             || _strFileUDID.Contains("c")
            ) {
            _b_Match = true;
        }

        // On a mismatch the data is reset before it is saved, so the saved file holds the reset
        // state. Both ids and the app version are then posted by Post_DeviceFileUDID.
        if (_strFileUDID != _strDeviceUDID && _b_Match) {
            DataReset();
            DataSave();
            print("invliad udid");
            StartCoroutine(Post_DeviceFileUDID(_strFileUDID, _strDeviceUDID, _appVersion));
        }
    }

}
