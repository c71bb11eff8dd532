using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NTModded;

namespace Terraria
{
	/// <summary>
	/// The mod's hooks and art: race sprites, per-player effects, menu additions and its log.
	/// </summary>
	public static class Procs
	{
		// Race sprites; the art load fills them.
		public static ModSprite[] CatTails = new ModSprite[3];
		// 0 head, 1 ears, 2 ears overlay, 3 head overlay, 4 and 5 tails, 6 tail overlay.
		public static ModSprite[] FoxSprites = new ModSprite[7];
		// 0 body, 1 eyes, 2 + RaceTail ears.
		public static ModSprite[] BunnySprites = new ModSprite[4];
		// By Item.shieldSlot; -1 and 127 draw the item itself.
		public static ModSprite[] ShieldSprites = new ModSprite[127];
		public static ModSprite RaccoonTail;
		public static ModSprite RaccoonHead;
		public static ModSprite RaccoonEar;
		public static ModSprite DemonBackHorn;
		public static ModSprite DemonFrontHorn;
		public static ModSprite GoblinHead;
		public static ModSprite GoblinEars;
		public static ModSprite SkeletonHead;
		public static ModSprite CatHead;
		public static ModSprite CatEars;
		public static Texture2D EmptyTexture;
		// Goblins without leg armor draw a dark band instead of pants and shoes.
		public static bool PantlessGoblins;
		// Developer mode: races that are not playable can be created too.
		public static bool Devscript;
		// The new world is made in master mode.
		public static bool MasterModeStatus;
		public static PlayerEffect[] PlayerEffect = NewPlayerEffects();
		public static string ModVersionText = "Mod v1.0";
		// The creation screen's race item (0) and race-tail item (1) under the mouse last frame.
		private static int raceFocus = -1;

		private static PlayerEffect[] NewPlayerEffects()
		{
			PlayerEffect[] effects = new PlayerEffect[256];
			for (int i = 0; i < effects.Length; i++)
			{
				effects[i] = new PlayerEffect();
			}
			return effects;
		}

		// No buffs exist in this program, so a player has no icons to show.
		public static void DrawPlayerBuffIcons(int playerIndex)
		{
		}

		// No spell casting exists in this program, so there is no cast to show.
		public static void DrawCastBar(Vector2 position, int statusMode)
		{
		}

		public static void ResetValuesMenu()
		{
		}

		/// <summary>
		/// On the creation screen (mode 2): the pending character's race, and its tail or ears for the
		/// races that have variants; a click moves each to the next one.
		/// </summary>
		public static void DrawOnMenu()
		{
			if (Main.menuMode != 2)
			{
				return;
			}
			Player player = Main.PendingPlayer;
			float x = Main.screenWidth / 2 - 240;
			int hovered = -1;
			if (Main.MenuTextItem(player.race.Name, x, 220f, 0.75f, Color.White, 0, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				player.race = Race.Races[(player.race.ID + 1) % Race.Races.Length];
				player.RaceTail = 0;
			}
			int tails = TailCount(player.race.ID);
			if (tails > 1 && Main.MenuTextItem((player.race.ID == 6 ? "Ears " : "Tail ") + (player.RaceTail + 1), x, 258f, 0.75f, Color.White, 1, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				player.RaceTail = (player.RaceTail + 1) % tails;
			}
			if (hovered != -1 && hovered != raceFocus)
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
			}
			raceFocus = hovered;
		}

		// Tail or ear variants of a race: cat tails, fox tails (FoxSprites 4 and 5; 6 is the overlay),
		// bunny ears (BunnySprites from 2).
		private static int TailCount(int race)
		{
			switch (race)
			{
				case 3:
					return CatTails.Length;
				case 6:
					return BunnySprites.Length - 2;
				case 7:
					return 2;
				default:
					return 1;
			}
		}

		public static void AddLogEntry(string text, ConsoleColor color = ConsoleColor.Gray)
		{
			ConsoleColor previous = Console.ForegroundColor;
			Console.ForegroundColor = color;
			Console.WriteLine(text);
			Console.ForegroundColor = previous;
		}
	}
}
