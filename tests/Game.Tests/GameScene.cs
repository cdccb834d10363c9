/*
 * Builds the game scene in code and starts it, for tests that drive gameMain directly. The
 * constructor runs Menu.Fresh, then sets the GameValueModify statics for the chosen theme and
 * mode. It then creates the camera carrying gameMain, the sound manager, the UI and named pools of
 * child objects, and last calls Engine.StartAll. After construction, Get and Set read and write
 * gameMain fields by reflection, and SetHit feeds objHit. Table turns space-separated rows into a
 * LibFile.
 */
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// Lays out the game scene as the scene file holds it, with the static state the menu leaves, and
// starts gameMain. Pools sit at PoolPosition so that returned objects can be told apart.
public class GameScene
{
	public static readonly Vector3 PoolPosition = new Vector3(0, -500, 0);
	public readonly gameMain game;
	public readonly GUI_Main ui;

	public GameScene(int theme, int mode)
	{
		// Menu.Fresh runs before anything is created. It sets PERSISTENT_DATA_PATH to a new
		// temporary folder, calls Engine.Reset and replaces StdScLib.gameSave, so every object
		// below comes after that reset.
		Menu.Fresh();
		GameValueModify.ThemaSelectState = theme;
		GameValueModify.GameModeState = mode;
		GameValueModify.GamePlayState = (int)GAME_PLAY_ST.RESULT;
		GameValueModify.OtherData = new OTHER_DATA { BGM_OnOff = 1, SFX_OnOff = 1 };
		GameValueModify.MyCostData = new MYCOST_DATA();
		GameValueModify.TutoData = new TUTORIAL_DATA();
		// Each theme gets 13 fresh stage entries, indices 0 to 12.
		GameValueModify.Thema1_StageData = Enumerable.Range(0, 13).Select(i => new GameStageData()).ToArray();
		GameValueModify.Thema2_StageData = Enumerable.Range(0, 13).Select(i => new GameStageData()).ToArray();

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		game = camera.AddComponent<gameMain>();
		// The image effects exist on the camera but start disabled.
		camera.AddComponent<VortexEffect>().enabled = false;
		camera.AddComponent<Fisheye>().enabled = false;
		camera.AddComponent<TwirlEffect>().enabled = false;
		camera.AddComponent<Vignetting>().enabled = false;
		camera.AddComponent<MotionBlur>().enabled = false;
		camera.AddComponent<SepiaToneEffect>().enabled = false;
		new GameObject("Sound_Manager").AddComponent<SoundManager>();
		GameObject gui = new GameObject("Game_UI");
		ui = gui.AddComponent<GUI_Main>();
		Child(gui, "Input_LevelAni");
		Child(gui, "Number_Ani_Combo");
		new GameObject("HallwayField");

		GameObject hallways = Pool("Object_Hallway");
		// Theme 1 gives hallway1_P0 through hallway1_P6, "hallway1 Curve0", "hallway1 Curve1" and
		// "ending", ten names in all. Each gets an a_ or p_ hallway_out child holding three door
		// markers at z 110.
		string[] hallwayNames = Enumerable.Range(0, 7).Select(i => "hallway" + theme + "_P" + i)
			.Concat(new[] { "hallway" + theme + " Curve0", "hallway" + theme + " Curve1", "ending" }).ToArray();
		foreach (string name in hallwayNames)
		{
			GameObject outside = Child(Child(hallways, name), (theme == 0 ? "a" : "p") + "_hallway_out");
			Child(outside, "door0_up", new Vector3(0, 2, 110));
			Child(outside, "door0_dwom", new Vector3(0, -2, 110));
			Child(outside, "door0_r_l", new Vector3(3, 0, 110));
		}

		GameObject doors = Pool("Object_Door");
		// The six single doors carry Animation and Collider on the door itself. The three double
		// doors below put the Collider on the parent and the Animation on each leaf, at x -1 and
		// +1.
		foreach (string name in new[] { "door_upL", "door_downL", "door_upR", "door_downR", "door_left", "door_right" })
		{
			GameObject door = Child(doors, name);
			door.AddComponent<Animation>();
			door.AddComponent<Collider>();
			DoorBox(door);
		}
		foreach (string name in new[] { "door_both_up", "door_both_down", "door_both_slide" })
		{
			GameObject door = Child(doors, name);
			door.AddComponent<Collider>();
			foreach (string side in new[] { "door_both_L", "door_both_R" })
			{
				GameObject leaf = Child(door, side, new Vector3(side == "door_both_L" ? -1 : 1, 0, 0));
				leaf.AddComponent<Animation>();
				DoorBox(leaf);
			}
		}

		GameObject grips = Pool("Object_Grip");
		GameObject hinges = Pool("Object_Hinge");
		// Four copies give 40 grip objects and 20 hinge objects.
		for (int copy = 0; copy < 4; copy++)
		{
			for (int grip = 0; grip < 10; grip++) Child(grips, "grip" + theme + "_" + grip);
			for (int hinge = 0; hinge < 5; hinge++) Child(hinges, "hinge" + hinge + "_Prefab");
		}

		GameObject hurdles = Pool("Object_Ghost");
		// Ghost_0, dis_gas and dis_jelly are made twice. The a_ob and p_ob hurdles are made once
		// each.
		for (int copy = 0; copy < 2; copy++)
		{
			Hurdle(hurdles, "Ghost_0").gameObject.AddComponent<mObjProc>();
			GameObject gas = Child(hurdles, "dis_gas");
			gas.AddComponent<Collider>().enabled = false;
			for (int plane = 1; plane <= 6; plane++) Child(gas, "Plane00" + plane).AddComponent<Renderer>().enabled = false;
			Hurdle(hurdles, "dis_jelly");
		}
		for (int i = 0; i < 6; i++) Hurdle(hurdles, "a_ob" + i);
		for (int i = 0; i < 5; i++) Hurdle(hurdles, "p_ob" + i);

		GameObject checkPoints = Pool("Object_CheckPoint");
		// Both checkpoints share the name Check_Point.
		Child(checkPoints, "Check_Point");
		Child(checkPoints, "Check_Point");

		// Both hit effects are assigned on game before Engine.StartAll.
		game.hitEffect2 = new GameObject("hitEffect2");
		game.hitEffect2.AddComponent<particleTimePlay>();
		game.hitEffect3 = new GameObject("hitEffect3");
		game.hitEffect3.AddComponent<particleTimePlay>();

		Engine.StartAll();
	}

