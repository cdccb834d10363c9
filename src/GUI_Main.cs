using UnityEngine;

// The game screen's UI values: gameMain writes them each frame and on each graded door.
public class GUI_Main : MonoBehaviour {
	public float gameProgressTime;
	public int timeTrialValue;
	public int gameProgressLen;
	public int moveSpeed;
	public float StageTotalLength;
	
	public int inputLevel;
	public int comboNum;
	public LibGraphics.ANITICKER inputLevelAniTick = new LibGraphics.ANITICKER();
	public LibGraphics.ANITICKER comboAniTick = new LibGraphics.ANITICKER();
	public bool bDrawInPutLevel;
	public bool bDrawCombo;
	
	public int getItemType;
	public int ItemPos_X;
	public int ItemPos_Y;
	
	public float ItemBooster_SpeedUpVal;
	
	// Records the finished run: the stage entry's Score becomes gameProgressLen where that is higher.
	public void SetGameClear_Result(){
		GameStageData[] stages = GameValueModify.ThemaSelectState == 0 ? GameValueModify.Thema1_StageData : GameValueModify.Thema2_StageData;
		GameStageData stage = stages[GameValueModify.GameModeState - 1];
		
		if(gameProgressLen > stage.Score)	stage.Score = gameProgressLen;
	}
}
