/*
 * Achievement counters and flags; StdScLib.Achive_DataSave writes this object to AchieveData.xml
 * through XmlSerializer, and Achive_DataLoad hands the loaded one back to GameValueModify.
 */
using System;

[Serializable]
public class OTD_Achievements {
	public int nPerfect;
	public int nGreat;
	public int nGood;
	public int nItemUse;
	public bool allStage3Star;
	public int nGhostHunt;
	public bool GhostHouseClear;
	public bool PyramidClear;
	public bool bSuvival_Ach_Op1;
	public bool bSuvival_Ach_Op2;
	public bool bSuvival_Ach_Op3;
	public bool Complete_nPerfect;
	public bool Complete_nGreat;
	public bool Complete_nGood;
	public bool Complete_nItemUse;
	public bool Complete_nGhostHunt;
}
