/*
 * Runs the game's front-end screens in one Unity component: title, mode select, stage select, and
 * an item and key shop, chosen by the shared GameValueModify.MainMenuState value. Start loads data
 * and graphics, with the heavy first-run block gated by bLoad_LoadingRes_GameData. Each frame,
 * Update advances any running screen transition. OnGUI, on repaint events only, draws the current
 * screen and runs its input handler once no transition is active. Handlers start transitions
 * through the Set_MenuMove methods, and Get_MenuMoveStatePosY feeds the slide offset back to the
 * draw methods. Leaving for gameplay frees the menu graphics, stops sound and loads the scene
 * named after the chosen theme.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MainMenu:MonoBehaviour{
		/// <summary>
		/// Title animation set, loaded only in Start's first-run block and nulled by titleDestroy,
		/// which is why DrawTitle checks it for null.
		/// </summary>
		private LibGraphics.ANIMATIONINFO titleAniData;
		/// <summary>
		/// One ticker per animated title layer (animation indices 2 to 9 in DrawTitle), so each
		/// layer keeps its own playback position.
		/// </summary>
		private LibGraphics.ANITICKER titleAniTicker1;
		private LibGraphics.ANITICKER titleAniTicker2;
		private LibGraphics.ANITICKER titleAniTicker3;
		private LibGraphics.ANITICKER titleAniTicker4;
		private LibGraphics.ANITICKER titleAniTicker5;
		private LibGraphics.ANITICKER titleAniTicker6;
		private LibGraphics.ANITICKER titleAniTicker7;
		private LibGraphics.ANITICKER titleAniTicker8;
		/// <summary>
		/// Latches on the first title touch so TitleSelectProc starts only one fade, even though it
		/// keeps running during that fade.
		/// </summary>
		private bool bTitleKeyInputControl;
		
		/// <summary>
		/// Animation set shared by mode select, stage select and the shop, with the thema images
		/// bound as group 0 and the common images as group 1 in Start; ModeSelectDestroy frees it.
		/// </summary>
		private LibGraphics.ANIMATIONINFO modeSelAniData;
		private LibGraphics.ANITICKER[] modeSelAniTicker;

		/// <summary>
		/// Screen centre computed in Start; every draw position in this class is an offset from it.
		/// </summary>
		private int ani_StartPosX;
		private int ani_StartPosY;

		/// <summary>
		/// Shop sub-screen: 0 item shop, 1 not-enough-keys prompt, 2 key pack list, 3 purchase
		/// confirm, 4 waiting for the purchase result. ShopProc moves between these and DrawShop
		/// draws whichever is current.
		/// </summary>
		private int ShopState;
		/// <summary>
		/// Tickers for the shop's looping animations; ModeSelectDestroy nulls them along with the
		/// menu tickers.
		/// </summary>
		private LibGraphics.ANITICKER shopAniTick0;
		private LibGraphics.ANITICKER shopAniTick1;
		private LibGraphics.ANITICKER shopAniTick2;
		private LibGraphics.ANITICKER buyKeyAniTick;
																
		/// <summary>
		/// Index 0 to 8 of the highlighted shop item; touching the already highlighted item buys
		/// it.
		/// </summary>
		private int itemShopCursor;
		/// <summary>
		/// Set by DrawShop while touch state is 2 and cleared when it is 3; while set, ShopProc
		/// ignores touches on the item list.
		/// </summary>
		private bool bItemSelTouchMove;
		
		/// <summary>
		/// Found by name in Start; every sound call goes through its SoundManager component.
		/// </summary>
		private GameObject soundManager;
		
		
		/// <summary>
		/// Transition kind: 0 none, 1 slide up, 2 slide down with bounce, 3 fade. While it is
		/// non-zero, OnGUI skips the current screen's input handler.
		/// </summary>
		private int MenuMoveType;
		/// <summary>
		/// Source and destination screens as MainMenuState values; Get_MenuMoveStatePosY matches
		/// the screen being drawn against them.
		/// </summary>
		private int MenuMoveSrcState;
		private int MenuMoveDstState;
		/// <summary>
		/// Vertical pixel offsets applied to the source and destination screens during a slide.
		/// </summary>
		private int MenuMoveAniPosY_Src;
		private int MenuMoveAniPosY_Dst;
		/// <summary>
		/// Frames since the transition began; slides end at frame 30, and fades use it as a phase
		/// 0, 1, 2.
		/// </summary>
		private int MenuMoveFrameCnt;
		
		public object GameCenterObj;
		public Texture testTexture;
		
		/// <summary>
		/// Starts a slide where the source screen moves up off screen while the destination stays
		/// at offset 0 underneath. The caller must already have set MainMenuState to the
		/// destination so that OnGUI draws both screens.
		/// </summary>
		public void Set_MenuMoveUp(int SrcState, int DstState){
			MenuMoveSrcState = SrcState;
			MenuMoveDstState = DstState;
			
			//UP Motion
			MenuMoveType = 1;
			MenuMoveAniPosY_Src = 0;			
			MenuMoveAniPosY_Dst = 0;	
			MenuMoveFrameCnt = 0;
            
		}
		
		/// <summary>
		/// Starts a slide where the destination starts one screen height above (offset -height) and
		/// drops to 0 over the source. The caller sets MainMenuState to the destination beforehand,
		/// as StageSelectProc does through ShopMove.
		/// </summary>
		public void Set_MenuMoveDown(int SrcState, int DstState){
			MenuMoveSrcState = SrcState;
			MenuMoveDstState = DstState;
			
			//DOWN Motion
			MenuMoveType = 2;
			MenuMoveAniPosY_Src = 0;			
			MenuMoveAniPosY_Dst = (int)-StdScLib.grp.height;	
			MenuMoveFrameCnt = 0;
		}
				
		/// <summary>
		/// Starts a fade. The switch to DstState happens inside MenuMove_WinProc once the fade-out
		/// completes, so callers leave MainMenuState alone.
		/// </summary>
		public void Set_MenuMoveFade(int SrcState, int DstState){
				MenuMoveSrcState = SrcState;
                MenuMoveDstState = DstState;

				MenuMoveType = 3;
                MenuMoveAniPosY_Src = 0;
				MenuMoveAniPosY_Dst = 0;
                MenuMoveFrameCnt = 0;
		}
		
		/// <summary>
		/// Called from Update once per frame to advance the active transition; it does nothing when
		/// MenuMoveType is 0.
		/// </summary>
		public void MenuMove_WinProc(){
			// Slide step is one twentieth of the screen height, so 20 steps cross the screen; with
			// height 960 the step is 48. Integer truncation can leave a remainder, which the later
			// fixed values absorb.
			int home_Menu_MoveSpeed = (int)(StdScLib.grp.height / 20);
			
			if(MenuMoveType == 0)	return;
			else if(MenuMoveType == 1) {				
				// Frames 1 to 20 raise the source by one step each; with height 960 it reaches
				// -960 on frame 20.
				if(MenuMoveFrameCnt < 20){
					MenuMoveFrameCnt++;	
					MenuMoveAniPosY_Src -= home_Menu_MoveSpeed;
				}
				else {
					MenuMoveFrameCnt++;
					MenuMoveAniPosY_Src = (int)-StdScLib.grp.height;
				}
				if(MenuMoveAniPosY_Src == -StdScLib.grp.height && MenuMoveFrameCnt == 30)	MenuMoveType = 0;
			}
			else if(MenuMoveType == 2) {				
				// Frames 1 to 20 lower the destination from -height toward 0; with height 960,
				// frame 10 leaves it at -480.
				if(MenuMoveFrameCnt < 20){
					MenuMoveFrameCnt++;	
					MenuMoveAniPosY_Dst += home_Menu_MoveSpeed;
				}
				else {
					// Frames 21 to 30 overwrite the offset with a fixed bounce of 30, 20, 10, 0,
					// -10, -20, -10, 0, 10, 0, coming to rest on frame 30.
					MenuMoveFrameCnt++;
					switch(MenuMoveFrameCnt){
						case 21:
							MenuMoveAniPosY_Dst = 30;		//바운드 효과
							break;
						case 22:
							MenuMoveAniPosY_Dst = 20;		//바운드 효과
							break;
						case 23:
							MenuMoveAniPosY_Dst = 10;		//바운드 효과
							break;
						case 24:
							MenuMoveAniPosY_Dst = 0;		//바운드 효과
							break;			
						case 25:
							MenuMoveAniPosY_Dst = -10;		//바운드 효과
							break;
						case 26:
							MenuMoveAniPosY_Dst = -20;		//바운드 효과
							break;
						case 27:
							MenuMoveAniPosY_Dst = -10;		//바운드 효과
							break;
						case 28:
							MenuMoveAniPosY_Dst = 0;		//바운드 효과
							break;
						case 29:
							MenuMoveAniPosY_Dst = 10;		//바운드 효과
							break;
						case 30:
							MenuMoveAniPosY_Dst = 0;		//바운드 효과
							break;
					}
				}
				
				// The slide ends only at frame 30 with the offset back at 0, which case 30
				// guarantees.
				if(MenuMoveAniPosY_Dst == 0 && MenuMoveFrameCnt == 30)	MenuMoveType = 0;
			}
			else if (MenuMoveType == 3) {
				// Phase 0 starts the fade-out once, then moves to phase 1 to wait for it.
				if(MenuMoveFrameCnt == 0){					
					StdScLib.FadeOut();
					MenuMoveFrameCnt = 1;
				}
				else if(MenuMoveFrameCnt == 1 && GameValueModify.alpha == 1.0f){
					if(MenuMoveDstState == 2){
						// MenuMove sets state 2 and rebuilds the mode select scroll list. Coming
						// from the title (source 1) also frees the title graphics.
						MenuMove();
						if(MenuMoveSrcState == 1)	titleDestroy();
						
					}
					else if(MenuMoveDstState == 3){
						
						// Stage select needs no scroll setup, only the state change.
						GameValueModify.MainMenuState = 3;
                        
					}
					else if(MenuMoveDstState == 4){
						ShopMove();
					}
					
					// Fades back in; phase 2 then waits for alpha to reach 0 or below before
					// clearing the transition and letting input resume.
					StdScLib.FadeIn();	//Fade IN
					MenuMoveFrameCnt = 2;
				}	
				else if(MenuMoveFrameCnt == 2 && GameValueModify.alpha <= 0)	MenuMoveType = 0;
			}
		}
		
		public void SetMenu_Init(int nState){
			
			switch(nState){
				case 0:
					break;
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
				}
		}
		
		
		/// <summary>
		/// Coroutine that yields until the WWW download finishes and then stores the downloaded
		/// image in testTexture. It only runs when passed to StartCoroutine.
		/// </summary>
		public IEnumerator TalveVan_AdBannerTexture_Load() {
      string url = "http://banner.example/HomePage/apps_banner/banner_openthedoor.png";
      WWW www = new WWW(url);

      yield return www;

      testTexture = www.texture;
  }
	/// <summary>
	/// Unity entry point. On a first run (data flag false) it initialises payments, loads the
	/// loading screen, the item table, the defaults, the save data and the title graphics, then
	/// sets the flag. On later runs it goes straight to state 6. Mode select and shop graphics,
	/// tickers, the font and the text tables load on every run.
	/// </summary>
	public void Start () {
		Debug.Log("App Run Start");
		
		if(GameValueModify.bLoad_LoadingRes_GameData == false) {
			Define.InitIAP();
			GameValueModify.MainMenuState = 0;
			bTitleKeyInputControl = false;			
		}
		else {
			// In state 6, OnGUI shows the loading screen and after one second invokes MenuMove or
			// ShopMove.
			GameValueModify.MainMenuState = 6;
		}
				
		if(GameValueModify.bLoad_LoadingRes_GameData == false) {
			Application.targetFrameRate = 60;
			// The language must be read before LoadingRes_Load, which picks the Korean or English
			// tutorial resources from it.
			GameValueModify.LANGUAGE_KOREAN = Define.Get_CurrLanguage();
			
			// Sets grp's logical drawing size; grp.width and grp.height are read from here on.
			StdScLib.grp.initGraphics (640, 960);
			LoadingRes_Load();
			GameValueModify.ItemData = new LibFile();
			GameValueModify.ItemData.loadFile ("GameData/item");
			// Defaults must exist before the save step. When the save file fails to load (negative
			// result) these defaults are written out; otherwise the loaded data replaces them.
			GameData_Init();
			
			if(StdScLib.gameSave.Load_SaveDataXml() < 0)	{
				StdScLib.GameDataSave();
			}
			else {
				StdScLib.GameDataLoad();
			}
			
			// Achievements follow the same rule: a negative load result writes the defaults from
			// GameData_Init.
			if(StdScLib.gameSave.Load_AchieveDataXml() < 0){
				StdScLib.Achive_DataSave();
			}
			else
			{
				StdScLib.Achive_DataLoad();
			}
			
			// Set once loading has finished, so later runs of Start skip this block and use state
			// 6.
			GameValueModify.bLoad_LoadingRes_GameData = true;		
			
			// Title graphics load only here, so the title screen has them only on the first pass.
			titleAniData = StdScLib.grp.loadAniData ("Ui_Data/gap_title");
			StdScLib.grp.loadGID("UI_Res/title/", 29);		
			StdScLib.grp.setAniGIDGroupID(titleAniData,0,"UI_Res/title/");
		}
		
		// Sound flags come from the save data loaded above on a first run; on later runs they keep
		// the values GameValueModify already holds.
		soundManager = GameObject.Find("Sound_Manager");
		soundManager.GetComponent<SoundManager>().SoundInit(0,GameValueModify.OtherData.BGM_OnOff, GameValueModify.OtherData.SFX_OnOff);
		
		// Centre point; on a 640 by 960 screen it is (320, 480).
		ani_StartPosX = (int)(StdScLib.grp.width / 2);
		ani_StartPosY = (int)(StdScLib.grp.height / 2);

		// Binds two image groups to the shared animation set: group 0 gets the thema images and
		// group 1 the common images.
		modeSelAniData = StdScLib.grp.loadAniData ("Ui_Data/gap_thema");
		StdScLib.grp.loadGID("UI_Res/thema/", 90);		
		StdScLib.grp.loadGID("UI_Res/common/", 49);		
		StdScLib.grp.setAniGIDGroupID(modeSelAniData,0,"UI_Res/thema/");
		StdScLib.grp.setAniGIDGroupID(modeSelAniData,1,"UI_Res/common/");
		
		
		titleAniTicker1 = new LibGraphics.ANITICKER ();
		titleAniTicker2 = new LibGraphics.ANITICKER ();
		titleAniTicker3 = new LibGraphics.ANITICKER ();
		titleAniTicker4 = new LibGraphics.ANITICKER ();
		titleAniTicker5 = new LibGraphics.ANITICKER ();
		titleAniTicker6 = new LibGraphics.ANITICKER ();
		titleAniTicker7 = new LibGraphics.ANITICKER ();
		titleAniTicker8 = new LibGraphics.ANITICKER ();

		shopAniTick0 = new LibGraphics.ANITICKER ();
		shopAniTick1 = new LibGraphics.ANITICKER ();
		shopAniTick2 = new LibGraphics.ANITICKER ();
		buyKeyAniTick = new LibGraphics.ANITICKER ();						
		
		// All eight mode select tickers are created up front, so any index 0 to 7 refers to an
		// object.
		modeSelAniTicker = new LibGraphics.ANITICKER [8];
		
		for(int i=0;i<8;i++)
			modeSelAniTicker[i] = new LibGraphics.ANITICKER ();
		
		StdScLib.grp.setAniDelay (0);

		SetMenu_Init(GameValueModify.MainMenuState);
		
		StdScLib.font = (Font)Resources.Load("Font/H2HDRM");
					
		GameValueModify.ItemTextData = new LibFile();
		
		// The item text table is language-specific; DrawShop reads columns 0 and 1 of the row for
		// the cursor item.
		if(GameValueModify.LANGUAGE_KOREAN == 1)
		    GameValueModify.ItemTextData.loadFile ("GameData/item_string_kr");
		else
		    GameValueModify.ItemTextData.loadFile ("GameData/item_string_en");
		
		GameValueModify.IAP_TextData = new LibFile();
		GameValueModify.IAP_TextData.loadFile ("GameData/iap");
		
		// Payment and connection setup run on every Start, not only on the first run.
		Define.paymentInit();
		Define.connectGameCenter();
		
		Debug.Log("App Run Start Func End");
	}
	
	/// <summary>
	/// Only advances transitions; drawing and input happen in OnGUI.
	/// </summary>
	public void Update () {
		MenuMove_WinProc();
	}

	/// <summary>
	/// Releases the title graphics and tickers, then asks Unity to unload assets that are no longer
	/// referenced. It is called once the title fades to mode select; afterwards DrawTitle returns
	/// early because titleAniData is null.
	/// </summary>
	public void titleDestroy(){
		StdScLib.grp.freeAniData(titleAniData);
		StdScLib.grp.freeGIDStrResID ("UI_Res/title/");
	
		titleAniTicker1 = null;
		titleAniTicker2 = null;
		titleAniTicker3 = null;
		titleAniTicker4 = null;
		titleAniTicker5 = null;
		titleAniTicker6 = null;
		titleAniTicker7 = null; 
		titleAniTicker8 = null; 	
		titleAniData = null;
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Frees the shared animation set and both image groups and drops every menu and shop ticker;
	/// it is called just before a gameplay scene loads. DrawShop does not check these tickers for
	/// null, so it must not run after this call.
	/// </summary>
	public void ModeSelectDestroy(){
		StdScLib.grp.freeAniData(modeSelAniData);
		StdScLib.grp.freeGIDStrResID("UI_Res/thema/");
		StdScLib.grp.freeGIDStrResID("UI_Res/common/");
		
		for (int i = 0; i < 8; i++){
			modeSelAniTicker[i] = null;
		}
		
		modeSelAniData = null;
		
		shopAniTick0 = null;	   
		shopAniTick1 = null;
		shopAniTick2 = null;
		buyKeyAniTick = null;
	}
	
	/// <summary>
	/// Any first touch on the title starts one fade to mode select; this method runs even during
	/// the fade, so the flag blocks repeats.
	/// </summary>
	public void TitleSelectProc(){
		
		
		if(Common.nTouchState[0] == 1 && bTitleKeyInputControl == false){
			bTitleKeyInputControl = true;
			Set_MenuMoveFade(1,2);
			return;
		}
	}
	
	/// <summary>
	/// Input for mode select, run only when no transition is active. Touch index 0 toggles music, 1
	/// toggles effects, and 2 and 3 act on the theme centred in the scroll list.
	/// </summary>
	public void ModeSelectProc(){
		int selmode;
		
		selmode = StdScLib.grp.getTouchExcuteIdx();		
			
		switch(selmode){
			case 0:
				// 1 - x flips the flag between 0 and 1; the volume follows it and the setting is
				// saved at once.
				GameValueModify.OtherData.BGM_OnOff = 1 - GameValueModify.OtherData.BGM_OnOff;
					
				print("BGM_OnOff"+GameValueModify.OtherData.BGM_OnOff);
				
				if(GameValueModify.OtherData.BGM_OnOff == 0){
					soundManager.GetComponent<SoundManager>().BGMVolume(0);
				}
				else {
					soundManager.GetComponent<SoundManager>().BGMVolume(1);
				}
				
				StdScLib.GameDataSave();
				break;
			case 1:
				GameValueModify.OtherData.SFX_OnOff = 1 - GameValueModify.OtherData.SFX_OnOff;
				
				if(GameValueModify.OtherData.SFX_OnOff == 0){
					soundManager.GetComponent<SoundManager>().EffectVolume(0);
				}
				else {
					soundManager.GetComponent<SoundManager>().EffectVolume(1);
				}
				
				StdScLib.GameDataSave();
				break;
			case 2:	
				// Only scroll indices 0 and 1 have stage data, so higher indices do nothing here.
				GameValueModify.ThemaSelectState = StdScLib.grp.getScrollMenuIdx();
				if(GameValueModify.ThemaSelectState >= 2 ){
					break;
				}
				// Fades to stage select for the chosen theme.
				Set_MenuMoveFade(2,3);
				
				
				break;
			case 3:
				GameValueModify.ThemaSelectState = StdScLib.grp.getScrollMenuIdx();

				if(GameValueModify.ThemaSelectState >= 2 ){
					break;
				}
					
				// This path opens only when the theme's 13th stage entry (index 12) is unlocked.
				// It fades to the shop with bModeMoveStage false, which makes the shop's Play
				// button call InfinityGamePlay.
				if(GameValueModify.ThemaSelectState == 0){
					// Returning here also skips the Escape check below for this frame.
					if(GameValueModify.Thema1_StageData[13-1].bUnLock == false)	return;				
					Set_MenuMoveFade(2,4);
					GameValueModify.bModeMoveStage = false;
				}else if(GameValueModify.ThemaSelectState == 1){
					if(GameValueModify.Thema2_StageData[13-1].bUnLock == false)	return;				

					Set_MenuMoveFade(2,4);
					GameValueModify.bModeMoveStage = false;
				}
				
				if(GameValueModify.ThemaSelectState > 1 ) GameValueModify.ThemaSelectState = 1;
					
				
				break;
		}
		
		// Escape on mode select quits the app.
		if (Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Input for stage select. Index 0 or Escape fades back to mode select; index n from 1 to 12
	/// picks grid stage n, stored at entry n-1. An unlocked stage slides the shop down over the
	/// grid with bModeMoveStage true; a locked stage is ignored.
	/// </summary>
	public void StageSelectProc(){
		int selmode = StdScLib.grp.getTouchExcuteIdx();
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			Set_MenuMoveFade(3,2);
			return ;
		}
		
		// A negative index means no button fired this frame.
		if(selmode < 0) return ;		
			
		if(selmode == 0){			
				Set_MenuMoveFade(3,2);
				return ;
		}
		else {			
			
			if(GameValueModify.ThemaSelectState == 0){
				if(GameValueModify.Thema1_StageData[selmode-1].bUnLock == false)	return ;								
				// ShopMove switches MainMenuState to 4 first, so OnGUI draws the shop sliding in
				// over stage select.
				ShopMove();
				GameValueModify.bModeMoveStage = true;
				Set_MenuMoveDown(3,4);
			}
			else if(GameValueModify.ThemaSelectState == 1){
				if(GameValueModify.Thema2_StageData[selmode-1].bUnLock == false)	return ;				
				ShopMove();
				GameValueModify.bModeMoveStage = true;
				Set_MenuMoveDown(3,4);
			}						
			
		}
		
		// Stores the chosen 1-based stage number in GameModeState; InfinityGamePlay overwrites it
		// with 13.
		GameValueModify.GameModeState = selmode;
		
	}

	/// <summary>
	/// Invoked one second after Play in the shop when a stage was chosen. It frees the menu
	/// graphics, stops and destroys sound, then loads the scene named Theme plus the theme index,
	/// for example Theme1 for index 1.
	/// </summary>
	public void StageGamePlay(){
		ModeSelectDestroy();
		soundManager.GetComponent<SoundManager>().AllStop();
		soundManager.GetComponent<SoundManager>().Destroy();
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("Theme"+GameValueModify.ThemaSelectState);
	}
	/// <summary>
	/// Same as StageGamePlay, but first sets GameModeState to 13, one past the 12 grid stages.
	/// </summary>
	public void InfinityGamePlay(){
		soundManager.GetComponent<SoundManager>().AllStop();
		soundManager.GetComponent<SoundManager>().Destroy();
		GameValueModify.GameModeState = 13;
		ModeSelectDestroy();
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("Theme"+GameValueModify.ThemaSelectState);
	}
	/// <summary>
	/// Shows mode select and rebuilds its horizontal scroll list; it is called from a fade or by
	/// Invoke from state 6.
	/// </summary>
	public void MenuMove(){
		GameValueModify.MainMenuState = 2;
		StdScLib.grp.setScroll(3, (int)(StdScLib.grp.width / 2 - 232- 45), 554,60, 100, (int)StdScLib.grp.width,0,(int)(200 * StdScLib.grp.wRatio),true);
	}
	
	/// <summary>
	/// Shows the shop and sets up its item scroll list; it is also invoked from state 6 when
	/// returning to the shop.
	/// </summary>
	public void ShopMove(){
		GameValueModify.MainMenuState = 4;		
		StdScLib.grp.setScroll(5, 30, 90,20, 30, (int)StdScLib.grp.width,0,(int)(100 * StdScLib.grp.wRatio),true);
	}
	
	/// <summary>
	/// Input for the shop, run only when no transition is active. ShopState picks the sub-screen,
	/// and TouchChkVal is the index of the fired button.
	/// </summary>
	public void ShopProc(){
		int TouchChkVal = StdScLib.grp.getTouchExcuteIdx();
		int i;
		
		int tempVal;
		
		// Item shop buttons: 0 is Play, 1 to 6 the item slots, 7 to 15 the nine list items, 16
		// Back and 17 the key shop.
		if(ShopState == 0){	
			if(TouchChkVal == 0){
				// Play shows the loading screen (state 5) and starts the game one second later
				// through Invoke. bModeMoveStage, set on the way in, chooses StageGamePlay or
				// InfinityGamePlay.
				if(GameValueModify.bModeMoveStage == false)	{
					GameValueModify.MainMenuState = 5;					
					Invoke("InfinityGamePlay",1);
				}
				else {
					GameValueModify.MainMenuState = 5;					
					Invoke("StageGamePlay",1);
				}
			}
			//Item을 영표하는 경우
			else if(TouchChkVal >=1 && TouchChkVal <= 6){
				// Touching a filled slot refunds the item's full price in keys and empties the
				// slot. Slot values are item index + 1, so a slot holding 3 refunds the price in
				// row 2 of ItemData. Locked (-1) and empty (0) slots are skipped.
				if(GameValueModify.MyCostData.ItemSlot[TouchChkVal-1] > 0){					
					tempVal = StdScLib.Get_FilePosData(GameValueModify.MyCostData.ItemSlot[TouchChkVal-1]-1, 0, GameValueModify.ItemData);
					
					GameValueModify.MyCostData.nHaveKey  +=  tempVal;
					
					GameValueModify.MyCostData.ItemSlot[TouchChkVal-1] = 0;
					
					StdScLib.GameDataSave();
				}
			}
			else if(TouchChkVal >= 7 && TouchChkVal <= 15){
				// The first touch on a list item only moves the cursor; touching the highlighted
				// item again buys it. Touch 7 maps to item 0 and 15 to item 8.
				if(bItemSelTouchMove == false){
					if(itemShopCursor == TouchChkVal-7){
						
						// Item 8 unlocks a slot: it needs a locked (-1) slot and turns the first
						// one found into an empty slot (0) instead of storing an item.
						if(itemShopCursor == 8){	//key 1이면
							for(i = 0; i < 6; i++){
								if(GameValueModify.MyCostData.ItemSlot[i] == -1){
									break;
								}
							}
							// If the loop ran to 6, every slot is already unlocked and nothing is
							// bought.
							if(i == 6){
								//구입불가...
							}
							else {
								//Key1은 소모성 아이템임으로 보유값 상관 없음
								//구입프로시져...
								tempVal = StdScLib.Get_FilePosData(itemShopCursor, 0, GameValueModify.ItemData);
								
								// The price is column 0 of the item's row; with 100 keys and a
								// price of 40, the balance becomes 60. Too few keys opens the
								// prompt in state 1.
								if(GameValueModify.MyCostData.nHaveKey >= tempVal){
									GameValueModify.MyCostData.nHaveKey = GameValueModify.MyCostData.nHaveKey - tempVal;
									GameValueModify.MyCostData.ItemSlot[i] = 0;
									StdScLib.GameDataSave();
									soundManager.GetComponent<SoundManager>().Play_Effect(1);
								}
								else {
									//열쇠가 모잘라 구입 못함
									ShopState = 1;		
								}
							}
						}
						else {	//Key1이 아니면.
						
							// Other items need an empty slot (0). The first one found receives
							// itemShopCursor + 1, so item 0 is stored as 1 and 0 keeps meaning
							// empty.
							for(i = 0; i < 6; i++){
								if(GameValueModify.MyCostData.ItemSlot[i] == 0){
									break;
								}
							}
							// With no empty slot, the purchase is skipped without charging.
							if(i == 6){
								//저장불가...
							}
							else {
								//저장 프로시져...
								tempVal = StdScLib.Get_FilePosData(itemShopCursor, 0, GameValueModify.ItemData);
								
								if(GameValueModify.MyCostData.nHaveKey >= tempVal){
									GameValueModify.MyCostData.nHaveKey = GameValueModify.MyCostData.nHaveKey - tempVal;
									GameValueModify.MyCostData.ItemSlot[i] = itemShopCursor+1;
									StdScLib.GameDataSave();
								}
								else {
									//열쇠가 모잘라 구입 못함
									ShopState = 1;		
								}
							}
						}
					}
					else {
						itemShopCursor = TouchChkVal-7;
					}
				}
			}
			else if(TouchChkVal == 16){
				// Back: coming from mode select (bModeMoveStage false) fades there. Coming from
				// stage select sets state 3 first, then slides the shop up off the grid.
				if(GameValueModify.bModeMoveStage == false)	Set_MenuMoveFade(4,2);
                else
				{
				    GameValueModify.MainMenuState = 3;
					Set_MenuMoveUp(4,3);
				}
			}		
			else if(TouchChkVal == 17){
				// Opens the key pack list.
				ShopState = 2;			
			}
			
			if (Input.GetKeyUp(KeyCode.Escape)){
				if(GameValueModify.bModeMoveStage == false)	Set_MenuMoveFade(4,2);
				else{
					GameValueModify.MainMenuState = 3;
					Set_MenuMoveUp(4,3);
				}
			}
		}
		else if(ShopState == 1){
			// Not-enough-keys prompt: button 0 goes to the key pack list, and button 1 or Escape
			// returns to the item shop.
			if(TouchChkVal == 0)	ShopState = 2;
            else if(TouchChkVal == 1) ShopState = 0;
			
			if (Input.GetKeyUp(KeyCode.Escape)){
				ShopState = 0;
			}
		}
		else if(ShopState == 2){
			// Key pack list: buttons 1 to 4 pick packs 0 to 3 and open the confirm screen; buttons
			// 0 and 5 or Escape return to the item shop.
			TouchChkVal = StdScLib.grp.getTouchExcuteIdx();
			if(TouchChkVal == 0)	ShopState = 0;
            else if(TouchChkVal == 1){
				GameValueModify.KeyBuyTypeVal = 0;
				ShopState = 3;
			}
			else if(TouchChkVal == 2){
				GameValueModify.KeyBuyTypeVal = 1;
				ShopState = 3;
			}
			else if(TouchChkVal == 3){
				GameValueModify.KeyBuyTypeVal = 2;
				ShopState = 3;
			}
			else if(TouchChkVal == 4){
				GameValueModify.KeyBuyTypeVal = 3;
				ShopState = 3;
			}			
			else if(TouchChkVal == 5)	ShopState = 0;
			else if(TouchChkVal == 6){
			}
			
			
			if (Input.GetKeyUp(KeyCode.Escape)){
				ShopState = 0;
			}
		}
		else if(ShopState == 3){
			TouchChkVal = StdScLib.grp.getTouchExcuteIdx();
			
			// Confirm: button 0 starts the store purchase for the chosen pack and moves to state 4
			// to await the result; button 1 returns to the list with pack 0 selected.
			if(TouchChkVal == 0){
				// Keys granted per pack are 1000, 2200, 7000 or 20000. They are only recorded here
				// and are credited in state 4 when the result reports success.
				switch(GameValueModify.KeyBuyTypeVal){
					case 0:
						Define.Key_Purchase(0);
                        ShopState = 4;
		                GameValueModify.CoinChargeValue = 1000;
						break;
					case 1:
						Define.Key_Purchase(1);
                        ShopState = 4;
                        GameValueModify.CoinChargeValue = 2200;
						break;
					case 2:
						Define.Key_Purchase(2);
                        ShopState = 4;
                        GameValueModify.CoinChargeValue = 7000;
						break;
					case 3:
						Define.Key_Purchase(3);
                        ShopState = 4;
                        GameValueModify.CoinChargeValue = 20000;
						break;
				}
			}
			else if(TouchChkVal == 1){
				GameValueModify.KeyBuyTypeVal = 0;
				ShopState = 2;			
			}
			
		}
		else if(ShopState == 4){
			// Polls the purchase result every frame: 0 keeps waiting, 1 credits CoinChargeValue
			// keys, saves and returns to the item shop, and -1 or -2 return to the list.
			// Define.chargeState_Back takes priority and also returns to the list.
			int nRet;							
		    nRet = Define.Get_ChargeResult();
		    if(Define.chargeState_Back == true)	ShopState = 2;
		    else {
				if(nRet == 0){return;}
				
				else if(nRet == 1){
					GameValueModify.MyCostData.nHaveKey += GameValueModify.CoinChargeValue;
					
					StdScLib.GameDataSave();
					ShopState = 0;
				}
				else if(nRet == -1){
					ShopState = 2;
				}
				else if(nRet == -2){
					ShopState = 2;
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Callback reached by method name; it sets Define.bPurchaseComplete whatever msg holds.
	/// </summary>
	public void PurchaseComplete_Func(string msg){
        Define.bPurchaseComplete = true;
  	}
    /// <summary>
    /// Error callback: returns the shop to the key pack list, which also ends any polling in state
    /// 4.
    /// </summary>
    public void PurchaseOnError(string msg){
    	ShopState = 2;
    }
    	
	/// <summary>
	/// Draws the shop for the current ShopState, shifted by the slide offset for screen 4. It uses
	/// Unity GUI labels, so it must run inside OnGUI. State 0 draws live buttons, state 1 redraws
	/// the same layout as plain frames under a prompt, states 2 and 4 share the key pack list, and
	/// state 3 draws the confirm dialog.
	/// </summary>
	public void DrawShop(){						
		int i;
		
		int nMenuMoveState_ModeMenu = Get_MenuMoveStatePosY(4);
		
		string l_pGui2 = null;
		string l_pGui3 = null;
		string l_pGui4 = null;
		string l_pGui5 = null;
		
		StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 18, shopAniTick0);

		if(ShopState == 0){
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,  14);
			
			// The displayed key count is capped at 99999; the stored value is not changed.
			if(GameValueModify.MyCostData.nHaveKey > 99999)
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, 99999, 34, modeSelAniData,13,30,35);
			else			
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, GameValueModify.MyCostData.nHaveKey, 34, modeSelAniData,13,30,35);
			
			StdScLib.grp.drawButton(modeSelAniData, 11, 12, 13, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			
			for(i = 0; i < 6; i++){
				// Slot look by value: below 0 is locked, 0 is empty, and above 0 is an item whose
				// icon frame is (value - 1) * 2. Slots 4 and 5 use their own frames.
				if(GameValueModify.MyCostData.ItemSlot[i] < 0){
					if(i == 4)	//45
						StdScLib.grp.drawButton(modeSelAniData, 11,35,35, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
					else if(i == 5)//46
						StdScLib.grp.drawButton(modeSelAniData, 11,36,36, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
					else 
						StdScLib.grp.drawButton(modeSelAniData,11,(8+i),(8+i), ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
				}
				else if(GameValueModify.MyCostData.ItemSlot[i] == 0){	//물품저장가능..
					// An empty slot still draws a button, placed at (-10, -10), so each slot state
					// draws exactly one button.
					StdScLib.grp.drawButton(modeSelAniData, 0,19,19,-10,-10,0,false);
				}
				else if(GameValueModify.MyCostData.ItemSlot[i] > 0){
					// A filled slot's x is ani_StartPosX - 248 + 99 * i; with a centre of 320,
					// slot 0 sits at 72 and slot 5 at 567.
					StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX - 248 + 99*i,ani_StartPosY + 101 + nMenuMoveState_ModeMenu, 15, shopAniTick1);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX - 248 + 99*i,ani_StartPosY + 101 + nMenuMoveState_ModeMenu, 12,(GameValueModify.MyCostData.ItemSlot[i]-1) * 2);
					if(i == 4)	//Rope                                            33
						StdScLib.grp.drawButton(modeSelAniData, 11,33,33, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
					else if(i == 5)//Blood                                         34
						StdScLib.grp.drawButton(modeSelAniData, 11,34,34, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
					else
						StdScLib.grp.drawButton(modeSelAniData, 11,(4+i),(4+i), ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
				}
			}
			
				
			// The scroll position is refreshed only while grp.nTouchMenuIdx is negative.
			if(StdScLib.grp.nTouchMenuIdx < 0) StdScLib.grp.getScrollPos();
			
			// While touch state is 2, the list is drawn as plain frames with no buttons and
			// bItemSelTouchMove is set; otherwise each item is a button. Either way, the cursor
			// item gets a highlight frame underneath and an animation on top.
			if(Common.nTouchState[0] == 2){
				for(i = 0; i < 9; i++){
					if(itemShopCursor == i) 		StdScLib.grp.drawAniOneFrame(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 16, 0);
					StdScLib.grp.drawAniOneFrame(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 12,i*2);
					if(itemShopCursor == i) 		StdScLib.grp.drawAni(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 17, shopAniTick2);
				}
				bItemSelTouchMove = true;
			}
			else {
				for(i = 0; i < 9; i++){
					if(itemShopCursor == i) 		StdScLib.grp.drawAniOneFrame(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 16, 0);
					StdScLib.grp.drawButton(modeSelAniData,12,i*2,i*2 + 1,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 0,false); 
					if(itemShopCursor == i) 		StdScLib.grp.drawAni(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 17, shopAniTick2);
				}
			}
			
			StdScLib.grp.drawButton(modeSelAniData, 11,31,32, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu,0,false);			
			
			StdScLib.grp.drawButton(modeSelAniData, 11, 3, 3, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			
			GUI.skin.font = StdScLib.font;
			
			// Shows the cursor item's text from columns 0 and 1 of the text table, in fixed Unity
			// GUI boxes.
			l_pGui2 = StdScLib.Get_FileString_UTF8(itemShopCursor, 0, GameValueModify.ItemTextData);
			GUI.BeginGroup (new Rect (ani_StartPosX - 230,ani_StartPosY -140 + nMenuMoveState_ModeMenu,300,50));			
			GUI.Label (new Rect (0,0,300,50), l_pGui2);
			GUI.EndGroup ();
			
			l_pGui3 = StdScLib.Get_FileString_UTF8(itemShopCursor, 1, GameValueModify.ItemTextData);
			GUI.BeginGroup (new Rect (ani_StartPosX - 240,ani_StartPosY -100 + nMenuMoveState_ModeMenu,480,60));			
			GUI.Label (new Rect (0,0,300,50), l_pGui3);
			GUI.EndGroup ();
			
			
			// The price shown is the same column 0 value that ShopProc charges.
			StdScLib.grp.drawNumber (ani_StartPosX + 214, ani_StartPosY -118 + nMenuMoveState_ModeMenu, StdScLib.Get_FilePosData(itemShopCursor, 0, GameValueModify.ItemData), 34, modeSelAniData,14,24,26);			
						
			StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 19, buyKeyAniTick);
		}
		else if(ShopState == 1){
			
			if(GameValueModify.MyCostData.nHaveKey > 99999)
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, 99999, 34, modeSelAniData,13,30,35);
			else			
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, GameValueModify.MyCostData.nHaveKey, 34, modeSelAniData,13,30,35);
			
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,  12);
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,  13);
			for(i = 0; i < 6; i++){
				if(GameValueModify.MyCostData.ItemSlot[i] < 0){
					if(i == 4)	//45
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,35);
					else if(i == 5)//46
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,36);
					else 
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,(8+i));
				}
				else if(GameValueModify.MyCostData.ItemSlot[i] == 0){	//물품저장가능..
					StdScLib.grp.drawAniOneFrame(modeSelAniData, -10, -10, 0, 19);
				}
				else if(GameValueModify.MyCostData.ItemSlot[i] > 0){
					StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX - 248 + 99*i,ani_StartPosY + 101 + nMenuMoveState_ModeMenu, 15, shopAniTick1);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX - 248 + 99*i,ani_StartPosY + 101 + nMenuMoveState_ModeMenu, 12,(GameValueModify.MyCostData.ItemSlot[i]-1) * 2);
					if(i == 4)	//Rope                                            33
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,33);
					else if(i == 5)//Blood                                         34
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,34);
					else
						StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11, (4+i));
				}
			}

			for(i = 0; i < 9; i++){
				if(itemShopCursor == i) 		StdScLib.grp.drawAniOneFrame(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 16, 0);
				StdScLib.grp.drawAniOneFrame(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 12,i*2);
				if(itemShopCursor == i) 		StdScLib.grp.drawAni(modeSelAniData,StdScLib.grp.getScrollMenuPos(i) , ani_StartPosY -280 + nMenuMoveState_ModeMenu, 17, shopAniTick2);
			}
			GUI.skin.font = StdScLib.font;
				
			// Prompt text comes from rows 5 and 6 of the purchase text table.
			l_pGui4 = StdScLib.Get_FileString_UTF8(5, 0, GameValueModify.IAP_TextData);
			l_pGui5 = StdScLib.Get_FileString_UTF8(6, 0, GameValueModify.IAP_TextData);
		
			GUI.BeginGroup (new Rect (0,0,StdScLib.grp.width,StdScLib.grp.height));
			GUI.Label (new Rect (StdScLib.grp.width/2 - 150,StdScLib.grp.height/2 - 140,300,50), l_pGui4);
			GUI.Label (new Rect (StdScLib.grp.width/2 - 150,StdScLib.grp.height/2 - 90,300,50), l_pGui5);
			GUI.EndGroup ();
					
			StdScLib.grp.drawButton(modeSelAniData, 11, 16,17, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 18,19, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
		}
		else if(ShopState == 3){
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 11,  20);
			
			if(GameValueModify.MyCostData.nHaveKey > 99999)
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, 99999, 34, modeSelAniData,13,30,35);
			else			
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, GameValueModify.MyCostData.nHaveKey, 34, modeSelAniData,13,30,35);
			 
			GUI.skin.font = StdScLib.font;
				
			// Shows row KeyBuyTypeVal for the chosen pack, plus row 4 of the purchase text table.
			l_pGui4 = StdScLib.Get_FileString_UTF8(GameValueModify.KeyBuyTypeVal, 0, GameValueModify.IAP_TextData);
			l_pGui5 = StdScLib.Get_FileString_UTF8(4, 0, GameValueModify.IAP_TextData);
		
			GUI.BeginGroup (new Rect (0,0,StdScLib.grp.width,StdScLib.grp.height));
			GUI.Label (new Rect (StdScLib.grp.width/2 - 150,StdScLib.grp.height/2 - 50,300,50), l_pGui4);
			GUI.Label (new Rect (StdScLib.grp.width/2 - 150,StdScLib.grp.height/2 - 30,300,50), l_pGui5);
			GUI.EndGroup ();
			
			StdScLib.grp.drawButton(modeSelAniData, 11, 45, 46, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 47, 48, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
		}
		else if(ShopState == 2 || ShopState == 4){			
			StdScLib.grp.drawButton(modeSelAniData, 11, 20, 20, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);		
			
			if(GameValueModify.MyCostData.nHaveKey > 99999)
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, 99999, 34, modeSelAniData,13,30,35);
			else			
				StdScLib.grp.drawNumber (ani_StartPosX + 212, ani_StartPosY -418 + nMenuMoveState_ModeMenu, GameValueModify.MyCostData.nHaveKey, 34, modeSelAniData,13,30,35);
			
			StdScLib.grp.drawButton(modeSelAniData, 11, 37, 38, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 39, 40, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 41, 42, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 43, 44, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawButton(modeSelAniData, 11, 29, 30, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 19, buyKeyAniTick);
		}
		
		// Touch state 3 clears the item-list block set above.
		if(Common.nTouchState[0] == 3)	bItemSelTouchMove = false;
	}
	
	
	
	/// <summary>
	/// Returns the vertical offset for screen currState. During a slide it is the source or
	/// destination offset when currState is one of them, and 0 otherwise; during a fade or at rest
	/// it is always 0.
	/// </summary>
	public int Get_MenuMoveStatePosY(int currState){
		int posY = 0;
		
		if(MenuMoveType == 0)	posY = 0;
		else if(MenuMoveType == 1 || MenuMoveType == 2) {
			if(MenuMoveSrcState == currState) {
				posY = MenuMoveAniPosY_Src;					
			}
			else if(MenuMoveDstState == currState) {
				posY = MenuMoveAniPosY_Dst;
			}
			else posY = 0;
		}
		
		return posY;			
	}
	
	
	/// <summary>
	/// Title layers are drawn at the slide offset for screen 1, and each animated layer advances
	/// its own ticker.
	/// </summary>
	public void DrawTitle(){
		if(titleAniData == null) return;

		int nMenuMoveState_TitleMenu = Get_MenuMoveStatePosY(1);
																						
		StdScLib.grp.drawAniOneFrame (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 1, 0);
		StdScLib.grp.drawAniOneFrame (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 1, 1);		
		
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 2, titleAniTicker1);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 3, titleAniTicker2);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 4, titleAniTicker3);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 5, titleAniTicker4);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 6, titleAniTicker5);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 7, titleAniTicker6);
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 8, titleAniTicker7);		
		StdScLib.grp.drawAni (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 9, titleAniTicker8);

		StdScLib.grp.drawAniOneFrame (titleAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_TitleMenu, 10, 0);
	}
	
	/// <summary>
	/// Mode select draws, in order: the background, a frame that depends on the centred scroll
	/// index, the three scrolling theme cards, the animated layers, then the sound toggles with an
	/// extra frame when a flag is 0.
	/// </summary>
	public void DrawModeSelect(){
		if(modeSelAniData == null) return;
		
		int nMenuMoveState_ModeMenu = Get_MenuMoveStatePosY(2);


		int i;
		
		int curscrollmenuIdx = StdScLib.grp.getScrollMenuIdx();													
			
		StdScLib.grp.drawAniOneFrame(modeSelAniData,  ani_StartPosX,ani_StartPosY + nMenuMoveState_ModeMenu, 0, 23);
		// Indices above 2 use frame 27; indices 0, 1 and 2 use frames 20, 21 and 22.
		if(curscrollmenuIdx > 2){
            StdScLib.grp.drawAniOneFrame(modeSelAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 27);
        }
        else StdScLib.grp.drawAniOneFrame(modeSelAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 20 + curscrollmenuIdx);
		StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX,ani_StartPosY + nMenuMoveState_ModeMenu, 1, modeSelAniTicker[0]);
		
		if(StdScLib.grp.nTouchMenuIdx < 0) StdScLib.grp.getScrollPos();
		
		for(i = 0; i < 3; i++){
			StdScLib.grp.drawAniOneFrame(modeSelAniData,  StdScLib.grp.getScrollMenuPos(i), ani_StartPosY + nMenuMoveState_ModeMenu, 0, 2 + i);		
		}
		

		StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 4, modeSelAniTicker[5]);
		StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 5, modeSelAniTicker[6]);
		StdScLib.grp.drawAni(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 6, modeSelAniTicker[7]);
		
		StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 35);
		StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 28 + curscrollmenuIdx);
		
		
		StdScLib.grp.drawButton(modeSelAniData, 0, 10, 11, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, false);		
		if(GameValueModify.OtherData.BGM_OnOff == 0)
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 32);
			
		StdScLib.grp.drawButton(modeSelAniData, 0, 12, 13, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, false);
		if(GameValueModify.OtherData.SFX_OnOff == 0)
			StdScLib.grp.drawAniOneFrame(modeSelAniData, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, 33);
		
		// Action buttons appear only for themes 0 and 1. The second shows frame 34 instead when
		// that theme's 13th stage entry is locked, matching the check in ModeSelectProc.
		if (curscrollmenuIdx < 2) {
			StdScLib.grp.drawButton (modeSelAniData, 0, 6, 7, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, false);
			
			if (curscrollmenuIdx == 0 && GameValueModify.Thema1_StageData[13-1].bUnLock == false)
				StdScLib.grp.drawButton(modeSelAniData, 0,34,34, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			else if (curscrollmenuIdx == 1 && GameValueModify.Thema2_StageData[13-1].bUnLock == false)
				StdScLib.grp.drawButton(modeSelAniData, 0,34,34, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0,false);
			else StdScLib.grp.drawButton (modeSelAniData, 0, 8, 9, ani_StartPosX, ani_StartPosY + nMenuMoveState_ModeMenu, 0, false);

		}

	}
	
	
	/// <summary>
	/// Stage select draws a 4 by 3 grid of the first 12 stages for the current theme, each unlocked
	/// stage with its stars; entry 12 is not in the grid.
	/// </summary>
	public void DrawStageSelect(){
		if(modeSelAniData == null) return;
		
		int nMenuMoveState_StageMenu = Get_MenuMoveStatePosY(3);
		
		int i, k;
		int st_x, st_y;
		
		
		
		if(GameValueModify.ThemaSelectState == 0){
			StdScLib.grp.drawAniOneFrame(modeSelAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_StageMenu, 2, 9);
			
			StdScLib.grp.drawButton(modeSelAniData, 2,32,33,ani_StartPosX, ani_StartPosY + nMenuMoveState_StageMenu,0,false);
			
			
			for(i=0;i<12;i++){
				
				// Column i % 4 steps 156 px and row i / 4 steps 233 px; with a centre of (320,
				// 480), stage index 5 sits at (244, 533).
				st_x =  ani_StartPosX - 232 + ( i % 4)*156;
				st_y = ( ani_StartPosY - 180 + ( i / 4) * 233 ) + nMenuMoveState_StageMenu;
				
				
				if(GameValueModify.Thema1_StageData[i].bUnLock){
					
					StdScLib.grp.drawButton(modeSelAniData, 2,0,1,st_x, st_y, 0, false);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 2);
					
					// One frame per earned star, so nStar 3 draws frames 4, 5 and 6.
					for(k=0;k<GameValueModify.Thema1_StageData[i].nStar;k++)
						StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 4+k);
				}else {
					// A locked stage draws a button whose pressed frame equals its normal frame,
					// plus frame 3; StageSelectProc still rejects its touch.
					StdScLib.grp.drawButton(modeSelAniData, 2,0,0,st_x, st_y, 0, false);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 3);
				}
			}
			
		}
		else if(GameValueModify.ThemaSelectState == 1){ //thema2
			StdScLib.grp.drawAniOneFrame(modeSelAniData,  ani_StartPosX, ani_StartPosY + nMenuMoveState_StageMenu, 2, 10);
			
			StdScLib.grp.drawButton(modeSelAniData, 2,32,33,ani_StartPosX, ani_StartPosY + nMenuMoveState_StageMenu,0,false);
			
			for(i=0;i<12;i++){
				st_x =  ani_StartPosX - 232 + ( i % 4)*156;
				st_y = ( ani_StartPosY - 180 + ( i / 4) * 233 ) + nMenuMoveState_StageMenu;
				
				if(GameValueModify.Thema2_StageData[i].bUnLock){
					
					StdScLib.grp.drawButton(modeSelAniData, 2,7,8,st_x, st_y, 0, false);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 2);
					
					for(k=0;k<GameValueModify.Thema2_StageData[i].nStar;k++)
						StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 4+k);
				}else {
					StdScLib.grp.drawButton(modeSelAniData, 2,7,7,st_x, st_y, 0, false);
					StdScLib.grp.drawAniOneFrame(modeSelAniData, st_x, st_y, 2, 3);
				}
			}
		}
	}

	/// <summary>
	/// Runs only for Repaint events, so each frame draws and handles input once. Buttons are reset
	/// before any screen draws, and the touch check runs after all screens have drawn theirs.
	/// </summary>
	public void OnGUI(){
		if (Event.current.type != EventType.Repaint)	return;
			
		StdScLib.grp.resetButton();
		
		// State 0 lasts one repaint: it starts the title music and moves to the title.
		if(GameValueModify.MainMenuState == 0) {
			GameValueModify.MainMenuState = 1;
			soundManager.GetComponent<SoundManager>().Play_Bgm(0);
		}
		else if(GameValueModify.MainMenuState == 1) {
			if (Input.GetKeyUp(KeyCode.Escape)){
				Application.Quit();
			}
			DrawTitle();
			TitleSelectProc();
			StdScLib.Fade_InOut_Proc();
		}
		else if(GameValueModify.MainMenuState == 2) {			//select Mode Screen 
			DrawModeSelect();
			if(MenuMoveType == 0)	ModeSelectProc();
			StdScLib.Fade_InOut_Proc();
		}
		else if(GameValueModify.MainMenuState == 3) {			//select Stage Screen 
			DrawStageSelect();
				
			// During the slide up back from the shop, the shop is drawn over the grid at its
			// source offset.
			if(MenuMoveSrcState == 4 && MenuMoveDstState == 3 && MenuMoveType > 0)	DrawShop();
			if(MenuMoveType == 0)	StageSelectProc();
			StdScLib.Fade_InOut_Proc();
		}
		else if(GameValueModify.MainMenuState == 4) {			//Shop Screen 
			// During the slide down into the shop, stage select is drawn first so the shop falls
			// over it.
			if(MenuMoveSrcState == 3 && MenuMoveDstState == 4 && MenuMoveType > 0)		DrawStageSelect();
				
			DrawShop();
			if(MenuMoveType == 0)	ShopProc();
			StdScLib.Fade_InOut_Proc();
		}
		else if(GameValueModify.MainMenuState == 5) {			//Play Game
			StdScLib.DrawLoadingUi();
			GameValueModify.Load_Percent = 20;
		}
		
		
		else if(GameValueModify.MainMenuState == 6) {
			StdScLib.DrawLoadingUi();
			GameValueModify.Load_Percent = 100;
			
			// IsInvoking keeps a new Invoke from being queued on every repaint during the
			// one-second wait; MainMenuShopMoveState picks mode select or the shop.
			if(GameValueModify.MainMenuShopMoveState == 0 && !IsInvoking("MenuMove")) Invoke("MenuMove",1);
			else if(GameValueModify.MainMenuShopMoveState == 1 && !IsInvoking("ShopMove")) Invoke("ShopMove",1);
			
		}
		
		StdScLib.grp.getTouchButtonIdx();
	}
	
	/// <summary>
	/// Builds default data: 13 stage entries per theme with only the first stage of the first theme
	/// unlocked, three empty and three locked item slots, no keys, tutorial flags at 0, sound on
	/// and achievements cleared.
	/// </summary>
	public void GameData_Init(){
		int i;
		
		GameValueModify.Thema1_StageData = new GameStageData[13];
		GameValueModify.Thema2_StageData = new GameStageData[13];
		
		for(i=0;i<13;i++){
			GameValueModify.Thema1_StageData[i] = new GameStageData();
			GameValueModify.Thema2_StageData[i] = new GameStageData();
			
			GameValueModify.Thema1_StageData[i].bUnLock = false;
			if(i == 0)	GameValueModify.Thema1_StageData[i].bUnLock = true;
			GameValueModify.Thema1_StageData[i].nStar = 0;
			GameValueModify.Thema1_StageData[i].Score = 0;
			GameValueModify.Thema1_StageData[i].timeRecord = 0;
			
			GameValueModify.Thema2_StageData[i].bUnLock = false;
			GameValueModify.Thema2_StageData[i].nStar = 0;
			GameValueModify.Thema2_StageData[i].Score = 0;
			GameValueModify.Thema2_StageData[i].timeRecord = 0;
		}
		
		GameValueModify.MyCostData = new MYCOST_DATA();
		GameValueModify.MyCostData.ItemSlot[0] = 0;
		GameValueModify.MyCostData.ItemSlot[1] = 0;
		GameValueModify.MyCostData.ItemSlot[2] = 0;
		GameValueModify.MyCostData.ItemSlot[3] = -1;
		GameValueModify.MyCostData.ItemSlot[4] = -1;
		GameValueModify.MyCostData.ItemSlot[5] = -1;
		GameValueModify.MyCostData.nHaveKey = 0;
		
		
		GameValueModify.TutoData = new TUTORIAL_DATA();
		GameValueModify.TutoData.Tuto_Stage1_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage1_1_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage1_Hunt = 0;
		GameValueModify.TutoData.Tuto_Stage5_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage6_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage10_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage10_1_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage12_0_Exc = 0;
		
		GameValueModify.OtherData = new OTHER_DATA();
		GameValueModify.OtherData.BGM_OnOff = 1;
		GameValueModify.OtherData.SFX_OnOff = 1;
		
		GameValueModify.OTD_Achieve = new OTD_Achievements();
		GameValueModify.OTD_Achieve.nPerfect = 0;		//PERFECT !!
		GameValueModify.OTD_Achieve.nGreat = 0;			//GREAT !!
		GameValueModify.OTD_Achieve.nGood = 0;			//GOOD !!
		GameValueModify.OTD_Achieve.nItemUse = 0;		//NOBODY...
		GameValueModify.OTD_Achieve.allStage3Star = false;		//GET PERFECT CLEAR!!
		GameValueModify.OTD_Achieve.nGhostHunt = 0;		//GHOST HUNTER (0 / 100)
		GameValueModify.OTD_Achieve.GhostHouseClear = false;					//Ghost House, GET 3 STARS !!
		GameValueModify.OTD_Achieve.PyramidClear = false;						//The Pyramid, GET 3 STARS !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op1 = false;					//Survival, PERFECT OUT !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op2 = false;					//Survival, ALL CLEAR !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op3 = false;					//Survival, FORCED SUICIDE !!		
		
		GameValueModify.OTD_Achieve.Complete_nPerfect = false;		//PERFECT !!
		GameValueModify.OTD_Achieve.Complete_nGreat = false;			//GREAT !!
		GameValueModify.OTD_Achieve.Complete_nGood = false;			//GOOD !!
		GameValueModify.OTD_Achieve.Complete_nItemUse = false;		//NOBODY...		
		GameValueModify.OTD_Achieve.Complete_nGhostHunt = false;		//GHOST HUNTER (0 / 100)
	}
	
	/// <summary>
	/// Loads the loading-screen graphics and the tutorial graphics for the current language, with
	/// suffix k when LANGUAGE_KOREAN is 1 and e otherwise.
	/// </summary>
	public void LoadingRes_Load(){
		string nStr;
		
		GameValueModify.loadingAniData = StdScLib.grp.loadAniData("UI_Data/gap_loading");
		StdScLib.grp.loadGID("UI_Res/loading/", 4);
		StdScLib.grp.setAniGIDGroupID(GameValueModify.loadingAniData,0,"UI_Res/loading/");
		GameValueModify.loadingAniTicker = new LibGraphics.ANITICKER ();
		
		if(GameValueModify.LANGUAGE_KOREAN == 1)	nStr = "k";
		else nStr = "e";
		GameValueModify.TutoTextAniData = StdScLib.grp.loadAniData( "UI_Data/gap_tutorial_"+nStr);
		StdScLib.grp.loadGID("UI_Res/tutorial_"+nStr+"/", 9);
		StdScLib.grp.setAniGIDGroupID(GameValueModify.TutoTextAniData,0,"UI_Res/tutorial_"+nStr+"/");
	}
	
	/// <summary>
	/// Frees only the loading graphics; the tutorial graphics stay loaded.
	/// </summary>
	public void LoadingRes_Free(){
		StdScLib.grp.freeAniData(GameValueModify.loadingAniData);
		StdScLib.grp.freeGIDStrResID ("UI_Res/loading/");
		GameValueModify.loadingAniTicker = null;
		GameValueModify.loadingAniData = null;
	}
	
	/// <summary>
	/// Clears every achievement counter and flag, saves them, then resets achievements through
	/// Define.
	/// </summary>
	public void AchieveReset(){
	  	GameValueModify.OTD_Achieve.nPerfect = 0;		//PERFECT !!
		GameValueModify.OTD_Achieve.nGreat = 0;			//GREAT !!
		GameValueModify.OTD_Achieve.nGood = 0;			//GOOD !!
		GameValueModify.OTD_Achieve.nItemUse = 0;		//NOBODY...
		GameValueModify.OTD_Achieve.allStage3Star = false;		//GET PERFECT CLEAR!!
		GameValueModify.OTD_Achieve.nGhostHunt = 0;		//GHOST HUNTER (0 / 100)
		GameValueModify.OTD_Achieve.GhostHouseClear = false;					//Ghost House, GET 3 STARS !!
		GameValueModify.OTD_Achieve.PyramidClear = false;						//The Pyramid, GET 3 STARS !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op1 = false;					//Survival, PERFECT OUT !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op2 = false;					//Survival, ALL CLEAR !!
		GameValueModify.OTD_Achieve.bSuvival_Ach_Op3 = false;					//Survival, FORCED SUICIDE !!		
		
		GameValueModify.OTD_Achieve.Complete_nPerfect = false;		//PERFECT !!
		GameValueModify.OTD_Achieve.Complete_nGreat = false;			//GREAT !!
		GameValueModify.OTD_Achieve.Complete_nGood = false;			//GOOD !!
		GameValueModify.OTD_Achieve.Complete_nItemUse = false;		//NOBODY...		
		GameValueModify.OTD_Achieve.Complete_nGhostHunt = false;		//GHOST HUNTER (0 / 100)	
		StdScLib.Achive_DataSave();
		Define.resetAchievements();
	}
	
	/// <summary>
	/// Resets progress, item slots, keys and tutorial flags to the GameData_Init values, copies
	/// them into the save structure and writes it. Sound settings and achievements are left
	/// unchanged.
	/// </summary>
	public void GameDataReset(){
		//초기화...
		int i;
		
		for(i=0;i<13;i++){
			GameValueModify.Thema1_StageData[i] = new GameStageData();
			GameValueModify.Thema2_StageData[i] = new GameStageData();
			
			GameValueModify.Thema1_StageData[i].bUnLock = false;
			if(i == 0)	GameValueModify.Thema1_StageData[i].bUnLock = true;
			GameValueModify.Thema1_StageData[i].nStar = 0;
			GameValueModify.Thema1_StageData[i].Score = 0;
			GameValueModify.Thema1_StageData[i].timeRecord = 0;
			
			GameValueModify.Thema2_StageData[i].bUnLock = false;
			GameValueModify.Thema2_StageData[i].nStar = 0;
			GameValueModify.Thema2_StageData[i].Score = 0;
			GameValueModify.Thema2_StageData[i].timeRecord = 0;
		}

		GameValueModify.MyCostData.ItemSlot[0] = 0;
		GameValueModify.MyCostData.ItemSlot[1] = 0;
		GameValueModify.MyCostData.ItemSlot[2] = 0;
		GameValueModify.MyCostData.ItemSlot[3] = -1;		
		GameValueModify.MyCostData.ItemSlot[4] = -1;
		GameValueModify.MyCostData.ItemSlot[5] = -1;
		GameValueModify.MyCostData.nHaveKey = 0;
		
		GameValueModify.TutoData.Tuto_Stage1_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage1_1_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage1_Hunt = 0;
		GameValueModify.TutoData.Tuto_Stage5_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage6_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage10_0_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage10_1_Exc = 0;
		GameValueModify.TutoData.Tuto_Stage12_0_Exc = 0;
		
		// Copies the in-memory values into gameSave.myData.saveData before Save_SaveDataXml writes
		// the file.
		for(i=0;i<6;i++)		StdScLib.gameSave.myData.saveData.ItemSlot[i] = GameValueModify.MyCostData.ItemSlot[i];
		StdScLib.gameSave.myData.saveData.nHaveKey = GameValueModify.MyCostData.nHaveKey;
		
		StdScLib.gameSave.myData.saveData.Tuto_Stage1_0_Exc = GameValueModify.TutoData.Tuto_Stage1_0_Exc;
		StdScLib.gameSave.myData.saveData.Tuto_Stage1_1_Exc = GameValueModify.TutoData.Tuto_Stage1_1_Exc;
		StdScLib.gameSave.myData.saveData.Tuto_Stage1_Hunt = GameValueModify.TutoData.Tuto_Stage1_Hunt;
		StdScLib.gameSave.myData.saveData.Tuto_Stage5_0_Exc = GameValueModify.TutoData.Tuto_Stage5_0_Exc;
      	StdScLib.gameSave.myData.saveData.Tuto_Stage6_0_Exc = GameValueModify.TutoData.Tuto_Stage6_0_Exc;
		StdScLib.gameSave.myData.saveData.Tuto_Stage10_0_Exc = GameValueModify.TutoData.Tuto_Stage10_0_Exc;
      	StdScLib.gameSave.myData.saveData.Tuto_Stage10_1_Exc = GameValueModify.TutoData.Tuto_Stage10_1_Exc;
      	StdScLib.gameSave.myData.saveData.Tuto_Stage12_0_Exc = GameValueModify.TutoData.Tuto_Stage12_0_Exc;
		
		for(i=0;i<13;i++){
			StdScLib.gameSave.myData.saveData.Theme1_SaveData[i] = GameValueModify.Thema1_StageData[i];
			StdScLib.gameSave.myData.saveData.Theme2_SaveData[i] = GameValueModify.Thema2_StageData[i];
		}
		
		StdScLib.gameSave.Save_SaveDataXml();
	}
	
}
