using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;


using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;


public partial class iGUICode_World : MonoBehaviour {






	//## 遊戲倒數1之後 檢查是否有分享動作再重新取得分數,然後如果是分享狀態時清空GO Player動作
	private void Check_FB_Input_After_Battle(){
		// With ranking hidden the method ends here, before g_nCheck_Run below is set.
		if(g_b_Hide_Ranking){ return;}

		if(g_n_tmp_Acc_Score_Battle_New == 0 && !container19.enabled && g_bCheck_FBNew){

			// Cleared before the load, so the saved value is read once per request even when the
			// key is missing.
			g_bCheck_FBNew = false;
		
			//取新記錄狀態fb,用全售累計判斷
			if( ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[85].sValue)){ 
				// If the key does not exist, g_nFBNew keeps its value in memory.
				g_nFBNew = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[85].sValue);
			}

			if(g_nFBNew > 0){

				if(!g_b_Hide_Ranking){	
					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;


					g_n_Rank_Input_Type = 5;

					Update_Rank_Input_UI();

					Set_All_Container_Passive(true);	
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);
				}	//end if not hide ranking

				
				// Cleared and saved after any positive value, so the same value does not prompt
				// again on a later request or launch.
				g_nFBNew = 0;
				ES2.Save<int>(g_nFBNew, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[85].sValue);

			}//end if g_nFBNew>0
		}//end if score is 0
		


		if(g_nCheck_Run == 0){  
		
			// g_nCheck_Run is moved only from 0 to 10; any other value is left alone.
			g_nCheck_Run = 10;
		}

	}	//end check fb input after battle




	//## 檢查使用者資料取得與否,取到的話填入檔案(只取1次,用flag)
	private void Checking_FB_UserInfo(){

		if(FacebookSNSListener.g_n_UserInfoArrived == 1){

			g_n_FB_Logon = 1;
			// 1 means the listener has new user data and 2 marks it copied, so the copy and save
			// run once per arrival.
			FacebookSNSListener.g_n_UserInfoArrived = 2;	//just 建2,為了停止啟用
			
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;		//取得refresh值
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;


			//## save to file so the global ref can get the value for any place				
			ES2.Save<int>(g_n_FB_Logon, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[235].sValue); 
			ES2.Save<string>(g_str_User_ID, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[236].sValue); 
			ES2.Save<string>(g_str_User_Name, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[237].sValue); 
			ES2.Save<string>(g_str_User_Profile, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[238].sValue); 

		}	//end if 

	

	}	//end checking userinfo




	//## 更新動態UI文字
	private void Update_IGUI_ITEMS () {


		//## btn items
		for(int i=0; i<g_lis_igui_btn.Count; i++){	
		
			// Buttons whose variableName has no entry keep their text and font size.
			if(CHK_VAR_Exist(g_lis_igui_btn[i].variableName, 0)){		//btn.variableName是button上面設定Method Name的字串(成為動態變數)

				g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName, 0);	//btn	btn.label.text	現在str_xml內容是db欄位的	用button額外設定的variableName字串,填入該變數中


				float dfs = Get_VAR_DFS(g_lis_igui_btn[i].variableName, 0);
				g_lis_igui_btn[i].setDynamicFontSize(dfs);
			}	//end if match setting variableName	button.variableName要有值,填值後才能使用


		}	//end for




		//## lbl items
		for(int i=0; i<g_lis_igui_lbl.Count; i++){

			if(CHK_VAR_Exist(g_lis_igui_lbl[i].variableName, 0)){	//label

				g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName, 0);	//label,	label.label.text	現在str_xml內容是db欄位的	用額外設定的variableName字串,填入該變數中
				float dfs = Get_VAR_DFS(g_lis_igui_lbl[i].variableName, 0);
				g_lis_igui_lbl[i].setDynamicFontSize(dfs);
			}


		}	//end for


		g_str_dailyTime_0 = XML_Get_ITEM_Text("DailyTime", 0);	 //字串多語系填入 hh
		g_str_dailyTime_1 = XML_Get_ITEM_Text("DailyTime", 1);	//mm
	
		g_str_LB_T_17_0 = XML_Get_ITEM_Text("LB_T_17", 0);	 //雙字串 最高紀錄IS
		g_str_LB_T_17_1 = XML_Get_ITEM_Text("LB_T_17", 1);	//本場累積
		g_str_LB_T_17_2 = XML_Get_ITEM_Text("LB_T_17", 2);	//累積

		Change_Drop_Down_List_Text();

	}	//end updatew igui items


	//## 多人模式 過關進來,只做一次,用 進度參數
	private void Multi_Update(){

		//## 輸入名字時不執行
		if(container19.enabled){ return;}


		//## 進度2,進度設3,回到遊戲
		if(work_ggs.g_n_Stage_Game == 2){
			
			// Each stage step (2 to 3, 5 to 6, 12 to 13) moves the stage on, so it runs once.
			work_ggs.g_n_Stage_Game = 3;		//只執行1次
			iGUICode_ggs.root2.setEnabled(true);		//add Net icon
			container2.setEnabled(false);
			container6.setEnabled(true);
			root1.setEnabled(false);		//多人模式不顯示shortcut 模式選擇面板	單人模式需要開啟showhide on


			SmartAd.Instance().HideBannerAd();		//多人模式 過關 無廣告
		}
		

		//## 2.顯示新分數到label2, 回到進度0
		if(work_ggs.g_Result_Score_Got > 0){ 
		
			label2.label.text = work_ggs.g_Result_Score_Got.ToString();		//歷史紀錄		
		
			label52.label.text= g_nRec_Daily_Score_Multi.ToString();
			label3.label.text = g_nRec_Acc_Score_Multi.ToString();	//多人本機記錄
		
			container1.setEnabled(false);		//關閉顯示關數的面版	arcade
			
			container2.setEnabled(false);		
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);

			if(!g_b_Hide_Ranking){
				// 10 marks an online result for Update_Rank_Input_UI.
				g_n_Rank_Input_Type = 10;					//type = 0:arcade nor, 1:arcade net,  5:sainc nor, 6:sainc net
				Update_Rank_Input_UI();
				
				container19.passive = false;				//父被動化,子也被動化
				container19.setEnabled(true);				//enableSelf=true, 若下面setEnabled(),enable都會跟著變	跳出新增名字視窗
				container26.setEnabled(false);				//name 面版外的等待轉圈圈
			
				SmartAd.Instance().HideBannerAd();			//關閉廣告
				g_b_Adv_Hide_Banner = true;
			}	//end if not hide ranking
			
			
			textfield1.focus();							//manage kb is shown
			textfield1.value = g_Rec_Name;				//把原先的player name紀錄 mapping到textfield填好	for user暱稱紀錄
			

			// Clearing the score lets the stage 5 and 12 steps below run, but only after the name
			// entry panel is closed.
			work_ggs.g_Result_Score_Got = 0;				//stop這回合分數顯示goShow,alert消失
		}	//end if path 1
			
		
		


		//## 通過最後關卡
		if(work_ggs.g_n_Stage_Game == 5 && work_ggs.g_Result_Score_Got == 0 && !container19.enabled){		//在輸入名字時不允許(enabledSelf會反應是自己的active,若要所有子的active狀態可用enabled)

			// Waits until the score has been shown and name entry has closed.
			work_ggs.g_n_Stage_Game = 6;		//只執行1次
			
			container2.setEnabled(false);
			container6.setEnabled(true);

			iGUICode_ggs.root2.setEnabled(true);			//顯示右上頭像icon
			root1.setEnabled(false);		//多人模式不顯示shortcut 模式選擇面板	單人模式需要開啟showhide on


			SmartAd.Instance().HideBannerAd();		//多人模式 關卡後 無廣告
		}	//end if path 2			



		//## 第13關前(12->13), 暫時關閉相關GUI, 相關動作只做1次
		if(work_ggs.g_n_Stage_Game == 12 && work_ggs.g_Result_Score_Got == 0 && !container19.enabled){		//在輸入名字時不允許(enabledSelf會反應是自己的active,若要所有子的active狀態可用enabled)

			work_ggs.g_n_Stage_Game = 13;		//只執行1次
			
			container2.setEnabled(false);
			container6.setEnabled(true);

			iGUICode_ggs.root2.setEnabled(true);			//顯示右上頭像icon
			root1.setEnabled(false);		//多人模式不顯示shortcut 模式選擇面板	單人模式需要開啟showhide on


			SmartAd.Instance().HideBannerAd();		//多人模式 關卡後 無廣告
		}	//end if path 3				




	}	//end multi mode




	//## 執行await function (每秒跑60次)			 
	void Update ()
	{

		//## 遊戲初始化未完成不執行
		if(XML_DB.g_bLoad_Done == false){ return;}
		
		
		//for testing
		Test_Function();


		//## 一開始給1000 frame  ######################################################
		OneByFrame_Start();
		// OneByFrame_Start moves this counter, and nothing below runs until it reaches 1000.
		if(g_n_OneByFrame_Start < 1000){return;}	//1000的判斷為 worldIGUI 的背景圖消失

		// At 2 Update stops here every frame. 1 shows the alert once and then moves to 2.
		if(g_n_ForceClose == 2){ return;}

		if(g_n_ForceClose == 1){
			// Every container goes passive first, so container24 is the only one left non-passive.
			Set_All_Container_Passive(true);
			
			container24.passive = false;
			container24.setEnabled(true);
			
			label115.label.text = XML_Get_ITEM_Text("LB_T_115", 2);
			label116.label.text = XML_Get_ITEM_Text("LB_T_116", 2);
			g_n_ForceClose = 2;
		}	//end if 


		//## 一次產動態UI, 可改成非同步 ######################################################
		Create_Dynam_UI_One_Per_Frame();
		// The dynamic UI is built across frames, and everything below waits until g_b_DynamCreate
		// is set.
		if(g_b_DynamCreate == false){ return;}



		//## showOpenEnd跳開始面板 ######################################################
		Opening_Show();


		// Opening_Show fades container1 and disables it when done; until then nothing below runs.
		if(container1.enabled == true){return;}	//開始面板沒消失不繼續執行
		
		

		
		//## 每3秒 try 抓最新狀態 > 付費page, menu page, ending page  ######################################################
		Update_version_status();
		
		
		
		//檢查 5小時 20次 Reward time ######################################################
		check_Daily_Time_Start();


		Update_Daily_Remain_Hours();		//session5更新剩餘時間

		

		//## 初次language select, language Is -1  ######################################################
		if( XML_DB.g_b_req_lang_sel == true && container24.enabled == false && container19.enabled == false){		//error alert開啟中或輸入名字中不執行

			// The flag is cleared before the panel opens, so it opens once. While the error alert
			// or name entry is up, the request waits for a later frame.
			XML_DB.g_b_req_lang_sel = false;

			//所有被動化,強制用戶先選好語言
			Set_All_Container_Passive(true);	

			container25.setEnabled(true);
			container25.passive = false;


		}	//end if select language




		
		//更新遊戲記錄page, Ending page, menu page , betray page ######################################################
		if(g_bReqGameInit ){	//session5, original is -> if g_bCheckAndUpate = Ture

			
			g_strUDID = XML_DB.g_obs_UDID;		//get UDID while initing game
			
			// The request is cleared whether or not the post runs, so a check within 24 hours
			// skips the post for this request.
			g_bReqGameInit = false;

			
			// ** controll check price when relagin to apply
			long tmpTick = (System.DateTime.Now.Ticks / (10000 * 1000));		//seconds
			
			//** after second day of today(1 day), do post
			if( tmpTick > g_nLastTime_GetServerInit + 24 * 3600){ 
				
				// Ticks are 100 ns units, so dividing by 10,000,000 gives seconds. The post runs
				// only once more than 86,400 seconds have passed since g_nLastTime_GetServerInit,
				// which must be held in the same unit: with 1,000,000 stored, it runs from
				// 1,086,401. DateTime.Now is local time, so a clock or time zone change moves
				// this.
				g_b_DailyRewardFirstTime = false;
				
				StartCoroutine(Post_GameInit());		//start it
			}
			

		}	//end if g_bCheckAndUpate






		



		
		//test key
		if(Input.GetKeyDown(KeyCode.K)){
			
			g_n_WordGUIStatus = 1;
			
			g_n_tmp_Acc_Score_Battle_New = 1000;
			ES2.Save<int>(3, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[87].sValue); //mode, 0:WIP save game state, 1:singlieplayer save game state
			ES2.Save<int>(1, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[214].sValue); 
		}

		
		//check key
		if(Input.GetKeyDown(KeyCode.P)){

			int n1 = 8888;
			int n2 = 0;
			int n3 = 0;
			string mask = XML_DB.g_lis_BaseValue_S[210].sValue;
		
			string tt = Md5Sum(n1 + n2 + n3 + mask).ToLower();
			print("8888 hash]]" + tt);
		}


		

		//**Collect Gift Func, the http done in singtonworld >other spet  ######################################################
		if(Input.GetKeyDown(KeyCode.L)){
			
			g_n_Gift_UploadReq = 1;
			
			g_nRec_GIFT_Total ++;
			g_nRec_GIFT_Daily ++;
			
			if(g_n_Gift_UploadReq == 1){
				g_n_Gift_UploadReq = 0;
				

				if(!g_b_Hide_Ranking){
					g_n_Rank_Input_Type = 7;
					Update_Rank_Input_UI();
					
					//show input alert
					Set_All_Container_Passive(true);
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);	//hide waiting

					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;
				}	//end if not hide ranking

			}	//end if upload request
		
		}
		


		
		
		//hide了之後就不允許再出現
		if(g_b_Hide_Ranking){
			// With ranking hidden, the pending score is dropped every frame, so the result block
			// below never runs and the menu block takes over.
			g_n_tmp_Acc_Score_Battle_New = 0;

		}

		
		//在關卡中( memory
		if(g_n_WordGUIStatus == 1 && g_n_tmp_Acc_Score_Battle_New > 0){	//分數>0才能顯示過關,不然遊戲開始會跳 ---------------------------------
			
			// Status 101 is saved before the score is handled, so this block runs once per result.
			// The menu block below acts only on status 1.
			g_n_WordGUIStatus = 101;
			ES2.Save<int>(g_n_WordGUIStatus, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue);	//WIP, 成功進入temp狀態檔,到下一個action才清空
			
			g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[87].sValue); //mode, 0:WIP save game state, 1:singlieplayer save game state

			
			//## score V3
			if(g_nGameMode == 3){

				// Mode 3 counts the score only when key 214 holds 1, and sets it to 0 first so the
				// same result is not added twice. Without that flag nothing is added and the
				// pending score is kept.
				if( ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[214].sValue) == 1){ 

					ES2.Save<int>(0, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[214].sValue); 

					int tmp_got = g_n_tmp_Acc_Score_Battle_New;


					//battle score
					label2.label.text = tmp_got.ToString();


					 
					g_nRec_Acc_Score_Career += tmp_got;	//累積分數
					g_nRec_Daily_Score_Career += tmp_got;	
					
					
					label3.label.text = g_nRec_Acc_Score_Career.ToString();		//總累積
					
					
					
					
					//更新日期狀態 ######################################################
					check_Daily_Time_Start();
					// check_Daily_Time_Start runs after the daily total was raised and before it
					// is shown, so the label shows the value as that check leaves it.
					label52.label.text = g_nRec_Daily_Score_Career.ToString();		//每日分數
					
					
					
					
					//score變回0
					g_n_tmp_Acc_Score_Battle_New = 0;
					// The stored pending score is cleared too, so loading it later does not bring
					// this result back.
					ES2.Save<int>(g_n_tmp_Acc_Score_Battle_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[84].sValue); //WIP


					int ttt = (int)g_nRec_Acc_Score_Career;		//save_累積分數
					ES2.Save<int>(ttt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[215].sValue); 
					ttt = (int)g_nRec_Daily_Score_Career;		//save_累積分數
					ES2.Save<int>(ttt, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[216].sValue); 


					if(!g_b_Hide_Ranking){
						// Rank input types used in this file: 0 arcade, 5 after a shared post, 6
						// mode 3, 7 gift, 10 online.
						g_n_Rank_Input_Type = 6;					//type = 0:arcade nor, 1:arcade net,  5:sainc nor, 6:sainc net
						Update_Rank_Input_UI();
						
						//show input alert
						Set_All_Container_Passive(true);
						container19.passive = false;
						container19.setEnabled(true);
						container26.setEnabled(false);

						SmartAd.Instance().HideBannerAd();
						g_b_Adv_Hide_Banner = true;
					}	//end if not hide ranking

				}	//end if route SP
				
			}
			
			
			
			
			
			
			
			//#### arcade mode
			if(g_nGameMode == 2){
				
				
				
				//1 battle challenge score		//mark for reduce upate value check，speed up release App
				int tmp_got = g_n_tmp_Acc_Score_Battle_New;
				// Arcade adds every result; there is no flag to check as in mode 3.
				label2.label.text = tmp_got.ToString();


				
				//2 daily score			//arcade
				g_nRec_Acc_Score_Arcade += tmp_got;	//累積分數
				g_nRec_Daily_Score_Arcade += tmp_got;	//
				
				
				label3.label.text = g_nRec_Acc_Score_Arcade.ToString();		//總累積
				
				//daily_score	save before server query	//arcade player Ranking daily score > d記憶體
				//## 更新日期狀態 ######################################################
				check_Daily_Time_Start();
				
				//顯示 Daily分數
				label52.label.text = g_nRec_Daily_Score_Arcade.ToString();			//arcade 每日分數
				
				
				//保存資訊	arcade daily score > save file		//d 累積分數
				int tmp_t = (int)g_nRec_Acc_Score_Arcade;		//save_累積分數
				// Arcade totals go to keys 26 and 42, apart from mode 3's 215 and 216.
				ES2.Save<int>(tmp_t, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[26].sValue); 


				tmp_t = (int)g_nRec_Daily_Score_Arcade;		//save_d累積分數
				ES2.Save<int>(tmp_t, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[42].sValue); 
				
				
				
				
				//score變回0
				g_n_tmp_Acc_Score_Battle_New = 0;
				ES2.Save<int>(g_n_tmp_Acc_Score_Battle_New, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[84].sValue); //WIP


				
				if(!g_b_Hide_Ranking){
					g_n_Rank_Input_Type = 0;					//type = 0:arcade nor, 1:arcade net,  5:sainc nor, 6:sainc net

					
					Update_Rank_Input_UI();
					
					//show input alert
					Set_All_Container_Passive(true);
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);

					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;
				}	//end if not hide ranking



			}	//end if arcade mode
			//#### arcade mode (end)
			
			
			
			
			
			//close all
			container1.setEnabled(false);			//close transparent area GoPlayer2
			
			// These panels close after any result, also for a mode that added nothing.
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);

			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);

			container12.setEnabled(false);
			container15.setEnabled(false);


			//focus
			textfield1.focus();
			textfield1.value = g_Rec_Name;		//if本次紀錄比較新,會自動存檔, input已進遊戲就已經有名字了,對member來說也是已經不是新記錄
		}	//end if game over play over  -------------------------------------
		
		
		
		
		//選單 --------------------------------------------------------------------------------------------
		if(g_n_WordGUIStatus == 1 && g_n_tmp_Acc_Score_Battle_New == 0){
			
			//show menu
			container11.setEnabled(true);
			
			//close all container
			container1.setEnabled(false);			//close transparent area GoPlayer2
			
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			
			// This undoes the container11 enable above; only mode 2 turns it back on.
			container11.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);
			container19.setEnabled(false);		//名字alert
			
			
			
			//## ## GameMode, 切換關卡 對應不同遊戲mode 顯示UI
			g_nGameMode = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[87].sValue); //mode, 0:single player, 1:arcade
			
			
			
			//## GUI_menu relate to game mode > Sp(menu1)
			container6.setEnabled(false);
			// Mode 1 shows container6, mode 2 the arcade panels and mode 3 container34. Any other
			// mode shows none of them.
			if(g_nGameMode == 1){
				container6.setEnabled(true);
			}
			
			
			//## GUI_menu relate to game mode > arcade
			if(g_nGameMode == 2){
				container11.setEnabled(true);
				container12.setEnabled(true);
				sel_track_show_map();
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
			}

			
			//## GUI_menu relate to game mode > ver 3
			if(g_nGameMode == 3){
				container34.setEnabled(true);
				
			}


			
			
			//restore last saved select sp track
			if(ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[88].sValue )){	//sp 目前選的關
				// Without a saved track, the current g_nTrackSel is kept.
				g_nTrackSel   = ES2.Load<int>( XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[88].sValue);
			}
			sel_track_show_map();
			
			image108.setEnabled(true);
			image109.setEnabled(true);
			// The arrows hide at the ends of lis_SceneData: with 5 scenes, track 4 hides image109
			// and track 0 hides image108. OnSwipe changes the track only while the matching image
			// is enabled.
			if(g_nTrackSel+1 >= lis_SceneData.Count){
				image109.setEnabled(false);
			}
			if(g_nTrackSel-1 < 0){
				image108.setEnabled(false);
			}


			// Status 11 stops this menu set-up from running again on the next frame.
			g_n_WordGUIStatus = 11;
			ES2.Save<int>(g_n_WordGUIStatus, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue);

			
			setup_message_sound_update();
		}	//end if 選關介面

		
		
		//## 每次輪詢檢查FB相關狀態
		Check_FB_Input_After_Battle();
		

		
		//## ad
		Check_Admob_Click();

		
		//## IAB ver
		Check_IAB_Done();
		Check_IAP_IOS_Done();

		
		//## POST相關動作
		Daily_Reward();
		Checking_FB_UserInfo();


		// Multi_Update runs last and does nothing while the name entry panel opened above is up.
		Multi_Update();


	}
	

	


	//## 手势
	 void OnSwipe (SwipeInfo sw)
	 {
			//## 上滑
			if (sw.angle >= 45.0f && sw.angle < 135.0f){
				Debug.Log("swipe up");

			}
			
			//## 左滑
			else if (sw.angle >= 135.0f && sw.angle < 225.0f ){

				// Left swipes are ignored while any of containers 21, 19 and 27 to 30 is shown.
				if(!container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled){
					Debug.Log("swipe left");
	
					//--##車selPanel, next
					if(container31.enabled && container15.enabled && image143.enabled){
						// The car moves on only while image143 is enabled.
						Car_Sel_Next();
					}
					
					//--##arcade sel sp mode
					if(container11.enabled && image109.enabled){

						// The menu set-up disables image109 at the last track, so swipes there do
						// nothing.
						Sel_Track_Next();

						Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
						Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
					}
				}
			}
			
			
			//## 下滑
			else if (sw.angle >= 225.0f && sw.angle < 315.0f ){
				Debug.Log("swipe down");

			}
			
			
			//## 右滑
			else if (!container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled){

				
				//--##車selPanel, prev
				if(container31.enabled && container15.enabled){
					// Any angle outside the three ranges above, including 315 to 360 and below 45,
					// counts as a right swipe. While the car panel is open the track is not
					// changed, even with image142 disabled.
					if(image142.enabled){
						Car_Sel_Prev();
					}
				}
				
				//--##arcade sel sp mode
			else if(container11.enabled && image108.enabled){

					Sel_Track_Prev();

					Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
					Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
				}

				Debug.Log("swipe right");
			}
	}
	
	// Event registration
	void OnEnable () {
		// Subscribed on enable and removed on disable, so a disabled menu gets no swipes and
		// re-enabling does not add a second handler.
		Gesture.onSwipeE += OnSwipe;	//偵測滑動, mobile
	}

	void OnDisable () {
		Gesture.onSwipeE -= OnSwipe;
	}


	void OnOn(Vector2 pos) {
	}








	//showAtOpen_GUI, 按鈕連動 -------------------------------------------------------------
	private void Opening_Show(){

		//--## 1
		if(container1.enabled == false){ return;}


		//--## 2, 1Byframe flag check
		if(g_b_DynamCreate == false){ return;}	


		//--## 3, fadeOut transparent area for start page & show content
		g_f_Open_FadeOutRate -= Time.deltaTime;
		// The opacity falls by elapsed seconds: starting from 1, the panel is gone after about one
		// second at any frame rate.
		container1.opacity = g_f_Open_FadeOutRate;

		if(g_f_Open_FadeOutRate < 0){
			// Disabling container1 also releases Update, which stops while it is enabled. The
			// banner is shown only at this point.
			container1.setEnabled(false);
			container2.passive = false;			//worldIGUI 初始化


			SmartAd.Instance().ShowBannerAd();
			g_b_Adv_Hide_Banner = false;

		}

	}






