// Stand-in for portal placement: the world has no portal tiles, so a portal bolt places nothing.
using Microsoft.Xna.Framework;

namespace Terraria.GameContent
{
	public static class PortalHelper
	{
		public static void TryPlacingPortal(Projectile theBolt, Vector2 velocity, Vector2 theCrashVelocity)
		{
		}
	}
}
