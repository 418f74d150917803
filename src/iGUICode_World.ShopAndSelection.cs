/*
 * Runs the world menu's coin economy and its selection screens: it credits coins when a store
 * purchase is reported complete, buys consumable items and cars, shows the chosen car and track,
 * and requests leaderboard data. Purchase results arrive through static fields on
 * SmartIAPListener, which Check_IAB_Done polls. A matching product string picks a coin amount from
 * XML_DB and passes it to CoinsAdd_Update, which updates the counters, saves each one under a key
 * made from XML_DB.g_obs_SaveFile plus a g_lis_BaseValue_S entry, and may open the ranking input
 * panel. Item and car purchases subtract from g_obs_nMoney, save it under the same key, and then
 * call SecureCheck_value(2). Awake records the shared instance that getInstance returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour{

    #region IAP Store

    /// <summary>
    /// The balance and four running totals change only when SecureCheck_value(0) returns true. The
    /// label refresh, the saves and the ranking panel run in either case, so a failed check writes
    /// the unchanged values back to their keys. For example, with a balance of 500 and _nValue of
    /// 1000, g_obs_nMoney becomes 1500 and g_n_MoneyAdd_New holds 1000.
    /// </summary>
    private void CoinsAdd_Update(int _nValue){

        if (SecureCheck_value(0))
        {
            g_n_MoneyAdd_New = _nValue;
            g_obs_nMoney += _nValue;
            g_nRec_Acc_MoneyAdd += _nValue;
            g_nRec_Daily_AddCoin += _nValue;
            g_n_Total2Money += _nValue;
            // This call is reached only inside the guarded branch, after all five fields have been
            // updated.
            SecureCheck_value(2);
        }
        // Each value is copied into a plain int before it is saved, so the save call receives an
        // int rather than the field itself.
        int n = g_obs_nMoney;
        Update_Label_moeny_now();
        Update_RankShow_Total_Daily_Remain_Text();
        n = g_obs_nMoney;
        // Every counter has its own key, formed by appending a table entry to the save file name.
        // Indices 0, 27, 37 and 217 pick those keys, and Shop_Buy_Item and Buy_Car save the
        // balance under index 0 too. Changing an index moves the value to a different stored slot.
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
        n = g_nRec_Acc_MoneyAdd;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[27].sValue);
        n = g_nRec_Daily_AddCoin;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[37].sValue);
        n = g_n_Total2Money;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[217].sValue);
        // When ranking is shown, this sets input type 3 and makes container19 the only active
        // panel. Every container is made passive first, then container19 is made interactive and
        // enabled, container26 is disabled, and the banner ad is hidden, with g_b_Adv_Hide_Banner
        // recording that. Buy_Car runs the same sequence with type 2.
        if (g_b_Hide_Ranking == false)
        {
            g_n_Rank_Input_Type = 3;
            Update_Rank_Input_UI();
            Set_All_Container_Passive(true);
            container19.passive = false;
            container19.setEnabled(true);
            container26.setEnabled(false);
            SmartAd.Instance().HideBannerAd();
            g_b_Adv_Hide_Banner = true;
        }
    }


    void Check_IAP_IOS_Done() {

    }

    /// <summary>
    /// Does nothing until SmartIAPListener.g_n_complete is 1. Two listener flags then select a
    /// branch. g_n_post_pass credits only when both the verification text and the order ID match.
    /// g_n_post_fail credits when the order ID alone matches. Each branch clears its own flag after
    /// starting PostPurchased, so that post is started once for each flag set.
    /// </summary>
    void Check_IAB_Done() {


        if (SmartIAPListener.g_n_complete == 1) 
        {

            string sPass = XML_DB.g_lis_BaseValue_S[212].sValue;

            if (SmartIAPListener.g_n_post_pass == 1) 
            {
                // The order ID, SKU and time are passed as arguments when the coroutine starts, so
                // clearing the listener fields further down does not change what PostPurchased
                // receives.
                StartCoroutine(PostPurchased(SmartIAPListener.g_item_orderID,SmartIAPListener.g_itm_sku, SmartIAPListener.g_item_purchaseTime));
                SmartIAPListener.g_n_post_pass = 0;

                string sPM = XML_DB.g_lis_BaseValue_S[240].sValue;
                string sPMa = XML_DB.g_lis_BaseValue_S[241].sValue;
                string sPMb = XML_DB.g_lis_BaseValue_S[242].sValue;
                string sPMc = XML_DB.g_lis_BaseValue_S[243].sValue;

                // This reset runs before the credit check. A response containing entry 242 or 243
                // therefore clears the order ID and verification text that the credit check reads,
                // along with g_n_complete and the SKU.
                if (SmartIAPListener.g_str_server_verify.Contains(sPMb) || SmartIAPListener.g_str_server_verify.Contains(sPMc))
                {
                    SmartIAPListener.g_n_post_pass = 0;
                    SmartIAPListener.g_n_complete = 0;
                    SmartIAPListener.g_item_purchaseTime = string.Empty;
                    SmartIAPListener.g_item_orderID = string.Empty;
                    SmartIAPListener.g_item_payload = string.Empty;
                    SmartIAPListener.g_str_server_verify = string.Empty;
                    SmartIAPListener.g_itm_sku = string.Empty;
                }


                // g_n_complete is cleared before crediting, so a later poll in another frame
                // cannot credit the same report again.
                if (SmartIAPListener.g_str_server_verify.Contains(sPM) && SmartIAPListener.g_item_orderID.Contains(sPMa))
                {
                    SmartIAPListener.g_n_complete = 0;
                    // The SKU is tested against entries 72 to 76 in order, and the first match
                    // picks the amount at the same offset in g_lis_BaseValue_I (5 to 9). For
                    // example, a SKU containing entry 74 credits g_lis_BaseValue_I[7]. Contains is
                    // a substring test, so a SKU containing two entries is credited by the earlier
                    // one. When nothing matches, no coins are added but the fields below are still
                    // cleared.
                    if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[72].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[5].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[73].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[6].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[74].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[7].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[75].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[8].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[76].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[9].nValue);
                    }
                    // Emptying the purchase fields means the next completed report starts from
                    // blank values rather than reusing this order.
                    SmartIAPListener.g_item_purchaseTime = string.Empty;
                    SmartIAPListener.g_item_orderID = string.Empty;
                    SmartIAPListener.g_item_payload = string.Empty;
                    SmartIAPListener.g_str_server_verify = string.Empty;

                    SmartIAPListener.g_itm_sku = string.Empty;
                }
            }


            // This check runs in the same poll after the pass branch. It credits on the order ID
            // check alone, without looking at the verification text. If the order ID does not
            // contain entry 241, g_n_complete stays 1 and no field is cleared. After crediting,
            // this branch leaves g_itm_sku as it is.
            if (SmartIAPListener.g_n_post_fail == 1) {
                StartCoroutine(PostPurchased(SmartIAPListener.g_item_orderID,SmartIAPListener.g_itm_sku, SmartIAPListener.g_item_purchaseTime));
                SmartIAPListener.g_n_post_fail = 0;

                string sPMa = XML_DB.g_lis_BaseValue_S[241].sValue;

                if (SmartIAPListener.g_item_orderID.Contains(sPMa))
                {
                    SmartIAPListener.g_n_complete = 0;
                    if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[72].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[5].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[73].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[6].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[74].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[7].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[75].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[8].nValue);
                    }
                    else if (SmartIAPListener.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[76].sValue))
                    {
                        CoinsAdd_Update(XML_DB.g_lis_BaseValue_I[9].nValue);
                    }
                    SmartIAPListener.g_item_purchaseTime = string.Empty;
                    SmartIAPListener.g_item_orderID = string.Empty;
                    SmartIAPListener.g_item_payload = string.Empty;
                    SmartIAPListener.g_str_server_verify = string.Empty;
                }


            }
        }
    }


    #endregion

    /// <summary>
    /// Unity calls Awake before any Start method, so getInstance returns this component to other
    /// scripts from their Start onward. It also keeps the screen from dimming and caps rendering at
    /// 30 frames per second.
    /// </summary>
    void Awake(){
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
    }

    public static iGUICode_World getInstance(){
        return instance;
    }

    void setup_message_update()
    {
        switch (g_nSet_View)
        {
            case 0:
                break;

            case 1:
                break;
        }

        switch (g_nSet_Ctrl)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
        }

        switch (g_nSet_Disp)
        {
            case 0:
                break;
            case 1:
                break;
        }

    }

    /// <summary>
    /// Rewrites the settings button labels from the current values through XML_Get_ITEM_Text, then
    /// starts or stops the background music to match g_nSet_SW_Music. A music value other than 0 or
    /// 1 leaves playback as it is. Calling it after any settings change both updates the screen and
    /// stores the settings.
    /// </summary>
    void setup_message_sound_update()
    {
        button22.label.text = XML_Get_ITEM_Text("button22", g_nSet_SW_Snd);
        button25.label.text = XML_Get_ITEM_Text("button25", g_nSet_SW_Music);

        switch (g_nSet_SW_Music)
        {
            case 0:
            bgmMusic.Stop();
            break;
            case 1:
            bgmMusic.Play();
            break;
        }

        button23.label.text = XML_Get_ITEM_Text("button23", g_nSet_SW_Vibra);

        button24.label.text = XML_Get_ITEM_Text("button24", g_nSet_View);

        button25.label.text = XML_Get_ITEM_Text("button25", g_nSet_SW_Music);
        button81.label.text = XML_Get_ITEM_Text("button81", g_nRec_Sensitive);

        // All nine settings are written on every call, including quality, anti-SO, fog and view
        // range, whose labels this method does not touch. Each one goes under its own
        // table-derived key.
        ES2.Save(g_nSet_View, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[5].sValue);
        ES2.Save(g_nSet_Ctrl, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[6].sValue);
        ES2.Save(g_nSet_SW_Snd, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[7].sValue);
        ES2.Save(g_nSet_SW_Music, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[8].sValue);
        ES2.Save(g_nSet_SW_Vibra, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[9].sValue);
        ES2.Save(g_nSet_3D_Quality, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[69].sValue);
        ES2.Save(g_nAntiSO, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[46].sValue);
        ES2.Save(g_nSet_SW_fog, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[10].sValue);
        ES2.Save(g_nSet_viewrange, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[11].sValue);
    }

    /// <summary>
    /// Relies on setup_shop_item_detail_show having set g_nBuy_Amount, g_nBuy_Qty and
    /// g_nItemTypeSel. The amount is deducted first. Types 0 to 3 then add the quantity to the
    /// speed, gun, missile or mine stock and refresh that label. For example, a quantity of 5 at a
    /// price of 20 moves a balance of 350 to 250 and adds 5 to the chosen stock. Only the balance
    /// is saved by this method.
    /// </summary>
    void Shop_Buy_Item(){
        g_obs_nMoney -= g_nBuy_Amount;
        
        switch (g_nItemTypeSel){
            case 0:
                g_nRec_Item_Speed += g_nBuy_Qty;
                label8.label.text = g_nRec_Item_Speed.ToString();
                break;
            case 1:
                g_nRec_Item_Gun += g_nBuy_Qty;
                label9.label.text = g_nRec_Item_Gun.ToString();
                break;
            case 2:
                g_nRec_Item_Missile += g_nBuy_Qty;
                label10.label.text = g_nRec_Item_Missile.ToString();
                break;
            case 3:
                g_nRec_Item_Mine += g_nBuy_Qty;
                label11.label.text = g_nRec_Item_Mine.ToString();
                break;
        }
        int n = g_obs_nMoney;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
        SecureCheck_value(2);
        Update_Label_moeny_now();
    }

    /// <summary>
    /// nItemID indexes XML_DB.g_lis_Item, so it must be a valid position in that list. The four
    /// cases pick the item's picture, and the item becomes the target of Shop_Buy_Item.
    /// </summary>
    void setup_shop_item_detail_show(int nItemID){
        label158.label.text = "10";
        container9.passive = true;
        g_nItemTypeSel = nItemID;
        switch (nItemID){
            case 0:
                image88.image = Resources.Load("shop/bonus_nitro") as Texture;
                break;
            case 1:
                image88.image = Resources.Load("shop/bonus_ammo") as Texture;
                break;
            case 2:
                image88.image = Resources.Load("shop/bonus_rocket") as Texture;
                break;
            case 3:
                image88.image = Resources.Load("shop/bonus_mine") as Texture;
                break;
        }

        g_nBuy_SinglePrice = XML_DB.g_lis_Item[nItemID].Price;
        g_nBuy_Qty = XML_DB.g_lis_Item[nItemID].Quantity;
        label14.label.text = g_nBuy_Amount.ToString();
        label158.label.text = g_nBuy_Qty.ToString();

        // The total is quantity times unit price. The buy button is enabled only when the total is
        // strictly below the balance. For example, a quantity of 10 at 30 gives 300, so the button
        // is off with a balance of 300 and on with 301.
        g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
        label14.label.text = g_nBuy_Amount.ToString();
        if (g_nBuy_Amount < g_obs_nMoney){
            button54.setEnabled(true);
        }
        else{
            button54.setEnabled(false);
        }
    }

    /// <summary>
    /// The price is read from XML_DB.g_lis_Car at g_nCarSel. Setting nLock to 0 unlocks the car,
    /// and sel_car runs before the saves so the selection screen already shows it as owned.
    /// </summary>
    void Buy_Car(){
        g_obs_nMoney -= XML_DB.g_lis_Car[g_nCarSel].Price;
        lis_CarData[g_nCarSel].nLock = 0;

        g_nRec_Daily_Cars++;

        sel_car();
        int n = g_obs_nMoney;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
        SecureCheck_value(2);

        // The lock key ends with entry 13, entry 17 and the car index, so each car keeps a
        // separate lock slot. For example, car 3 appends the digit 3.
        string s = XML_DB.g_lis_BaseValue_S[17].sValue + g_nCarSel;
        ES2.Save(lis_CarData[g_nCarSel].nLock, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[13].sValue + s);

        n = g_nRec_Daily_Cars;
        ES2.Save(n, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);
        if (g_b_Hide_Ranking == false)
        {
            g_n_Rank_Input_Type = 2;
            Update_Rank_Input_UI();
            Set_All_Container_Passive(true);
            container19.passive = false;
            container19.setEnabled(true);
            container26.setEnabled(false);
            SmartAd.Instance().HideBannerAd();
            g_b_Adv_Hide_Banner = true;
        }
    }

    /// <summary>
    /// Walks the first g_nMax_Car cars. A saved colour of -1 means none has been chosen yet, so the
    /// default colour from XML_DB is used and written back into lis_CarData.
    /// </summary>
    void Car_Skin_Init(){
        for (int i = 0; i < g_nMax_Car; i++){
            int nColor = 0;
            if (lis_CarData[i].nColor != -1){
                nColor = lis_CarData[i].nColor;
            }
            else{
                nColor = XML_DB.g_lis_Car[i].nColor;
                lis_CarData[i].nColor = nColor;
            }
            // Only colours 0 to 3 are applied. The car object is found by a tag made of entry 78
            // plus the index, for example entry 78 followed by 2 for car 2, and every carSkin
            // under it receives Skin_Change. The tag must belong to an active object, because
            // FindWithTag returns null otherwise.
            if (nColor >= 0 && nColor < 4){
                string carname = XML_DB.g_lis_BaseValue_S[78].sValue + i;
                GameObject car = GameObject.FindWithTag(carname);
                Component[] carSkins = car.GetComponentsInChildren<carSkin>();
                foreach (carSkin child in carSkins)
                {
                    child.Skin_Change(i, nColor);
                }
            }
        }
    }

    void sel_car()
    {
        string sTex;
        int nTmp = g_nCarSel;
        image142.setEnabled(true);
        image143.setEnabled(true);
        // The left arrow is hidden at index 0 and the right arrow at the last index. For example,
        // with 5 cars and index 4, 4 + 1 >= 5 hides the right arrow.
        if (g_nCarSel <= 0){
            image142.setEnabled(false);
        }
        if (g_nCarSel + 1 >= lis_CarData.Count){
            image143.setEnabled(false);
        }
        sTex = "car/car_c_0" + lis_CarData[nTmp].nID;
        // The number shown is one-based, and the name comes from the BIG5 or GB field when
        // g_str_Lang matches exactly, otherwise from the English field.
        int nN = g_nCarSel + 1;
        if (XML_DB.g_str_Lang == "BIG5")
        {
            label47.label.text = nN + ". " + XML_DB.g_lis_Car[nTmp].nam_big5;
        }
        else if (XML_DB.g_str_Lang == "GB")
        {
            label47.label.text = nN + ". " + XML_DB.g_lis_Car[nTmp].nam_gb;
        }
        else
        {
            label47.label.text = nN + ". " + XML_DB.g_lis_Car[nTmp].nam_eng;
        }

        int n = lis_CarData[nTmp].nSpeed;
        sTex = "car/star_" + lis_CarData[nTmp].nAcc;

        // A locked car disables buttons 30 and 74 and shows image146. Label34's hint is set from
        // the track with the same index, cases 1 to 3 only. This needs lis_SceneData to hold at
        // least as many entries as lis_CarData.
        if (lis_CarData[nTmp].nLock == 1){
            button30.setEnabled(false);
            image146.setEnabled(true);
            button74.setEnabled(false);
            if (lis_SceneData[nTmp].nLock == 1){
                switch (nTmp)
                {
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
            }
            // This runs after the track hint, so when the previous car is also locked its text 0
            // replaces the track hint.
            if (nTmp - 1 >= 0 && lis_CarData[nTmp - 1].nLock == 1){
                label34.label.text = XML_Get_ITEM_Text("label34", 0);
            }
        }
        else{
            button30.setEnabled(true);
            image146.setEnabled(false);
            button74.setEnabled(true);
        }
        Update_Label_moeny_now();
    }

    /// <summary>
    /// Shows the track at g_nTrackSel. In game modes 1 and 2 it also fills in the best rank, the
    /// prize texts and label58. The map image, rank image, lock image and play button follow the
    /// track's data in every mode.
    /// </summary>
    void sel_track_show_map(){
        lis_SceneData_tmp.Clear();
        int nTmp = g_nTrackStart;
        nTmp = g_nTrackSel;

        if (g_nGameMode == 1 || g_nGameMode == 2){
            // A rank below 4 is shown as text 0 followed by the number, and any higher value shows
            // text 1 instead.
            if (lis_SceneData[nTmp].nRank < 4){
                label21.label.text = XML_Get_ITEM_Text("label21", 0) + lis_SceneData[nTmp].nRank;
            }
            else{

                label21.label.text = XML_Get_ITEM_Text("label21", 1);
            }

            // PrizeType0 must split on '_' into at least four parts, or indexing the array throws.
            // The fourth part is appended to each of the first three; for example, "a_b_c_d" gives
            // "ad", "bd" and "cd".
            string[] szPrize = XML_DB.g_lis_Scene[nTmp].PrizeType0.Split('_');
            label23.label.text = szPrize[0] + szPrize[3];
            label24.label.text = szPrize[1] + szPrize[3];
            label25.label.text = szPrize[2] + szPrize[3];

            // Tracks 0 and 1 show 1, tracks 2 to 4 show 2, and tracks 5 to 7 show 3. Any other
            // index leaves the previous text in label58.
            switch (nTmp)
            {
                case 0:
                    label58.label.text = "1";
                    break;
                case 1:
                    label58.label.text = "1";
                    break;
                case 2:
                    label58.label.text = "2";
                    break;
                case 3:
                    label58.label.text = "2";
                    break;
                case 4:
                    label58.label.text = "2";
                    break;
                case 5:
                    label58.label.text = "3";
                    break;
                case 6:
                    label58.label.text = "3";
                    break;
                case 7:
                    label58.label.text = "3";
                    break;
            }
        }

        string sTex;
        sTex = "track/map_" + lis_SceneData[nTmp].nID + "_2";
        image99.image = Resources.Load(sTex) as Texture;

        // The rank image from track/rank_<rank> appears only when both conditions hold: a rank
        // below 4 and mode 1 or 2. Every other case hides it.
        if (lis_SceneData[nTmp].nRank < 4){
            if (g_nGameMode == 1 || g_nGameMode == 2){
                sTex = "track/rank_" + lis_SceneData[nTmp].nRank;
                image113.image = Resources.Load(sTex) as Texture;
                image113.setEnabled(true);
            }
            else{
                image113.setEnabled(false);
            }
        }
        else{
            image113.setEnabled(false);
        }

        nTmp = g_nTrackSel;
        // A locked track shows image107 and disables button16, so a locked track cannot be started
        // from this screen.
        if (lis_SceneData[nTmp].nLock == 1){
            image107.setEnabled(true);
        }
        else{
            image107.setEnabled(false);
        }

        nTmp = g_nTrackSel;
        if (lis_SceneData[nTmp].nLock == 1){
            button16.setEnabled(false);
        }
        else{
            button16.setEnabled(true);
        }
        Update_Label_moeny_now();
    }

    public void image5_Click(iGUIImage caller){
        XML_DB.SndEffect_Play(0);
    }

    /// <summary>
    /// Clicking this image buys the selected car straight away through Buy_Car.
    /// </summary>
    public void image8_Click(iGUIImage caller){
        Buy_Car();
    }

    /// <summary>
    /// Swaps container15 for the loading panel container22, then updates progressBar1 once per
    /// frame until the load reports done. The bar shows progress times 100, truncated; for example,
    /// 0.456 becomes 45.
    /// </summary>
    IEnumerator NewLevel(int _nLevel){

        AsyncOperation async = Application.LoadLevelAsync(_nLevel);
        container15.setEnabled(false);
        container22.setEnabled(true);
        while (!async.isDone){
            float fRate = async.progress * 100;
            progressBar1.value = (int)fRate;
            yield return null;
        }
    }

    #region rank

    /// <summary>
    /// Makes the dropdown and three buttons passive, resets the header and scroll position, and
    /// disables the 30 row widgets before starting a fetch. The rank type then picks the heading
    /// text and the GetIndvDailyTotal arguments. Types 0 to 8 use entry 161 as the third argument,
    /// and types 9 to 17 use entry 171, with entry 170 or the literal "TScenes", "TGift" and
    /// "TMulti" names. An unknown type starts no request and leaves the controls passive. The
    /// chosen type is saved at the end.
    /// </summary>
    void Update_Rank_Sel_Type_Image_data(){

        dropDownList1.passive = true;
        button47.passive = true;
        button48.passive = true;
        button49.passive = true;

        label17.label.text = g_str_LB_T_17_0;
        scrollView2.setVerticalScrollPosition(0);

        // The three widget arrays must hold at least 30 entries each, or indexing them throws.
        for (int i = 0; i < 30; i++)
        {
            g_rank_iGUI_Name[i].setEnabled(false);
            g_rank_iGUImage[i].setEnabled(false);
            g_rank_iGUI_Value[i].setEnabled(false);
        }
        label78.setEnabled(false);

        switch (g_nRec_rank_sel_type){
            case 0:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79",3);
                
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[159].sValue, XML_DB.g_lis_BaseValue_S[160].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 1:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79",4);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[162].sValue, XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 2:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 5);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[164].sValue, XML_DB.g_lis_BaseValue_S[165].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 3:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 2);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[166].sValue, XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 4:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 1);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[168].sValue, XML_DB.g_lis_BaseValue_S[169].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 5:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);               
                // Types 5, 6, 14 and 15 also show label78, which every other type leaves disabled
                // after the reset above.
                label78.setEnabled(true);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[156].sValue, XML_DB.g_lis_BaseValue_S[173].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 6:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
                label78.setEnabled(true);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[106].sValue, XML_DB.g_lis_BaseValue_S[173].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 7://Daily Gift
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 6);
                StartCoroutine(GetIndvDailyTotal("D_Gift", "D_GiftTimeInt", XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 8:// Daily Multi
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
                StartCoroutine(GetIndvDailyTotal("D_Multi", "D_MultiTimeInt", XML_DB.g_lis_BaseValue_S[161].sValue));
                break;
            case 9:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 3);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[199].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 10:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 4);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[149].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 11:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 5);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[150].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 12:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 2);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[172].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 13:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 1);
                StartCoroutine(GetIndvDailyTotal("TScenes", XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 14:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
                label78.setEnabled(true);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[155].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 15:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
                label78.setEnabled(true);
                StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[105].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                break;
            case 16:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 6);
                StartCoroutine(GetIndvDailyTotal("TGift", XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                print("total gift");
                break;
            case 17:
                label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
                StartCoroutine(GetIndvDailyTotal("TMulti", XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));
                print("total gift");
                break;
            default:
                break;
        }
        ES2.Save(g_nRec_rank_sel_type, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[32].sValue);
    }

    /// <summary>
    /// Counts tracks whose nLock is exactly 0, so any other value counts as locked. An empty list
    /// returns 0, and lock values 0, 1, 0 give 2.
    /// </summary>
    int Get_Scenes_unlock(){
        int i;
        int count = 0;
        for (i = 0; i < lis_SceneData.Count; i++){
            if (lis_SceneData[i].nLock == 0){
                count += 1;
            }
        }
        return count;
    }

    /// <summary>
    /// Counts cars whose nLock is exactly 0, the value Buy_Car writes when a car is bought. An
    /// empty list returns 0.
    /// </summary>
    int Get_Cars_unlock(){
        int i;
        int count = 0;
        for (i = 0; i < lis_CarData.Count; i++){
            if (lis_CarData[i].nLock == 0){
                count += 1;
            }
        }
        return count;
    }
    #endregion
}
