/*
 * Drives MainMenu through Menu helpers and the Engine input queue, checking
 * GameValueModify.MainMenuState after taps, drags and key presses. From the title (1) a tap
 * reaches mode select (2), button 2 reaches stage select (3), and the shop is 4. A scene started
 * after a game begins at 6. Other tests cover sound muting kept across restarts, language choice
 * and a banner download through a proxy.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleTapFadesThroughBlackToModeSelect()
	{
		Menu.Boot();
		Assert.Equal(1, GameValueModify.MainMenuState);
		Assert.NotEmpty(Engine.drawnTextures);
		Engine.Tap(320, 480);
		bool black = false;
		// Plain frames are used instead of Settle so that each frame's alpha is seen. The test
		// checks that alpha reached exactly 1 at some frame and was back at 0 after 60 frames.
		for (int i = 0; i < 60; i++) { Engine.Frame(); black |= GameValueModify.alpha == 1.0f; }
		Assert.True(black);
		Assert.Equal(0, GameValueModify.alpha);
		Assert.Equal(2, GameValueModify.MainMenuState);
	}

	[Fact]
	public void TheMouseIsFingerZeroWhereThereAreNoTouches()
	{
		Menu.Boot();
		// A mouse press and release at one point, with no touch queued, counts as a tap.
		Engine.QueueMouse(true, 320, 480);
		Engine.QueueMouse(false, 320, 480);
		Menu.Settle();
		Assert.Equal(2, GameValueModify.MainMenuState);
	}

	[Fact]
	public void StageSelectOpensTheShopForAnUnlockedStageOnly()
	{
		Menu.ToModeSelect();
		Menu.TapButton(2);
		Assert.Equal(3, GameValueModify.MainMenuState);
		// A second tap on button 2 in stage select leaves the state at 3. Button 1 then opens the
		// shop with mode 1 and bModeMoveStage set.
		Menu.TapButton(2);
		Assert.Equal(3, GameValueModify.MainMenuState);
		Menu.TapButton(1);
		Assert.Equal(4, GameValueModify.MainMenuState);
		Assert.Equal(1, GameValueModify.GameModeState);
		Assert.True(GameValueModify.bModeMoveStage);
	}

	[Fact]
	public void DragOnTheThemeStripSettlesOnTheNextTheme()
	{
		Menu.ToModeSelect();
		// A leftward drag at y 300 leaves the strip on index 0. The drag at y 560 moves it to 1,
		// with position 43.
		Engine.Drag(400, 300, 100, 300);
		Menu.Settle();
		Assert.Equal(0, StdScLib.grp.getScrollMenuIdx());
		Engine.Drag(400, 560, 250, 560);
		Menu.Settle();
		Assert.Equal(1, StdScLib.grp.getScrollMenuIdx());
		Assert.Equal(243 - 200, StdScLib.grp.getScrollMenuPos(1));
	}

	[Fact]
	public void BackButtonAndEscapeLeaveStageSelectAndEscapeQuitsModeSelect()
	{
		Menu.ToModeSelect();
		Menu.TapButton(2);
		Menu.TapButton(0);
		Assert.Equal(2, GameValueModify.MainMenuState);
		Menu.TapButton(2);
		// Escape is sent as a key-up. In stage select it returns to 2 without quitting. A second
		// one in mode select sets quitRequested.
		Engine.QueueKeyUp(KeyCode.Escape);
		Menu.Settle();
		Assert.Equal(2, GameValueModify.MainMenuState);
		Assert.False(Engine.quitRequested);
		Engine.QueueKeyUp(KeyCode.Escape);
		Menu.Settle();
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void InfinityStaysLockedUntilStage13OfTheThemeIsUnlocked()
	{
		Menu.ToModeSelect();
		Menu.TapButton(3);
		Assert.Equal(2, GameValueModify.MainMenuState);
		GameValueModify.Thema1_StageData[12].bUnLock = true;
		// Settle draws fresh frames, so the next TapButton uses rects drawn after the unlock.
		Menu.Settle();
		Menu.TapButton(3);
		Assert.Equal(4, GameValueModify.MainMenuState);
		Assert.False(GameValueModify.bModeMoveStage);
	}

	[Theory]
	[InlineData(0, SOUND_SOURCE.BGM)]
	[InlineData(1, SOUND_SOURCE.EFFECT)]
	public void SoundButtonMutesItsSourceAndTheChoiceComesBackAtTheNextStart(int button, SOUND_SOURCE source)
	{
		Menu.ToModeSelect();
		// The folder that Fresh set is kept so that Boot can restart on the same save.
		string saveDir = System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
		Assert.Equal(1, Menu.Source(source).volume);
		Menu.TapButton(button);
		Assert.Equal(0, Menu.Source(source).volume);
		Assert.Equal(1, Menu.Source(1 - source).volume);
		Menu.Boot(saveDir);
		Assert.Equal(0, source == SOUND_SOURCE.BGM ? GameValueModify.OtherData.BGM_OnOff : GameValueModify.OtherData.SFX_OnOff);
		Assert.Equal(0, Menu.Source(source).volume);
	}

	[Fact]
	public void KoreanSystemLanguageLoadsTheKoreanItemTexts()
	{
		// The culture is restored in finally because later tests run in the same process.
		CultureInfo old = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
			Menu.Boot();
			Assert.Equal(1, GameValueModify.LANGUAGE_KOREAN);
			Assert.Equal("방독면", StdScLib.Get_FileString_UTF8(0, 0, GameValueModify.ItemTextData));
		}
		finally { CultureInfo.CurrentUICulture = old; }
	}

	[Theory]
	[InlineData(0, 2)]
	[InlineData(1, 4)]
	public void ReturningFromAGameLandsOnModeSelectOrTheShop(int shopMoveState, int menuState)
	{
		Menu.Boot();
		GameValueModify.MainMenuShopMoveState = shopMoveState;
		// Engine.Reset without Fresh keeps the GameValueModify statics from the first boot,
		// MainMenuShopMoveState included. The new scene therefore starts in state 6.
		Engine.Reset();
		Menu.StartScene();
		Assert.Equal(6, GameValueModify.MainMenuState);
		Menu.Settle();
		Assert.Equal(menuState, GameValueModify.MainMenuState);
	}

	[Fact]
	public void ReturningFromAGameMovesToModeSelectOnceSoItsButtonsWork()
	{
		Menu.Boot();
		GameValueModify.MainMenuShopMoveState = 0;
		Engine.Reset();
		Menu.StartScene();
		while (GameValueModify.MainMenuState == 6) Engine.Frame();
		Menu.TapButton(2);
		Assert.Equal(3, GameValueModify.MainMenuState);
	}

	[Fact]
	public void BannerLoadFillsTheTextureThroughTheProxySetting()
	{
		byte[] image = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
		// Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		string request = null;
		// The listener takes one connection, keeps its request line and answers 200.
		// Content-Length equals image.Length and the connection closes.
		Task serve = Task.Run(() =>
		{
			using (TcpClient client = server.AcceptTcpClient())
			using (NetworkStream stream = client.GetStream())
			{
				request = new StreamReader(stream).ReadLine();
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: " + image.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(image, 0, image.Length);
			}
		});
		Environment.SetEnvironmentVariable("WWW_PROXY", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			Menu.Boot();
			IEnumerator load = Menu.menu.TalveVan_AdBannerTexture_Load();
			// The coroutine is drained with MoveNext alone, with no engine frames.
			while (load.MoveNext()) { }
			// The five-second wait makes a missing request fail instead of hang.
			Assert.True(serve.Wait(5000));
			Assert.StartsWith("GET http://banner.example/HomePage/apps_banner/", request);
			Assert.Equal(image, ((Texture2D)Menu.menu.testTexture).EncodeToPNG());
		}
		finally
		{
			Environment.SetEnvironmentVariable("WWW_PROXY", null);
			server.Stop();
		}
	}
}
