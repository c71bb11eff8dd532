using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class MenuTests
	{
		private static TestGame game;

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
