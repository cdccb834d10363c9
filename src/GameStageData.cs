/*
 * Per-stage progress record, copied into the XML save by StdScLib.
 */
using System;

[Serializable]
public class GameStageData {
	public bool bUnLock;
	public int nStar;
	public int Score;
	public float timeRecord;
}
