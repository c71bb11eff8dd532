// Stand-in for the tile lighting: every place is in full light.
using Microsoft.Xna.Framework;

namespace Terraria
{
	/// <summary>
	/// The light at a tile, and the lighting settings the menu offers.
	/// </summary>
	public static class Lighting
	{
		// Lighting mode 0 to 3.
		public static int lightMode;
		// Extra lighting threads, 0 to ProcessorCount - 1.
		public static int LightingThreads;

		public static Color GetColor(int x, int y)
		{
			return Color.White;
		}

		// The colour as lit at the tile: full light leaves it as it is.
		public static Color GetColor(int x, int y, Color oldColor)
		{
			return oldColor;
		}
	}
}
