namespace Terraria.ID
{
	/// <summary>
	/// Item type ids.
	/// </summary>
	public class ItemID
	{
		// The base game's item types run 0 to Count - 1; mod items come after them.
		public const int Count = 4603;
	}
}
