// Stand-in for the sky's stars: the menu's sky is a plain colour, so there is nothing to move.
namespace Terraria
{
	public class Star
	{
		public static void UpdateStars()
		{
		}
	}
}
