/*
 * Tutorial progress values, copied field by field to and from SAVE_DATA's same-named fields by
 * StdScLib.
 */
using System;

[Serializable]
public class TUTORIAL_DATA {
	public int Tuto_Stage1_0_Exc;
	public int Tuto_Stage1_1_Exc;
	public int Tuto_Stage1_Hunt;
	public int Tuto_Stage5_0_Exc;
	public int Tuto_Stage6_0_Exc;
	public int Tuto_Stage10_0_Exc;
	public int Tuto_Stage10_1_Exc;
	public int Tuto_Stage12_0_Exc;
}
