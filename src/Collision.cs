using System;
using Microsoft.Xna.Framework;

namespace Terraria
{
	/// <summary>
	/// Boxes against the tile grid (cells of 16 x 16 px): the blocks that stop them, the liquid
	/// around them and the lines of sight between them.
	/// </summary>
	public static class Collision
	{
		// Set by WetCollision: the liquid it found includes honey.
		public static bool honey;

		// Moves the box on the vertical axis first, then on the horizontal one at its new height;
		// an axis that meets a block is cut to the distance that puts the box flush against it.
		// Solid blocks stop it from every side, platforms only when it falls onto them and may not
		// fall through. Every caller passes fall2 equal to fallThrough and gravity 1 (down).
		public static Vector2 TileCollision(Vector2 Position, Vector2 Velocity, int Width, int Height, bool fallThrough = false, bool fall2 = false, int gravDir = 1)
		{
			return Collision.Sweep(Position, Velocity, Width, Height, false, fallThrough);
		}

		// As TileCollision, with every active block stopping the box from every side. The grid
		// has no switched-off blocks, so evenActuated changes nothing.
		public static Vector2 AnyCollision(Vector2 Position, Vector2 Velocity, int Width, int Height, bool evenActuated = false)
		{
			return Collision.Sweep(Position, Velocity, Width, Height, true, false);
		}

		// The grid has no slopes: position and velocity come back unchanged.
		public static Vector4 SlopeCollision(Vector2 Position, Vector2 Velocity, int Width, int Height, float gravity = 0f, bool fall = false)
		{
			return new Vector4(Position.X, Position.Y, Velocity.X, Velocity.Y);
		}

		// Any liquid under the box: water, lava or honey.
		public static bool WetCollision(Vector2 Position, int Width, int Height)
		{
			Collision.honey = false;
			bool wet = false;
			for (int x = Collision.Cell(Position.X); x <= Collision.LastCell(Position.X + (float)Width); x++)
			{
				for (int y = Collision.Cell(Position.Y); y <= Collision.LastCell(Position.Y + (float)Height); y++)
				{
					Tile tile = Collision.TileAt(x, y);
					if (Collision.InLiquid(tile, y, Position.Y + (float)Height))
					{
						wet = true;
						if (tile.liquidType == Tile.Honey)
						{
							Collision.honey = true;
						}
					}
				}
			}
			return wet;
		}

		public static bool LavaCollision(Vector2 Position, int Width, int Height)
		{
			for (int x = Collision.Cell(Position.X); x <= Collision.LastCell(Position.X + (float)Width); x++)
			{
				for (int y = Collision.Cell(Position.Y); y <= Collision.LastCell(Position.Y + (float)Height); y++)
				{
					Tile tile = Collision.TileAt(x, y);
					if (Collision.InLiquid(tile, y, Position.Y + (float)Height) && tile.liquidType == Tile.Lava)
					{
						return true;
					}
				}
			}
			return false;
		}

		// False when a solid block lies on the line between the two boxes' centres. The line is
		// followed cell by cell: next.X and next.Y are the fractions of it at which it enters the
		// next column and the next row.
		public static bool CanHitLine(Vector2 Position1, int Width1, int Height1, Vector2 Position2, int Width2, int Height2)
		{
			Vector2 from = Position1 + new Vector2((float)Width1, (float)Height1) / 2f;
			Vector2 line = Position2 + new Vector2((float)Width2, (float)Height2) / 2f - from;
			int x = Collision.Cell(from.X);
			int y = Collision.Cell(from.Y);
			int stepX = Math.Sign(line.X);
			int stepY = Math.Sign(line.Y);
			Vector2 next = new Vector2(Collision.FirstCrossing(from.X, line.X, x), Collision.FirstCrossing(from.Y, line.Y, y));
			Vector2 cellLength = new Vector2(line.X == 0f ? float.MaxValue : 16f / Math.Abs(line.X), line.Y == 0f ? float.MaxValue : 16f / Math.Abs(line.Y));
			while (true)
			{
				Tile tile = Collision.TileAt(x, y);
				if (tile != null && tile.active && tile.solid)
				{
					return false;
				}
				if (next.X > 1f && next.Y > 1f)
				{
					return true;
				}
				if (next.X < next.Y)
				{
					x += stepX;
					next.X += cellLength.X;
				}
				else
				{
					y += stepY;
					next.Y += cellLength.Y;
				}
			}
		}

