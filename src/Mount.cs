using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Terraria.DataStructures;

namespace Terraria
{
	/// <summary>
	/// What a player rides: a mount or a minecart.
	/// </summary>
	public class Mount
	{
		// The dye shader of the mount being drawn.
		public static int currentShader;
		// A sheet of two frames: the part behind the rider above the part in front of it. The art load fills it.
		public static Texture2D Texture;

		public bool Active;
		public bool Cart;
		public int Type;
		// Pixels the rider is lifted.
		public int PlayerOffset;
		// Height the mount adds to its rider.
		public int HeightBoost;

		// Draw types 0 and 1 are queued behind the rider, 2 and 3 in front; 0 and 2 are the mount itself, 1 and 3
		// its glows, which this art has none of.
		public void Draw(List<DrawData> playerDrawData, int drawType, Player drawPlayer, Vector2 Position, Color drawColor, SpriteEffects playerEffect, float shadow)
		{
			if (!this.Active || (drawType != 0 && drawType != 2))
			{
				return;
			}
			Rectangle frame = Texture.Frame(1, 2, 0, drawType / 2);
			Vector2 feet = new Vector2(Position.X + (float)(drawPlayer.width / 2), Position.Y + (float)drawPlayer.height + (float)this.PlayerOffset) - Main.screenPosition;
			Vector2 origin = new Vector2((float)(frame.Width / 2), (float)frame.Height);
			DrawData layer = new DrawData(Texture, feet, new Rectangle?(frame), drawColor, 0f, origin, 1f, playerEffect, 0);
			layer.shader = currentShader;
			playerDrawData.Add(layer);
		}
	}
}
