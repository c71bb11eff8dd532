using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Terraria.IO;
using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class WorldTests : IDisposable
	{
		private static TestGame game;

		// The other tests expect the default grid, the title screen and a fresh player.
		public void Dispose()
		{
			Main.maxTilesX = 4200;
			Main.maxTilesY = 1200;
			WorldGen.setWorldSize();
			Main.gameMenu = true;
			Main.menuMode = 0;
			Procs.MasterModeStatus = false;
			Main.expertMode = false;
			Main.player[Main.myPlayer] = new Player();
		}

		// The game with no saved world, on the world list, the mouse away from every item.
		private static void Start()
		{
			game = TestGame.Start("world-tests");
			Main.gameMenu = true;
			Main.menuServer = false;
			Main.menuMode = 6;
			game.Frame();
			Assert.Equal(888, Main.menuMode);
			Assert.Same(game._worldSelectMenu, Main.MenuUI.CurrentState);
		}

		// Draws frames until the background thread has moved the menu on from mode 10.
		private static void WaitWhileBusy()
		{
			Stopwatch time = Stopwatch.StartNew();
			while (Main.menuMode == 10 && Main.gameMenu && time.ElapsedMilliseconds < 60000)
			{
				Thread.Sleep(20);
			}
			Assert.True(Main.menuMode != 10 || !Main.gameMenu, "still busy: " + Main.statusText);
		}

		// A small world made as the name screen makes it, then shown on the world list again.
		private static WorldFileData MakeWorld(string name)
		{
			Main.maxTilesX = 200;
			Main.maxTilesY = 100;
			WorldGen.setWorldSize();
			Main.ActiveWorldFileData = WorldFile.CreateMetadata(name, false, false);
			Main.menuMode = 10;
			WorldGen.CreateNewWorld(null);
			WaitWhileBusy();
			game.Frame();
			return Main.ActiveWorldFileData;
		}

		// The world list's rows start at y 230, 40 apart; Play sits 190 right of the centre.
		private static void PlayRow(int row)
		{
			ClickAt(190, 240 + row * 40);
			WaitWhileBusy();
		}

		[Fact]
		public void CreateWorld_ThroughSizeDifficultyAndName_ThenPlayIt()
		{
			Start();
			ClickAt(0, 520);
			Assert.Equal(29, Main.menuMode);
			// The size screen's header (Lang.menu[91]) asks for a size, not for the IP screen's address.
			Assert.Equal("Choose World Size", Lang.menu[91]);
			Assert.NotEqual(Lang.menu[89], Lang.menu[91]);
			Click(2);
			Assert.Equal(-7, Main.menuMode);
			Click(4);
			Assert.Equal(7, Main.menuMode);
			Main.newWorldName = "Alpha";
			game.Frame();
			Click(2);
			WaitWhileBusy();
			Assert.Equal(6, Main.menuMode);
			WorldFileData data = Assert.Single(Main.WorldList);
			Assert.Equal("Alpha", data.Name);
			Assert.True(File.Exists(data.Path));
			Assert.Equal(6400, data.WorldSizeX);
			Assert.Equal(1800, data.WorldSizeY);
			Assert.True(data.IsExpertMode && data.IsMasterMode);

			// Played, the world comes from its file and the character stands on the ground at the spawn point.
			game.Frame();
			Main.tile = new Tile[1, 1];
			Player player = Main.player[Main.myPlayer];
			PlayRow(0);
			Assert.False(Main.gameMenu);
			Assert.Equal(data.Path, Main.worldPathName);
			Assert.True(Main.tile[Main.spawnTileX, Main.spawnTileY].solid);
			Assert.Null(Main.tile[Main.spawnTileX, Main.spawnTileY - 1]);
			Assert.Equal(Main.spawnTileY * 16f, player.position.Y + player.height);
			Assert.Equal(Main.spawnTileX * 16f + 8f, player.Center.X);
			Assert.True(player.active);
			game.Frame();
		}

		[Fact]
		public void DeleteWorld_RemovesFileAndBackup()
		{
			Start();
			WorldFileData data = MakeWorld("Beta");
			WorldFile.SaveWorld();
			Assert.True(File.Exists(data.Path + ".bak"));
			ClickAt(290, 240);
			Assert.Equal(9, Main.menuMode);
			Click(1);
			Assert.Equal(6, Main.menuMode);
			Assert.False(File.Exists(data.Path));
			Assert.False(File.Exists(data.Path + ".bak"));
			Assert.Empty(Main.WorldList);
		}

		[Fact]
		public void DamagedWorld_WithBackupRestores_WithoutBackupCannotLoad()
		{
			Start();
			WorldFileData data = MakeWorld("Gamma");
			WorldFile.SaveWorld();
			// The file ends inside its tiles.
			byte[] bytes = File.ReadAllBytes(data.Path);
			File.WriteAllBytes(data.Path, bytes[..(bytes.Length / 2)]);
			PlayRow(0);
			Assert.Equal(200, Main.menuMode);
			Assert.True(Main.gameMenu);
			game.Frame();
			Click(1);
			WaitWhileBusy();
			Assert.False(Main.gameMenu);
			Assert.False(File.Exists(data.Path + ".bak"));
			Assert.True(Main.tile[Main.spawnTileX, Main.spawnTileY].solid);

			Main.gameMenu = true;
			File.WriteAllBytes(data.Path, bytes[..(bytes.Length / 2)]);
			Main.menuMode = 6;
			game.Frame();
			PlayRow(0);
			Assert.Equal(201, Main.menuMode);
		}
	}
}
