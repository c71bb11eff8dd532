using System;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace Terraria.Tests
{
	public class MenuTests
	{
		// The real game, its device made by one RunOneFrame; Frame() draws as the program does.
		private class MenuGame : Main
		{
			public void Frame()
			{
				Draw(new GameTime());
			}
		}

		private static MenuGame game;

		// A fresh game saving to a temporary folder, on a frame with the mouse away from every item.
		private static MenuGame Start()
		{
			Main.SavePath = Path.Combine(Path.GetTempPath(), "menu-tests-" + Environment.ProcessId);
			game = new MenuGame();
			game.RunOneFrame();
			Lang.lang = 1;
			Lang.setLang(false);
			Main.hasFocus = true;
			Main.mouseLeft = false;
			Main.mouseX = -100;
			Main.mouseY = -100;
			return game;
		}

		// A left click on row n, as the previous frame's hit test leaves it.
		private static void Click(int row)
		{
			Main.selectedMenu = row;
			game.Frame();
		}

		// Moves the mouse down the centre of the screen until row n takes focus, then clicks it.
		private static void ClickByMouse(int row)
		{
			game.Frame();
			for (int y = 0; y < Main.screenHeight && Main.focusMenu != row; y += 4)
			{
				Main.mouseX = Main.screenWidth / 2;
				Main.mouseY = y;
				game.Frame();
			}
			Assert.Equal(row, Main.focusMenu);
			Main.mouseLeft = true;
			Main.mouseLeftRelease = true;
			game.Frame();
			Main.mouseLeft = false;
			Assert.Equal(row, Main.selectedMenu);
			game.Frame();
		}

		[Fact]
		public void MainMenu_SettingsAndBack()
		{
			using (Start())
			{
				Main.menuMode = 0;
				game.Frame();
				Click(3);
				Assert.Equal(11, Main.menuMode);
				Click(7);
				Assert.Equal(0, Main.menuMode);
			}
		}

		[Fact]
		public void GeneralSetting_SavedAndLoadedBack()
		{
			using (Start())
			{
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
		}

		[Fact]
		public void Language_FirstStartAndSettings_ChangeTextAndAreSaved()
		{
			using (Start())
			{
				File.Delete(Path.Combine(Main.SavePath, "settings.txt"));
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
		}

		[Fact]
		public void Controls_BackIsReachable()
		{
			using (Start())
			{
				Main.menuMode = 27;
				ClickByMouse(15);
				Assert.Equal(11, Main.menuMode);
				Main.menuMode = 0;
			}
		}
	}
}
