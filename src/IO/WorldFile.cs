using System;
using System.IO;
using Terraria.Social;
using Terraria.Utilities;

namespace Terraria.IO
{
	/// <summary>
	/// The world file. Its header comes first: the name (BinaryWriter.Write(string), which the
	/// dedicated server reads), expert, master, the size in tiles, the surface line and the spawn
	/// point. Then every tile, column by column from the top, as runs of equal cells.
	/// </summary>
	public static class WorldFile
	{
		// Cell flags in a run: bit 0 a cell is there (no cell is air), then active, solid, platform.
		private const byte HasTile = 1;
		private const byte Active = 2;
		private const byte Solid = 4;
		private const byte Platform = 8;

		public static WorldFileData CreateMetadata(string name, bool cloudSave, bool isExpertMode)
		{
			WorldFileData data = new WorldFileData();
			data.Name = name;
			data.IsCloudSave = cloudSave;
			data.IsExpertMode = isExpertMode;
			data.Path = FileUtilities.GetFreePath(GetWorldFolder(cloudSave), name, ".wld");
			return data;
		}

		// Cloud worlds sit in the cloud's folder; without a cloud there is none (null), so none is listed.
		public static string GetWorldFolder(bool cloudSave)
		{
			if (!cloudSave)
			{
				return Path.Combine(Main.SavePath, "Worlds");
			}
			return SocialAPI.Cloud == null ? null : Path.Combine(SocialAPI.Cloud.Folder, "Worlds");
		}

		// A file whose header cannot be read is still listed, by its file name, so that it can be
		// restored from its backup.
		public static WorldFileData GetAllMetadata(string path, bool cloudSave)
		{
			WorldFileData data = new WorldFileData();
			data.Path = path;
			data.IsCloudSave = cloudSave;
			try
			{
				using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
				{
					ReadHeader(reader, data);
				}
			}
			catch (Exception)
			{
				data.Name = Path.GetFileNameWithoutExtension(path);
			}
			return data;
		}

		// Saves the world in Main.tile as Main.ActiveWorldFileData; the file it replaces becomes the .bak.
		public static void SaveWorld()
		{
			WorldFileData data = Main.ActiveWorldFileData;
			Directory.CreateDirectory(Path.GetDirectoryName(data.Path));
			if (FileUtilities.Exists(data.Path, data.IsCloudSave))
			{
				FileUtilities.Move(data.Path, data.Path + ".bak", data.IsCloudSave, true);
			}
			using (BinaryWriter writer = new BinaryWriter(new BufferedStream(File.Create(data.Path))))
			{
				writer.Write(data.Name);
				writer.Write(data.IsExpertMode);
				writer.Write(data.IsMasterMode);
				writer.Write(Main.maxTilesX);
				writer.Write(Main.maxTilesY);
				writer.Write(Main.worldSurface);
				writer.Write(Main.spawnTileX);
				writer.Write(Main.spawnTileY);
				for (int x = 0; x < Main.maxTilesX; x++)
				{
					int y = 0;
					while (y < Main.maxTilesY)
					{
						Tile cell = Main.tile[x, y];
						int run = 1;
						while (y + run < Main.maxTilesY && Same(cell, Main.tile[x, y + run]))
						{
							run++;
						}
						WriteCell(writer, cell);
						writer.Write(run);
						y += run;
					}
				}
			}
		}

		// Loads Main.ActiveWorldFileData into Main.tile and the world's fields; a damaged file throws.
		public static void LoadWorld()
		{
			WorldFileData data = Main.ActiveWorldFileData;
			using (BinaryReader reader = new BinaryReader(new BufferedStream(File.OpenRead(data.Path))))
			{
				ReadHeader(reader, data);
				Main.worldSurface = reader.ReadDouble();
				Main.spawnTileX = reader.ReadInt32();
				Main.spawnTileY = reader.ReadInt32();
				Main.maxTilesX = data.WorldSizeX;
				Main.maxTilesY = data.WorldSizeY;
				WorldGen.setWorldSize();
				for (int x = 0; x < Main.maxTilesX; x++)
				{
					int y = 0;
					while (y < Main.maxTilesY)
					{
						byte flags = reader.ReadByte();
						ushort type = reader.ReadUInt16();
						byte liquid = reader.ReadByte();
						byte liquidType = reader.ReadByte();
						int run = reader.ReadInt32();
						for (int end = y + run; y < end; y++)
						{
							Main.tile[x, y] = (flags & HasTile) == 0 ? null : MakeCell(flags, type, liquid, liquidType);
						}
					}
				}
			}
			Main.worldName = data.Name;
			Main.expertMode = data.IsExpertMode;
			Procs.MasterModeStatus = data.IsMasterMode;
		}

		private static void ReadHeader(BinaryReader reader, WorldFileData data)
		{
			data.Name = reader.ReadString();
			data.IsExpertMode = reader.ReadBoolean();
			data.IsMasterMode = reader.ReadBoolean();
			data.WorldSizeX = reader.ReadInt32();
			data.WorldSizeY = reader.ReadInt32();
		}

		private static bool Same(Tile a, Tile b)
		{
			if (a == null || b == null)
			{
				return a == b;
			}
			return a.active == b.active && a.solid == b.solid && a.platform == b.platform && a.type == b.type && a.liquid == b.liquid && a.liquidType == b.liquidType;
		}

		private static void WriteCell(BinaryWriter writer, Tile cell)
		{
			if (cell == null)
			{
				writer.Write((byte)0);
				writer.Write((ushort)0);
				writer.Write((byte)0);
				writer.Write((byte)0);
				return;
			}
			writer.Write((byte)(HasTile | (cell.active ? Active : 0) | (cell.solid ? Solid : 0) | (cell.platform ? Platform : 0)));
			writer.Write(cell.type);
			writer.Write(cell.liquid);
			writer.Write(cell.liquidType);
		}

		private static Tile MakeCell(byte flags, ushort type, byte liquid, byte liquidType)
		{
			Tile cell = new Tile();
			cell.active = (flags & Active) != 0;
			cell.solid = (flags & Solid) != 0;
			cell.platform = (flags & Platform) != 0;
			cell.type = type;
			cell.liquid = liquid;
			cell.liquidType = liquidType;
			return cell;
		}
	}
}
