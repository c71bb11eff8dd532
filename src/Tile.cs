namespace Terraria
{
	/// <summary>
	/// One 16 x 16 px cell of the world grid: a block or not, and the liquid it holds.
	/// </summary>
	public class Tile
	{
		// Liquid kinds held in liquidType.
		public const byte Water = 0;
		public const byte Lava = 1;
		public const byte Honey = 2;

		// A block stands in this cell. Solid blocks stop boxes on every side; platforms stop
		// only a box falling onto them; other active blocks stop only what collides with any tile.
		public bool active;
		public bool solid;
		public bool platform;
		public ushort type;
		// Liquid amount, 0 (none) to 255 (full); it fills the cell from the bottom up.
		public byte liquid;
		public byte liquidType;
	}
}
