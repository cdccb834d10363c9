// The host example: plays Unity's part for the menu scene (scene 0) and nothing more. It lays out
// the scene, starts MainMenu, runs frames of 1/60 s through the stand-in's loop, and takes commands
// on standard input: tap X Y, drag X1 Y1 X2 Y2, key escape, wait SECONDS (screen pixels, top-left).
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	const int QUIET_FRAMES = 40, MAX_FRAMES = 3600;

	static int Main()
	{
		Engine.screenWidth = 640;
		Engine.screenHeight = 960;
		new GameObject("Main Camera").AddComponent<MainMenu>();
		new GameObject("Sound_Manager").AddComponent<SoundManager>();
		Engine.StartAll();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			float[] n = Array.ConvertAll(w, s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0);
			switch (w[0])
			{
				case "tap" when w.Length == 3: Engine.Tap(n[1], n[2]); break;
				case "drag" when w.Length == 5: Engine.Drag(n[1], n[2], n[3], n[4]); break;
				case "key" when w.Length == 2 && w[1] == "escape": Engine.QueueKeyUp(KeyCode.Escape); break;
				case "wait" when w.Length == 2: if (RunFrames((int)Math.Round(n[1] / Engine.frameTime))) return 0; break;
				default: Console.WriteLine("unknown command: " + line); continue;
			}
			if (Settle()) return 0;
			Report();
		}
		return 0;
	}

	// Runs frames until the input is used up, no Invoke is waiting, the fade is over and the menu has
	// had QUIET_FRAMES frames to finish sliding. True once the menu has left the scene.
	static bool Settle()
	{
		int quiet = 0;
		for (int i = 0; i < MAX_FRAMES && quiet < QUIET_FRAMES; i++)
		{
			if (RunFrames(1)) return true;
			quiet = Engine.inputPending || Engine.invokePending || GameValueModify.alpha > 0 ? 0 : quiet + 1;
		}
		return false;
	}

	// Runs frames; true, with the scene's end printed, once the menu loads a level or quits.
	static bool RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			if (Engine.levelRequest != null)
				Console.WriteLine("LoadLevel " + Engine.levelRequest + " GameModeState=" + GameValueModify.GameModeState);
			else if (Engine.quitRequested)
				Console.WriteLine("Quit");
			else continue;
			return true;
		}
		return false;
	}

	static void Report()
	{
		Console.WriteLine("MainMenuState=" + GameValueModify.MainMenuState + " keys=" + GameValueModify.MyCostData.nHaveKey
			+ " slots=" + string.Join(",", GameValueModify.MyCostData.ItemSlot));
		for (int i = 0; i < StdScLib.grp.buttonRects.Count; i++)
		{
			Rect r = StdScLib.grp.buttonRects[i];
			Console.WriteLine("  button " + i + ": x=" + r.x + " y=" + r.y + " w=" + r.width + " h=" + r.height);
		}
		foreach (var label in Engine.labels) Console.WriteLine("  label: " + label.Value);
		Console.Out.Flush();
	}
}
