using Microsoft.Xna.Framework;

namespace Terraria
{
	/// <summary>
	/// A particle in the pool Main.dust.
	/// </summary>
	public class Dust
	{
		// Splashes in water use this kind; there is one water style.
		public const int WaterType = 33;

		public bool active;
		public int type;
		public Vector2 position;
		public Vector2 velocity;
		public float scale;
		public float fadeIn;
		public int alpha;
		public Color color;
		public bool noGravity;
		public bool noLight;
		// Anything the spawner attaches, e.g. the player it follows.
		public object customData;

		// Takes a free slot (or the last one when the pool is full), starts it at a random point of the box and
		// returns its index.
		public static int NewDust(Vector2 Position, int Width, int Height, int Type, float SpeedX = 0f, float SpeedY = 0f, int Alpha = 0, Color newColor = default(Color), float Scale = 1f)
		{
			int index = Main.dust.Length - 1;
			for (int i = 0; i < Main.dust.Length; i++)
			{
				if (!Main.dust[i].active)
				{
					index = i;
					break;
				}
			}
			Dust dust = Main.dust[index];
			dust.active = true;
			dust.type = Type;
			dust.position = Position + new Vector2((float)Main.rand.Next(Width + 1), (float)Main.rand.Next(Height + 1));
			dust.velocity = new Vector2(SpeedX, SpeedY);
			dust.alpha = Alpha;
			dust.color = newColor;
			dust.scale = Scale;
			dust.fadeIn = 0f;
			dust.noGravity = false;
			dust.noLight = false;
			dust.customData = null;
			return index;
		}

		public static int dustWater()
		{
			return WaterType;
		}
	}
}
