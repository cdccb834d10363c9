/*
 * Sound switches, copied to and from SAVE_DATA by StdScLib.
 */
using System;

[Serializable]
public class OTHER_DATA {
	public int BGM_OnOff;
	public int SFX_OnOff;
}
