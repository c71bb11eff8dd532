namespace Terraria
{
	/// <summary>
	/// Making and loading worlds; written with the worlds issue. Until then no world starts.
	/// </summary>
	public class WorldGen
	{
		public static void playWorld()
		{
		}

		public static void CreateNewWorld(object progress = null)
		{
		}

		public static void setWorldSize()
		{
		}
	}
}
