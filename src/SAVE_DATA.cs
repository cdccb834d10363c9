/*
 * The save file's payload: a flat copy of item slots, keys, tutorial values, stage progress and
 * sound switches, which StdScLib copies field by field to and from GameValueModify.
 */
using System;

// What the save file holds.
[Serializable]
public class SAVE_DATA {
	public int[] ItemSlot = new int[6];
	public int nHaveKey;
	
	public int Tuto_Stage1_0_Exc;
	public int Tuto_Stage1_1_Exc;
	public int Tuto_Stage1_Hunt;
	public int Tuto_Stage5_0_Exc;
	public int Tuto_Stage6_0_Exc;
	public int Tuto_Stage10_0_Exc;
	public int Tuto_Stage10_1_Exc;
	public int Tuto_Stage12_0_Exc;
	
	public GameStageData[] Theme1_SaveData = new GameStageData[13];
	public GameStageData[] Theme2_SaveData = new GameStageData[13];
	
	public int BGM_OnOff;
	public int SFX_OnOff;
}
