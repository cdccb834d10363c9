using UnityEngine;
 

[System.Serializable]
public enum COMMON_DIR
{
    UP = 0, DOWN, LEFT, RIGHT
};
[System.Serializable]
public enum GET_ITEM_TYPE
{
	NONE,
	NORMAL_KEY,
	GOLD_KEY,
	NORMAL_TIME,
	GOLD_TIME
}
[System.Serializable]
public enum HALLWAY_KIND
{
	FORWARD,
	LEFT,
	RIGHT,
	END
}
[System.Serializable]
public enum HALLWAY_TYPE
{
	NORMAL,
	CURVE
}
[System.Serializable]
public enum BOOSTER_ST
{
	NORMAL,
	SEMI_BOOSTER,
	FULL_BOOSTER
}
[System.Serializable]
public enum DIR_ST
{
	FORWARD,
	BACK,
	LEFT,
	RIGHT,
	/// <summary>
	/// LAST marks the count of real directions and is not a direction itself.
	/// </summary>
	LAST
}
[System.Serializable]
public enum DOOR_ANI_TYPE //Door Animation Type
{
	UP_L,
	DOWN_L,
	UP_R,
	DOWN_R,
	LEFT,
	RIGHT,
	BOTH_UP,
	BOTH_DOWN,
	BOTH_SLIDE,
	/// <summary>
	/// LAST gives the count of door animation types, so new types go before it.
	/// </summary>
	LAST
}
[System.Serializable]
public enum DOOR_OPEN //keeper open type
{
	FAIL,
	PERFECT,
	GREAT,
	GOOD,
	NOTBAD
}
[System.Serializable]
public enum DOOR_ST
{
	CLOSE,
	OPEN
}
[System.Serializable]
public enum GAMEMODE_ST
{
	/// <summary>
	/// Stages start at 1, so a stage number maps straight to its value and the default 0 is not a
	/// stage; INFINITY follows as 13.
	/// </summary>
	STAGE_1=1, STAGE_2, STAGE_3, STAGE_4, STAGE_5,
	STAGE_6, STAGE_7, STAGE_8, STAGE_9, STAGE_10,
	STAGE_11, STAGE_12,INFINITY
};
[System.Serializable]
public enum GAME_PLAY_ST
{
    LOAD, READY, FLEE, TUTORIAL, PLAY, PAUSE, GAMEOVER, RESULT, WAIT
};
[System.Serializable]
public enum ITEM_KIND
{
    NONE,
	GAS_MASK,
	SPIKE,
	SHIELD,
	BOOSTER,
	CLOVER,
	LIGHTNING,
	LENS,
	SAND_GLASS,
	SLOT_OPEN,
	/// <summary>
	/// IDX_LAST counts the entries before it, NONE included, so new kinds go above it.
	/// </summary>
	IDX_LAST,
};
[System.Serializable]
public enum ITEMDATA_COL
{
    PRICE, TIME, OPTION
};//store item data class column type 
[System.Serializable]
public enum ITEMSTATE_FRM
{
    GASMASK, SPIKE, SHIELD, BOOSTER, CLOVER, LIGHTING, TIMESLOW, HELPER
};
[System.Serializable]
public enum MENU_ST
{
	LOGO_MOVIE,
	TITLE,
	MODE_SEL,
	STAGE_SEL,
	SHOP,
	GAME_NEXT,
	MENU_LOADING
}
[System.Serializable]
public enum MODE_SEL
{
	OLD_APT,PYRAMID,COMMING_SOON,COMMING_SOON_ONLINE
}
[System.Serializable]
public enum SHOP_ST
{
	MENU,
	KEY_SHORTAGE,
	KEY_CHARGE,
	KEY_BUY_QUESTION,
	KEY_COIN_BUYING
}
[System.Serializable]
public enum SOUNDCLIP_GAME //sound clip type
{
	BGM,
	RESULT_BGM,//display game result
	SCORE,//pass the door
	DOOR_PUSHPULL,//open the door
	DOOR_SLIDE,
	GAME_GO,//ready go
	GAME_READYCOUNT, //ready count
	DOOR_CRASH,//crash the pass door
	OBJECT_CRASH,//crash the object
	GAS_CRASH,
	GHOST_CRASH,
	JELLY_CRASH,
	GASMASK_USE,//use the item gas mask
	SPIKE_USE,
	SHIELD_USE,
	RUNNING_USE,
	CLOVER_USE,
	LIGHTNINIG_USE,
	GLASS_USE,
	SAND_HOUR_USE,
	OBJECT_SLASH, //bighand push away object	
	STAR_1,//get the star
	STAR_2,
	STAR_3,
	HIGH_SCORE,//new highscore!
	CHECK_POINT,
	GAME_OVER,
	HAVE_KEY,
	GET_KEY,
	DANGER_GHOST,//last ghost dangerous
	TRIAL_TIME_DANGER,    
	DEVIL,//while hand crashing
	BREAK_GLASS,//break trial timer glass
	/// <summary>
	/// LAST is the clip count and must stay at the end so arrays sized by it cover every clip.
	/// </summary>
	LAST
}
[System.Serializable]
public enum SOUNDCLIP_MAINMENU
{
	BGM,
	UNLOCK,
	/// <summary>
	/// LAST sizes the main menu clip set and stays after the real clips.
	/// </summary>
	LAST
}
[System.Serializable]
public enum SOUND_SOURCE //sound source type
{
	BGM,
	EFFECT
}
[System.Serializable]
public enum STAGE_DATA //stage data column index
{
	DOOR_KIND,
	DOOR_TEXTURE,
	GRIP_TYPE,
	HINGE_TYPE,
	GHOST_LIVE,
	KEY_RATE,
	DIA_KEY_RATE,
	HOUR_RATE,
	GOLD_HOUR_RATE,
	HALLWAY_KIND,
}
[System.Serializable]
public enum TIMESLOW_ST
{
	/// <summary>
	/// NORMAL is 0, so an uninitialised value means time slow is off.
	/// </summary>
	NORMAL=0,
	ON,
	DOOR_OPEN,
}
[System.Serializable]
public enum TOUCH_DRAG
{
	NONE,
	UP,
	DOWN,
	LEFT,
	RIGHT,
	BOTH_UP,
	BOTH_DOWN,
	BOTH_OUT
}
[System.Serializable]
public enum TOUCH_ST
{
	IDLE,
	PRESS,
	MOVE,
	RELEASE
}
[System.Serializable]
public enum TURN_ST
{
	NONE,
	LEFT,
	RIGHT
}
