/*
 * Runs Main.UpdateProjectiles over hand-built projectiles and checks movement, lifetime, removal
 * at the world edge, tile and platform collision, slowing in liquid, hits on NPCs and players, and
 * the minion slot limit. xUnit builds a new instance for each test, so the fields snapshot the
 * global projectile, NPC and player arrays before each test. Dispose copies those snapshots back
 * and clears Main.tile, so no test's slots or tiles reach the next one. Shoot writes an active 10
 * x 10 projectile straight into the slot it is given.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace Terraria.Tests
{
	// Each test runs ticks of the game loop over projectiles in open air at Spot (cell 100, 100),
	// 10 x 10 px, owned by nobody unless it says so.
	public class ProjectileTests : IDisposable
	{
		private static readonly Vector2 Spot = new Vector2(1600f, 1600f);
		/// <summary>
		/// The clone is shallow: Dispose puts the original objects back into their slots, but not
		/// their field values.
		/// </summary>
		private readonly Projectile[] projectiles = (Projectile[])Main.projectile.Clone();
		private readonly NPC[] npcs = (NPC[])Main.npc.Clone();
		private readonly Player[] players = (Player[])Main.player.Clone();

		public void Dispose()
		{
			this.projectiles.CopyTo(Main.projectile, 0);
			this.npcs.CopyTo(Main.npc, 0);
			this.players.CopyTo(Main.player, 0);
			Array.Clear(Main.tile);
		}

		private static Projectile Shoot(int slot, Vector2 position, Vector2 velocity)
		{
			Projectile projectile = new Projectile { active = true, position = position, velocity = velocity, width = 10, height = 10 };
			Main.projectile[slot] = projectile;
			return projectile;
		}

		[Fact]
		public void MovesByItsVelocityOncePerPass()
		{
			Projectile projectile = Shoot(0, Spot, new Vector2(3f, -2f));
			Main.UpdateProjectiles();
			Assert.Equal(Spot + new Vector2(3f, -2f), projectile.position);
			projectile.extraUpdates = 1;
			Main.UpdateProjectiles();
			// With extraUpdates = 1 the projectile moves twice per pass: (3, -2) plus 2 x (3, -2)
			// gives (9, -6).
			Assert.Equal(Spot + new Vector2(9f, -6f), projectile.position);
		}

		[Fact]
		public void DiesWhenItsTimeRunsOutAndVanishesAtTheWorldEdge()
		{
			Projectile timed = Shoot(0, Spot, Vector2.Zero);
			timed.timeLeft = 2;
			Projectile leaving = Shoot(1, new Vector2(Main.leftWorld + 2f, 1600f), new Vector2(-4f, 0f));
			Main.UpdateProjectiles();
			Assert.True(timed.active);
			Assert.True(leaving.active);
			Main.UpdateProjectiles();
			Assert.False(timed.active);
			// Touching the edge, it is gone before it moves again.
			Assert.False(leaving.active);
			// The first pass moves it from leftWorld + 2 to leftWorld - 2; the second pass removes
			// it without moving it again.
			Assert.Equal(Main.leftWorld - 2f, leaving.position.X);
		}

		[Fact]
		public void StopsFlushOnASolidTileAndABouncingKindReverses()
		{
			// Blocks whose tops are 6 px below the boxes' bottoms.
			Main.tile[100, 101] = new Tile { active = true, solid = true };
			Main.tile[106, 101] = new Tile { active = true, solid = true };
			Projectile sticking = Shoot(0, Spot, new Vector2(0f, 8f));
			sticking.type = 440;
			Projectile bouncing = Shoot(1, new Vector2(1700f, 1600f), new Vector2(0f, 8f));
			bouncing.aiStyle = 14;
			Main.UpdateProjectiles();
			Main.UpdateProjectiles();
			Assert.True(sticking.active);
			// Stopping flush means the box's bottom meets the tile top at 101 x 16 = 1616, so Y =
			// 1616 - 10 = 1606 rather than the 1608 a full 8 px step gives.
			Assert.Equal(1606f, sticking.position.Y);
			Assert.True(bouncing.active);
			// The expected -4 is the 8 px fall reversed at half its speed.
			Assert.Equal(-4f, bouncing.velocity.Y);
		}

		[Fact]
		public void PlatformsStopOnlyKindsThatMayNotFallThrough()
		{
			Main.tile[100, 101] = new Tile { active = true, platform = true };
			Main.tile[106, 101] = new Tile { active = true, platform = true };
			Projectile falling = Shoot(0, Spot, new Vector2(0f, 8f));
			Projectile landing = Shoot(1, new Vector2(1700f, 1600f), new Vector2(0f, 8f));
			landing.type = 9;
			Main.UpdateProjectiles();
			Assert.True(falling.active);
			// The platform does not stop this kind, so it moves the full 8 px, from 1600 to 1608.
			Assert.Equal(1608f, falling.position.Y);
			// A kind with no hit reaction of its own dies where it hits.
			Assert.False(landing.active);
		}

		[Fact]
		public void InLiquidItIsWetAndSlowed()
		{
			Main.tile[100, 100] = new Tile { liquid = 255 };
			Main.tile[106, 100] = new Tile { liquid = 255, liquidType = Tile.Honey };
			Projectile inWater = Shoot(0, Spot, new Vector2(8f, 0f));
			Projectile inHoney = Shoot(1, new Vector2(1700f, 1600f), new Vector2(8f, 0f));
			Main.UpdateProjectiles();
			Assert.True(inWater.wet);
			// Water cuts the 8 px step to 4 (1600 to 1604); honey cuts it to 2 (1700 to 1702).
			Assert.Equal(1604f, inWater.position.X);
			Assert.True(inHoney.honeyWet);
			Assert.Equal(1702f, inHoney.position.X);
		}

		[Fact]
		public void HitsEachOverlappingFoeOnceAndUsesUpItsPenetrate()
		{
			NPC[] npcs = new NPC[3];
			for (int n = 0; n < 3; n++)
			{
				// npcs[2] starts inactive so that it can be added later as a new foe.
				npcs[n] = new NPC { active = n < 2, life = 100, position = Spot, width = 20, height = 20, friendly = n == 1 };
				Main.npc[n] = npcs[n];
			}
			Projectile friendly = Shoot(0, Spot, Vector2.Zero);
			friendly.friendly = true;
			friendly.damage = 10;
			friendly.penetrate = 2;
			Player player = new Player { whoAmI = 1, active = true, position = Spot };
			Main.player[1] = player;
			Projectile hostile = Shoot(1, Spot, Vector2.Zero);
			hostile.hostile = true;
			hostile.damage = 7;
			hostile.penetrate = -1;
			Main.UpdateProjectiles();
			Main.UpdateProjectiles();
			// The friendly townsfolk (npcs[1]) is never hit.
			Assert.Equal(90, npcs[0].life);
			Assert.Equal(100, npcs[1].life);
			// Two passes over the same foe hit it only once: life 100 to 90, and penetrate 2 to 1.
			Assert.Equal(1, friendly.penetrate);
			Assert.Equal(93, player.statLife);
			npcs[2].active = true;
			Main.UpdateProjectiles();
			// The newly active foe takes the last penetrate, so the friendly projectile dies; the
			// hostile one has penetrate -1 and stays.
			Assert.Equal(90, npcs[2].life);
			Assert.False(friendly.active);
			Assert.True(hostile.active);
		}

		[Fact]
		public void AMinionOverItsOwnersSlotsKillsItself()
		{
			Player owner = new Player { whoAmI = Main.myPlayer, active = true, maxMinions = 1 };
			Main.player[Main.myPlayer] = owner;
			Projectile[] minions = { Shoot(0, Spot, Vector2.Zero), Shoot(1, Spot, Vector2.Zero) };
			foreach (Projectile minion in minions)
			{
				minion.owner = Main.myPlayer;
				minion.minion = true;
				minion.minionSlots = 1f;
			}
			// The loop counts the minions afresh each tick, so the first one keeps its slot.
			Main.UpdateProjectiles();
			Main.UpdateProjectiles();
			Assert.True(minions[0].active);
			Assert.False(minions[1].active);
			// Two minions of one slot each against maxMinions 1: only the one in slot 0 survives
			// and is counted.
			Assert.Equal(1, owner.numMinions);
		}
	}
}
