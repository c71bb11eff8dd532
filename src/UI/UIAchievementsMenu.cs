using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria.UI
{
	/// <summary>
	/// The achievements screen: its title and a Back item to the main menu. The program keeps no
	/// achievements, so the list under the title is empty.
	/// </summary>
	public class UIAchievementsMenu : UIState
	{
		private const int TitleY = 250;
		private const int BackY = 400;

		public override void Update(GameTime gameTime)
		{
			// A click is a press that was up on the frame before, as in the menu's own hit test.
			if (this.BackArea().Contains(Main.mouseX, Main.mouseY) && Main.mouseLeft && Main.mouseLeftRelease && Main.hasFocus)
			{
				Main.PlaySound(11, -1, -1, 1, 1f, 0f);
				// The press is used up here, so the main menu's item under the mouse does not take it too.
				Main.mouseLeftRelease = false;
				Main.MenuUI.SetState(null);
				Main.menuMode = 0;
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			this.DrawItem(spriteBatch, Lang.menu[131], TitleY, Color.White);
			Color back = this.BackArea().Contains(Main.mouseX, Main.mouseY) ? new Color(255, 215, 0) : Color.Gray;
			this.DrawItem(spriteBatch, Lang.menu[5], BackY, back);
		}

		private Rectangle BackArea()
		{
			Vector2 size = Main.fontDeathText.MeasureString(Lang.menu[5]);
			return new Rectangle(Main.screenWidth / 2 - (int)size.X / 2, BackY - (int)size.Y / 2, (int)size.X, (int)size.Y);
		}

		private void DrawItem(SpriteBatch spriteBatch, string text, int y, Color color)
		{
			Vector2 origin = Main.fontDeathText.MeasureString(text) / 2f;
			Utils.DrawBorderStringFourWay(spriteBatch, Main.fontDeathText, text, (float)(Main.screenWidth / 2), (float)y, color, Color.Black, origin, 1f);
		}
	}
}
