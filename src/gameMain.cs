/*
 * Builds and drives a corridor runner from the camera object: it lays hallway pieces ahead from
 * stage tables, dresses each with a door, grip, hinge, hurdle and checkpoint taken from pooled
 * scene objects, and each tick moves, knocks back or turns the camera. Every pooled kind has slot
 * 0 for the older hallway and slot 1 for the newer; AddHallway returns slot 0 to its pool parent
 * and shifts slot 1 down so name-based GameObject.Find can reuse objects. Start must run first,
 * since it caches the GUI, sound and camera objects and loads every table. Hurdles, boosters and
 * time slowing all act on speed through progressTime.
 */
using UnityEngine;
using System;

[System.Serializable]
public class gameMain : MonoBehaviour
{
	/// <summary>
	/// Half-width of the GREAT band around BASELINE_DISTANCE. The bands nest outward from
	/// PERPECT_RENGE 1.5 to GREAT 4.5, GOOD 7.5 and NOTBAD 12.5, and Get_DoorOpenInputLevel
	/// compares distance on both sides of the baseline against each one.
	/// </summary>
	public readonly static float GREAT_RENGE = 4.5f;
	/// <summary>
	/// 4.5 + 3.0 = 7.5, so GOOD covers distances from 14.5 up to 29.5 when the baseline is 22.
	/// </summary>
	public readonly static float GOOD_RENGE = GREAT_RENGE + 3.0f;
	/// <summary>
	/// 7.5 + 5.0 = 12.5, so any distance at or beyond 9.5 or 34.5 is graded FAIL.
	/// </summary>
	public readonly static float NOTBAD_RENGE = GOOD_RENGE + 5.0f;
	/// <summary>
	/// Copied into SetVal_MIN_MoveSpeed by Start. SetTouchDragType also uses it as the 45-degree
	/// upper bound of drag type 4, so changing it moves that boundary as well.
	/// </summary>
	public const int	SET_DEFAULT_MOVESPEED	= 45;
	/// <summary>
	/// GetOneTicMoveLen applies this cap before it adds the booster and item speeds, so the final
	/// speed can go above 95.
	/// </summary>
	public const int	SET_DEFAULT_MAXSPEED 	= 95;
	/// <summary>
	/// Floor speed. GetOneTicMoveLen adds it to the progressTime term, and crash recovery in
	/// MoveAndTurnProc resets currMoveSpeed to it.
	/// </summary>
	float				SetVal_MIN_MoveSpeed;
	
	public float debugValue;
	public bool  bTestStop = false;
	GameObject 			mainCamera;	
	/// <summary>
	/// Result of SetTouchDragType: 0 for no drag, 1 to 4 for single-touch directions, and 5 to 7
	/// for two-finger gestures.
	/// </summary>
	public int			TouchDragType;
	public float		CommonTimeValue;
	GameObject 			GUI_InputLevelAni;
	GameObject 			GUI_Number_AniCombo;
	GameObject			GUI_Game;
	GameObject			soundManager;
	
	
	/// <summary>
	/// The ideal distance for a door input; Get_DoorOpenInputLevel grades by how far the distance
	/// falls from this value in either direction.
	/// </summary>
	public const float		BASELINE_DISTANCE 		= 22.0f;
	public const float		PERPECT_RENGE	  		= 1.5f;
	/// <summary>
	/// Sizes DoorTexture, bounds grip indices 5 to 9 in GET_GRIP_INDEX, and doubles as the per-call
	/// spin step in OtherObject_Proc.
	/// </summary>
	public const int 		DOOR_TEXTURE_MAXNB 		= 10;
	public const int 		DOOR_BUF_MAXNB 			= 200;
	public int Tutorial_Case;
	public int Tutorial_OrderState;
	public const float 		NEXT_TUTO_TIMELEFT 		= 2;
	
	
	//=========================================
	//    Hallway
	//=========================================
	int currPosHallwayNum;
	/// <summary>
	/// Count of hallways added so far. A value of 0 sends the next hallway's objects into slot 0,
	/// and any larger value sends them into slot 1. AddHallway increments it after placing the
	/// door, so Set_Door reads the value from before the increment.
	/// </summary>
	int currHallwayNum;
	/// <summary>
	/// Stage-table row of the hallway being added. It equals currHallwayNum, except when
	/// GameModeState is 13, where it wraps by the table's row count.
	/// </summary>
	int nextHallwayNum;
	/// <summary>
	/// World position for the next hallway piece. AddHallway derives it from the newest placed
	/// piece, or sets it to the origin for the first piece.
	/// </summary>
	Vector3 HallwayNextPos;
	/// <summary>
	/// Y rotation for the next hallway piece. It is always one of 0, 90, 180 or 270, because it
	/// comes from the switch cases in AddHallway.
	/// </summary>
	int HallwayNextRotation;
	/// <summary>
	/// Variant index of the last straight piece, which the straight-piece loop avoids repeating.
	/// GameInit sets it to -1; curves and the ending set it to 0.
	/// </summary>
	int HallwayLastIdx;

	/// <summary>
	/// Slot 0 holds the older placed hallway and slot 1 holds the newer one.
	/// </summary>
	GameObject HallwayObject0;
	GameObject HallwayObject1;
	
	
	//=========================================
	//    Door
	//=========================================
		int currDoorNb;			
		/// <summary>
		/// Doors placed in the two hallway slots. Set_Door chooses the slot from currHallwayNum.
		/// </summary>
		GameObject DoorObject0;
		GameObject DoorObject1;
	
		
	//=========================================
	//    Grip
	//=========================================
		Vector3  GripStandardPos;
		Quaternion  GripStandardRotation;
		Vector3  GripStandardScale;
		/// <summary>
		/// Two entries per slot: index 0 holds the grip of a single door or of the left leaf, and
		/// index 1 holds the right leaf's grip, or null for a single door.
		/// </summary>
		GameObject[] GripObject0;
		GameObject[] GripObject1;
	
		
	//=========================================
	//    Hinge
	//=========================================
		Vector3  HingeStandardPos;
		Quaternion  HingeStandardRotation;
		Vector3  HingeStandardScale;
		/// <summary>
		/// Same layout as the grip arrays. Both entries of a slot are null when the hinge lookup
		/// gives a negative bone.
		/// </summary>
		GameObject[] HingeObject0;
		GameObject[] HingeObject1;
	
	
	//=========================================
	//    Hurdle
	//=========================================
		GameObject GhostObject0;
		GameObject GhostObject1;
		GameObject GasObject0;
		GameObject GasObject1;
		GameObject JellyObject0;
		GameObject JellyObject1;
		GameObject OtherObject0;
		GameObject OtherObject1;
		/// <summary>
		/// Spin angle shared by both other-object hurdles. OtherObject_Proc steps it by 10 and
		/// resets it to 0 once it reaches 360.
		/// </summary>
		float OtherObjAngleValue;
		GameObject CheckPointObject0;
		GameObject CheckPointObject1;

		
		GameObject DoorGuideCursorObj;
		
		/// <summary>
		/// Stage rows are read by column: 0 door kind, 1 door texture, 2 grip index, 3 hinge index,
		/// 4 hurdle type, 5 key chance, 6 second drop chance, and 9 hallway kind.
		/// </summary>
		public LibFile StageTableData;
		/// <summary>
		/// Hurdle tuning. Row 0 column 1 is the fence delay; row 1 column 0 is the gas time; row 2
		/// gives the timer (column 0) and delay (column 1) for both jelly and other objects.
		/// </summary>
		LibFile FenceData;
		
	
		/// <summary>
		/// Debuff timers, set on a hurdle hit in MoveAndTurnProc and counted down by DebuffProc,
		/// which switches each image effect off when its timer reaches 0.
		/// </summary>
		public float Gas_TimeLeft;
		public float Jelly_TimeLeft;
		public float OtherObj_TimeLeft;
		
	
	//=========================================
	//    Image Effect
	//=========================================
		int			VortexOperVal = 1;
		float		FishEyeOperVal = 0.01f;
		int			TwirlOperVal = 1;
		
	//=========================================
	//    Progress
	//=========================================
		int turnning_State;
		/// <summary>
		/// Coordinate on the current travel axis that the camera is snapped to once it is within 6
		/// of the hit ahead during a turn.
		/// </summary>
		float turnning_Coordi;
		/// <summary>
		/// Frames of the current turn. It counts up to 10 rotation frames and is reset to 0 when
		/// the turn completes.
		/// </summary>
		int turnFrameNb;
		int currHallwayNb;
	
		Texture[] DoorTexture;	
		RaycastHit nextHit;
		/// <summary>
		/// Travel direction. Forward motion in MoveAndTurnProc adds to z for 0, subtracts from z
		/// for 1, subtracts from x for 2, and adds to x for 3; knockback uses the opposite signs.
		/// </summary>
		int   currDIR_State;	
		bool  bDoorOpen;
		bool  bNextDoorFind;
	
		GameObject	crashSingleDoor;
		GameObject	crashDoubleDoor;
		GameObject	OpenEffect_Input;
		
		
		//=========================================
		//    Grip
		//=========================================
		int		currGripNb;			
		LibFile	gripTableData;

	
		//=========================================
		//    Hinge
		//=========================================
		int		currHingeNb;			
		LibFile	hingeTableData;
	
		
		//=========================================
		//    Ghost
		//=========================================
		int	currGhostNb;		
		/// <summary>
		/// Read by Ghost_Hunt, so it must hold a hit with a collider before that method is called.
		/// </summary>
		RaycastHit	objHit;
		public		GameObject hitEffect2;
		public		GameObject hitEffect3;
		public		GameObject monHitEff1;
		public		GameObject monHitEff2;	
		
		public LibFile CheckPointData;
		/// <summary>
		/// Length of each checkpoint segment in mode 13, with one entry per checkpoint-table row,
		/// filled by Set_StageLength.
		/// </summary>
		public float[] CheckPointLength;
		public int CheckPointCurrIdx;
		int CheckPointObjNb;
		
		/// <summary>
		/// Distance counter that moves with progressTotalLen, but only when GameModeState is 13.
		/// </summary>
		public float infinityCaseHeroLen;
		public float GhostCurrProgressLen;
		public float GhostStopSecond;
		/// <summary>
		/// Gap value read by SetGhostStopSec, which does nothing above 50, and by
		/// ImgEff_Vignetting_Proc, which turns the vignette on at 100 or less.
		/// </summary>
		public float GhostCharLenGap;
		public float GhostProgressTime;
		
		public LibFile GhostData;
		public LibFile BoosterData;
		
		public int GhostChaseSoundState;
		
		
		//=========================================
		//    Game Value
		//=========================================
		public GameValueModify ValueModify;
		
		
		//=========================================
		//    StageResult
		//=========================================
		public bool			bStageClear;
		public bool			bCrashDoor;
		public bool			bCrashWall;
		/// <summary>
		/// Hurdle type hit: 1 fence, 2 gas, 3 jelly, 4 other object. MoveAndTurnProc applies it
		/// once on its next tick and clears it to 0.
		/// </summary>
		public int			Crash_mObjectType;
		public float		glowEffectTimeLeft;
		public float progressTotalLen;
		public float progressTotalTime;
		public float progressTime;
		public float currMoveSpeed;
		public float currMoveLen;
		/// <summary>
		/// Distance already pushed back during the current crash. Knockback continues while this is
		/// below CrashKnockbackLen.
		/// </summary>
		public float currKnockbackLen;
		public float CrashKnockbackLen;
		public float doorTempPosX;
		public float doorTempPosY;
		public float doorTempPosZ;

		public LibFile scoreTableData;	
		
		/// <summary>
		/// Current combo count, incremented by each call to SetInputLevel_AniStart. maxComboNum
		/// keeps its peak.
		/// </summary>
		int currComboNb;
		public int maxComboNum;
		public int missNum;
		public int currPerpectNum;
		public int currGreatNum;
		public int currGoodNum;
		public int itemUseNum;
		public int ghostHuntNum;
		public int keyGainNum;
		
		
		//=========================================
		//    InfinityMode
		//=========================================
		public float		infinityTimeTrial;
		/// <summary>
		/// Whole-second value from before the last countdown step. InfinityMode_Proc compares it
		/// with the new whole second to tick a sound once per second.
		/// </summary>
		public int			infinityTimeSoundCh;
		
		
		//=========================================
		//   TimeSlow
		//=========================================
		int					boosterState;
		float				boosterSpeed;
		/// <summary>
		/// Seconds of booster left. GetOneTicMoveLen adds boosterSpeed while this is positive and
		/// subtracts dTime each tick.
		/// </summary>
		public float		boosterHoldingTime;
		/// <summary>
		/// Only ever compared with 0 in this class. A positive value skips the crash speed reset
		/// and the hurdle time penalties.
		/// </summary>
		float				itemBoosterSpeed;
		
		/// <summary>
		/// 0 for normal time, 1 or 2 for slowed time. State 2 triggers a booster when its slowdown
		/// ends, and motionBlurProc treats the two states differently.
		/// </summary>
		public int			timeSlowModeState;
		float				timeSlowModeTimeLeft;
		
		/// <summary>
		/// The int overload of Random.Range excludes its upper bound, so the result is 0 through 8.
		/// These are exactly the nine door kinds that Set_Door maps to names.
		/// </summary>
		public virtual int GET_INDEX_RANDOM_DOOR_ANI()
		{
			// 0 : door_upL
			// 1 : door_downL
			// 2 : door_upR
			// 3 : door_downR
			// 4 : door_left
			// 5 : door_right
			// 6 : door_both_up
			// 7 : door_both_down
			// 8 : door_both_slide
			return (int)UnityEngine.Random.Range( 0, 9);
		}
	
		public virtual int GET_GRIP_INDEX( int doorType) 
		{
			int        seed =0;
		
			// Door types 0 and 1 draw a grip index from 0 to 4, and types 2 and 3 draw from 5 to
			// 9. Any other type leaves seed at 0.
			switch ( doorType )
			{
			case 0:
			case 1: 
				seed = UnityEngine.Random.Range(0, 5); break;
			case 2: 
			case 3: 
				seed = UnityEngine.Random.Range(5, DOOR_TEXTURE_MAXNB); break;
			}
							
			return seed; 
		}
	
	
		/// <summary>
		/// Hinge index from 0 to 4. Set_Door uses it as the column of the hinge table and in the
		/// pooled hinge name.
		/// </summary>
		public virtual int GET_INDEX_HINGE() {
			return (int)UnityEngine.Random.Range(0, 5);
		}
	
