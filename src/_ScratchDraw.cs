using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria
{
	public partial class Main : Game
	{
		public static Vector2 screenPosition;
		public static byte mouseTextColor = 255;
	}

	public class Player : Entity
	{
		public static int nameLen = 20;
		public string name = "";
		public byte difficulty;
		public bool Male = true;
		public int skinVariant;
		public int hair;
		public Color hairColor, eyeColor, skinColor, shirtColor, underShirtColor, pantsColor, shoeColor;
		public Race race = new Race();

		public void PlayerFrame()
		{
		}
	}

	public class Race
	{
		public bool Playable = true;
		public string Name = "";
	}

	public static class Procs
	{
		public static bool Devscript;
		public static bool MasterModeStatus;
		public static string ModVersionText = "";

		public static void ResetValuesMenu()
		{
		}

		public static void DrawOnMenu()
		{
		}

		public static void AddLogEntry(string text, ConsoleColor color = ConsoleColor.Gray)
		{
		}
	}

	public class Lighting
	{
		public static int lightMode;
		public static int LightingThreads;
	}

	public static class Utils
	{
		public static void DrawBorderStringFourWay(SpriteBatch sb, SpriteFont font, string text, float x, float y, Color textColor, Color borderColor, Vector2 origin, float scale = 1f)
		{
		}
	}
}

namespace Terraria.UI
{
	public class ItemSlot
	{
		public class Options
		{
			public static bool HighlightNewItems = true;
		}
	}
}
