using Microsoft.Xna.Framework;

namespace Terraria
{
	/// <summary>
	/// A piece of debris in the pool Main.gore.
	/// </summary>
	public class Gore
	{
		public bool active;
		public int type;
		public Vector2 position;
		public Vector2 velocity;
		public float scale;
		// Sticky gore stays where it lands.
		public bool sticky = true;

		// Takes a free slot (or the last one when the pool is full), starts it there and returns its index.
		public static int NewGore(Vector2 Position, Vector2 Velocity, int Type, float Scale = 1f)
		{
			int index = Main.gore.Length - 1;
			for (int i = 0; i < Main.gore.Length; i++)
			{
				if (!Main.gore[i].active)
				{
					index = i;
					break;
				}
			}
			Gore gore = Main.gore[index];
			gore.active = true;
			gore.type = Type;
			gore.position = Position;
			gore.velocity = Velocity;
			gore.scale = Scale;
			gore.sticky = true;
			return index;
		}
	}
}
