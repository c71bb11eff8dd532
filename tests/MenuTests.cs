using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class MenuTests
	{
		private static TestGame game;

		// Moves the mouse down the centre of the screen until row n takes focus.
		private static void FocusByMouse(int row)
		{
			game.Frame();
			for (int y = 0; y < Main.screenHeight && Main.focusMenu != row; y += 4)
			{
				Main.mouseX = Main.screenWidth / 2;
				Main.mouseY = y;
				game.Frame();
			}
			Assert.Equal(row, Main.focusMenu);
		}

		// Focuses row n by mouse, then clicks it.
		private static void ClickByMouse(int row)
		{
			FocusByMouse(row);
			Main.mouseLeft = true;
			Main.mouseLeftRelease = true;
			game.Frame();
			Main.mouseLeft = false;
			Assert.Equal(row, Main.selectedMenu);
			game.Frame();
		}

		// Moves or presses the display's pointer as a user's mouse does.
		private static void Pointer(string command)
		{
			using Process xdotool = Process.Start("xdotool", command);
			xdotool.WaitForExit();
		}

		// One turn of MonoGame's run loop: the window's events (the pointer's among them), then Tick,
		// which runs as many fixed updates as the time since the last turn holds, then one draw.
		private static void RunLoopOnce()
		{
			object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
			platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
			game.Tick();
		}

		[Fact]
		public void MainMenu_PressBeforeTwoUpdatesAndOneDraw_ClicksOnce()
		{
			game = Start("menu-tests");
			Main.menuMode = 0;
			// Settings is row 3.
			FocusByMouse(3);
			Rectangle window = game.Window.ClientBounds;
			int pointerX = Main.mouseX;
			int pointerY = Main.mouseY;
			// A warp alone is not seen as a motion, so the pointer lands with a relative move of 1 px.
			Pointer("mousemove " + (window.X + pointerX - 1) + " " + (window.Y + pointerY) + " mousemove_relative 1 0");
			// Turns until the game has seen the pointer there; the first turn also uses up the time
			// that the other tests' frames let pass.
			WaitFor(() =>
			{
				RunLoopOnce();
				return Main.mouseX == pointerX && Main.mouseY == pointerY;
			});
			int twoUpdates = 2 * (int)game.TargetElapsedTime.TotalMilliseconds + 5;
			try
			{
				Pointer("mousedown 1");
				Thread.Sleep(twoUpdates);
				RunLoopOnce();
				Assert.Equal(3, Main.selectedMenu);
				RunLoopOnce();
				Assert.Equal(11, Main.menuMode);
				// Still held, now over an item of the settings screen, the button does not click it.
				RunLoopOnce();
				RunLoopOnce();
				Assert.Equal(11, Main.menuMode);
			}
			finally
			{
				Pointer("mouseup 1");
			}
			RunLoopOnce();
			Main.menuMode = 0;
		}

		[Fact]
		public void MainMenu_SettingsAndBack()
		{
			game = Start("menu-tests");
			Main.menuMode = 0;
			game.Frame();
			Click(3);
			Assert.Equal(11, Main.menuMode);
			Click(7);
			Assert.Equal(0, Main.menuMode);
		}

		[Fact]
		public void GeneralSetting_SavedAndLoadedBack()
		{
			game = Start("menu-tests");
			bool autoSave = Main.autoSave;
			Main.menuMode = 11;
			game.Frame();
			Click(0);
			Assert.Equal(112, Main.menuMode);
			Click(0);
			Assert.Equal(!autoSave, Main.autoSave);
			// Back is row 9 of ten.
			ClickByMouse(9);
			Assert.Equal(11, Main.menuMode);
			Click(7);
			Main.autoSave = autoSave;
			Main.LoadSettings();
			Assert.Equal(!autoSave, Main.autoSave);
			Main.autoSave = autoSave;
			Main.SaveSettings();
		}

		[Fact]
		public void Language_FirstStartAndSettings_ChangeTextAndAreSaved()
		{
			game = Start("menu-tests");
			// Start left no settings file, as at the first start.
			Main.menuMode = 0;
			Main.LoadSettings();
			Assert.Equal(1212, Main.menuMode);
			game.Frame();
			Click(1);
			Assert.Equal(0, Main.menuMode);
			string english = Lang.menu[5];

			Main.menuMode = 11;
			game.Frame();
			Click(6);
			Assert.Equal(1213, Main.menuMode);
			Click(2);
			Assert.Equal(2, Lang.lang);
			Assert.NotEqual(english, Lang.menu[5]);
			Lang.lang = 1;
			Main.LoadSettings();
			Assert.Equal(2, Lang.lang);
			Click(1);
			Assert.Equal(english, Lang.menu[5]);
			Main.menuMode = 0;
		}

		[Fact]
		public void Controls_BackIsReachable()
		{
			game = Start("menu-tests");
			Main.menuMode = 27;
			ClickByMouse(15);
			Assert.Equal(11, Main.menuMode);
			Main.menuMode = 0;
		}
	}
}
