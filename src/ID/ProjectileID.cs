using System.Linq;

namespace Terraria.ID
{
	/// <summary>
	/// Facts about projectile kinds, indexed by type.
	/// </summary>
	public class ProjectileID
	{
		public static class Sets
		{
			// Trail kind of each type: -1 none, 0 every pass, 1 when frameCounter is 0, 2 with
			// rotation and sprite direction. Update reads it for every type below 9000; no kind
			// keeps a trail yet.
			public static int[] TrailingMode = Enumerable.Repeat(-1, 9000).ToArray();
		}
	}
}
