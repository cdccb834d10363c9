/*
 * Static state shared by the scenes: menu and game modes, the fade alpha, loaded tables and the
 * player's data, which StdScLib.GameDataLoad fills and GameDataSave writes out. GameDataLoad only
 * sets fields of MyCostData, TutoData and OtherData, so those objects must exist before it runs.
 */
using UnityEngine;

// The game's shared values, kept across scenes.
public class GameValueModify {
	public static int MainMenuState;
	/// <summary>
	/// Runs from 0 (clear) to 1 (black); StdScLib's fade steps it, and the host waits for 0.
	/// </summary>
	public static float alpha;
	public static bool bLoad_LoadingRes_GameData;
	public static int LANGUAGE_KOREAN;
	
	public static LibFile ItemData;
	public static LibFile ItemTextData;
	public static LibFile IAP_TextData;
	
	public static OTHER_DATA OtherData;
	public static GameStageData[] Thema1_StageData;
	public static GameStageData[] Thema2_StageData;
	public static MYCOST_DATA MyCostData;
	public static TUTORIAL_DATA TutoData;
	public static OTD_Achievements OTD_Achieve;
	
	public static int ThemaSelectState;
	public static bool bModeMoveStage;
	public static int GameModeState;
	public static int GamePlayState;
	public static int KeyBuyTypeVal;
	public static int CoinChargeValue;
	public static int Load_Percent;
	public static int MainMenuShopMoveState;
	
	public static LibGraphics.ANIMATIONINFO loadingAniData;
	public static LibGraphics.ANITICKER loadingAniTicker;
	public static LibGraphics.ANIMATIONINFO TutoTextAniData;
	
	public float ABS_FLOAT(float val){
		return val < 0 ? -val : val;
	}
}
