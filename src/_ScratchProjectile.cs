namespace Terraria
{
	// Scratch: the Projectile fields DrawPlayer reads, until Projectile.cs joins the build.
	public partial class Projectile : Entity
	{
		public int type;
		public int owner;
		public float gfxOffY;
	}
}