		/// <summary>
		/// Type 0, which Set_Door passes for single doors, gives a texture from 0 to 4. Any other
		/// type gives a texture from 5 to 9. Both ranges are valid DoorTexture indices.
		/// </summary>
		public virtual int GET_DOOR_RANDOM_TEXTURE( int type)
		{		
			int    seedMin =0;
			int    seedMax =0;		
			if( type == 0 ) {
				seedMin = 0;
				seedMax = 4;
			} else {
				seedMin = 5;
				seedMax = 9;
			}
			// One is added to the maximum because the int overload excludes its upper bound; type
			// 0 therefore yields 0, 1, 2, 3 or 4.
			return UnityEngine.Random.Range(seedMin, seedMax+1);	
		}
	
		/// <summary>
		/// Places one door for a hallway. It finds the pooled door by kind, positions and textures
		/// it, and plays Close. It then attaches grips and hinges to bones named by table lookups,
		/// records everything in the slot chosen by currHallwayNum, and parents the door to
		/// instTrans. bStage selects stage-table values; when false, textures, grips and hinges are
		/// random.
		/// </summary>
		public virtual void Set_Door( int doorAniType, Transform instTrans, float  eulerY, bool bStage, int nHallway)  
		{
			int        seed =-1;
			int        seedGrip =-1;
			int        seedIdx =0;
			int        seedIdxGrip =0;
			bool bDoubleDoor =false;
			GameObject	Object_grip =null;
			GameObject	Object_hinge =null;
			string		doorName =null;
			GameObject	Object_door =null;

			// Double doors face the other way. For example, eulerY 90 becomes 270, and 200 becomes
			// 20.
			switch ( doorAniType )
			{
			case 6:
			case 7:
			case 8: 
				if( eulerY <180 ) eulerY                  = eulerY +180;
				else          		  eulerY  -=            180;
				bDoubleDoor =true;						
				break;
			}
		
			switch ( doorAniType )
			{
			case 0 : doorName = "door_upL"; 			break;
			case 1 : doorName = "door_downL"; 		break;
			case 2 : doorName = "door_upR"; 			break;
			case 3 : doorName = "door_downR"; 		break;
			case 4 : doorName = "door_left"; 			break;
			case 5 : doorName = "door_right"; 		break;
			case 6 : doorName = "door_both_up"; 		break;
			case 7 : doorName = "door_both_down"; 	break;
			case 8 : doorName = "door_both_slide"; 	break;
			}
			
			// GameObject.Find with a path only matches active objects under that exact hierarchy.
			// A door reparented to a hallway no longer matches "Object_Door/...", so it is
			// unavailable until GameObject_Reset or AddHallway returns it to Object_Door.
			Object_door = GameObject.Find ( "Object_Door/" + doorName ); 
			if(Object_door == null) 
				print("Set_Door : DoorObject null");
			else
			{
				Object_door.transform.position = instTrans.position;
				Object_door.transform.eulerAngles = new Vector3(0, eulerY, 0);		
			
				// currHallwayNum still holds the count from before AddHallway's increment. The
				// first door therefore goes into slot 0 and every later door into slot 1.
				if( currHallwayNum == 0 )		DoorObject0 = Object_door;
				else							DoorObject1 = Object_door;	
			
				// In stage mode the texture comes from column 1 of the hallway's row. Otherwise
				// single kinds 0 to 5 draw from textures 0 to 4, and double kinds draw from 5 to
				// 9.
				if( bStage )	seed = StdScLib.Get_FilePosData( nHallway, 1, StageTableData );
				else{
					if( doorAniType < 6 )	seed = GET_DOOR_RANDOM_TEXTURE( 0 );
					else					seed = GET_DOOR_RANDOM_TEXTURE( 1 );
				}
			
				if( bDoubleDoor ) {
					// The child path, including its double space, must match the door model's
					// hierarchy exactly, or Find returns null. Both leaves get the same texture
					// and start from their Close animation.
					Object_door.transform.Find("door_both_L/door0_bone_axis  /door0_box").renderer.material.SetTexture("_MainTex", DoorTexture[seed] );
					Object_door.transform.Find("door_both_L").gameObject.animation.Play("Close");
					Object_door.transform.Find("door_both_R/door0_bone_axis  /door0_box").renderer.material.SetTexture("_MainTex", DoorTexture[seed] );
					Object_door.transform.Find("door_both_R").gameObject.animation.Play("Close");
				}
				else{
					Object_door.transform.Find("door0_bone_axis  /door0_box").renderer.material.SetTexture("_MainTex", DoorTexture[seed] );
					Object_door.animation.Play("Close");
				}
			
				
				//================================================================
				//   손잡이 위치 셋팅
				//================================================================
				if( bStage )	
				{
					// Column 2 of the stage row gives the grip index. The grip table's row for
					// this door kind, at that column, gives the bone number. A negative bone
					// number is only logged.
					seedIdxGrip = StdScLib.Get_FilePosData( nHallway, 2, StageTableData );
					seedGrip = StdScLib.Get_FilePosData( doorAniType, seedIdxGrip, gripTableData );
					if( seedGrip < 0 )
						print("Grip : GetData_BonePos Error" + "nHallway = " + nHallway + "     doorAniType = " + doorAniType + "   gripSeed = " + seedIdxGrip);
				}
				else
					while( seedGrip < 0 ) {
						// Random mode redraws until the grip table gives a non-negative bone for
						// the drawn index. Each door name is matched to a grip type; for example,
						// "door_upL" contains "door_up" and uses type 0, which draws indices 0 to
						// 4.
						if        ( Object_door.name.IndexOf("door_up") >= 0 )  		seedIdxGrip = GET_GRIP_INDEX(0);	//---> door_up
						else if   ( Object_door.name.IndexOf("door_down") >= 0 )  		seedIdxGrip = GET_GRIP_INDEX(1);	//---> door_down
						else if   ( Object_door.name.IndexOf("door_left") >= 0 )  		seedIdxGrip = GET_GRIP_INDEX(2);	//---> door_left
						else if   ( Object_door.name.IndexOf("door_right") >= 0 )  		seedIdxGrip = GET_GRIP_INDEX(3);	//---> door_right
						else if   ( Object_door.name.IndexOf("door_both_up") >= 0 )  	seedIdxGrip = GET_GRIP_INDEX(0);	//---> door_both_up
						else if   ( Object_door.name.IndexOf("door_both_down") >= 0 )  	seedIdxGrip = GET_GRIP_INDEX(1);	//---> door_both_down
						else if   ( Object_door.name.IndexOf("door_both_slide") >= 0 ) 	seedIdxGrip = GET_GRIP_INDEX(2);	//---> door_both_slide
						seedGrip = StdScLib.Get_FilePosData( doorAniType, seedIdxGrip, gripTableData);
					}

			
			
				if( bDoubleDoor ) 
				{	
					// The bone chosen from the grip table is named by its number. For example, a
					// seedGrip of 3 gives ".../door0_bone3" on each leaf.
					string strBone1           = "door_both_L/door0_bone_axis  /door0_box/door0_bone"    + seedGrip;
					string strBone2           = "door_both_R/door0_bone_axis  /door0_box/door0_bone"    + seedGrip;
					Transform boneObjGrip1     = Object_door.transform.Find (strBone1); 	// find a bone by name
					Transform boneObjGrip2     = Object_door.transform.Find (strBone2); 	// find a bone by name
					
					// grip setting
					Object_grip = GameObject.Find( "Object_Grip/grip" + GameValueModify.ThemaSelectState + "_" + seedIdxGrip);
					Object_grip.transform.position =  boneObjGrip1.position; 			// position from bone
					Object_grip.transform.rotation = Quaternion.Euler(0, 0, 0);			// rotation reset 
					Object_grip.transform.parent = boneObjGrip1;						// attach to bone
					// Start sets the grip standard values to zero, identity and one. The grip
					// therefore sits at the bone's origin, with no extra rotation and unit local
					// scale.
					Object_grip.transform.localPosition = GripStandardPos; 				// correction
					Object_grip.transform.localRotation = GripStandardRotation;			// correction
					Object_grip.transform.localScale = GripStandardScale;				// correction
					if( currHallwayNum == 0 )		GripObject0[0] = Object_grip;
					else							GripObject1[0] = Object_grip;
					currGripNb = currGripNb + 1;
			
					// grip setting
					Object_grip = GameObject.Find( "Object_Grip/grip" + GameValueModify.ThemaSelectState + "_" + seedIdxGrip);
					Object_grip.transform.position =  boneObjGrip2.position; 			// position from bone
					Object_grip.transform.rotation = Quaternion.Euler(0, 0, 0);			// rotation reset 
					Object_grip.transform.parent = boneObjGrip2;						// attach to bone
					Object_grip.transform.localPosition = GripStandardPos; 				// correction
					Object_grip.transform.localRotation = GripStandardRotation;			// correction
					Object_grip.transform.localScale = GripStandardScale;				// correction
					if( currHallwayNum == 0 )		GripObject0[1] = Object_grip;
					else							GripObject1[1] = Object_grip;
					currGripNb = currGripNb + 1;
				}
				else
				{	
					string strBone           = "door0_bone_axis  /door0_box/door0_bone"    + seedGrip;
					Transform boneObjGrip     = Object_door.transform.Find (strBone); 	// find a bone by name
					
					// grip setting
					Object_grip = GameObject.Find( "Object_Grip/grip" + GameValueModify.ThemaSelectState + "_" + seedIdxGrip);
					Object_grip.transform.position =  boneObjGrip.position; 			// position from bone
					Object_grip.transform.rotation = Quaternion.Euler(0, 0, 0);			// rotation reset 
					Object_grip.transform.parent = boneObjGrip;							// attach to bone
					Object_grip.transform.localPosition = GripStandardPos; 				// correction
					Object_grip.transform.localRotation = GripStandardRotation;			// correction
					Object_grip.transform.localScale = GripStandardScale;				// correction
					// A single door clears index 1, so neither the pool return code nor the slot
					// shift acts on a grip left over from an earlier double door.
					if( currHallwayNum == 0 )		{ GripObject0[0] = Object_grip; GripObject0[1] = null; }
					else							{ GripObject1[0] = Object_grip; GripObject1[1] = null; }
					currGripNb = currGripNb + 1;
				}
				
				//================================================================
				//   경첩 위치 셋팅
				//================================================================
				if( bStage )
				{
					// Column 3 of the stage row gives the hinge index, and a negative index means
					// no hinge. seedGrip is reused here to hold the hinge's bone number.
					seedIdx = StdScLib.Get_FilePosData( nHallway, 3, StageTableData );
					if( seedIdx < 0 )		seedGrip = -1;
					else					seedGrip = StdScLib.Get_FilePosData( doorAniType, seedIdx, hingeTableData);
				}
				else
				{
					seedIdx = GET_INDEX_HINGE();
					seedGrip = StdScLib.Get_FilePosData( doorAniType, seedIdx, hingeTableData);
				}
				
				// Only a non-negative bone gets hinges attached. Otherwise both hinge entries of
				// the slot are cleared below.
				if( seedGrip >= 0)									
				{	
					if( bDoubleDoor ) 
					{
						string str_doorBone1 = "door_both_L/door0_bone_axis  /door0_box/door0_bone" + seedGrip;
						Transform bone_door1 = Object_door.transform.Find (str_doorBone1);
						string str_doorBone2 = "door_both_R/door0_bone_axis  /door0_box/door0_bone" + seedGrip;
						Transform bone_door2 = Object_door.transform.Find (str_doorBone2);
					
						// hinge setting
						Object_hinge = GameObject.Find( "Object_Hinge/hinge" + seedIdx + "_Prefab");
						Object_hinge.transform.position =  bone_door1.position; 		// position from bone
						Object_hinge.transform.rotation = Quaternion.Euler(0, 0, 0);	// rotation reset 
						Object_hinge.transform.parent = bone_door1;						// attach to bone
						Object_hinge.transform.localPosition = HingeStandardPos; 		// correction
						Object_hinge.transform.localRotation = HingeStandardRotation;	// correction
						Object_hinge.transform.localScale = HingeStandardScale;			// correction
						if( currHallwayNum == 0 )		HingeObject0[0] = Object_hinge;
						else							HingeObject1[0] = Object_hinge;
						currHingeNb = currHingeNb + 1;
				
				
						// hinge setting
						Object_hinge = GameObject.Find( "Object_Hinge/hinge" + seedIdx + "_Prefab");
						Object_hinge.transform.position =  bone_door2.position; 		// position from bone
						Object_hinge.transform.rotation = Quaternion.Euler(0, 0, 0);	// rotation reset 
						Object_hinge.transform.parent = bone_door2;						// attach to bone
						Object_hinge.transform.localPosition = HingeStandardPos; 		// correction
						Object_hinge.transform.localRotation = HingeStandardRotation;	// correction
						Object_hinge.transform.localScale = HingeStandardScale;			// correction
						if( currHallwayNum == 0 )		HingeObject0[1] = Object_hinge;
						else							HingeObject1[1] = Object_hinge;
						currHingeNb = currHingeNb + 1;
					}
					else
					{	
						string str_doorBone = "door0_bone_axis  /door0_box/door0_bone" + seedGrip;
						Transform bone_door = Object_door.transform.Find (str_doorBone);
					
						// hinge setting
						Object_hinge = GameObject.Find( "Object_Hinge/hinge" + seedIdx + "_Prefab");
						Object_hinge.transform.position =  bone_door.position; 				// position from bone
						Object_hinge.transform.rotation = Quaternion.Euler(0, 0, 0);		// rotation reset 
						Object_hinge.transform.parent = bone_door;							// attach to bone
						Object_hinge.transform.localPosition = HingeStandardPos; 			// correction
						Object_hinge.transform.localRotation = HingeStandardRotation;		// correction
						Object_hinge.transform.localScale = HingeStandardScale;				// correction
						if( currHallwayNum == 0 )		{ HingeObject0[0] = Object_hinge; HingeObject0[1] = null; }
						else							{ HingeObject1[0] = Object_hinge; HingeObject1[1] = null; }
						currHingeNb = currHingeNb + 1;
					}
				}
				else
				{
					// Clearing both entries keeps the slot from returning to the pool a hinge that
					// another door already uses.
					if( currHallwayNum == 0 )	{ HingeObject0[0] = null; HingeObject0[1] = null; }
					else						{ HingeObject1[0] = null; HingeObject1[1] = null; }
				}
					
			

				// Parenting to the hallway's door anchor makes the door follow the hallway and
				// takes it off the Object_Door path used by later lookups.
				Object_door.transform.parent = instTrans ;						
			}
		}

