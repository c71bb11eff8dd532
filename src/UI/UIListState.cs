using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria.UI
{
	/// <summary>
	/// A list of saved files in mode 888: rows to play or delete, arrows to scroll, New and Back.
	/// Clicks act while drawing, so a change of menuMode resets DrawMenu's items in the same frame
	/// and the press cannot also select an item of the next screen.
	/// </summary>
	public abstract class UIListState : UIState
	{
		// Rows shown at once; the arrows scroll by one row.
		private const int Rows = 6;
		private const float Top = 230f;
		private const float Spacing = 40f;

		private int skip;
		// The item under the mouse last frame, so the hover tick sounds once per item.
		private int focus = -1;

		protected abstract int Count { get; }

		// Each takes the file's index in the whole list; the click's sound has already played.
		protected abstract string Label(int index, out Color color);
		protected abstract void Play(int index);
		protected abstract void Delete(int index);
		protected abstract void New();
		protected abstract void Back();

		public override void Draw(SpriteBatch spriteBatch)
		{
			float centre = Main.screenWidth / 2;
			float bottom = Top + Spacing * Rows;
			int hovered = -1;
			skip = System.Math.Max(0, System.Math.Min(skip, Count - Rows));
			for (int i = 0; i < Rows && skip + i < Count; i++)
			{
				float y = Top + Spacing * i;
				string label = Label(skip + i, out Color color);
				Main.MenuTextItem(label, centre - 90f, y, 0.6f, color, -1, ref hovered);
				if (Main.MenuTextItem("Play", centre + 190f, y, 0.6f, Color.White, i * 2, ref hovered))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					Play(skip + i);
				}
				if (Main.MenuTextItem(Lang.menu[104], centre + 290f, y, 0.6f, Color.White, i * 2 + 1, ref hovered))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					Delete(skip + i);
				}
			}
			if (skip > 0 && Main.MenuTextItem("▲", centre, Top - 35f, 0.6f, Color.White, 100, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				skip--;
			}
			if (skip + Rows < Count && Main.MenuTextItem("▼", centre, bottom, 0.6f, Color.White, 101, ref hovered))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				skip++;
			}
			if (Main.MenuTextItem(Lang.menu[28], centre, bottom + 40f, 0.8f, Color.White, 102, ref hovered))
			{
				Main.PlaySound(10, -1, -1, 1, 1f, 0f);
				New();
			}
			if (Main.MenuTextItem(Lang.menu[5], centre, bottom + 90f, 0.8f, Color.White, 103, ref hovered))
			{
				Main.PlaySound(11, -1, -1, 1, 1f, 0f);
				Back();
			}
			if (hovered != -1 && hovered != focus)
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
			}
			focus = hovered;
		}
	}
}
