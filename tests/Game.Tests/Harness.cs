using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine's scene and the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays out scene 0 as the host example does and drives MainMenu through the stand-in's frame loop.
public static class Menu
{
	public static MainMenu menu;

	// A fresh process: empty scene, no data loaded, the save folder given (a new one by default).
	public static void Boot(string saveDir = null)
	{
		Fresh(saveDir);
		StartScene();
		Settle();
	}

	public static string Fresh(string saveDir = null)
	{
		saveDir = saveDir ?? Directory.CreateTempSubdirectory("save").FullName;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveDir);
		Engine.Reset();
		GameValueModify.bLoad_LoadingRes_GameData = false;
		GameValueModify.alpha = 0;
		StdScLib.gameSave = new SaveDataXml();
		return saveDir;
	}

	public static void StartScene()
	{
		menu = new GameObject("Main Camera").AddComponent<MainMenu>();
		new GameObject("Sound_Manager").AddComponent<SoundManager>();
		Engine.StartAll();
	}

	public static AudioSource Source(SOUND_SOURCE s)
	{
		SoundManager sm = GameObject.Find("Sound_Manager").GetComponent<SoundManager>();
		return ((AudioSource[])typeof(SoundManager).GetField("source", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sm))[(int)s];
	}

	// Runs frames until the input is used, no Invoke waits and the fade and slides are over.
	public static void Settle()
	{
		int quiet = 0;
		for (int i = 0; i < 3600 && quiet < 40 && Engine.levelRequest == null; i++)
		{
			Engine.Frame();
			quiet = Engine.inputPending || Engine.invokePending || GameValueModify.alpha > 0 ? 0 : quiet + 1;
		}
	}

	public static void Tap(float x, float y) { Engine.Tap(x, y); Settle(); }

	// The centre of button idx as drawn in the last frame.
	public static void TapButton(int idx)
	{
		Rect r = StdScLib.grp.buttonRects[idx];
		Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static void ToModeSelect() { Boot(); Tap(320, 480); Assert.Equal(2, GameValueModify.MainMenuState); }
}
