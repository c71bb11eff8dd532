// Stand-in for world generation: a flat world of solid ground below the surface line, with a spawn point.
using System;
using System.Threading;
using Terraria.IO;
using Terraria.Utilities;

namespace Terraria
{
	/// <summary>
	/// Sizes the world grid, makes new worlds and enters saved ones. Making and loading run on a
	/// background thread while the menu shows statusText (mode 10).
	/// </summary>
	public class WorldGen
	{
		// The grid for maxTilesX x maxTilesY and the world's bounds in px; every cell starts as air.
		public static void setWorldSize()
		{
			Main.tile = new Tile[Main.maxTilesX, Main.maxTilesY];
			Main.leftWorld = 0f;
			Main.rightWorld = (float)(Main.maxTilesX * 16);
			Main.topWorld = 0f;
			Main.bottomWorld = (float)(Main.maxTilesY * 16);
		}

		// Makes Main.ActiveWorldFileData's world at the chosen size, saves it and returns to the world list.
		public static void CreateNewWorld(object progress = null)
		{
			Thread thread = new Thread(GenerateWorld);
			thread.IsBackground = true;
			thread.Start();
		}

		// Loads Main.ActiveWorldFileData's world and puts the chosen character in it.
		public static void playWorld()
		{
			Thread thread = new Thread(PlayWorld);
			thread.IsBackground = true;
			thread.Start();
		}

		private static void GenerateWorld()
		{
			setWorldSize();
			Main.worldSurface = (double)Main.maxTilesY * 0.3;
			int surface = (int)Main.worldSurface;
			for (int x = 0; x < Main.maxTilesX; x++)
			{
				Main.statusText = "Generating world terrain: " + x * 100 / Main.maxTilesX + "%";
				for (int y = surface; y < Main.maxTilesY; y++)
				{
					Tile cell = new Tile();
					cell.active = true;
					cell.solid = true;
					Main.tile[x, y] = cell;
				}
			}
			// The spawn point is the top of the ground in the middle of the world.
			Main.spawnTileX = Main.maxTilesX / 2;
			Main.spawnTileY = surface;
			WorldFileData data = Main.ActiveWorldFileData;
			data.IsMasterMode = Procs.MasterModeStatus;
			data.WorldSizeX = Main.maxTilesX;
			data.WorldSizeY = Main.maxTilesY;
			Main.statusText = "Saving world data...";
			WorldFile.SaveWorld();
			Main.LoadWorlds();
			Main.menuMode = 6;
		}

		private static void PlayWorld()
		{
			Main.statusText = "Loading world data...";
			try
			{
				WorldFile.LoadWorld();
			}
			catch (Exception)
			{
				// A damaged file: the menu offers its backup when one exists (200), else only says so (201).
				Main.menuMode = FileUtilities.Exists(Main.worldPathName + ".bak", Main.ActiveWorldFileData.IsCloudSave) ? 200 : 201;
				return;
			}
			// The character stands on the ground at the spawn point.
			Player player = Main.player[Main.myPlayer];
			player.position.X = (float)(Main.spawnTileX * 16 + 8 - player.width / 2);
			player.position.Y = (float)(Main.spawnTileY * 16 - player.height);
			player.active = true;
			Main.gameMenu = false;
		}
	}
}
