/*
 * Static helpers shared by the scenes: grp draws, gameSave holds the XML save, Fade_InOut_Proc
 * steps and draws a full-screen fade, and GameDataSave and GameDataLoad copy the player's data
 * between GameValueModify and gameSave.myData.saveData. GameDataLoad copies only from memory, so
 * gameSave.Load_SaveDataXml must run first for the file's values to arrive. The table readers
 * index cells of a LibFile's tab-separated rows, with column 0 a label.
 */
using UnityEngine;
using System;
using System.Globalization;

// The game's shared library: drawing (grp), the save (gameSave), the font, screen fades, copying
// the game data to and from the save, and the table readers.
public class StdScLib {
	public static LibGraphics grp = new LibGraphics();
	public static SaveDataXml gameSave = new SaveDataXml();
	public static Font font;
	
	public const float FADE_STEP = 0.125f;		// a fade takes 8 frames
	private static int nFadeState;				// 0 none, 1 to black, 2 from black
	
	public static void FadeOut(){
		nFadeState = 1;
	}
	
	public static void FadeIn(){
		nFadeState = 2;
	}
	
	// Steps the fade; black is held at exactly 1.0f until FadeIn, and the fade in ends at 0.
	public static void Fade_InOut_Proc(){
		if(nFadeState == 1){
			GameValueModify.alpha += FADE_STEP;
			if(GameValueModify.alpha >= 1.0f)	GameValueModify.alpha = 1.0f;
		}
		else if(nFadeState == 2){
			GameValueModify.alpha -= FADE_STEP;
			if(GameValueModify.alpha <= 0){
				GameValueModify.alpha = 0;
				// Clearing the state ends the fade, so alpha stays at 0 until the next FadeOut.
				nFadeState = 0;
			}
		}
		
		// GUI.color is saved and restored so the black tint does not carry into later GUI calls in
		// the same OnGUI.
		if(GameValueModify.alpha > 0){
			Color oldColor = GUI.color;
			GUI.color = new Color(0, 0, 0, GameValueModify.alpha);
			// This rect is in screen pixels, not grp's design space, so it covers the whole screen
			// at any resolution.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.blackTexture);
			GUI.color = oldColor;
		}
	}
	
	public static void DrawLoadingUi(){
		// Each call advances loadingAniTicker by one tick, so the animation speed follows how
		// often this is called.
		grp.drawAni(GameValueModify.loadingAniData, (int)(grp.width / 2), (int)(grp.height / 2), 0, GameValueModify.loadingAniTicker);
		GUI.Label(new Rect(grp.width / 2 - 50, grp.height / 2 + 100, 100, 30), GameValueModify.Load_Percent + "%");
	}
	
	public static void GameDataSave(){
		// Writes into the existing saveData object; Save_SaveDataXml then serializes all of
		// myData.
		SAVE_DATA save = gameSave.myData.saveData;
		int i;
		
		for(i = 0; i < 6; i++)	save.ItemSlot[i] = GameValueModify.MyCostData.ItemSlot[i];
		save.nHaveKey = GameValueModify.MyCostData.nHaveKey;
		
		save.Tuto_Stage1_0_Exc = GameValueModify.TutoData.Tuto_Stage1_0_Exc;
		save.Tuto_Stage1_1_Exc = GameValueModify.TutoData.Tuto_Stage1_1_Exc;
		save.Tuto_Stage1_Hunt = GameValueModify.TutoData.Tuto_Stage1_Hunt;
		save.Tuto_Stage5_0_Exc = GameValueModify.TutoData.Tuto_Stage5_0_Exc;
		save.Tuto_Stage6_0_Exc = GameValueModify.TutoData.Tuto_Stage6_0_Exc;
		save.Tuto_Stage10_0_Exc = GameValueModify.TutoData.Tuto_Stage10_0_Exc;
		save.Tuto_Stage10_1_Exc = GameValueModify.TutoData.Tuto_Stage10_1_Exc;
		save.Tuto_Stage12_0_Exc = GameValueModify.TutoData.Tuto_Stage12_0_Exc;
		
		// Both themes have 13 stages, so both game arrays must hold at least 13 entries.
		for(i = 0; i < 13; i++){
			// Stores references, not copies, so later changes to the game's stage objects also
			// show in the save object in memory.
			save.Theme1_SaveData[i] = GameValueModify.Thema1_StageData[i];
			save.Theme2_SaveData[i] = GameValueModify.Thema2_StageData[i];
		}
		
		save.BGM_OnOff = GameValueModify.OtherData.BGM_OnOff;
		save.SFX_OnOff = GameValueModify.OtherData.SFX_OnOff;
		
		gameSave.Save_SaveDataXml();
	}
	
