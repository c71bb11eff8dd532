using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria.IO;

namespace Terraria.UI
{
	/// <summary>
	/// The world list (mode 888 after mode 6): each saved world with Play and Delete, then New and
	/// Back. Six worlds show at a time; the arrows page through the rest.
	/// </summary>
	public class UIWorldSelect : UIState
	{
		private const int TitleY = 220;
		private const int FirstRowY = 290;
		private const int RowHeight = 40;
		private const int Rows = 6;
		private const float RowScale = 0.6f;
		private int skip;

		public override void Update(GameTime gameTime)
		{
			// A click is a press that was up on the frame before, as in the menu's own hit test.
			if (!Main.mouseLeft || !Main.mouseLeftRelease || !Main.hasFocus)
			{
				return;
			}
			for (int row = 0; row < Rows && this.skip + row < Main.WorldList.Count; row++)
			{
				int i = this.skip + row;
				if (this.Area("Play", this.PlayX(), this.RowY(row), RowScale).Contains(Main.mouseX, Main.mouseY))
				{
					this.Play(Main.WorldList[i]);
					return;
				}
				if (this.Area("Delete", this.DeleteX(), this.RowY(row), RowScale).Contains(Main.mouseX, Main.mouseY))
				{
					Main.PlaySound(10, -1, -1, 1, 1f, 0f);
					Main.selectedWorld = i;
					this.Leave(9);
					return;
				}
			}
			if (this.skip > 0 && this.Area("▲", Main.screenWidth / 2, FirstRowY - RowHeight, RowScale).Contains(Main.mouseX, Main.mouseY))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				this.skip -= Rows;
			}
			else if (this.skip + Rows < Main.WorldList.Count && this.Area("▼", Main.screenWidth / 2, this.RowY(Rows), RowScale).Contains(Main.mouseX, Main.mouseY))
			{
				Main.PlaySound(12, -1, -1, 1, 1f, 0f);
				this.skip += Rows;
			}
			else if (this.Area("New", Main.screenWidth / 2, this.NewY(), 1f).Contains(Main.mouseX, Main.mouseY))
			{
				// The name screen shows newWorldName, so a new world starts with an empty name.
				Main.PlaySound(10, -1, -1, 1, 1f, 0f);
				Main.newWorldName = "";
				this.Leave(29);
			}
			else if (this.Area(Lang.menu[5], Main.screenWidth / 2, this.NewY() + 50, 1f).Contains(Main.mouseX, Main.mouseY))
			{
				Main.PlaySound(11, -1, -1, 1, 1f, 0f);
				this.Leave(1);
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			this.DrawItem(spriteBatch, "Select World", Main.screenWidth / 2, TitleY, 1f, Color.White, false);
			// Worlds deleted from under the list leave the page empty: go back to the first page.
			if (this.skip >= Main.WorldList.Count)
			{
				this.skip = 0;
			}
			for (int row = 0; row < Rows && this.skip + row < Main.WorldList.Count; row++)
			{
				WorldFileData data = Main.WorldList[this.skip + row];
				string name = data.Name + (data.IsMasterMode ? " (Master)" : (data.IsExpertMode ? " (Expert)" : ""));
				Color color = data.IsExpertMode || data.IsMasterMode ? Main.hcColor : Color.White;
				this.DrawItem(spriteBatch, name, Main.screenWidth / 2 - 100, this.RowY(row), RowScale, color, false);
				this.DrawItem(spriteBatch, "Play", this.PlayX(), this.RowY(row), RowScale, Color.Gray, true);
				this.DrawItem(spriteBatch, "Delete", this.DeleteX(), this.RowY(row), RowScale, Color.Gray, true);
			}
			if (this.skip > 0)
			{
				this.DrawItem(spriteBatch, "▲", Main.screenWidth / 2, FirstRowY - RowHeight, RowScale, Color.Gray, true);
			}
			if (this.skip + Rows < Main.WorldList.Count)
			{
				this.DrawItem(spriteBatch, "▼", Main.screenWidth / 2, this.RowY(Rows), RowScale, Color.Gray, true);
			}
			this.DrawItem(spriteBatch, "New", Main.screenWidth / 2, this.NewY(), 1f, Color.Gray, true);
			this.DrawItem(spriteBatch, Lang.menu[5], Main.screenWidth / 2, this.NewY() + 50, 1f, Color.Gray, true);
		}

		// Play enters the world; hosting first asks for the server's options or its password.
		private void Play(WorldFileData data)
		{
			Main.PlaySound(10, -1, -1, 1, 1f, 0f);
			Main.ActiveWorldFileData = data;
			Main.worldPathName = data.Path;
			if (!Main.menuServer)
			{
				this.Leave(10);
				WorldGen.playWorld();
			}
			else if (Terraria.Social.SocialAPI.Network != null)
			{
				this.Leave(889);
			}
			else
			{
				// As the host options screen does before mode 30: an empty password that is asked for.
				Main.clrInput();
				Netplay.ServerPassword = "";
				Main.autoPass = false;
				this.Leave(30);
			}
		}

		private void Leave(int menuMode)
		{
			Main.MenuUI.SetState(null);
			Main.menuMode = menuMode;
		}

		private int RowY(int row)
		{
			return FirstRowY + row * RowHeight;
		}

		private int NewY()
		{
			return this.RowY(Rows) + 50;
		}

		private int PlayX()
		{
			return Main.screenWidth / 2 + 150;
		}

		private int DeleteX()
		{
			return Main.screenWidth / 2 + 250;
		}

		private Rectangle Area(string text, int x, int y, float scale)
		{
			Vector2 size = Main.fontDeathText.MeasureString(text) * scale;
			return new Rectangle(x - (int)size.X / 2, y - (int)size.Y / 2, (int)size.X, (int)size.Y);
		}

		// Clickable items turn gold under the mouse.
		private void DrawItem(SpriteBatch spriteBatch, string text, int x, int y, float scale, Color color, bool button)
		{
			if (button && this.Area(text, x, y, scale).Contains(Main.mouseX, Main.mouseY))
			{
				color = new Color(255, 215, 0);
			}
			Vector2 origin = Main.fontDeathText.MeasureString(text) / 2f;
			Utils.DrawBorderStringFourWay(spriteBatch, Main.fontDeathText, text, (float)x, (float)y, color, Color.Black, origin, scale);
		}
	}
}
