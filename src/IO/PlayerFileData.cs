using System.IO;
using Microsoft.Xna.Framework;
using Terraria.Utilities;

namespace Terraria.IO
{
	/// <summary>
	/// A saved character: its player and the file under Main.SavePath/Players that holds it.
	/// </summary>
	public class PlayerFileData
	{
		public Player Player;
		public string Path;
		public string Name;

		/// <summary>
		/// Writes a newly created character to a file of its own and returns its data.
		/// </summary>
		public static PlayerFileData CreateAndSave(Player player)
		{
			string folder = System.IO.Path.Combine(Main.SavePath, "Players");
			Directory.CreateDirectory(folder);
			string path = FileUtilities.GetFreePath(folder, player.name, ".plr");
			PlayerFileData data = new PlayerFileData();
			data.Player = player;
			data.Path = path;
			data.Name = player.name;
			data.Save();
			return data;
		}

		/// <summary>
		/// Reads a character file written by Save.
		/// </summary>
		public static PlayerFileData Load(string path)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				Player player = new Player();
				player.name = reader.ReadString();
				player.difficulty = reader.ReadByte();
				player.hair = reader.ReadInt32();
				player.skinVariant = reader.ReadInt32();
				player.hairColor = ReadColor(reader);
				player.eyeColor = ReadColor(reader);
				player.skinColor = ReadColor(reader);
				player.shirtColor = ReadColor(reader);
				player.underShirtColor = ReadColor(reader);
				player.pantsColor = ReadColor(reader);
				player.shoeColor = ReadColor(reader);
				player.race = NTModded.Race.Races[reader.ReadInt32()];
				player.RaceTail = reader.ReadInt32();
				PlayerFileData data = new PlayerFileData();
				data.Player = player;
				data.Path = path;
				data.Name = player.name;
				return data;
			}
		}

		/// <summary>
		/// Writes every field character creation sets; the sex is part of skinVariant.
		/// </summary>
		public void Save()
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(Path)))
			{
				writer.Write(Player.name);
				writer.Write(Player.difficulty);
				writer.Write(Player.hair);
				writer.Write(Player.skinVariant);
				WriteColor(writer, Player.hairColor);
				WriteColor(writer, Player.eyeColor);
				WriteColor(writer, Player.skinColor);
				WriteColor(writer, Player.shirtColor);
				WriteColor(writer, Player.underShirtColor);
				WriteColor(writer, Player.pantsColor);
				WriteColor(writer, Player.shoeColor);
				writer.Write(Player.race.ID);
				writer.Write(Player.RaceTail);
			}
		}

		private static void WriteColor(BinaryWriter writer, Color color)
		{
			writer.Write(color.R);
			writer.Write(color.G);
			writer.Write(color.B);
		}

		private static Color ReadColor(BinaryReader reader)
		{
			return new Color(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
		}
	}
}
