using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria
{
	/// <summary>
	/// The value bars of the settings screens (volumes, parallax). The caller places each bar at
	/// valuePosition and keeps a drag on one bar with rightHover and rightLock.
	/// </summary>
	public class IngameOptions
	{
		public static int rightHover = -1;
		public static int rightLock = -1;
		public static Vector2 valuePosition;
		public static bool inBar;

		/// <summary>
		/// Draws a bar filled to perc (0..1) with its left edge at valuePosition. Returns the value
		/// under the mouse while the left button is down, perc otherwise; sets inBar.
		/// </summary>
		public static float DrawValueBar(SpriteBatch sb, float scale, float perc)
		{
			Texture2D bar = Main.colorBarTexture;
			int width = (int)((float)bar.Width * scale);
			int height = (int)((float)bar.Height * scale);
			Rectangle area = new Rectangle((int)valuePosition.X, (int)valuePosition.Y - height / 2, width, height);
			// The fill leaves a 4 px rim of the bar on every side.
			Rectangle inner = new Rectangle(area.X + 4, area.Y + 4, area.Width - 8, area.Height - 8);
			sb.Draw(bar, area, Color.White);
			sb.Draw(Main.colorBlipTexture, new Rectangle(inner.X, inner.Y, (int)((float)inner.Width * perc), inner.Height), Color.SteelBlue);
			Texture2D slider = Main.colorSliderTexture;
			sb.Draw(slider, new Vector2((float)inner.X + (float)inner.Width * perc, (float)area.Center.Y), null, Color.White, 0f, new Vector2((float)(slider.Width / 2), (float)(slider.Height / 2)), scale, SpriteEffects.None, 0f);
			inBar = area.Contains(Main.mouseX, Main.mouseY);
			if (!Main.mouseLeft)
			{
				return perc;
			}
			return MathHelper.Clamp((float)(Main.mouseX - inner.X) / (float)inner.Width, 0f, 1f);
		}
	}
}