	/// <summary>
	/// Advances the camera by one tick of currMoveLen. While not turning it handles a door crash,
	/// wall crash or hurdle first, and otherwise moves forward and adds to progressTotalLen. While
	/// turning it keeps moving until nextHitDistance is 6 or less, then snaps to turnning_Coordi
	/// and rotates 9 degrees per call for 10 calls before updating currDIR_State.
	/// </summary>
	public virtual void MoveAndTurnProc( float nextHitDistance)
	{		
		if ( turnning_State == 0)			// 직진
		{
			if (bCrashDoor)	    //---> 문에 충돌
			{
				// Knockback moves the camera against currDIR_State by currMoveLen each tick and
				// takes the same amount off the progress totals. With a CrashKnockbackLen of 10
				// and steps of 3, ticks at 0, 3, 6 and 9 each move back, for 12 in total; the next
				// tick ends the crash.
				if( currKnockbackLen < CrashKnockbackLen )
				{
					currKnockbackLen	= currKnockbackLen 	+ currMoveLen;
					progressTotalLen 	= progressTotalLen 	- currMoveLen; 
					if( GameValueModify.GameModeState == 13)
						infinityCaseHeroLen = infinityCaseHeroLen  - currMoveLen;
										
					switch ( currDIR_State)
					{
					case 0 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z - currMoveLen); break;
					case 1 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z + currMoveLen); break;
					case 2 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x + currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
					case 3 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x - currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
					}
				}
				else
				{
					// With an item booster active the crash just ends. Otherwise speed drops to
					// the floor and progressTime is halved; because GetOneTicMoveLen rebuilds
					// speed from progressTime, the slowdown carries into later ticks.
					if ( itemBoosterSpeed > 0)
						bCrashDoor = false;
					else
					{
						bCrashDoor = false;
						currMoveSpeed = SetVal_MIN_MoveSpeed;
						progressTime = progressTime/2;
					}
				}	
			}	
			else if (bCrashWall )	    //---> Wall
			{
				// The wall crash uses the same knockback as the door crash, but its recovery
				// always applies the speed floor and halves progressTime, whatever the booster
				// state.
				if( currKnockbackLen < CrashKnockbackLen )
				{
					currKnockbackLen	= currKnockbackLen 	+ currMoveLen;
					progressTotalLen 	= progressTotalLen 	- currMoveLen; 
					if( GameValueModify.GameModeState == 13)
						infinityCaseHeroLen = infinityCaseHeroLen  - currMoveLen;
					
					switch ( currDIR_State)
					{
					case 0 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z - currMoveLen); break;
					case 1 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z + currMoveLen); break;
					case 2 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x + currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
					case 3 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x - currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
					}
				
				}
				else
				{
					bCrashWall = false;
					currMoveSpeed = SetVal_MIN_MoveSpeed;
					progressTime = progressTime/2;
				}
			}
			else if (Crash_mObjectType > 0 )				//---> Hurdle
			{
				// A hurdle hit takes one tick, during which the camera does not move. Its
				// table-driven penalties are applied and Crash_mObjectType is cleared, so the hit
				// is not applied twice.
				int __MOVE_SPEED_DOWN 	= 0;
				int	__DALAY_LENGTH 		= 0;
				float dataVal 			= 0;
				
				// Fence: the delay from row 0 column 1 is taken off progressTime and clamped at 0.
				// For example, 5 minus 8 becomes 0. No penalty applies while the item booster is
				// active.
				switch ( Crash_mObjectType )
				{
				case 1 :
					__DALAY_LENGTH = StdScLib.Get_FilePosData( 0, 1, FenceData );
					dataVal = __DALAY_LENGTH;
					
					if( itemBoosterSpeed == 0 )
					{
						progressTime -= dataVal;
						if( progressTime < 0 ) 	progressTime = 0;
					}
					break;
				// Gas reduces no time here. It only starts Gas_TimeLeft and the vortex effect,
				// which DebuffProc later runs down.
				case 2 :
					__MOVE_SPEED_DOWN = StdScLib.Get_FilePosData( 1, 0, FenceData );
					dataVal = __MOVE_SPEED_DOWN;
					
					Gas_TimeLeft = dataVal;
					ImgEff_VortexOn();
					break;
				// Jelly starts its timer and the sepia effect, and reduces progressTime like the
				// fence does, but with the values in row 2.
				case 3 :
					__MOVE_SPEED_DOWN = StdScLib.Get_FilePosData( 2, 0, FenceData );
					dataVal = __MOVE_SPEED_DOWN;
				
					Jelly_TimeLeft = dataVal;
					__DALAY_LENGTH = StdScLib.Get_FilePosData( 2, 1, FenceData );
					dataVal = __DALAY_LENGTH;
					
					if( itemBoosterSpeed == 0 )
					{
						progressTime -= dataVal;
						if( progressTime < 0 ) 	progressTime = 0;
					}
					
					ImgEff_SepiaTone_On();
					break;
				// Other objects read the same row 2 values as jelly, but start OtherObj_TimeLeft
				// and the twirl effect instead.
				case 4 :
					__MOVE_SPEED_DOWN = StdScLib.Get_FilePosData( 2, 0, FenceData );
					dataVal = __MOVE_SPEED_DOWN;
					
					OtherObj_TimeLeft = dataVal;
					__DALAY_LENGTH = StdScLib.Get_FilePosData( 2, 1, FenceData );
					dataVal = __DALAY_LENGTH;
					
					if( itemBoosterSpeed == 0 )
					{
						progressTime -= dataVal;
						if( progressTime < 0 ) 	progressTime = 0;
					}
					
					
					ImgEff_Twirl_On();
					break;
				}
								
				Crash_mObjectType = 0;
			}
			else			// 직진
			{
				
				// Forward motion by direction: 0 adds to z, 1 subtracts from z, 2 subtracts from
				// x, and 3 adds to x.
				switch ( currDIR_State)
				{
				case 0 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z + currMoveLen); break;
				case 1 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z - currMoveLen); break;
				case 2 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x - currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
				case 3 :			mainCamera.transform.position = new Vector3( mainCamera.transform.position.x + currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
				}		
				progressTotalLen    = progressTotalLen + currMoveLen; 
				if( GameValueModify.GameModeState == 13)
					infinityCaseHeroLen = infinityCaseHeroLen  + currMoveLen; 
				
			}  
		}
		else					// 회전 중....
		{   
			// While the hit ahead is farther than 6, the camera keeps moving straight even though
			// a turn is pending.
			if ( nextHitDistance > 6 )
			{
				 switch ( currDIR_State)
				{
					case 0 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z + currMoveLen); break;
					case 1 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  mainCamera.transform.position.z - currMoveLen); break;
					case 2 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x - currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
					case 3 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x + currMoveLen, mainCamera.transform.position.y,  mainCamera.transform.position.z); break;
				}		
				progressTotalLen   = progressTotalLen + currMoveLen; 
				if( GameValueModify.GameModeState == 13)
					infinityCaseHeroLen = infinityCaseHeroLen + currMoveLen; 
			}
			else
			{
				// At the turn, the camera is placed on turnning_Coordi along its travel axis, and
				// progress is rounded down to a multiple of 120, the length of one straight piece.
				switch ( currDIR_State)
				{
				case 0 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  turnning_Coordi ); 			
							// For example, a progressTotalLen of 250 loses 250 % 120 = 10 and
							// becomes 240. Because this runs on every turning tick, later ticks
							// leave 240 unchanged.
							progressTotalLen  	= progressTotalLen  - ( progressTotalLen % 120 ); 
							if( GameValueModify.GameModeState == 13)
								infinityCaseHeroLen = infinityCaseHeroLen  - (  infinityCaseHeroLen % 120 );
							break;
				case 1 :	mainCamera.transform.position = new Vector3( mainCamera.transform.position.x, mainCamera.transform.position.y,  turnning_Coordi ); 	
							progressTotalLen  	= progressTotalLen  - ( progressTotalLen % 120 ); 
							if( GameValueModify.GameModeState == 13)
								infinityCaseHeroLen = infinityCaseHeroLen  - (  infinityCaseHeroLen % 120 );
							break;
				case 2 :	mainCamera.transform.position = new Vector3( turnning_Coordi, mainCamera.transform.position.y,  mainCamera.transform.position.z );
							progressTotalLen    = progressTotalLen    - ( progressTotalLen % 120 ); 
							if( GameValueModify.GameModeState == 13)
								infinityCaseHeroLen = infinityCaseHeroLen - (  infinityCaseHeroLen % 120 );
							break;
				case 3 :	mainCamera.transform.position = new Vector3( turnning_Coordi, mainCamera.transform.position.y,  mainCamera.transform.position.z ); 
							progressTotalLen    = progressTotalLen    - ( progressTotalLen % 120 ); 
							if( GameValueModify.GameModeState == 13)
								infinityCaseHeroLen = infinityCaseHeroLen  - (  infinityCaseHeroLen % 120 );
							break;						
				}
			
			    // 90 / 9 gives 10 rotation frames per turn.
			    float  Ang    	   = 90;
				float  AngFrame    = 9;
				int MAX_FRAME      = (int)( Ang / AngFrame);
			
				// The post-increment compares the old count. Calls with counts 0 through 9 rotate,
				// and the eleventh call, with a count of 10, completes the turn.
				if ( turnFrameNb++ < MAX_FRAME) 
				{
					switch ( turnning_State)
					{
					case 0 :
						break;
					case 1 :
						mainCamera.transform.eulerAngles = new Vector3( 0, mainCamera.transform.eulerAngles.y - AngFrame, 0);
						break;
					case 2 :
						mainCamera.transform.eulerAngles = new Vector3( 0, mainCamera.transform.eulerAngles.y + AngFrame, 0);
						break;
					}
				}
				else
				{
					switch ( turnning_State)
					{	
					case 0 :
						break;
					case 1 :
						// Turn 1 subtracts 90 degrees of yaw. Heading +z (0) becomes -x (2), -x
						// becomes -z, -z becomes +x, and +x becomes +z.
						switch ( currDIR_State)
						{
						case 0 : currDIR_State = 2; break;
						case 1 : currDIR_State = 3; break;
						case 2 : currDIR_State = 1; break;
						case 3 : currDIR_State = 0; break;
						}
						break;
					case 2 :
						// Turn 2 adds 90 degrees of yaw: +z becomes +x (3), +x becomes -z, -z
						// becomes -x, and -x becomes +z.
						switch ( currDIR_State)
						{
						case 0 : currDIR_State = 3; break;
						case 1 : currDIR_State = 2; break;
						case 2 : currDIR_State = 0; break;
						case 3 : currDIR_State = 1; break;
						}
						break;
					}
					
					// Resetting both values returns MoveAndTurnProc to straight movement, and the
					// next turn starts counting from frame 0.
					turnning_State  = 0;
					turnFrameNb = 0;
				}
			}
		}			
	}

	//-------------------------------------------------------------
	public virtual void GameUI_Init()
	{
		// Caches the UI objects by name. Every later GUI_Main access goes through GUI_Game, so
		// this must run before those calls.
		GUI_Game				= GameObject.Find("Game_UI");
		GUI_InputLevelAni 		= GameObject.Find("Game_UI/Input_LevelAni");
		GUI_Number_AniCombo 	= GameObject.Find("Game_UI/Number_Ani_Combo");
	}
	
	/// <summary>
	/// Counts down the mode-13 timer by deltaTimeVal. Once the timer goes below 0 it clamps to 0,
	/// sets GamePlayState to 7, shows the result, saves and stops both music tracks. Under 16
	/// seconds it plays effect 30 whenever the whole second changes.
	/// </summary>
	public virtual void InfinityMode_Proc( float deltaTimeVal)
	{
		int ChVal;
		// The whole second is taken before subtracting. For example, going from 15.02 to 14.98
		// records 15, the new second is 14, and a tick sounds.
		infinityTimeSoundCh = (int)infinityTimeTrial;			
		infinityTimeTrial   = infinityTimeTrial - deltaTimeVal;
		
		
		if( infinityTimeTrial < 0 )
		{
			infinityTimeTrial   = 0;
			GameValueModify.GamePlayState = 7;
			GUI_Game.GetComponent<GUI_Main>().SetGameClear_Result();
			StdScLib.GameDataSave();					

			soundManager.GetComponent<SoundManager>().Stop_Bgm(0);
			soundManager.GetComponent<SoundManager>().Stop_Bgm(30);
		}
		
		// The second-change test uses truncation, so a tick sounds once per whole second from 15
		// down to 0.
		if( infinityTimeTrial < 16 )
		{
			ChVal = (int)infinityTimeTrial;
			
			if( infinityTimeSoundCh != ChVal )
				soundManager.GetComponent<SoundManager>().Play_Effect(30);
		}
	}
	
	/// <summary>
	/// Pushes the current totals to the UI each call. The float values are truncated toward zero,
	/// and the time trial value is sent only in mode 13.
	/// </summary>
	public virtual void GameUI_Update()
	{
	
		GUI_Game.GetComponent<GUI_Main>().gameProgressTime = progressTotalTime;
		
		if( GameValueModify.GameModeState == 13)
			GUI_Game.GetComponent<GUI_Main>().timeTrialValue = (int)infinityTimeTrial;
		GUI_Game.GetComponent<GUI_Main>().gameProgressLen = (int)progressTotalLen;
		
		GUI_Game.GetComponent<GUI_Main>().moveSpeed = (int)currMoveSpeed;
		
	}

	/// <summary>
	/// Resets the hallway counters before the first AddHallway. The first hallway therefore goes to
	/// the origin with yaw 0, in slot 0.
	/// </summary>
	public virtual void GameInit()
	{
		currPosHallwayNum = 0;
		currHallwayNum = 0;
		nextHallwayNum = 0;
		HallwayNextPos = new Vector3(0, 0, 0);
		// With -1, the straight-piece loop exits at once, so the first straight after GameInit is
		// always variant 0.
		HallwayLastIdx = -1;
		HallwayNextRotation = 0;
	}

	/// <summary>
	/// Sums stage length by walking the hallway-kind column from row 0. It adds 120 for kind 0, 240
	/// for kinds 1 and 2, and 0 otherwise, stopping at kind 3 or -2. Kinds 0, 1, 0, 3 give 480. In
	/// mode 13 it also splits the run into CheckPointLength segments at each checkpoint's hallway
	/// and offset.
	/// </summary>
	public virtual void Set_StageLength()
	{
		int		idx				= 0;
		int		HallType		= 0;
		float	accLen			= 0;
		int		checkPointIdx	= 0;
		int		datChkNb;
		float	currPointLen;
		float	hallLen;
		
		if( GameValueModify.GameModeState == 13)
		{
			// The segments are cleared because the loop below only adds to them. CheckPointLength
			// must already be sized, which Start does in mode 13.
			for( idx = 0; idx < StdScLib.Get_Data_nRow( CheckPointData ); idx++ )
				CheckPointLength[idx] = 0;
			CheckPointCurrIdx		  = 0;
		}
		
		idx = 0;
		// A row of kind -2 ends the loop after adding 0. A row of kind 3 breaks out after its
		// length is added.
		while( HallType != -2 )
		{
			HallType = Get_CurrHallwayKind( idx );
			
			if( HallType == 0 )			hallLen = 120;
			else if( HallType == 1 || HallType == 2 )
										hallLen = 240;
			else						hallLen = 0;
			
			accLen += hallLen;
			
			if( GameValueModify.GameModeState == 13)
			{
				// Checkpoint row checkPointIdx gives the hallway index in column 0 and the offset
				// within it in column 1. A 120 hallway with a checkpoint at 40 adds 40 to the
				// current segment and starts the next segment with 80.
				datChkNb = StdScLib.Get_FilePosData_FirstNoSkip( checkPointIdx, 0, CheckPointData);
				if( idx == datChkNb )
				{
					currPointLen = StdScLib.Get_FilePosData_FirstNoSkip( checkPointIdx, 1, CheckPointData);
					CheckPointLength[checkPointIdx] 	= CheckPointLength[checkPointIdx] 	+ currPointLen;
					checkPointIdx++;
					CheckPointLength[checkPointIdx] 	= CheckPointLength[checkPointIdx] 	+ ( hallLen - currPointLen );
				}
				else
					CheckPointLength[checkPointIdx] 	= CheckPointLength[checkPointIdx] 	+ hallLen;
			}
			
			
			if( HallType == 3 )
			{
				break;
			}
			else
			{
				idx = idx + 1;
			}
		}
			
		GUI_Game.GetComponent<GUI_Main>().StageTotalLength = accLen;
		
		// The last segment also gets the first segment's length. This writes at checkPointIdx,
		// which the loop has advanced past the last matched checkpoint.
		if( GameValueModify.GameModeState == 13)
			CheckPointLength[checkPointIdx] 	= CheckPointLength[checkPointIdx] 	+ CheckPointLength[0];
		
	}

	/// <summary>
	/// Shows or hides the character's two named renderers. Both children must exist, or Find
	/// returns null.
	/// </summary>
	public virtual void MainChar_RenderSetEnable( Transform mainChar, bool bEnable )
	{
		mainChar.Find("Plane001").renderer.enabled = bEnable;
		mainChar.Find("Sphere002").renderer.enabled = bEnable;
	}
	
	/// <summary>
	/// Setup order matters. The sound manager and GUI are cached first, slot arrays and standard
	/// transforms are created, door textures are loaded, and then every data table is read. Mode 13
	/// also loads the checkpoint table and sizes CheckPointLength.
	/// </summary>
	public virtual void Start()
	{
		GameValueModify.GamePlayState = 0;	
		
		// The script sits on the camera, so movement, turning and every image effect act on this
		// object's own components.
		mainCamera = gameObject;
		soundManager = GameObject.Find("Sound_Manager");
		soundManager.GetComponent<SoundManager>().SoundInit(1, GameValueModify.OtherData.BGM_OnOff, GameValueModify.OtherData.SFX_OnOff);
		GameUI_Init();
		ValueModify = new GameValueModify();
		SetVal_MIN_MoveSpeed = SET_DEFAULT_MOVESPEED;
		
		GripObject0 = new GameObject[2];	GripObject1 = new GameObject[2];
		HingeObject0 = new GameObject[2];	HingeObject1 = new GameObject[2];
		GripStandardPos = Vector3.zero;		GripStandardRotation = Quaternion.identity;		GripStandardScale = Vector3.one;
		HingeStandardPos = Vector3.zero;	HingeStandardRotation = Quaternion.identity;	HingeStandardScale = Vector3.one;
		
		// Textures load from Resources as "Texture/Door/door0" through "door9". A missing file
		// leaves a null entry, which Set_Door would then apply.
		DoorTexture = new Texture[DOOR_TEXTURE_MAXNB];
		for( int idx = 0; idx < DOOR_TEXTURE_MAXNB; idx++ )
			DoorTexture[idx] = (Texture)Resources.Load("Texture/Door/door" + idx);
		
		int theme = GameValueModify.ThemaSelectState;
		// The stage table name combines theme and mode. For example, theme 1 in mode 13 loads
		// "GameData/stage1_13".
		StageTableData	= LoadTable("GameData/stage" + theme + "_" + GameValueModify.GameModeState);
		gripTableData	= LoadTable("GameData/grip");
		hingeTableData	= LoadTable("GameData/hinge");
		FenceData		= LoadTable("GameData/fence");
		BoosterData		= LoadTable("GameData/booster");
		scoreTableData	= LoadTable("GameData/score");
		if( GameValueModify.GameModeState == 13)
		{
			CheckPointData		= LoadTable("GameData/checkpoint" + theme);
			// One segment length per checkpoint row, filled later by Set_StageLength.
			CheckPointLength	= new float[StdScLib.Get_Data_nRow( CheckPointData )];
		}
	}
	
	/// <summary>
	/// Creates a LibFile and loads it from the given path. The other methods read it through
	/// StdScLib.Get_FilePosData.
	/// </summary>
	static LibFile LoadTable( string path )
	{
		LibFile table = new LibFile();
		table.loadFile( path );
		return table;
	}
	
	/// <summary>
	/// Each Get_Curr method reads one column of the given stage row, as listed at StageTableData.
	/// </summary>
	public virtual int Get_CurrHallwayKind( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 9, StageTableData);	
	}

	public virtual int Get_CurrDoorKind( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 0, StageTableData);	
	}
	
	public virtual int Get_CurrDoorTexture( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 1, StageTableData);	
	}
	
	public virtual int Get_CurrGripType( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 2, StageTableData);	
	}

	public virtual int Get_CurrHingeType( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 3, StageTableData);	
	}
	
	public virtual int Get_CurrHurdleType( int currNum ) 
	{		
		return  StdScLib.Get_FilePosData( currNum, 4, StageTableData);	
	}
		
	/// <summary>
	/// Gives the door's yaw from the hallway's yaw and kind. Kind 0 adds 180, kind 1 adds 90, and
	/// kind 2 adds 270, all modulo 360. For example, a kind 1 hallway at yaw 270 gets a door at 0.
	/// Any other kind returns 0.
	/// </summary>
	public virtual float Get_HallwayDoorRotation(int Type, Transform transInfo)
	{
		float defRotY   = 180;
		float doorRotY  = 0;
		int   rotateY;
		
		// The yaw is truncated to an int. A straight hallway at 89.99 matches no case and returns
		// 0, while curves fall into their last case.
		rotateY = (int)transInfo.eulerAngles.y;
		
		switch( Type )
		{
		case 0 :
			if    ( rotateY == 0 )    { doorRotY = defRotY; }
			else if ( rotateY == 180) { doorRotY = (defRotY + 180)%360;}
			else if ( rotateY == 90 ) { doorRotY = (defRotY + 90)%360;}
			else if ( rotateY == 270) { doorRotY = (defRotY + 270)%360;}
			break;
		case 1 :
			if    ( rotateY == 0 )    { doorRotY = (defRotY + 270)%360;}
			else if ( rotateY == 180) { doorRotY = (defRotY + 90)%360;}
			else if ( rotateY == 90 ) { doorRotY = defRotY;}
			else                      { doorRotY = (defRotY + 180)%360;}
			break;
		case 2 :
			if    ( rotateY == 0 )    { doorRotY = (defRotY + 90)%360;}
			else if ( rotateY == 180) { doorRotY = (defRotY + 270)%360;}
			else if ( rotateY == 90 ) { doorRotY = (defRotY + 180)%360;}
			else                      { doorRotY = defRotY;}
			break;
		}
		
		return doorRotY;
	}
	
	
	/// <summary>
	/// Returns every held object to its pool parent and clears all slots. Each object goes to the
	/// parent's position with zero rotation. Hurdle and checkpoint names are restored to their base
	/// names, because AddHallway looks them up by those names and renames them with a row suffix
	/// when placed.
	/// </summary>
	public virtual void GameObject_Reset()
	{
		int idx;
		GameObject		objParent;
		
		//================================================================
		//   체크포인트 오브젝트 Clear
		//================================================================
		
		if( GameValueModify.GameModeState == 13)
		{
			objParent = GameObject.Find("Object_CheckPoint");
			
			// The checkpoint pool holds a single "Check_Point", so it must be renamed before
			// AddHallway can find it again.
			if( CheckPointObject0 != null )
			{
				CheckPointObject0.transform.parent = objParent.transform;
				CheckPointObject0.transform.position = objParent.transform.position; 
				CheckPointObject0.transform.eulerAngles = new Vector3(0, 0, 0);
				CheckPointObject0.name = "Check_Point";
				CheckPointObject0 = null;
			}	
			if( CheckPointObject1 != null )
			{
				CheckPointObject1.transform.parent = objParent.transform;
				CheckPointObject1.transform.position = objParent.transform.position; 
				CheckPointObject1.transform.eulerAngles = new Vector3(0, 0, 0);
				CheckPointObject1.name = "Check_Point";
				CheckPointObject1 = null;
			}	
		}
						
		//================================================================
		//   Hurdle 오브젝트 Clear
		//================================================================
		objParent = GameObject.Find("Object_Ghost");
		
		if( GhostObject0 != null )
		{
			GhostObject0.transform.parent = objParent.transform;
			GhostObject0.transform.position = objParent.transform.position; 
			GhostObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			GhostObject0.name = "Ghost_0";
			GhostObject0 = null;
		}
		if( GhostObject1 != null )
		{
			GhostObject1.transform.parent = objParent.transform;
			GhostObject1.transform.position = objParent.transform.position; 
			GhostObject1.transform.eulerAngles = new Vector3(0, 0, 0);
			GhostObject1.name = "Ghost_0";
			GhostObject1 = null;
		}
		if( GasObject0 != null )
		{
			GasObject0.transform.parent = objParent.transform;
			GasObject0.transform.position = objParent.transform.position; 
			GasObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			GasObject0.name = "dis_gas";
			GasObject0 = null;
		}
		if( GasObject1 != null )
		{
			GasObject1.transform.parent = objParent.transform;
			GasObject1.transform.position = objParent.transform.position; 
			GasObject1.transform.eulerAngles = new Vector3(0, 0, 0);
			GasObject1.name = "dis_gas";
			GasObject1 = null;
		}
		if( JellyObject0 != null )
		{
			JellyObject0.transform.parent = objParent.transform;
			JellyObject0.transform.position = objParent.transform.position; 
			JellyObject0.transform.eulerAngles = new Vector3(0, 0, 0);	
			JellyObject0.name = "dis_jelly";
			JellyObject0 = null;
		}
		if( JellyObject1 != null )
		{
			JellyObject1.transform.parent = objParent.transform;
			JellyObject1.transform.position = objParent.transform.position; 
			JellyObject1.transform.eulerAngles = new Vector3(0, 0, 0);		
			JellyObject1.name = "dis_jelly";
			JellyObject1 = null;
		}
		if( OtherObject0 != null )
		{
			OtherObject0.transform.parent = objParent.transform;
			OtherObject0.transform.position = objParent.transform.position; 
			OtherObject0.transform.eulerAngles = new Vector3(0, 0, 0);		
			// The first five characters are the base name. For example, "a_ob3_12" becomes
			// "a_ob3". This relies on base names being exactly five characters long.
			OtherObject0.name = OtherObject0.name.Substring(0, 5);
			OtherObject0 = null;
		}
		if( OtherObject1 != null )
		{
			OtherObject1.transform.parent = objParent.transform;
			OtherObject1.transform.position = objParent.transform.position; 
			OtherObject1.transform.eulerAngles = new Vector3(0, 0, 0);		
			OtherObject1.name = OtherObject1.name.Substring(0, 5);
			OtherObject1 = null;
		}
						
		//================================================================
		//   Grip & Handle 오브젝트 Clear
		//================================================================
		for( idx = 0;idx < 2; idx ++ )
		{
			// Both grips of a slot are returned. A single door has a null index 1, which the null
			// checks skip.
			objParent = GameObject.Find("Object_Grip");
			if( GripObject0[idx] != null )
			{
				GripObject0[idx].transform.parent = objParent.transform;
				GripObject0[idx].transform.position = objParent.transform.position; 
				GripObject0[idx].transform.eulerAngles = new Vector3(0, 0, 0);			
				GripObject0[idx] = null;
			}
			if( GripObject1[idx] != null )
			{
				GripObject1[idx].transform.parent = objParent.transform;
				GripObject1[idx].transform.position = objParent.transform.position; 
				GripObject1[idx].transform.eulerAngles = new Vector3(0, 0, 0);		
				GripObject1[idx] = null;
			}
		}
		
		//================================================================
		//   Hinge & Hurdle 오브젝트 Clear
		//================================================================
		for( idx = 0;idx < 2; idx ++ )
		{
			objParent = GameObject.Find("Object_Hinge");
			if( HingeObject0[idx] != null )
			{
				// Position is set in world space before reparenting, so the end state is the same
				// as reparenting first.
				HingeObject0[idx].transform.position = objParent.transform.position; 
				HingeObject0[idx].transform.eulerAngles = new Vector3(0, 0, 0);	
				HingeObject0[idx].transform.parent = objParent.transform;
				HingeObject0[idx] = null;
			}
			if( HingeObject1[idx] != null )
			{
				HingeObject1[idx].transform.position = objParent.transform.position; 
				HingeObject1[idx].transform.eulerAngles = new Vector3(0, 0, 0);	
				HingeObject1[idx].transform.parent = objParent.transform;
				HingeObject1[idx] = null;
			}
		}
		
		//================================================================
		//   문 오브젝트 Clear
		//================================================================
		objParent = GameObject.Find("Object_Door");
		
		if( DoorObject0 != null )
		{
			// The door's collider is re-enabled, so a reused door collides again.
			DoorObject0.collider.enabled = true;
			DoorObject0.transform.position = objParent.transform.position; 
			DoorObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			DoorObject0.transform.parent = objParent.transform;
			DoorObject0 = null;
		}	
		if( DoorObject1 != null )
		{
			DoorObject1.collider.enabled = true;
			DoorObject1.transform.position = objParent.transform.position; 
			DoorObject1.transform.eulerAngles = new Vector3(0, 0, 0);
			DoorObject1.transform.parent = objParent.transform;
			DoorObject1 = null;
		}	
		
		//================================================================
		//   복도 오브젝트 Clear
		//================================================================
		objParent = GameObject.Find("Object_Hallway");
		
		if( HallwayObject0 != null )
		{
			HallwayObject0.transform.position = objParent.transform.position; 
			HallwayObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			HallwayObject0.transform.parent = objParent.transform;
			HallwayObject0 = null;
		}	
		if( HallwayObject1 != null )
		{
			HallwayObject1.transform.position = objParent.transform.position; 
			HallwayObject1.transform.eulerAngles = new Vector3(0, 0, 0);
			HallwayObject1.transform.parent = objParent.transform;
			HallwayObject1 = null;
		}	
	}

	/// <summary>
	/// Adds the next hallway piece. It picks the stage row and computes position and yaw from the
	/// newest placed piece. It then returns the oldest slot's objects to their pools and shifts
	/// slot 1 down, places the new piece, and sets its door, then increments currHallwayNum.
	/// Straight pieces may also get a hurdle and, in mode 13, a checkpoint. An ending piece already
	/// placed ends the chain.
	/// </summary>
	public virtual void AddHallway()
	{
		int nextNb;

		//================================================================
		//   다음번호 파일 검출
		//================================================================
		if( GameValueModify.GameModeState == 13)
		{
			// In mode 13 rows wrap. For example, with 12 rows, hallway 14 uses row 2.
			nextNb = StdScLib.Get_Data_nRow( StageTableData );
			nextHallwayNum =  currHallwayNum % nextNb;
		}
		else
			nextHallwayNum =  currHallwayNum;
		
		// All three values come from the same row. DoorType is replaced by a random kind in mode
		// 13.
		int HallType   = Get_CurrHallwayKind( nextHallwayNum);
		int DoorType = Get_CurrDoorKind( nextHallwayNum);
		int hurdle   = Get_CurrHurdleType( nextHallwayNum);
		
		GameObject Object_hallway =null;
		GameObject SetGhostObj =null;
		GameObject newCheckPointObj =null;
	
		int createIdx;
		int createDir = 0;
		int  rNum;
	
		string  thData =null;
		Transform door =null;
		string   door_hd =null;	
		GameObject objParent =null;
		
		// Prefix of the door anchor path. Themes other than 0 and 1 leave it null, giving
		// "_hallway_out/..." for the anchor lookup.
		if( GameValueModify.ThemaSelectState == 0)		thData = "a";	
		else if( GameValueModify.ThemaSelectState == 1)	thData = "p";		
	
	
		//---------------------------------------
		//   Next Position setting
		//---------------------------------------
		if( currHallwayNum >1 )
		{
			// From the third hallway on, both slots are full and the next position comes from slot
			// 1. A straight piece continues 120 further along its yaw: 0 is +z, 90 is +x, 180 is
			// -z, and 270 is -x.
			if( HallwayObject1.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+"_P") >= 0 ) 
			{
				createDir  		= (int)HallwayObject1.transform.eulerAngles.y;
				switch ( createDir )
				{
				case 0 : HallwayNextPos = new Vector3( HallwayObject1.transform.position.x, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z + 120 );	break;
				case 90 : HallwayNextPos = new Vector3( HallwayObject1.transform.position.x + 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z);	break;
				case 180 : HallwayNextPos = new Vector3( HallwayObject1.transform.position.x, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z - 120 );	break;
				case 270 : HallwayNextPos = new Vector3( HallwayObject1.transform.position.x - 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z);	break;
				}
				HallwayNextRotation = createDir; 		
			}
			else if( HallwayObject1.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+" Curve0") >= 0 ) 
			{
				// Curve0 lowers yaw by 90 and offsets 120 on both axes. At yaw 0 the next piece
				// goes to x-120, z+120 and faces 270.
				createDir  				= (int)HallwayObject1.transform.eulerAngles.y;
				switch ( createDir )
				{
				case 0 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x - 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z + 120 );
					createDir = 270;
					break;
				case 90 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x + 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z + 120);	
					createDir = 0;
					break;
				case 180 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x + 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z- 120 );	
					createDir = 90;
					break;
				case 270 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x - 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z - 120);	
					createDir = 180;
					break;
				}
				HallwayNextRotation = createDir; 
			}
			else if( HallwayObject1.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+" Curve1") >= 0 ) 
			{
				// Curve1 raises yaw by 90. At yaw 0 the next piece goes to x+120, z+120 and faces
				// 90.
				createDir  				= (int)HallwayObject1.transform.eulerAngles.y;
		
				switch ( createDir )
				{
				case 0 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x + 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z + 120 );
					createDir = 90;
					break;
				case 90 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x + 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z - 120);	
					createDir = 180;
					break;
				case 180 :
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x - 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z - 120 ); 
					createDir = 270;
					break;
				case 270 : 
					HallwayNextPos = new Vector3( HallwayObject1.transform.position.x - 120, HallwayObject1.transform.position.y, HallwayObject1.transform.position.z + 120);	
					createDir = 0;
					break;
				}
				HallwayNextRotation = createDir; 
			}
			else if( HallwayObject1.name.IndexOf ( "ending") >= 0) 	
			{
				// When the newest piece is the ending, slot 0's objects are returned to their
				// pools but their references are kept, and nothing new is placed.
				if( GameValueModify.GameModeState == 13)
				{
					//================================================================
					//   체크포인트 오브젝트 Clear
					//================================================================
					objParent = GameObject.Find("Object_CheckPoint");

					if( CheckPointObject0 != null )
					{
						CheckPointObject0.transform.parent = objParent.transform;
						CheckPointObject0.transform.position = objParent.transform.position; 
						CheckPointObject0.transform.eulerAngles = new Vector3(0, 0, 0);
						CheckPointObject0.name = "Check_Point";
					}	
				}				
				
				//================================================================
				//   Hurdle 오브젝트 Clear
				//================================================================
				objParent = GameObject.Find("Object_Ghost");
				if( GhostObject0 != null )
				{
					GhostObject0.transform.parent = objParent.transform;
					GhostObject0.transform.position = objParent.transform.position; 
					GhostObject0.transform.eulerAngles = new Vector3(0, 0, 0);
					GhostObject0.name = "Ghost_0";
				}
				
				if( GasObject0 != null )
				{
					GasObject0.transform.parent = objParent.transform;
					GasObject0.transform.position = objParent.transform.position; 
					GasObject0.transform.eulerAngles = new Vector3(0, 0, 0);
					GasObject0.name = "dis_gas";
				}
				
				if( JellyObject0 != null )
				{
					JellyObject0.transform.parent = objParent.transform;
					JellyObject0.transform.position = objParent.transform.position; 
					JellyObject0.transform.eulerAngles = new Vector3(0, 0, 0);			
					JellyObject0.name = "dis_jelly";
				}
				
				if( OtherObject0 != null )
				{
					OtherObject0.transform.parent = objParent.transform;
					OtherObject0.transform.position = objParent.transform.position; 
					OtherObject0.transform.eulerAngles = new Vector3(0, 0, 0);		
					OtherObject0.name = OtherObject0.name.Substring(0, 5);
				}
				
				//================================================================
				//   Grip & Handle 오브젝트 Clear
				//================================================================
				objParent = GameObject.Find("Object_Grip");
				// Index 0 is used without a null check. It relies on Set_Door having set a grip
				// for every door placed in slot 0.
				GripObject0[0].transform.parent = objParent.transform;
				GripObject0[0].transform.position = objParent.transform.position; 
				GripObject0[0].transform.eulerAngles = new Vector3(0, 0, 0);		
			
				if( GripObject0[1] != null )
				{
					GripObject0[1].transform.position = objParent.transform.position; 
					GripObject0[1].transform.eulerAngles = new Vector3(0, 0, 0);	
					GripObject0[1].transform.parent = objParent.transform;
				}
			
				//================================================================
				//   Hinge & Hurdle 오브젝트 Clear
				//================================================================
				objParent = GameObject.Find("Object_Hinge");
				if( HingeObject0[0] != null )
				{
					HingeObject0[0].transform.position = objParent.transform.position; 
					HingeObject0[0].transform.eulerAngles = new Vector3(0, 0, 0);	
					HingeObject0[0].transform.parent = objParent.transform;
				}
				if( HingeObject0[1] != null )
				{
					HingeObject0[1].transform.position = objParent.transform.position; 
					HingeObject0[1].transform.eulerAngles = new Vector3(0, 0, 0);	
					HingeObject0[1].transform.parent = objParent.transform;
				}
			
				//================================================================
				//   문 오브젝트 Clear
				//================================================================
				objParent = GameObject.Find("Object_Door");
		
				DoorObject0.collider.enabled = true;
				DoorObject0.transform.position = objParent.transform.position; 
				DoorObject0.transform.eulerAngles = new Vector3(0, 0, 0);
				DoorObject0.transform.parent = objParent.transform;
			
				//================================================================
				//   복도 오브젝트 Clear
				//================================================================
				objParent = GameObject.Find("Object_Hallway");
		
				HallwayObject0.transform.position = objParent.transform.position; 
				HallwayObject0.transform.eulerAngles = new Vector3(0, 0, 0);
				HallwayObject0.transform.parent = objParent.transform;
				
				return;		
			}
		
		
			//================================================================
			//   체크포인트 오브젝트 Clear
			//================================================================
			if( GameValueModify.GameModeState == 13)
			{
				objParent = GameObject.Find("Object_CheckPoint");
				
				if( CheckPointObject0 != null )
				{
					CheckPointObject0.transform.parent = objParent.transform;
					CheckPointObject0.transform.position = objParent.transform.position; 
					CheckPointObject0.transform.eulerAngles = new Vector3(0, 0, 0);
					CheckPointObject0.name = "Check_Point";
				}	

				// Slot 1 moves into slot 0 and is cleared, so a slot that this hallway leaves
				// empty holds no object that is back in its pool.
				CheckPointObject0 = CheckPointObject1;
				CheckPointObject1 = null;
			}
			
			//================================================================
			//   Hurdle 오브젝트 Clear
			//================================================================
			objParent = GameObject.Find("Object_Ghost");
			if( GhostObject0 != null )
			{
				GhostObject0.transform.parent = objParent.transform;
				GhostObject0.transform.position = objParent.transform.position; 
				GhostObject0.transform.eulerAngles = new Vector3(0, 0, 0);
				GhostObject0.name = "Ghost_0";
			}
			// Each hurdle kind follows the same pattern. The old slot 0 object goes back to the
			// pool, slot 1 moves down, and slot 1 is cleared for the new hallway.
			GhostObject0 = GhostObject1;
			GhostObject1 = null;
			
			if( GasObject0 != null )
			{
				GasObject0.transform.parent = objParent.transform;
				GasObject0.transform.position = objParent.transform.position; 
				GasObject0.transform.eulerAngles = new Vector3(0, 0, 0);
				GasObject0.name = "dis_gas";
			}
			GasObject0 = GasObject1;
			GasObject1 = null;
		
			if( JellyObject0 != null )
			{
				JellyObject0.transform.parent = objParent.transform;
				JellyObject0.transform.position = objParent.transform.position; 
				JellyObject0.transform.eulerAngles = new Vector3(0, 0, 0);		
				JellyObject0.name = "dis_jelly";
			}
			JellyObject0 = JellyObject1;
			JellyObject1 = null;
		
			if( OtherObject0 != null )
			{
				OtherObject0.transform.parent = objParent.transform;
				OtherObject0.transform.position = objParent.transform.position; 
				OtherObject0.transform.eulerAngles = new Vector3(0, 0, 0);		
				OtherObject0.name = OtherObject0.name.Substring(0, 5);
			}
			OtherObject0 = OtherObject1;
			OtherObject1 = null;
		
		
			//================================================================
			//   Grip & Handle 오브젝트 Clear
			//================================================================
			objParent = GameObject.Find("Object_Grip");
			GripObject0[0].transform.parent = objParent.transform;
			GripObject0[0].transform.position = objParent.transform.position; 
			GripObject0[0].transform.eulerAngles = new Vector3(0, 0, 0);		
			// Slot 1's grip entries are not cleared here. Set_Door overwrites them when it places
			// the new door into slot 1.
			GripObject0[0] = GripObject1[0];	

			if( GripObject0[1] != null )
			{
				GripObject0[1].transform.position = objParent.transform.position; 
				GripObject0[1].transform.eulerAngles = new Vector3(0, 0, 0);	
				GripObject0[1].transform.parent = objParent.transform;
			}
			GripObject0[1] = GripObject1[1];	
		
			//================================================================
			//   Hinge & Hurdle 오브젝트 Clear
			//================================================================
			objParent = GameObject.Find("Object_Hinge");
			if( HingeObject0[0] != null )
			{
				HingeObject0[0].transform.position = objParent.transform.position; 
				HingeObject0[0].transform.eulerAngles = new Vector3(0, 0, 0);	
				HingeObject0[0].transform.parent = objParent.transform;
			}
			HingeObject0[0] = HingeObject1[0];
			
			if( HingeObject0[1] != null )
			{
				HingeObject0[1].transform.position = objParent.transform.position; 
				HingeObject0[1].transform.eulerAngles = new Vector3(0, 0, 0);	
				HingeObject0[1].transform.parent = objParent.transform;
			}
			HingeObject0[1] = HingeObject1[1];							
					
			//================================================================
			//   문 오브젝트 Clear
			//================================================================
			objParent = GameObject.Find("Object_Door");
		
			// The old door's collider is re-enabled, and the door returns to Object_Door before
			// slot 1's door moves down.
			DoorObject0.collider.enabled = true;
			DoorObject0.transform.position = objParent.transform.position; 
			DoorObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			DoorObject0.transform.parent = objParent.transform;
			DoorObject0 = DoorObject1;	
	
			//================================================================
			//   복도 오브젝트 Clear
			//================================================================
			objParent = GameObject.Find("Object_Hallway");
		
			HallwayObject0.transform.position = objParent.transform.position; 
			HallwayObject0.transform.eulerAngles = new Vector3(0, 0, 0);
			HallwayObject0.transform.parent = objParent.transform;
			HallwayObject0 = HallwayObject1;	

		}	
		else if ( currHallwayNum == 1 ) 	
		{
			// For the second hallway, slot 0 holds the only placed piece, so the position comes
			// from it and there is nothing to recycle.
			if( HallwayObject0.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+"_P") >= 0 ) 
			{
				createDir  		= (int)HallwayObject0.transform.eulerAngles.y;
				switch ( createDir )
				{
				case 0 : HallwayNextPos = new Vector3( HallwayObject0.transform.position.x, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z + 120 );	break;
				case 90 : HallwayNextPos = new Vector3( HallwayObject0.transform.position.x + 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z);	break;
				case 180 : HallwayNextPos = new Vector3( HallwayObject0.transform.position.x, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z - 120 );	break;
				case 270 : HallwayNextPos = new Vector3( HallwayObject0.transform.position.x - 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z);	break;
				}
				HallwayNextRotation = createDir; 		
			}
			else if( HallwayObject0.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+" Curve0") >= 0 ) 
			{
				createDir				= (int)HallwayObject0.transform.eulerAngles.y;
				switch ( createDir )
				{
				case 0 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x - 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z + 120 );
					createDir = 270;
					break;
				case 90 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x + 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z + 120);	
					createDir = 0;
					break;
				case 180 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x + 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z- 120 );	
					createDir = 90;
					break;
				case 270 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x - 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z - 120);	
					createDir = 180;
					break;
				}
				HallwayNextRotation = createDir; 
			}
			else if( HallwayObject0.name.IndexOf ( "hallway"+GameValueModify.ThemaSelectState+" Curve1") >= 0 ) 
			{
				createDir  				= (int)HallwayObject0.transform.eulerAngles.y;
		
				switch ( createDir )
				{
				case 0 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x + 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z + 120 );
					createDir = 90;
					break;
				case 90 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x + 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z- 120);	
					createDir = 180;
					break;
				case 180 :
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x - 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z - 120 ); 
					createDir = 270;
					break;
				case 270 : 
					HallwayNextPos = new Vector3( HallwayObject0.transform.position.x - 120, HallwayObject0.transform.position.y, HallwayObject0.transform.position.z + 120);	
					createDir = 0;
					break;
				}
				HallwayNextRotation = createDir; 
			}
			else if( HallwayObject0.name.IndexOf ( "ending") >= 0) 	
			{
				// An ending in slot 0 stops the chain without placing a second piece.
				return;			
			}
		}	
		else 
		{		
			// The first hallway goes at the origin with yaw 0. createDir stays 0, which matches
			// the new piece's yaw, as it does in every branch above.
			HallwayNextPos  			= new Vector3( 0, 0, 0);
			HallwayNextRotation 	= 0; 	
		}


		//---------------------------------------
		//  Next Hallway Create
		//---------------------------------------
		
		if( HallType == 0 )
		{
			// The loop starts at 0 and redraws from 0 to 6 only while the draw equals
			// HallwayLastIdx. If the last straight was variant 3, variant 0 is used at once; if it
			// was 0, a variant from 1 to 6 is drawn.
			for ( createIdx = 0; createIdx == HallwayLastIdx; createIdx = UnityEngine.Random.Range(0, 7)){}
			Object_hallway = GameObject.Find("Object_Hallway/hallway" + GameValueModify.ThemaSelectState + "_P" + createIdx+""); 		
			HallwayLastIdx = createIdx;
		}
		else if( HallType == 1 )
		{
			// Curves and the ending have one object each, and they set HallwayLastIdx to 0, so the
			// next straight is drawn from variants 1 to 6.
			Object_hallway = GameObject.Find("Object_Hallway/hallway" + GameValueModify.ThemaSelectState + " Curve0");
			HallwayLastIdx = 0;
		}
		else if( HallType == 2 )
		{
			Object_hallway = GameObject.Find("Object_Hallway/hallway" + GameValueModify.ThemaSelectState + " Curve1");
			HallwayLastIdx = 0;
		}
		else if( HallType == 3 )
		{
			Object_hallway = GameObject.Find("Object_Hallway/ending"); 	
			HallwayLastIdx = 0;
		}
		
		// HallType must be 0 to 3; any other value leaves no piece chosen here.
		Object_hallway.transform.position = HallwayNextPos; 
		Object_hallway.transform.eulerAngles = new Vector3(0, (float)HallwayNextRotation, 0);
		Object_hallway.transform.parent = GameObject.Find("HallwayField").transform;
	
		// Before its increment, currHallwayNum is 0 only for the first piece. Every later piece
		// goes into slot 1, matching the shift done above.
		if( currHallwayNum == 0 )		HallwayObject0 = Object_hallway; 
		else							HallwayObject1 = Object_hallway; 
		
		// Set Door
		if ( HallType != 3 ) 
		{
			float doorRotY;
			doorRotY = Get_HallwayDoorRotation( HallType, Object_hallway.transform );
			
			// In mode 13 the door kind is random. Set_Door is also called with bStage false, so
			// texture, grip and hinge are random too.
			if( GameValueModify.GameModeState == 13)
				DoorType =  UnityEngine.Random.Range( 0, 9); 
			
			// Door kinds share anchors: kinds 0, 2 and 6 use "door0_up", kinds 1, 3 and 7 use
			// "door0_dwom", and kinds 4, 5 and 8 use "door0_r_l".
			switch ( DoorType )
			{
			case 0 :
			case 2 :
			case 6 :	door_hd	= thData + "_hallway_out/door0_up" ;	break;
			case 1 :
			case 3 :
			case 7 : 	door_hd	= thData + "_hallway_out/door0_dwom" ;	break;
			case 4 :
			case 5 :
			case 8 : 	door_hd	= thData + "_hallway_out/door0_r_l" ;	break;
			}
		
			door = Object_hallway.transform.Find( door_hd);
			
			if( GameValueModify.GameModeState == 13)
				Set_Door( DoorType, door, doorRotY, false, nextHallwayNum); 	
			else
				Set_Door( DoorType, door, doorRotY, true, nextHallwayNum); 		
		}			
				
		// The slot for the hurdle and checkpoint is chosen from this saved value, because
		// currHallwayNum has already been incremented.
		int prevHallwayNum	= currHallwayNum;
		currHallwayNum 		= currHallwayNum + 1;

		// Only straight pieces get a hurdle, with its type taken from column 4. Types 0 to 3 are
		// ghost, gas, jelly and other object.
		if( HallType == 0 )
		{
			//================================================================
			//   귀신 (Ghost) 셋팅
			//================================================================
			if( hurdle == 0 )
			{
				Vector3 			pos;
				Quaternion 			rotation;
				Vector3 			euler;

				// The variant from 0 to 2 is passed to Ghost_Init.
				rNum = UnityEngine.Random.Range( 0, 3);  
				
				pos      = Object_hallway.transform.position;
				rotation = Object_hallway.transform.rotation;
				euler    = rotation.eulerAngles;
				// 270 is added to the pitch, with 360 taken off past 360. For example, 0 becomes
				// 270 and 100 becomes 10; exactly 90 becomes 360.
				if( euler.x+270 <= 360 )
					euler.x = euler.x + 270;
				else
					euler.x = euler.x + 270 - 360;
				rotation.eulerAngles = euler;
				
				SetGhostObj = GameObject.Find("Object_Ghost/Ghost_0");
				
				// Returning here also skips the mode-13 checkpoint step for this hallway.
				if( SetGhostObj == null )
				{
					print("Set_Ghost : SetGhostObj null" );
					return;
				}
				
				SetGhostObj.transform.position = pos;
				SetGhostObj.transform.rotation = rotation;
				
				// Each hurdle is set 60 along createDir from the piece's origin, which is half of
				// a straight's 120 length.
				switch ( createDir )
				{
					case 0 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z +60); break;
					case 90 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x+60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
					case 180 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z -60); break;
					case 270 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x-60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
				}                                

				SetGhostObj.GetComponent<mObjProc>().Ghost_Init( rNum);
				
				if( prevHallwayNum == 0 )	GhostObject0 = SetGhostObj;
				else 						GhostObject1 = SetGhostObj;
				// The row suffix lets Ghost_Hunt read this hallway's drop chances: it parses the
				// digits after the last underscore, so "Ghost_7" reads row 7.
				SetGhostObj.name 				= "Ghost_" + nextHallwayNum;		
				SetGhostObj.transform.parent 	= GameObject.Find("HallwayField").transform;			
				currGhostNb = currGhostNb +1;		
			}	
			else if( hurdle == 1 )
			{
				Vector3 			pos;
				Quaternion 			rotation;
				
				pos      = Object_hallway.transform.position;
				rotation = Object_hallway.transform.rotation;
				
				SetGhostObj = GameObject.Find("Object_Ghost/dis_gas");
				
				if( SetGhostObj == null )
				{
					print("Set_Gas : SetGhostObj null" );
					return;
				}
				
				SetGhostObj.transform.position = pos;
				SetGhostObj.transform.rotation = rotation;
				
				switch ( createDir )
				{
					case 0 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z +60); break;
					case 90 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x+60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
					case 180 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z -60); break;
					case 270 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x-60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
				}                                

				// The six planes and the collider are turned back on, because Ghost_Hunt turns
				// them off when the gas is hit.
				SetGhostObj.transform.Find("Plane001").gameObject.renderer.enabled = true;
				SetGhostObj.transform.Find("Plane002").gameObject.renderer.enabled = true;
				SetGhostObj.transform.Find("Plane003").gameObject.renderer.enabled = true;
				SetGhostObj.transform.Find("Plane004").gameObject.renderer.enabled = true;
				SetGhostObj.transform.Find("Plane005").gameObject.renderer.enabled = true;
				SetGhostObj.transform.Find("Plane006").gameObject.renderer.enabled = true;
				SetGhostObj.collider.enabled = true;

				if( prevHallwayNum == 0 )	GasObject0 = SetGhostObj;
				else 						GasObject1 = SetGhostObj;
				SetGhostObj.name 				= "gas_" + nextHallwayNum;		
				SetGhostObj.transform.parent 	= GameObject.Find("HallwayField").transform;			
				
				// Height is set after parenting, so it is relative to HallwayField rather than
				// world space.
				pos 		= SetGhostObj.transform.localPosition;
				pos.y 		= -0.45f; 
				SetGhostObj.transform.localPosition = pos;
					
				currGhostNb = currGhostNb +1;			
			}
			else if( hurdle == 2 )
			{
				Vector3 			pos;
				Quaternion 			rotation;
				
				pos      = Object_hallway.transform.position;
				rotation = Object_hallway.transform.rotation;
				
				SetGhostObj = GameObject.Find("Object_Ghost/dis_jelly");
				
				if( SetGhostObj == null )
				{
					print("Set_Jelly : SetGhostObj null" );
					return;
				}
				
				SetGhostObj.transform.position = pos;
				SetGhostObj.transform.rotation = rotation;
				
				switch ( createDir )
				{
					case 0 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z +60); break;
					case 90 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x+60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
					case 180 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z -60); break;
					case 270 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x-60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
				}                                

				SetGhostObj.renderer.enabled = true;
				SetGhostObj.collider.enabled = true;
				
				if( prevHallwayNum == 0 )	JellyObject0 = SetGhostObj;
				else 						JellyObject1 = SetGhostObj;
				SetGhostObj.name 				= "jelly_" + nextHallwayNum;		
				SetGhostObj.transform.parent 	= GameObject.Find("HallwayField").transform;			

				pos 		= SetGhostObj.transform.localPosition;
				pos.y 		= -4.4f; 
				SetGhostObj.transform.localPosition = pos;

				currGhostNb = currGhostNb +1;		
			}
			else if( hurdle == 3 )
			{
				Vector3 			pos;
				Quaternion 			rotation;
				int rNo 			= 0;
				
				pos      = Object_hallway.transform.position;
				rotation = Object_hallway.transform.rotation;
				
				if ( GameValueModify.ThemaSelectState == 0 )	//o _ob0 ~ 5
				{
					while( true )
					{
						// Draws 0 to 5 until a pooled object with that name is found. Pieces
						// already in use have been reparented and no longer match the path.
						rNo 		= UnityEngine.Random.Range( 0, 6);  
						SetGhostObj = GameObject.Find("Object_Ghost/a_ob" + rNo);
						
						if( SetGhostObj != null )
							break;
					}
				}
				else if ( GameValueModify.ThemaSelectState == 1 ) // pyramid p_ob0 ~ 4
				{
					while( true )
					{
						rNo 		= UnityEngine.Random.Range( 0, 5);  
						SetGhostObj = GameObject.Find("Object_Ghost/p_ob" + rNo);
						
						if( SetGhostObj != null )
							break;
					}
				}

				
				// For themes other than 0 and 1 no pool is searched, so this logs and returns.
				if( SetGhostObj == null )
				{
					print("Other Object : SetGhostObj null" );
					return;
				}
				
				SetGhostObj.transform.position = pos;
				SetGhostObj.transform.rotation = rotation;
				
				switch ( createDir )
				{
					case 0 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z +60); break;
					case 90 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x+60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
					case 180 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z -60); break;
					case 270 : SetGhostObj.transform.position = new Vector3( SetGhostObj.transform.position.x-60, SetGhostObj.transform.position.y,  SetGhostObj.transform.position.z); break;
				}                                
				
				SetGhostObj.renderer.enabled = true;
				SetGhostObj.collider.enabled = true;
				
				if( prevHallwayNum == 0 )	OtherObject0 = SetGhostObj;
				else 						OtherObject1 = SetGhostObj;
				// The row suffix is added after the base name. GameObject_Reset cuts the name back
				// to its first five characters.
				SetGhostObj.name 				= SetGhostObj.name + "_" + nextHallwayNum;		
				SetGhostObj.transform.parent 	= GameObject.Find("HallwayField").transform;			
				
				currGhostNb = currGhostNb +1;		
			}
		}

		//=========================================
		//  체크포인트
		//=========================================
		if( HallType == 0 && GameValueModify.GameModeState == 13)
		{
			int checkPointIdx;
			bool bCreate;
			int nextNo;
			float checkPointPos;
			float objRotation;
			Vector3 				posSet;
			
			bCreate 		= false;
			checkPointIdx 	= 0;
			
			
			// Scans checkpoint rows for one whose hallway column equals this row. A negative
			// hallway value ends the scan without a checkpoint.
			while( true )
			{
				nextNo = StdScLib.Get_FilePosData_FirstNoSkip( checkPointIdx, 0, CheckPointData);
				
				if( nextHallwayNum == nextNo )
				{
					bCreate = true;
					break;
				}
				
				checkPointIdx++;
				
				if( nextNo < 0 )
				{
					bCreate = false;
					break;
				}
			}
			
			if( bCreate )
			{
				// The checkpoint goes at column 1's offset along the piece's yaw. For example, yaw
				// 90 with offset 40 places it at x+40.
				objRotation = Object_hallway.transform.eulerAngles.y;
				createDir  	= (int)objRotation;
				
				checkPointPos = StdScLib.Get_FilePosData_FirstNoSkip( checkPointIdx, 1, CheckPointData);
				posSet = new Vector3();
				

				switch ( createDir )
				{
				case 0 : 
					posSet = new Vector3( Object_hallway.transform.position.x, Object_hallway.transform.position.y,  Object_hallway.transform.position.z + checkPointPos); 
					break;
				case 90 : 
					posSet = new Vector3( Object_hallway.transform.position.x +checkPointPos, Object_hallway.transform.position.y,  Object_hallway.transform.position.z);
					break;
				case 180 : 
					posSet = new Vector3( Object_hallway.transform.position.x, Object_hallway.transform.position.y,  Object_hallway.transform.position.z -checkPointPos);
					break;
				case 270 : 
					posSet = new Vector3( Object_hallway.transform.position.x-checkPointPos, Object_hallway.transform.position.y,  Object_hallway.transform.position.z);
					break;
				}

				// The pool holds a single checkpoint, found by its base name. Renaming and
				// reparenting it takes it off that path until it is returned.
				newCheckPointObj = GameObject.Find("Object_CheckPoint/Check_Point");
				newCheckPointObj.transform.position 	= posSet;
				newCheckPointObj.transform.rotation		= Object_hallway.transform.rotation;
				
				if( prevHallwayNum == 0 )	CheckPointObject0 = newCheckPointObj;
				else 						CheckPointObject1 = newCheckPointObj;
				newCheckPointObj.name 				= "Check_Point_" + nextHallwayNum;	
				newCheckPointObj.transform.parent 	= GameObject.Find("HallwayField").transform;	
				
				CheckPointObjNb = CheckPointObjNb + 1;
			}
		}


	}
	
	public virtual void GameReady()
	{
		// Sets the global play state to 1.
		GameValueModify.GamePlayState = 1;
	}
	
	// --------------------------------------
	//   Main Menu State
	// --------------------------------------
	public virtual void MainMenuGOGO()
	{
		// Tears down game data and sound, then loads scene index 0.
		Game_Destroy();
		
		soundManager.GetComponent<SoundManager>().AllStop();
		soundManager.GetComponent<SoundManager>().Destroy();
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Drops this object's references to tables, textures, effects and slot objects, destroys the
	/// four hit effect objects, and asks Unity to unload assets no longer referenced.
	/// </summary>
	public virtual void Game_Destroy()
	{
		int idx;
		
		ValueModify = null;
		
		// The byte buffers are cleared before the tables themselves are dropped.
		gripTableData.pByte = null;
		hingeTableData.pByte = null;
		gripTableData = null;
		hingeTableData = null;
		
		scoreTableData.pByte = null;
		scoreTableData = null;
		
		if( GameValueModify.GameModeState == 13)
			CheckPointData = null;
		
		for( idx = 0; idx < DOOR_TEXTURE_MAXNB; idx++ )		
		{
			DoorTexture[idx] = null;
		}
		
		// Textures are released once their references are gone. The second call at the end covers
		// the tables and objects dropped after this point.
		Resources.UnloadUnusedAssets();
		
		Destroy( hitEffect2 );	
		Destroy( hitEffect3 );	
		hitEffect2 = null;
		hitEffect3 = null;
		
		Destroy( monHitEff1 );	
		Destroy( monHitEff2 );	
		monHitEff1 = null;
		monHitEff2 = null;
		
		HallwayObject0		= null;			
		HallwayObject1		= null;			
		
		DoorObject0		= null;			
		DoorObject1		= null;	
		
		for( idx = 0; idx < 2; idx++ )	
		{
			GripObject0[idx]		= null;			
			GripObject1[idx]		= null;	
			HingeObject0[idx]		= null;			
			HingeObject1[idx]		= null;	
		}
		
		GhostObject0		= null;			
		GhostObject1		= null;			
		GasObject0 			= null;			
		GasObject1			= null;			
		JellyObject0		= null;	
		JellyObject1		= null;			
		OtherObject0		= null;			
		OtherObject1		= null;			
		CheckPointObject0	= null;			
		CheckPointObject1	= null;			
		
		StageTableData		= null;
		CheckPointLength	= null;
		GhostData			= null;
		BoosterData			= null;
		FenceData			= null;
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Updates the UI for a graded input. Levels 1 to 3 count as perfect, great or good. The combo
	/// grows for any level, and its peak is kept in maxComboNum. Both UI animations restart from
	/// tick 0.
	/// </summary>
	public virtual void SetInputLevel_AniStart( int inputLevel)
	{	
		// Set InputLevel Draw
		GUI_Game.GetComponent<GUI_Main>().inputLevel = inputLevel;	
		
		switch( inputLevel )
		{
		case 1 : currPerpectNum++; 	break;	
		case 2 : currGreatNum++; 	break;	
		case 3 : currGoodNum++; 	break;	
		}			
					
		currComboNb++;
		
		
		if( currComboNb > maxComboNum )	maxComboNum = currComboNb;
		
		GUI_Game.GetComponent<GUI_Main>().comboNum = currComboNb;
		
		
		// Set Tic
		GUI_Game.GetComponent<GUI_Main>().inputLevelAniTick.nTic = 0;
		GUI_Game.GetComponent<GUI_Main>().comboAniTick.nTic = 0;
		
		GUI_Game.GetComponent<GUI_Main>().bDrawInPutLevel = true;
		GUI_Game.GetComponent<GUI_Main>().bDrawCombo = true;
		
	}

	// --------------------------------------
	//   Set Ghost Hold Time
	// --------------------------------------
	public virtual void SetGhostStopSec( int  inputLevel)
	{
		// A gap above 50 leaves the ghost hold unchanged. Levels 1 to 3 read column 1 of
		// BoosterData rows 0 to 2, and any other level changes nothing.
		if( GhostCharLenGap > 50 )			return;
		
		switch ( inputLevel )
		{
		case 1 :
			GhostStopSecond = StdScLib.Get_FilePosData( 0, 1, BoosterData );
			GhostProgressTime = 0;
			break;
		case 2 :
			GhostStopSecond = StdScLib.Get_FilePosData( 1, 1, BoosterData );
			GhostProgressTime = 0;
			break;
		case 3 :
			GhostStopSecond = StdScLib.Get_FilePosData( 2, 1, BoosterData );
			GhostProgressTime = 0;
			break;
		}
	}
	
	/// <summary>
	/// Reads boosterSpeed from column 0 of row boosterState - 1. States other than 1 to 3 keep the
	/// previous speed. The speed lasts one second, counted down in GetOneTicMoveLen.
	/// </summary>
	public virtual void SetBoosterHoldingTime()
	{
		switch ( boosterState )
		{
		case 1 :
			boosterSpeed = StdScLib.Get_FilePosData( 0, 0, BoosterData );
			break;
		case 2 :
			boosterSpeed = StdScLib.Get_FilePosData( 1, 0, BoosterData );
			break;
		case 3 :
			boosterSpeed = StdScLib.Get_FilePosData( 2, 0, BoosterData );
			break;
		}
		
		boosterHoldingTime = 1;
	}
	
	/// <summary>
	/// Each On and Off call sets the component's enabled flag and resets its animated values to
	/// their start.
	/// </summary>
	public virtual void ImgEff_VortexOn()
	{
		mainCamera.GetComponent<VortexEffect>().enabled = true;
		((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle = 0;
	}
	
	/// <summary>
	/// Sweeps the angle 1 degree per call, reversing at 360 and at -360, so it swings back and
	/// forth between the two limits.
	/// </summary>
	public virtual void ImgEff_Vortex_Proc()
	{
		if( mainCamera.GetComponent<VortexEffect>().enabled == false )		return;
		
		if( ((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle >= 360 )			VortexOperVal = -1;
		else if( ((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle <= -360 )		VortexOperVal = 1;
		
		((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle = ((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle + VortexOperVal;
	}
	
	public virtual void ImgEff_VortexOff()
	{
		mainCamera.GetComponent<VortexEffect>().enabled = false;
		((VortexEffect)mainCamera.GetComponent(typeof(VortexEffect))).angle = 0;
	}
	
	
	public virtual void ImgEff_FishEye_On()
	{
		mainCamera.GetComponent<Fisheye>().enabled = true;
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthX = 0;
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthY = 0;
	}
	
	public virtual void ImgEff_FishEye_Off()
	{
		mainCamera.GetComponent<Fisheye>().enabled = false;
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthX = 0;
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthY = 0;
	}
	
	/// <summary>
	/// Sweeps both strengths by 0.1 between 0 and 3. Starting from 0, the first call sets the step
	/// to +0.1.
	/// </summary>
	public virtual void ImgEff_FishEye_Proc()
	{
		if( mainCamera.GetComponent<Fisheye>().enabled == false )		return;
		
		float val1 = ((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthX;
		if( val1 >= 3 )				FishEyeOperVal = -0.1f;
		else if( val1   <= 0 )		FishEyeOperVal =  0.1f;
		
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthX = ((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthX + FishEyeOperVal;
		((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthY = ((Fisheye)mainCamera.GetComponent(typeof(Fisheye))).strengthY + FishEyeOperVal;
	}
	
	public virtual void ImgEff_Twirl_Off()
	{
		mainCamera.GetComponent<TwirlEffect>().enabled = false;
		((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle = 0;
	}
	
	public virtual void ImgEff_Twirl_On()
	{
		mainCamera.GetComponent<TwirlEffect>().enabled = true;
		((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle = 0;
		((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).radius = new Vector2(4, 4);
	}
	
	/// <summary>
	/// Turns the twirl 1 degree per call, wrapping back to 0 once the angle reaches 360.
	/// </summary>
	public virtual void ImgEff_Twirl_Proc()
	{
		if( mainCamera.GetComponent<TwirlEffect>().enabled == false )		return;
		
		if( ((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle >= 360 )			((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle = 0;
		else													((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle = ((TwirlEffect)mainCamera.GetComponent(typeof(TwirlEffect))).angle + TwirlOperVal;
	}
	
	public virtual void ImgEff_SepiaTone_On()
	{
		mainCamera.GetComponent<SepiaToneEffect>().enabled = true;
	}
	
	public virtual void ImgEff_SepiaTone_Off()
	{
		mainCamera.GetComponent<SepiaToneEffect>().enabled = false;
	}
	
	public virtual void ImgEff_Vignetting_On()
	{
		mainCamera.GetComponent<Vignetting>().enabled = true;
		((Vignetting)mainCamera.GetComponent(typeof(Vignetting))).intensity = 0;
	}
	
	public virtual void ImgEff_Vignetting_Off()
	{
		mainCamera.GetComponent<Vignetting>().enabled = false;		
		((Vignetting)mainCamera.GetComponent(typeof(Vignetting))).intensity = 0;
	}
	
	/// <summary>
	/// The vignette is on while the gap is at most 100 and more than 3 seconds have passed.
	/// Intensity is (100 - gap) / 100 * 20, clamped at 0 from below only. For example, a gap of 25
	/// gives 15, and a gap of 0 gives 20.
	/// </summary>
	public virtual void ImgEff_Vignetting_Proc()
	{
		bool bOn = true;
		float maxValue;
		
		maxValue = 0;
		
		// ImgEff_Vignetting_On resets intensity to 0 each call, and the block below then sets the
		// value for this frame.
		if( GhostCharLenGap <= 100 && progressTotalTime > 3)
			ImgEff_Vignetting_On();
		else
			ImgEff_Vignetting_Off();
		
		if( mainCamera.GetComponent<Vignetting>().enabled == bOn )
		{
			maxValue = 100.0f - GhostCharLenGap;
			if( maxValue < 0 ) 	maxValue = 0;
			maxValue = maxValue / 100.0f * 20.0f;
			((Vignetting)mainCamera.GetComponent(typeof(Vignetting))).intensity = maxValue;
		}
	}
	
	/// <summary>
	/// Turns off all five effects, with their values reset.
	/// </summary>
	public virtual void Image_Effect_Init()
	{
		ImgEff_FishEye_Off();
		ImgEff_VortexOff();
		ImgEff_Twirl_Off();
		ImgEff_SepiaTone_Off();
		ImgEff_Vignetting_Off();
	}
	
	/// <summary>
	/// Counts down each debuff timer by deltaTime. Gas and other objects animate their effect while
	/// their time remains. When a timer reaches 0 it is clamped and its effect turned off. Jelly's
	/// sepia has no animation and just stays on until its time runs out.
	/// </summary>
	public virtual void DebuffProc( float deltaTime )
	{
		if( Gas_TimeLeft > 0 )
		{
			Gas_TimeLeft = Gas_TimeLeft - deltaTime;
			ImgEff_Vortex_Proc();
		}
		else
		{
			Gas_TimeLeft = 0;
			ImgEff_VortexOff();
		}
		
		if( Jelly_TimeLeft > 0 )
			Jelly_TimeLeft = Jelly_TimeLeft - deltaTime;
		else
		{
			Jelly_TimeLeft = 0;
			ImgEff_SepiaTone_Off();
		}
		
		if( OtherObj_TimeLeft > 0 )
		{
			OtherObj_TimeLeft = OtherObj_TimeLeft - deltaTime;
			ImgEff_Twirl_Proc();
		}
		else
		{
			OtherObj_TimeLeft = 0;
			ImgEff_Twirl_Off();
		}
	}
	
	/// <summary>
	/// Spins any placed other-object hurdles about the (1,1,1) axis and moves them toward the
	/// camera at 7 units per second. Nothing happens when neither slot holds one.
	/// </summary>
	public virtual void OtherObject_Proc()
	{
		Vector3 pos;
		Vector3 dir;
		Vector3 events;
		
		pos    = new Vector3();
		dir    = new Vector3();
		events = new Vector3();
				
		if ( OtherObject0 == null && OtherObject1 == null  )				return;

		// The spin angle grows 10 per call until it reaches 360, then resets to 0.
		if( OtherObjAngleValue < 360 )		
			OtherObjAngleValue = OtherObjAngleValue + gameMain.DOOR_TEXTURE_MAXNB;
		else
			OtherObjAngleValue = 0;
		
		if( OtherObject0 != null )
		{
			OtherObject0.transform.localRotation = Quaternion.AngleAxis( OtherObjAngleValue, Vector3.one );
			
			pos 		= OtherObject0.transform.position;			
			dir   		= mainCamera.transform.position - pos;
			dir.Normalize();
			// Motion scales with Time.deltaTime. At 60 frames per second, each call moves about
			// 0.117 toward the camera.
			events 		= dir * ( Time.deltaTime * 7 );	
			OtherObject0.transform.position = pos + events;
		}

		if( OtherObject1 != null )
		{
			OtherObject1.transform.localRotation = Quaternion.AngleAxis( OtherObjAngleValue, Vector3.one );
			
			pos 		= OtherObject1.transform.position;			
			dir   		= mainCamera.transform.position - pos;
			dir.Normalize();
			events 		= dir * ( Time.deltaTime * 7 );	
			OtherObject1.transform.position = pos + events;
		}
		
	}
	
	/// <summary>
	/// Handles a hurdle hit through objHit, which must already hold a collider. It disables or hits
	/// the object by name and plays two hit effects facing the travel direction. It then rolls for
	/// item drops using chances from the stage row encoded in the object's name.
	/// </summary>
	public virtual void Ghost_Hunt()
	{
		float rot;
		// Names come from AddHallway. "Ghost_<row>" is passed to GhostHit, "gas_<row>" has its six
		// planes hidden, and anything else, such as jelly or other objects, loses its renderer and
		// collider.
		if( objHit.collider.gameObject.name.IndexOf ( "Ghost") >= 0 	)			
		{
			objHit.collider.gameObject.GetComponent<mObjProc>().GhostHit();
			ghostHuntNum++;
		}
		else if( objHit.collider.gameObject.name.IndexOf ( "gas") >= 0	)
		{
			objHit.collider.gameObject.transform.Find("Plane001").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.transform.Find("Plane002").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.transform.Find("Plane003").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.transform.Find("Plane004").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.transform.Find("Plane005").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.transform.Find("Plane006").gameObject.renderer.enabled = false;
			objHit.collider.gameObject.collider.enabled 			= false;
		}
		else
		{
			objHit.collider.gameObject.renderer.enabled = false;
			objHit.collider.gameObject.collider.enabled = false;
		}
		
		hitEffect2.GetComponent<particleTimePlay>().bAniStart 				= true;
		hitEffect3.GetComponent<particleTimePlay>().bAniStart 				= true;
		hitEffect2.transform.position										= objHit.collider.gameObject.transform.position;
		hitEffect3.transform.position										= objHit.collider.gameObject.transform.position;

		
		// Effect yaw by travel direction: 0 for +z, 180 for -z, 270 for -x, and 90 otherwise.
		switch ( currDIR_State )
		{
		case 0 	: rot  = 0;		break;
		case 1	: rot  = 180; 	break; 
		case 2	: rot  = 270; 	break;
		default	: rot  = 90; 	break;
		}

		hitEffect2.transform.eulerAngles = new Vector3( 0, rot, 0 );
		hitEffect3.transform.eulerAngles = new Vector3( 270, rot, 0 );
			
		int Num2 				= objHit.collider.gameObject.name.LastIndexOf("_")+1;
		// The row is parsed from the digits after the last underscore. For example, "a_ob3_12"
		// gives 12. A name without a numeric suffix makes Convert.ToInt32 throw.
		int FileNb 				= Convert.ToInt32( objHit.collider.gameObject.name.Substring(Num2, objHit.collider.gameObject.name.Length-Num2) );	
		
		// Drops roll from 0 to 999, so the chances are in tenths of a percent.
		int dropNb		        = UnityEngine.Random.Range( 0, 1000);

		int keyPrb;
		int shieldPrb;
		// Screen y is flipped, because WorldToScreenPoint measures from the bottom while GUI
		// positions measure from the top.
		Vector3 headPos = GetComponent<Camera>().WorldToScreenPoint(objHit.collider.gameObject.transform.position);
		headPos.y 	= Screen.height-headPos.y;	
		
		keyPrb 				= StdScLib.Get_FilePosData( FileNb, 5, StageTableData );
		shieldPrb 				= StdScLib.Get_FilePosData( FileNb, 6, StageTableData );
	
		if(( keyPrb < 0 ) )	keyPrb 		= 0;
		if(( shieldPrb < 0 ) )	shieldPrb 		= 0;

		// Drops use stacked ranges. With a key chance of 50 and a second chance of 100, rolls 0 to
		// 49 give a key, rolls 50 to 149 give item type 2, which adds 10 to nHaveKey, and higher
		// rolls give nothing.
		if( ( keyPrb > 0 ) && ( dropNb < keyPrb ) )		
		{
			GUI_Game.GetComponent<GUI_Main>().getItemType = 1;
			GUI_Game.GetComponent<GUI_Main>().ItemPos_X = (int)headPos.x;
			GUI_Game.GetComponent<GUI_Main>().ItemPos_Y = (int)headPos.y;
			
			GameValueModify.MyCostData.nHaveKey = GameValueModify.MyCostData.nHaveKey + 1;
			soundManager.GetComponent<SoundManager>().Play_Effect( 27 );
			
		} 
		else if( ( shieldPrb > 0 ) && ( dropNb < keyPrb + shieldPrb ) )		
		{
			GUI_Game.GetComponent<GUI_Main>().getItemType = 2;
			GUI_Game.GetComponent<GUI_Main>().ItemPos_X = (int)headPos.x;
			GUI_Game.GetComponent<GUI_Main>().ItemPos_Y = (int)headPos.y;
			
			GameValueModify.MyCostData.nHaveKey = GameValueModify.MyCostData.nHaveKey + 10;
			soundManager.GetComponent<SoundManager>().Play_Effect( 27 );
		}
	}

	/// <summary>
	/// Time slow state 1 sets blur to 0.7. State 2 leaves the blur as it is. Otherwise a positive
	/// item booster sets it to 0.8, and in all other cases blur is disabled.
	/// </summary>
	public virtual void motionBlurProc()
	{
		if( timeSlowModeState == 1 )
		{
			((MotionBlur)mainCamera.GetComponent(typeof(MotionBlur))).blurAmount      = 0.7f;
			((MotionBlur)mainCamera.GetComponent(typeof(MotionBlur))).enabled = true;
		}
		else if( timeSlowModeState == 2 )		
		{
			return;
		}
		else if( GUI_Game.GetComponent<GUI_Main>().ItemBooster_SpeedUpVal > 0 )
		{
			((MotionBlur)mainCamera.GetComponent(typeof(MotionBlur))).blurAmount      = 0.8f;
			((MotionBlur)mainCamera.GetComponent(typeof(MotionBlur))).enabled = true;	
		}
		else ((MotionBlur)mainCamera.GetComponent(typeof(MotionBlur))).enabled = false;
	}

	/// <summary>
	/// Tests bands from the innermost outward. For example, 22 is PERFECT, 24 (2 off) is GREAT, 27
	/// (5 off) is GOOD, 32 (10 off) is NOTBAD, and 34.5 is FAIL. A distance exactly on a band edge
	/// falls into the next band out; 23.5 is GREAT.
	/// </summary>
	public virtual DOOR_OPEN Get_DoorOpenInputLevel(float distance) {
		return distance >= (BASELINE_DISTANCE + PERPECT_RENGE) || distance <= (BASELINE_DISTANCE - PERPECT_RENGE) ? distance >= (BASELINE_DISTANCE + GREAT_RENGE) || distance <= (BASELINE_DISTANCE - GREAT_RENGE) ? distance >= (BASELINE_DISTANCE + GOOD_RENGE) || distance <= (BASELINE_DISTANCE - GOOD_RENGE) ? distance >= BASELINE_DISTANCE + NOTBAD_RENGE || distance <= BASELINE_DISTANCE - NOTBAD_RENGE ? DOOR_OPEN.FAIL : DOOR_OPEN.NOTBAD : DOOR_OPEN.GOOD : DOOR_OPEN.GREAT : DOOR_OPEN.PERFECT;
	}

	/// <summary>
	/// Only starts from normal time, so a slowdown already running is not extended. Types other
	/// than 0 and 1 do nothing.
	/// </summary>
	public virtual void Set_TimeSlowOn( int type, float HoldTime)
	{
		if( timeSlowModeState == 0 )
		{
			if( type == 0 )
			{
				Time.timeScale			= 0.5f;
				// TimeSlowProc counts down with scaled deltaTime, so the hold time is halved to
				// match. A HoldTime of 4 becomes 2 scaled seconds, which is about 4 real seconds
				// at half speed.
				timeSlowModeTimeLeft 	= HoldTime * UnityEngine.Time.timeScale;
				timeSlowModeState  		= 1;		
			}
			else if( type == 1 )
			{
				Time.timeScale 			= 0.5f;
				timeSlowModeTimeLeft 	= HoldTime * UnityEngine.Time.timeScale;
				timeSlowModeState  		= 2;		
			}
		}
	}




	/// <summary>
	/// Restores normal time and clears the slow state. It does nothing if no slowdown is active.
	/// </summary>
	public virtual void Set_TimeSlowOff()
	{
		if( timeSlowModeState == 1 || timeSlowModeState == 2 )
		{
			Time.timeScale 			= 1.0f;
			
			timeSlowModeTimeLeft 	= 0;
			timeSlowModeState  		= 0;
		}
	}	

	/// <summary>
	/// Counts down the slowdown once per call. When time runs out, state 2 starts a booster first,
	/// and then time returns to normal.
	/// </summary>
	public virtual void TimeSlowProc()
	{
		if( timeSlowModeState == 1 || timeSlowModeState == 2 )	// TimeSlow mode..1:보통 시간 조작 2:아이템 사용 슬로우 모드 
		{
			if( timeSlowModeTimeLeft > 0 )
				timeSlowModeTimeLeft -= Time.deltaTime;
			else
			{	
				if( timeSlowModeState == 2 )
					SetBoosterHoldingTime();
				
				Set_TimeSlowOff();
			}
		}
	}

	/// <summary>
	/// Rebuilds speed each tick from progressTime: 1.3 times progressTime plus the floor, capped at
	/// 95, then boosters added. It returns speed times dTime. progressTime 20 gives 26 + 45 = 71;
	/// 40 gives 97, capped to 95. MoveAndTurnProc moves by currMoveLen, which must be assigned from
	/// this value.
	/// </summary>
	public virtual float GetOneTicMoveLen( float dTime )
	{ 
		float currTickLen = 0;
		float progressOne;
		
		// 1.1 times plus one fifth equals 1.3 times progressTime.
		progressOne      = progressTime*1.1f + progressTime/5;

		
		currMoveSpeed    = progressOne + SetVal_MIN_MoveSpeed;
			if( currMoveSpeed >= SET_DEFAULT_MAXSPEED ) currMoveSpeed = SET_DEFAULT_MAXSPEED;
		
		// The booster timer counts down by dTime. Once it expires, both the timer and the speed
		// are cleared.
		if( boosterHoldingTime > 0 )
		{
			currMoveSpeed = currMoveSpeed + boosterSpeed;
			boosterHoldingTime = boosterHoldingTime - dTime;
		}
		else
		{
			boosterHoldingTime = 0;
			boosterSpeed	   = 0;
		}
		
		// The item booster speed is added after the cap, so it can push speed above 95.
		currMoveSpeed = currMoveSpeed + GUI_Game.GetComponent<GUI_Main>().ItemBooster_SpeedUpVal;
		
		currTickLen = currMoveSpeed * dTime; 	
		return currTickLen;
	}

	/// <summary>
	/// Sets TouchDragType from touch positions held in Common. With fewer than two touches it
	/// classifies the drag angle from the first to the current position into types 1 to 4. With two
	/// touches it detects both fingers moving the same way vertically (5 or 6) or the finger gap
	/// changing by more than 100 (7).
	/// </summary>
	public virtual void SetTouchDragType()
	{
		float sumX = 0;
		float sumY = 0;
		float TmpVal = 0;
		int DragType = 0;
		
		int touchMaxNum 		= Input.touchCount;
		
		// A zero first or current position counts as no touch and gives type 0. Note that curry
		// takes the first touch's x and currx takes its y.
		if( touchMaxNum < 2 )  
		{ 
			float curry, currx, prevx, prevy;
			curry = Common.firstTouch[0].x;
			currx = Common.firstTouch[0].y;
			prevx = Common.moveTouch[0].x;
			prevy = Common.moveTouch[0].y;
		
			if( (curry == 0 && currx == 0) || (prevx == 0 && prevy == 0))	
			{
				TouchDragType = 0;
				return;
			}
			
			sumX = prevx - curry;
			sumY = prevy - currx;
			
			// 57.29578 converts radians to degrees, so the angle lies between -180 and 180.
			TmpVal = 57.29578f * Mathf.Atan2 (sumY, sumX);
		
			// The bands are: above -45 up to 45 gives type 4, 45 to 135 gives 1, beyond 135 either
			// way gives 3, and -135 to -45 gives 2. For example, a drag of (+10, +10) gives 45 and
			// type 4.
			if (TmpVal > -45 && TmpVal <= SET_DEFAULT_MOVESPEED) 		DragType = 4;
			else if (TmpVal > 45 && TmpVal <= 135) 						DragType = 1;
			else if ((TmpVal > 135 && TmpVal <= 180) || (TmpVal > -180 && TmpVal <= -135))		
			{
				DragType = 3;
			}
			else if (TmpVal > -135 && TmpVal <= -45) 							
			{
				DragType = 2;
			}
			
			// A touch state of 0 overrides any angle and gives type 0.
			if( Common.nTouchState[0] == 0 ) DragType = 0;
		}
		// multi touch ............
		else 
		{
			// Each finger's vertical change is first y minus current y, counted only while its
			// state is 2.
			int state1,state2;
			float sumXmulti, sumYmulti;
			
			sumXmulti 	= 0;
			sumYmulti 	= 0;
			
			state1 		= Common.nTouchState[0];
			state2 		= Common.nTouchState[1];
			
			Vector2 curr1 = Common.firstTouch[0];
			Vector2 curr2 = Common.firstTouch[1];
			
			float firstDis = Vector2.Distance (curr1, curr2);
			
			Vector2 move1 = Common.moveTouch[0];
			Vector2 move2 = Common.moveTouch[1];
			
			float moveDis = Vector2.Distance (move1, move2);
			
			if( state1 == 2 )		sumXmulti = curr1.y - move1.y; // drag up
			if( state2 == 2 )		sumYmulti = curr2.y - move2.y; // drag up
			
			// Both changes below -50 give type 5 and both above 50 give type 6. Otherwise, a
			// finger gap that changes by more than 100 from its first value gives type 7, provided
			// both gaps are nonzero.
			if( sumXmulti < -50 && sumYmulti < -50 )					DragType = 5;
			else if( sumXmulti > 50 && sumYmulti > 50 )					DragType = 6;
			else if( firstDis != 0 && moveDis != 0 && ValueModify.ABS_FLOAT(firstDis-moveDis) > 100 ) DragType = 7;
		}
			
		TouchDragType = DragType;
	}
	
	/// <summary>
	/// Unity calls OnGUI for each GUI event; this body is empty, so it draws nothing.
	/// </summary>
	public virtual void OnGUI() 
	{
	}
	public virtual void Main()
	{
	}
}