//btn_SyncFileList_FILE  action  function -------------------------------------------------------------	
	public void button1_ClickUp(iGUIButton caller) {	 		//GUI的優先度高於camera,這層按鈕在下
		
		XML_DB.SndEffect_Play(0);		//if had bgm, give feedback to user	comf

		container6.setEnabled(true);
		container34.setEnabled(false);
	}	//end btn func


//## 3選關
	public void button2_ClickUp(iGUIButton caller) {	//arcade,	clear selected track to zero
		
		// Arcade selection always starts from the first track.
		g_nTrackSel = 0;

		XML_DB.SndEffect_Play(0);		//if had bgm, give feedback to user	comf

		
		container34.setEnabled(false);
		container7.setEnabled(true);

		button29.setEnabled(true);
	}	//end btn func
	
	

	
//## xxxx ##### DB action ------------------------------------------------------------- DB action
	
	//## 現象(要先定義yield enum
	IEnumerator PostText(string strText){

		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// This hash is of the key alone, so it is the same for every text posted.
		string hash = Md5Sum(skey).ToLower();
		
		WWWForm form = new WWWForm();

		form.AddField(XML_DB.g_lis_BaseValue_S[158].sValue, strText); 
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, hash);	//hash extra
		

		string strWeb = XML_DB.g_lis_BaseValue_S[190].sValue;
		
		WWW www = new WWW(strWeb, form);
		
		yield return www;
	}

	
	IEnumerator PostAddCoins(string name, int _coins){ 

		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// The coin count comes first, then the key, with no separator: 50 coins give 50 followed
		// by the key.
		string hash = Md5Sum(_coins + skey).ToLower();      //HTTP欄位跟著hash
		
		WWWForm form = new WWWForm();

		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, (int)g_nRec_UID); 						//所有需要check update的post,都需要加UID
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, g_strUDID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, g_Rec_Name); 		
		form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _coins); 							//coins
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); 
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, hash);			//hash extra

		string strWeb = XML_DB.g_lis_BaseValue_S[186].sValue;
		WWW www = new WWW(strWeb, form);
		
		yield return www;
		
		print(www.text);		//record struct <>string on server
		
		if(www.text == "done"){	//res
		

		}
	}	//end function


	//var IAP upload
	IEnumerator PostPurchased(string _orderID, string _productID, string _strPTime){

		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// Only the order ID followed by the key is hashed, and the server must build it from the
		// same two values.
		string hash = Md5Sum(_orderID + skey).ToLower();      //HTTP欄位跟著hash
		
		WWWForm form = new WWWForm();

		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, (int)g_nRec_UID); 						//所有需要check update的post,都需要加UID
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, g_strUDID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[98].sValue, _orderID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[99].sValue, _productID); 				
		form.AddField(XML_DB.g_lis_BaseValue_S[100].sValue, _strPTime); 		//purchase time
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); 
		form.AddField(XML_DB.g_lis_BaseValue_S[101].sValue, g_str_PlatformVer); 
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, hash);			//hash extra

		string strWeb = XML_DB.g_lis_BaseValue_S[187].sValue;
		WWW www = new WWW(strWeb, form);
		
		yield return www;
		
		print(www.text);		//record struct <>string on server
		
		if(www.text == "done"){	//res
			
		}

	}	//end function








	//## 提交 for world IGUI, hash sign
	//## 本機端密碼字串與server端密碼需要hash成一樣

	//## ranking version_3
	IEnumerator PostScoreT3(int _type, int _UID, string _name, int TScore, int DScore, int ncarID){		//type:0 ->daily, type:1 -> trail'

		//## buton disable to avoid hand shaking
		image203.setEnabled(false);

		
		// ##creat hash 
		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;		//for many post function

		//hash_string > _uid, _uname, _dscore, _tscore, _carid, _skey
		string hash = Md5Sum(_UID + _name + DScore + TScore + ncarID + skey).ToLower();      //HTTP欄位跟著hash
		
		// The hash covers UID, name, daily score, total score, car and key, joined with no
		// separator and in that order, which is not the order of the fields below. The server has
		// to rebuild the same text. Example: UID 12, name A, daily 30, total 400 and car 2 give
		// 12A304002 followed by the key.
		WWWForm form = new WWWForm();

		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _UID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, g_strUDID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _name); 		
		form.AddField(XML_DB.g_lis_BaseValue_S[155].sValue, TScore); 
		form.AddField(XML_DB.g_lis_BaseValue_S[156].sValue, DScore); 
		form.AddField(XML_DB.g_lis_BaseValue_S[157].sValue, ncarID); 
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType); 
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer); 

		int n_t = (int)g_obs_nMoney;
		form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, n_t); 		//資產傳入server

		form.AddField(XML_DB.g_lis_BaseValue_S[113].sValue, _type); 		//gauge
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, hash);			//hash extra

		string strWeb = XML_DB.g_lis_BaseValue_S[184].sValue;
		WWW www = new WWW(strWeb, form);
		
		yield return www;

		print(strWeb);
		print(www.text);		//record struct <>string on server
		
		//case_１正常完成,開始讀取成績 --> session5
		if(www.text.Contains("done0")){	//res

			//close loader
			image188.setEnabled(false);
		
			// done0 is tested first, so a reply containing both markers takes this branch. The
			// one-second wait delays the return to the menu that status 1 brings.
			yield return new WaitForSeconds(1);
			
			g_n_WordGUIStatus = 1;
			ES2.Save<int>(g_n_WordGUIStatus, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue); //WIP, as soon as return menu
			
			
		}
		
		
		//case_2完成新拿UID# ---session5
		else if(www.text.Contains("done1")){


			//get return & update UID to game 
			string[] arr = www.text.Split(new char[]{'_', '\n'});			//split from \n
			
			// The reply is split on '_' and newline, and the second piece is the new UID: done1_57
			// gives 57. A reply with no second piece, or a non-numeric one, throws here and ends
			// the coroutine with the loader shown and image203 still disabled.
			g_nRec_UID = int.Parse(arr[1]);
			print("New UID ___ " + g_nRec_UID );


			//save to file
			int tmp = (int)g_nRec_UID;
			ES2.Save<int>(tmp, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[34].sValue); //we uid



			//close loader
			image188.setEnabled(false);
		


			yield return new WaitForSeconds(1);
			
			// On success image203 stays disabled; only the branch with neither marker turns it
			// back on, together with button41.
			g_n_WordGUIStatus = 1;
			ES2.Save<int>(g_n_WordGUIStatus, XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue); //WIP, as soon as return menu
			
		}

		//case3錯誤 just reset
		else{
			
			//reopen waiting flag
			image203.setEnabled(true);
			
			
			//reopen button
			button41.setEnabled(true);

		}

	}//end function


	//## 手機欲使用的device info
	IEnumerator Post_DeviceFileUDID(string _file, string _device, string _appVersion){
		
		
		string skey = XML_DB.g_lis_BaseValue_S[212].sValue;
		// File name, device name and key are joined in that order, with no separator.
		string hash = Md5Sum(_file + _device + skey).ToLower();      //HTTP欄位跟著hash
		
		WWWForm form = new WWWForm();
		

		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, (int)g_nRec_UID);										//使用brandNEW UID
		form.AddField(XML_DB.g_lis_BaseValue_S[152].sValue, _file); 
		form.AddField(XML_DB.g_lis_BaseValue_S[153].sValue, _device); 	
		form.AddField(XML_DB.g_lis_BaseValue_S[154].sValue, _appVersion); 
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, hash);			//hash extra

		string strWeb = XML_DB.g_lis_BaseValue_S[192].sValue;
		WWW www = new WWW(strWeb, form);
		

		yield return www;

		print(www.text);		//record struct <>string on server
		
		if(www.text == "done"){	//res
			
		}
		
	}	//end function	send device INFO to server end

	
}