		// The grid has no switches or pressure plates, so nothing is pressed.
		public static bool SwitchTiles(Vector2 Position, int Width, int Height, Vector2 oldPosition, int objType)
		{
			return false;
		}

		// Blocks take no damage: a hit throws dust off each block that the box, moved by the
		// velocity and grown by 1 px on each side, touches.
		public static void HitTiles(Vector2 Position, Vector2 Velocity, int Width, int Height)
		{
			Vector2 box = Position + Velocity;
			for (int x = Collision.Cell(box.X - 1f); x <= Collision.LastCell(box.X + (float)Width + 1f); x++)
			{
				for (int y = Collision.Cell(box.Y - 1f); y <= Collision.LastCell(box.Y + (float)Height + 1f); y++)
				{
					Tile tile = Collision.TileAt(x, y);
					if (tile != null && tile.active)
					{
						Dust.NewDust(new Vector2((float)(x * 16), (float)(y * 16)), 16, 16, 0, 0f, 0f, 0, default(Color), 1f);
					}
				}
			}
		}

		private static Vector2 Sweep(Vector2 Position, Vector2 Velocity, int Width, int Height, bool anyTile, bool fallThrough)
		{
			Vector2 result = Velocity;
			result.Y = Collision.Reach(Position.Y, Height, Velocity.Y, Position.X, Width, true, anyTile, fallThrough);
			result.X = Collision.Reach(Position.X, Width, Velocity.X, Position.Y + result.Y, Height, false, anyTile, fallThrough);
			return result;
		}

		// How far the box gets along one axis: the step, or the gap to the first blocking cell
		// ahead of its leading edge. Cells the box already overlaps do not stop it.
		private static float Reach(float start, int size, float step, float across, int acrossSize, bool vertical, bool anyTile, bool fallThrough)
		{
			int first = Collision.Cell(across);
			int last = Collision.LastCell(across + (float)acrossSize);
			if (step > 0f)
			{
				float edge = start + (float)size;
				for (int i = (int)Math.Ceiling(edge / 16f); (float)(i * 16) < edge + step; i++)
				{
					for (int j = first; j <= last; j++)
					{
						if (Collision.Blocks(vertical ? Collision.TileAt(j, i) : Collision.TileAt(i, j), vertical, anyTile, fallThrough))
						{
							return (float)(i * 16) - edge;
						}
					}
				}
			}
			else if (step < 0f)
			{
				for (int i = Collision.Cell(start) - 1; (float)((i + 1) * 16) > start + step; i--)
				{
					for (int j = first; j <= last; j++)
					{
						if (Collision.Blocks(vertical ? Collision.TileAt(j, i) : Collision.TileAt(i, j), false, anyTile, fallThrough))
						{
							return (float)((i + 1) * 16) - start;
						}
					}
				}
			}
			return step;
		}

		private static bool Blocks(Tile tile, bool falling, bool anyTile, bool fallThrough)
		{
			if (tile == null || !tile.active)
			{
				return false;
			}
			return anyTile || tile.solid || (tile.platform && falling && !fallThrough);
		}

		// The liquid of a cell fills it from the bottom: amount 255 fills all 16 px.
		private static bool InLiquid(Tile tile, int y, float bottom)
		{
			return tile != null && tile.liquid > 0 && bottom > (float)((y + 1) * 16) - (float)tile.liquid * 16f / 255f;
		}

		// Where the line, from p along length, first crosses a border of its cell, as a fraction
		// of the line.
		private static float FirstCrossing(float p, float length, int cell)
		{
			if (length == 0f)
			{
				return float.MaxValue;
			}
			return ((float)((length > 0f ? cell + 1 : cell) * 16) - p) / length;
		}

		private static Tile TileAt(int x, int y)
		{
			if (x < 0 || y < 0 || x >= Main.tile.GetLength(0) || y >= Main.tile.GetLength(1))
			{
				return null;
			}
			return Main.tile[x, y];
		}

		private static int Cell(float p)
		{
			return (int)Math.Floor(p / 16f);
		}

		// The last cell a span ending at p covers; a span ending on a border stops short of it.
		private static int LastCell(float p)
		{
			return (int)Math.Ceiling(p / 16f) - 1;
		}
	}
}
