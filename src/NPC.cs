namespace Terraria
{
	/// <summary>
	/// A creature of the world: projectiles hit it and may home in on it.
	/// </summary>
	public class NPC : Entity
	{
		public int life;
		// Friendly creatures are neither hit nor chased by the players' projectiles.
		public bool friendly;

		// The attacker and the flag are the callers' arguments; no creature here is shielded from
		// damage, so only being alive and hostile counts.
		public bool CanBeChasedBy(object attacker = null, bool ignoreDontTakeDamage = false)
		{
			return this.active && !this.friendly && this.life > 0;
		}
	}
}
