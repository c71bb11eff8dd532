using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria.IO;

namespace Terraria.UI
{
	/// <summary>
	/// The world list of mode 888 (mode 6 hands over to it): play or delete a saved world, make a new
	/// one, or go back to the characters. It is laid out and clicked as the character list is: clicks
	/// act while drawing, so the press cannot also select an item of the next screen.
	/// </summary>
	public class UIWorldSelect : UIState
	{
		// Rows shown at once; the arrows scroll by one row.
		private const int Rows = 6;
		private const float Top = 230f;
		private const float Spacing = 40f;

		private int skip;
		// The item under the mouse last frame, so the hover tick sounds once per item.
		private int focus = -1;

		public override void Draw(SpriteBatch spriteBatch)
		{
			List<WorldFileData> list = Main.WorldList;
			float centre = Main.screenWidth / 2;
			float bottom = Top + Spacing * Rows;
			int hovered = -1;
			skip = System.Math.Max(0, System.Math.Min(skip, list.Count - Rows));
			for (int i = 0; i < Rows && skip + i < list.Count; i++)
			{
				WorldFileData data = list[skip + i];
				float y = Top + Spacing * i;
				// Master worlds are expert worlds too; both take the hardest colour, as the world list of mode 8 does.
				Color color = data.IsExpertMode ? Main.hcColor : Color.White;
				string label = data.Name + "  (" + (data.IsMasterMode ? "Master" : data.IsExpertMode ? "Expert" : "Normal") + ")";
				Main.MenuTextItem(label, centre - 90f, y, 0.6f, color, -1, ref hovered);
				if (Main.MenuTextItem("Play", centre + 190f, y, 0.6f, Color.White, i * 2, ref hovered))
				{
					Play(data);
				}
				if (Main.MenuTextItem(Lang.menu[104], centre + 290f, y, 0.6f, Color.White, i * 2 + 1, ref hovered))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					Main.selectedWorld = skip + i;
					Main.menuMode = 9;
				}
			}
			if (skip > 0 && Main.MenuTextItem("▲", centre, Top - 35f, 0.6f, Color.White, 100, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				skip--;
			}
			if (skip + Rows < list.Count && Main.MenuTextItem("▼", centre, bottom, 0.6f, Color.White, 101, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				skip++;
			}
			if (Main.MenuTextItem(Lang.menu[28], centre, bottom + 40f, 0.8f, Color.White, 102, ref hovered))
			{
				// The name screen shows newWorldName as it stands, so a new world starts unnamed.
				Main.PlaySound(10, -1, -1, 1, 1f, 0f);
				Main.newWorldName = "";
				Main.menuMode = 29;
			}
			if (Main.MenuTextItem(Lang.menu[5], centre, bottom + 90f, 0.8f, Color.White, 103, ref hovered))
			{
				Main.PlaySound(11, -1, -1, 1, 1f, 0f);
				Main.menuMode = 1;
			}
			if (hovered != -1 && hovered != focus)
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
			}
			focus = hovered;
		}

		// Single player enters the world; hosting first asks for the server's options or its password.
		private static void Play(WorldFileData data)
		{
			Main.PlaySound(10, -1, -1, 1, 1f, 0f);
			Main.ActiveWorldFileData = data;
			Main.worldPathName = data.Path;
			if (!Main.menuServer)
			{
				Main.menuMode = 10;
				WorldGen.playWorld();
			}
			else if (Terraria.Social.SocialAPI.Network != null)
			{
				Main.menuMode = 889;
			}
			else
			{
				// As the host options screen does before mode 30: an empty password that is asked for.
				Main.clrInput();
				Netplay.ServerPassword = "";
				Main.autoPass = false;
				Main.menuMode = 30;
			}
		}
	}
}
