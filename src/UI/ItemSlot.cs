using Microsoft.Xna.Framework;

namespace Terraria.UI
{
	/// <summary>
	/// Inventory slot helpers and options.
	/// </summary>
	public class ItemSlot
	{
		public class Options
		{
			// New items in the inventory are highlighted.
			public static bool HighlightNewItems;
		}

		// The light an item is drawn in. No item gives off light of its own here, so it stays the light around it.
		public static void GetItemLight(ref Color currentColor, Item item, bool outInTheWorld = false)
		{
		}
	}
}
