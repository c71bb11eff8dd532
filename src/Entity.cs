/*
 * Gives each thing in the world a pixel box, with position as its top-left corner, plus its motion
 * and its previous values; Center, Bottom and Size are computed from position and size on every
 * read.
 */
using Microsoft.Xna.Framework;

namespace Terraria
{
	/// <summary>
	/// What every thing in the world has: a box at a position, its motion, and its slot.
	/// </summary>
	public abstract class Entity
	{
		public int whoAmI;
		public bool active;
		public Vector2 position;
		public Vector2 velocity;
		public Vector2 oldPosition;
		public Vector2 oldVelocity;
		public int oldDirection;
		public int direction = 1;
		public int width;
		public int height;
		public bool wet;
		public bool honeyWet;
		public bool lavaWet;
		public int wetCount;

		public Vector2 Center
		{
			get
			{
				// width / 2 is integer division, so a 15 px box at X 100 centres at 107, not
				// 107.5; the setter subtracts the same halves, so a Center that is written reads
				// back unchanged.
				return new Vector2(this.position.X + (float)(this.width / 2), this.position.Y + (float)(this.height / 2));
			}
			set
			{
				this.position = new Vector2(value.X - (float)(this.width / 2), value.Y - (float)(this.height / 2));
			}
		}

		public Vector2 Bottom
		{
			get
			{
				return new Vector2(this.position.X + (float)(this.width / 2), this.position.Y + (float)this.height);
			}
		}

		public Vector2 Size
		{
			get
			{
				return new Vector2((float)this.width, (float)this.height);
			}
		}
	}
}
