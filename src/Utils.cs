using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria
{
	/// <summary>
	/// Vector, colour, texture and text helpers, most of them extension methods.
	/// </summary>
	public static class Utils
	{
		// Channel by channel, each scaled to 0..1.
		public static Color MultiplyRGBA(Color firstColor, Color secondColor)
		{
			return new Color(firstColor.ToVector4() * secondColor.ToVector4());
		}

		public static Vector2 RotatedBy(this Vector2 spinningpoint, double radians, Vector2 center = default(Vector2))
		{
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);
			Vector2 offset = spinningpoint - center;
			return center + new Vector2(offset.X * cos - offset.Y * sin, offset.X * sin + offset.Y * cos);
		}

		// Turned by a random angle between -maxRadians and maxRadians.
		public static Vector2 RotatedByRandom(this Vector2 spinningpoint, double maxRadians)
		{
			return spinningpoint.RotatedBy(Main.rand.NextDouble() * maxRadians * 2.0 - maxRadians, default(Vector2));
		}

		// 0 (inclusive) to 1 (exclusive).
		public static float NextFloat(Random r)
		{
			return (float)r.NextDouble();
		}

		// The text in textColor over copies in borderColor moved one pixel (scaled) each way.
		public static void DrawBorderStringFourWay(SpriteBatch sb, SpriteFont font, string text, float x, float y, Color textColor, Color borderColor, Vector2 origin, float scale = 1f)
		{
			Vector2 position = new Vector2(x, y);
			for (int i = 0; i < 4; i++)
			{
				Vector2 offset = new Vector2(i == 0 ? -scale : (i == 1 ? scale : 0f), i == 2 ? -scale : (i == 3 ? scale : 0f));
				sb.DrawString(font, text, position + offset, borderColor, 0f, origin, scale, SpriteEffects.None, 0f);
			}
			sb.DrawString(font, text, position, textColor, 0f, origin, scale, SpriteEffects.None, 0f);
		}

		public static Vector2 Floor(this Vector2 vec)
		{
			return new Vector2((float)Math.Floor(vec.X), (float)Math.Floor(vec.Y));
		}

		// Frame (frameX, frameY) of a sheet cut into horizontalFrames x verticalFrames equal cells.
		public static Rectangle Frame(this Texture2D tex, int horizontalFrames = 1, int verticalFrames = 1, int frameX = 0, int frameY = 0)
		{
			int width = tex.Width / horizontalFrames;
			int height = tex.Height / verticalFrames;
			return new Rectangle(width * frameX, height * frameY, width, height);
		}

		public static Vector2 Size(this Texture2D tex)
		{
			return new Vector2((float)tex.Width, (float)tex.Height);
		}

		public static Vector2 Size(this Rectangle r)
		{
			return new Vector2((float)r.Width, (float)r.Height);
		}

		public static float ToRotation(this Vector2 v)
		{
			return (float)Math.Atan2((double)v.Y, (double)v.X);
		}

		// The unit vector at that angle.
		public static Vector2 ToRotationVector2(this float f)
		{
			return new Vector2((float)Math.Cos((double)f), (float)Math.Sin((double)f));
		}
	}
}
