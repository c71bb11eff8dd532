using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria.IO;

namespace Terraria.UI
{
	/// <summary>
	/// The character list of mode 888: play or delete a saved character, make a new one, or go back.
	/// Clicks act while drawing, so a change of menuMode resets DrawMenu's items in the same frame
	/// and the press cannot also select an item of the next screen.
	/// </summary>
	public class CharacterSelectMenu : UIState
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
			List<PlayerFileData> list = Main.PlayerList;
			float centre = Main.screenWidth / 2;
			float bottom = Top + Spacing * Rows;
			int hovered = -1;
			skip = System.Math.Max(0, System.Math.Min(skip, list.Count - Rows));
			for (int i = 0; i < Rows && skip + i < list.Count; i++)
			{
				Player player = list[skip + i].Player;
				float y = Top + Spacing * i;
				Color color = player.difficulty == 2 ? Main.hcColor : player.difficulty == 1 ? Main.mcColor : Color.White;
				string label = player.name + "  (" + player.race.Name + ", " + Lang.menu[26 - player.difficulty] + ")";
				Main.MenuTextItem(label, centre - 90f, y, 0.6f, color, -1, ref hovered);
				if (Main.MenuTextItem("Play", centre + 190f, y, 0.6f, Color.White, i * 2, ref hovered))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					player.whoAmI = Main.myPlayer;
					Main.player[Main.myPlayer] = player;
					// Joining asks for the server next; single player and hosting choose a world.
					Main.menuMode = Main.menuMultiplayer && !Main.menuServer ? 13 : 6;
				}
				if (Main.MenuTextItem(Lang.menu[104], centre + 290f, y, 0.6f, Color.White, i * 2 + 1, ref hovered))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					Main.selectedPlayer = skip + i;
					Main.menuMode = 5;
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
				Main.PlaySound(10, -1, -1, 1, 1f, 0f);
				Main.PendingPlayer = new Player();
				Main.menuMode = 2;
			}
			if (Main.MenuTextItem(Lang.menu[5], centre, bottom + 90f, 0.8f, Color.White, 103, ref hovered))
			{
				Main.PlaySound(11, -1, -1, 1, 1f, 0f);
				Main.menuMode = 0;
			}
			if (hovered != -1 && hovered != focus)
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
			}
			focus = hovered;
		}
	}
}