	// A table from rows whose cells are separated by spaces.
	public static LibFile Table(params string[] rows)
	{
		// Every space becomes a tab, even one meant inside a cell. Rows are joined with "\n" and a
		// final "\n" is added, with no byte-order mark. Table("a 1 2", "3 4") gives
		// "a\t1\t2\n3\t4\n".
		return new LibFile { pByte = Encoding.UTF8.GetBytes(string.Join("\n", rows.Select(row => row.Replace(' ', '\t'))) + "\n") };
	}

	/// <summary>
	/// An unknown field name makes Field return null, so Get and Set throw instead of failing
	/// quietly.
	/// </summary>
	public T Get<T>(string field) { return (T)Field(field).GetValue(game); }
	public void Set(string field, object value) { Field(field).SetValue(game, value); }

	/// <summary>
	/// Only the collider is filled in the RaycastHit. A target with no Collider gives a null
	/// collider.
	/// </summary>
	public void SetHit(GameObject target) { Set("objHit", new RaycastHit { collider = target.GetComponent<Collider>() }); }

	static FieldInfo Field(string name)
	{
		// Private fields are found too, but static fields are not.
		return typeof(gameMain).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	static GameObject Pool(string name)
	{
		GameObject pool = new GameObject(name);
		// Pool children use localPosition, so they sit at offsets from PoolPosition.
		pool.transform.position = PoolPosition;
		return pool;
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition = default)
	{
		GameObject child = new GameObject(name);
		// The parent is set before localPosition so the position is taken relative to the parent.
		// The default is zero.
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static void DoorBox(GameObject door)
	{
		// The axis name is used exactly as written, trailing spaces included. The box hangs under
		// an axis at x 0.5, with six bones at y 0 to 5 and z 0.1.
		GameObject box = Child(Child(door, "door0_bone_axis  ", new Vector3(0.5f, 0, 0)), "door0_box");
		box.AddComponent<Renderer>();
		for (int bone = 0; bone < 6; bone++) Child(box, "door0_bone" + bone, new Vector3(0, bone, 0.1f));
	}

	static Renderer Hurdle(GameObject pool, string name)
	{
		GameObject hurdle = Child(pool, name);
		// Collider and renderer both start disabled. The renderer is returned so callers can reach
		// its gameObject.
		hurdle.AddComponent<Collider>().enabled = false;
		Renderer renderer = hurdle.AddComponent<Renderer>();
		renderer.enabled = false;
		return renderer;
	}
}