	public static void GameDataLoad(){
		SAVE_DATA save = gameSave.myData.saveData;
		int i;
		
		// Only the fields are set, so MyCostData, TutoData and OtherData must already exist.
		for(i = 0; i < 6; i++)	GameValueModify.MyCostData.ItemSlot[i] = save.ItemSlot[i];
		GameValueModify.MyCostData.nHaveKey = save.nHaveKey;
		
		GameValueModify.TutoData.Tuto_Stage1_0_Exc = save.Tuto_Stage1_0_Exc;
		GameValueModify.TutoData.Tuto_Stage1_1_Exc = save.Tuto_Stage1_1_Exc;
		GameValueModify.TutoData.Tuto_Stage1_Hunt = save.Tuto_Stage1_Hunt;
		GameValueModify.TutoData.Tuto_Stage5_0_Exc = save.Tuto_Stage5_0_Exc;
		GameValueModify.TutoData.Tuto_Stage6_0_Exc = save.Tuto_Stage6_0_Exc;
		GameValueModify.TutoData.Tuto_Stage10_0_Exc = save.Tuto_Stage10_0_Exc;
		GameValueModify.TutoData.Tuto_Stage10_1_Exc = save.Tuto_Stage10_1_Exc;
		GameValueModify.TutoData.Tuto_Stage12_0_Exc = save.Tuto_Stage12_0_Exc;
		
		for(i = 0; i < 13; i++){
			// After a load the game and the save share these GameStageData objects.
			GameValueModify.Thema1_StageData[i] = save.Theme1_SaveData[i];
			GameValueModify.Thema2_StageData[i] = save.Theme2_SaveData[i];
		}
		
		GameValueModify.OtherData.BGM_OnOff = save.BGM_OnOff;
		GameValueModify.OtherData.SFX_OnOff = save.SFX_OnOff;
	}
	
	public static void Achive_DataSave(){
		// Shares the achievements object with gameSave rather than copying it before writing.
		gameSave.achieveData = GameValueModify.OTD_Achieve;
		gameSave.Save_AchieveDataXml();
	}
	
	public static void Achive_DataLoad(){
		// Takes gameSave.achieveData as it is in memory; Load_AchieveDataXml must run first for
		// the file's values.
		GameValueModify.OTD_Achieve = gameSave.achieveData;
	}
	
	//=========================================
	//    Table readers
	//=========================================
	
	// The int in cell col+1 of the row (the label skipped), or -2 where that row or cell does not exist.
	public static int Get_FilePosData(int row, int col, LibFile file){
		// For a row "label\t5\t7", col 0 gives 5 and col 1 gives 7.
		return Get_FilePosData_FirstNoSkip(row, col + 1, file);
	}
	
	// The same, with the label counted as column 0.
	public static int Get_FilePosData_FirstNoSkip(int row, int col, LibFile file){
		string cell = Get_Cell(row, col, file);
		int val;
		// Surrounding spaces are trimmed; empty, non-numeric and overflowing cells also give -2.
		if(cell == null || !int.TryParse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out val))	return -2;
		return val;
	}
	
	public static int Get_Data_nRow(LibFile file){
		// LibFile.Rows drops blank lines, so they count neither here nor in row numbering.
		return file.Rows().Length;
	}
	
	public static string Get_FileString_UTF8(int row, int col, LibFile file){
		// The raw, untrimmed cell text, with the label skipped as in Get_FilePosData, and an empty
		// string for a missing cell.
		return Get_Cell(row, col + 1, file) ?? "";
	}
	
	private static string Get_Cell(int row, int col, LibFile file){
		string[][] rows = file.Rows();
		// Rows may hold different numbers of cells, so the column is checked against this row's
		// own length.
		if(row < 0 || row >= rows.Length || col < 0 || col >= rows[row].Length)	return null;
		return rows[row][col];
	}
}
