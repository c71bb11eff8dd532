// Stand-in for the sky's clouds: the menu's sky is a plain colour, so there is nothing to move.
namespace Terraria
{
	public class Cloud
	{
		public static void UpdateClouds()
		{
		}
	}
}
