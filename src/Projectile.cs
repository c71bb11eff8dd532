/*
 * Moves, collides, damages and ages one projectile per call, and keeps it in step with other
 * machines when the owner is the local player. Update(i) repeats one pass extraUpdates + 1 times:
 * owner effect dust, minion counting, draw-offset easing, immunity countdown, AI, liquid entry and
 * exit, tile collision with a per-kind wall response, movement, Damage, the position trail, aging
 * and a throttled sync message. Kill and UsePenetrate only change fields (active, penetrate) that
 * Update reads later in the same pass. After a Kill, the pass still collides and moves, then stops
 * at the active check. GetByUUID turns an owner and an ai value into a live slot, which the
 * chained minions use to relink when one of them is removed.
 */
using System;
using Microsoft.Xna.Framework;
using Terraria.GameContent;
using Terraria.ID;

namespace Terraria
{
	public partial class Projectile : Entity
	{
		// A fresh projectile: free (inactive), owned by nobody (slot 255), kind 0 with no AI
		// style, one hit before it dies, a minute (3600 passes) to live, and tile collision on.
		public int type;
		/// <summary>
		/// Picks shared behaviour by family. Update reads it to choose the collision box, the
		/// response to a wall hit, whether the projectile moves on its own velocity, and whether
		/// direction follows velocity.
		/// </summary>
		public int aiStyle;
		/// <summary>
		/// Slot of the owning player; every owner-based check indexes Main.player with it, and slot
		/// 255 is exempt from the kill when the owner's player is inactive.
		/// </summary>
		public int owner = 255;
		/// <summary>
		/// Taken from the life of each target Damage hits; type 357 loses 10% of it on each bounce.
		/// </summary>
		public int damage;
		/// <summary>
		/// -1 means unlimited; Damage and several wall responses lower it, and Update kills the
		/// projectile when it is 0 at the end of a pass.
		/// </summary>
		public int penetrate = 1;
		public int timeLeft = 3600;
		/// <summary>
		/// Update runs extraUpdates + 1 passes, so 1 makes AI, movement, hits and aging all happen
		/// twice per call.
		/// </summary>
		public int extraUpdates;
		// Counts the passes of one Update down to -1 (the last pass).
		public int numUpdates;
		/// <summary>
		/// The stop responses of aiStyles 16 and 68 set it to 255 as they leave the projectile
		/// three passes to live.
		/// </summary>
		public int alpha;
		public float scale = 1f;
		/// <summary>
		/// AI turns it toward the heading; trailing mode 2 records it, and stopped types 466 and
		/// 580 aim their dust from it.
		/// </summary>
		public float rotation;
		public int spriteDirection = 1;
		/// <summary>
		/// Trailing mode 1 records a trail point only while this is 0.
		/// </summary>
		public int frameCounter;
		public float light;
		/// <summary>
		/// Vertical draw offset that Update keeps within -16..16 and eases toward 0 each pass;
		/// Update never adds it to position.
		/// </summary>
		public float gfxOffY;
		// How fast gfxOffY eases back to 0.
		public float stepSpeed = 1f;
		/// <summary>
		/// Update only counts it down by one per pass until it reaches 0.
		/// </summary>
		public int soundDelay;
		/// <summary>
		/// Printed in the message type 155 sends after more than 10 hits.
		/// </summary>
		public string name = "";
		/// <summary>
		/// Per-kind state shared by AI and the wall responses, such as bounce counters in ai[0] or
		/// ai[1]. For the chained minion types 626 and 627, ai[0] is passed to GetByUUID to find a
		/// linked projectile.
		/// </summary>
		public float[] ai = new float[2];
		/// <summary>
		/// Used like ai for per-kind flags. For example, aiStyle 33 sets localAI[0] to 1 on its
		/// first hit. For the chained minions, localAI[1] holds the slot of a linked projectile.
		/// </summary>
		public float[] localAI = new float[2];
		/// <summary>
		/// Damage scans NPCs when friendly is set and players when hostile is set; with both set,
		/// both scans run.
		/// </summary>
		public bool friendly;
		public bool hostile;
		/// <summary>
		/// melee and ranged gate the owner's enchantment dust, and arrow lets the owner's
		/// magicQuiver raise extraUpdates to 1.
		/// </summary>
		public bool melee;
		public bool ranged;
		public bool arrow;
		/// <summary>
		/// A minion counts against its owner's budget on the last pass of each Update; minionSlots
		/// is the share of that budget it takes.
		/// </summary>
		public bool minion;
		public float minionSlots;
		// The minion's place among its owner's minions this tick.
		public int minionPos;
		/// <summary>
		/// When set, the owner-based enchantment dust and the magicQuiver boost are skipped.
		/// </summary>
		public bool npcProj;
		/// <summary>
		/// Turns off the owner's frostBurn, meleeEnchant and magmaStone dust for this projectile.
		/// </summary>
		public bool noEnchantments;
		/// <summary>
		/// When false, Update skips the whole tile-collision step. The wall responses of type 254
		/// and aiStyle 93 clear it.
		/// </summary>
		public bool tileCollide = true;
		/// <summary>
		/// When set, the liquid step is skipped: the wet flags and wetCount keep their values and
		/// no splash is made.
		/// </summary>
		public bool ignoreWater;
		/// <summary>
		/// Keeps Update from setting direction from the sign of velocity.X.
		/// </summary>
		public bool manualDirectionChange;
		// Sync requests: netUpdate for this pass; netUpdate2 keeps one that the netSpam budget held back.
		public bool netUpdate;
		public bool netUpdate2;
		// The sync budget: each send adds 5, each pass takes 1, and no send happens from 60.
		public int netSpam;
		// Passes left before this projectile may hit NPC n (npcImmune[n]) or player p
		// (playerImmune[p]) again. The NPC timers count down only with updatedNPCImmunity, so
		// without it each NPC is hit once.
		public bool updatedNPCImmunity;
		/// <summary>
		/// Sized to match Damage's scans: 200 NPC slots and 255 player slots.
		/// </summary>
		public int[] npcImmune = new int[200];
		public int[] playerImmune = new int[255];
		// The trail, newest first, as ProjectileID.Sets.TrailingMode records it.
		public Vector2[] oldPos = new Vector2[10];
		/// <summary>
		/// Filled only by trailing mode 2, in step with oldPos.
		/// </summary>
		public float[] oldRot = new float[10];
		public int[] oldSpriteDirection = new int[10];

		// A projectile's UUID is its slot index: nothing here gives projectiles other ids.
		public static int GetByUUID(int owner, float uuid)
		{
			// The cast truncates toward zero, so 12.7 looks up slot 12. A slot outside the array,
			// a free slot, or a slot owned by another player gives -1.
			int i = (int)uuid;
			if (i >= 0 && i < Main.projectile.Length && Main.projectile[i].active && Main.projectile[i].owner == owner)
			{
				return i;
			}
			return -1;
		}

		// Stand-in for the projectile AI of each kind: it only turns the projectile along its motion.
		public void AI()
		{
			// A zero velocity has no heading, so the previous rotation is kept rather than reset.
			if (this.velocity != Vector2.Zero)
			{
				this.rotation = this.velocity.ToRotation();
			}
		}

		// The mod's hook at the start of each pass; no kind here uses it.
		public void UpdateModProjectile()
		{
		}

		// Stand-in for a projectile's glow: light is full everywhere (the lighting stand-in), so it adds nothing.
		public void ProjLight()
		{
		}

		// The projectile is gone: its slot is free. A second call finds it gone and does nothing.
		public void Kill()
		{
			// Only the flag changes. Update checks active after movement, so the rest of that pass
			// (hits, trail, aging, sync) and any further passes are skipped.
			this.active = false;
		}

		// A friendly projectile hits the NPCs, a hostile one the players, that its hitbox overlaps
		// and that it may hit again. Each hit takes damage from their life, makes them immune to
		// it for 10 passes and uses up one penetrate; a penetrate of -1 never runs out.
		public void Damage()
		{
			// The hitbox comes from the truncated position and stays fixed through both scans,
			// even if a hit changes penetrate midway.
			Rectangle hitbox = new Rectangle((int)this.position.X, (int)this.position.Y, this.width, this.height);
			if (this.friendly)
			{
				// The scan stops as soon as penetrate reaches 0. With penetrate 2 and three
				// overlapping NPCs, only the two in the lowest slots are hit. Friendly NPCs and
				// NPCs whose timer is above 0 are passed over.
				for (int n = 0; n < 200 && this.penetrate != 0; n++)
				{
					NPC npc = Main.npc[n];
					if (npc.active && !npc.friendly && this.npcImmune[n] == 0 && hitbox.Intersects(new Rectangle((int)npc.position.X, (int)npc.position.Y, npc.width, npc.height)))
					{
						npc.life -= this.damage;
						// Update counts this down once per pass before Damage runs. A timer set to
						// 10 in one pass reaches 0 ten passes later, which is when the next hit on
						// that NPC can land.
						this.npcImmune[n] = 10;
						this.UsePenetrate();
					}
				}
			}
			if (this.hostile)
			{
				// Players are tested only for active and their own timer, in slot order, and the
				// scan also stops at penetrate 0.
				for (int p = 0; p < 255 && this.penetrate != 0; p++)
				{
					Player player = Main.player[p];
					if (player.active && this.playerImmune[p] == 0 && hitbox.Intersects(new Rectangle((int)player.position.X, (int)player.position.Y, player.width, player.height)))
					{
						player.statLife -= this.damage;
						this.playerImmune[p] = 10;
						this.UsePenetrate();
					}
				}
			}
		}

		/// <summary>
		/// Only a positive count is lowered. 1 becomes 0, which Update turns into a Kill at the end
		/// of the pass; -1 (unlimited) and 0 stay as they are.
		/// </summary>
		private void UsePenetrate()
		{
			if (this.penetrate > 0)
			{
				this.penetrate--;
			}
		}

		/// <summary>
		/// i is the projectile's slot: it is stored in whoAmI each pass and names the projectile in
		/// the sync message. A return inside a pass ends the whole call, including the remaining
		/// passes, and also skips the final clear of netUpdate.
		/// </summary>
		public void Update(int i)
		{
			if (!this.active)
			{
				return;
			}
			// numUpdates is lowered at the top of each pass. With extraUpdates 1, the two passes
			// see 0 and then -1, and the minion count relies on -1 marking the last pass.
			this.numUpdates = this.extraUpdates;
			while (this.numUpdates >= 0)
			{
				this.numUpdates--;
				this.UpdateModProjectile();
				// While type 640 has ai[1] above 0, a pass only counts ai[1] down by 1. For that
				// many passes it neither moves, ages nor hits.
				bool flag = this.type == 640 && this.ai[1] > 0f;
				if (flag)
				{
					this.ai[1] -= 1f;
				}
				else
				{
					// Touching or crossing any world edge frees the slot at once and ends the
					// call, so the sync step below is not reached.
					bool flag2 = base.position.X <= Main.leftWorld || base.position.X + (float)this.width >= Main.rightWorld || base.position.Y <= Main.topWorld || base.position.Y + (float)this.height >= Main.bottomWorld;
					if (flag2)
					{
						this.active = false;
						return;
					}
					// Owner-based effect dust is left out for type 344 and for projectiles made by
					// NPCs; every check below reads the owner's Player through the owner slot.
					bool flag3 = this.type != 344 && !this.npcProj;
					if (flag3)
					{
						// The chance is 1 in 2 × (1 + extraUpdates). With one extra pass it is 1
						// in 4 per pass, so each Update still averages 0.5 dust, as with no extra
						// passes.
						bool flag4 = Main.player[this.owner].frostBurn && (this.melee || this.ranged) && this.friendly && !this.hostile && !this.noEnchantments && Main.rand.Next(2 * (1 + this.extraUpdates)) == 0;
						if (flag4)
						{
							int num2 = Dust.NewDust(base.position, this.width, this.height, 135, this.velocity.X * 0.2f + (float)(this.direction * 3), this.velocity.Y * 0.2f, 100, default(Color), 2f);
							Main.dust[num2].noGravity = true;
							Main.dust[num2].velocity *= 0.7f;
							Main.dust[num2].velocity.Y -= 0.5f;
						}
						// Each meleeEnchant value from 1 to 8 selects its own dust and rate; any
						// other value makes none.
						bool flag5 = this.melee && Main.player[this.owner].meleeEnchant > 0 && !this.noEnchantments;
						if (flag5)
						{
							bool flag6 = Main.player[this.owner].meleeEnchant == 1 && Main.rand.Next(3) == 0;
							if (flag6)
							{
								int num3 = Dust.NewDust(base.position, this.width, this.height, 171, 0f, 0f, 100, default(Color), 1f);
								Main.dust[num3].noGravity = true;
								Main.dust[num3].fadeIn = 1.5f;
								Main.dust[num3].velocity *= 0.25f;
							}
							bool flag7 = Main.player[this.owner].meleeEnchant == 1;
							if (flag7)
							{
								bool flag8 = Main.rand.Next(3) == 0;
								if (flag8)
								{
									int num4 = Dust.NewDust(base.position, this.width, this.height, 171, 0f, 0f, 100, default(Color), 1f);
									Main.dust[num4].noGravity = true;
									Main.dust[num4].fadeIn = 1.5f;
									Main.dust[num4].velocity *= 0.25f;
								}
							}
							else
							{
								// Values 2 to 6 each roll 1 in 2 and differ only in dust kind,
								// scale and push; value 8 rolls 1 in 4.
								bool flag9 = Main.player[this.owner].meleeEnchant == 2;
								if (flag9)
								{
									bool flag10 = Main.rand.Next(2) == 0;
									if (flag10)
									{
										int num5 = Dust.NewDust(base.position, this.width, this.height, 75, this.velocity.X * 0.2f + (float)(this.direction * 3), this.velocity.Y * 0.2f, 100, default(Color), 2.5f);
										Main.dust[num5].noGravity = true;
										Main.dust[num5].velocity *= 0.7f;
										Main.dust[num5].velocity.Y -= 0.5f;
									}
								}
								else
								{
									bool meleeEnchant = Main.player[this.owner].meleeEnchant == 3;
									if (meleeEnchant)
									{
										bool flag11 = Main.rand.Next(2) == 0;
										if (flag11)
										{
											int num6 = Dust.NewDust(base.position, this.width, this.height, 6, this.velocity.X * 0.2f + (float)(this.direction * 3), this.velocity.Y * 0.2f, 100, default(Color), 2.5f);
											Main.dust[num6].noGravity = true;
											Main.dust[num6].velocity *= 0.7f;
											Main.dust[num6].velocity.Y -= 0.5f;
										}
									}
									else
									{
										bool meleeEnchant2 = Main.player[this.owner].meleeEnchant == 4;
										if (meleeEnchant2)
										{
											bool flag12 = Main.rand.Next(2) == 0;
											if (flag12)
											{
												int num7 = Dust.NewDust(base.position, this.width, this.height, 57, this.velocity.X * 0.2f + (float)(this.direction * 3), this.velocity.Y * 0.2f, 100, default(Color), 1.1f);
												Main.dust[num7].noGravity = true;
												Main.dust[num7].velocity.X /= 2f;
												Main.dust[num7].velocity.Y /= 2f;
											}
										}
										else
										{
											bool meleeEnchant3 = Main.player[this.owner].meleeEnchant == 5;
											if (meleeEnchant3)
											{
												bool flag13 = Main.rand.Next(2) == 0;
												if (flag13)
												{
													int num8 = Dust.NewDust(base.position, this.width, this.height, 169, 0f, 0f, 100, default(Color), 1f);
													Main.dust[num8].velocity.X += (float)this.direction;
													Main.dust[num8].velocity.Y += 0.2f;
													Main.dust[num8].noGravity = true;
												}
											}
											else
											{
												bool meleeEnchant4 = Main.player[this.owner].meleeEnchant == 6;
												if (meleeEnchant4)
												{
													bool flag14 = Main.rand.Next(2) == 0;
													if (flag14)
													{
														int num9 = Dust.NewDust(base.position, this.width, this.height, 135, 0f, 0f, 100, default(Color), 1f);
														Main.dust[num9].velocity.X += (float)this.direction;
														Main.dust[num9].velocity.Y += 0.2f;
														Main.dust[num9].noGravity = true;
													}
												}
												else
												{
													bool meleeEnchant5 = Main.player[this.owner].meleeEnchant == 7;
													if (meleeEnchant5)
													{
														// Value 7 makes a dust 1 pass in 20 and a gore 1 in
														// 40. Each has its velocity scaled by 0.5 to 1.5 and
														// then shifted by up to 2.5 per axis, since
														// Next(-50, 51) gives -50..50.
														bool flag15 = Main.rand.Next(20) == 0;
														if (flag15)
														{
															int num10 = Main.rand.Next(139, 143);
															int num11 = Dust.NewDust(base.position, this.width, this.height, num10, this.velocity.X, this.velocity.Y, 0, default(Color), 1.2f);
															Main.dust[num11].velocity.X = Main.dust[num11].velocity.X * (1f + (float)Main.rand.Next(-50, 51) * 0.01f);
															Main.dust[num11].velocity.Y = Main.dust[num11].velocity.Y * (1f + (float)Main.rand.Next(-50, 51) * 0.01f);
															Main.dust[num11].velocity.X = Main.dust[num11].velocity.X + (float)Main.rand.Next(-50, 51) * 0.05f;
															Main.dust[num11].velocity.Y = Main.dust[num11].velocity.Y + (float)Main.rand.Next(-50, 51) * 0.05f;
															Main.dust[num11].scale *= 1f + (float)Main.rand.Next(-30, 31) * 0.01f;
														}
														bool flag16 = Main.rand.Next(40) == 0;
														if (flag16)
														{
															int num12 = Main.rand.Next(276, 283);
															int num13 = Gore.NewGore(base.position, this.velocity, num12, 1f);
															Main.gore[num13].velocity.X = Main.gore[num13].velocity.X * (1f + (float)Main.rand.Next(-50, 51) * 0.01f);
															Main.gore[num13].velocity.Y = Main.gore[num13].velocity.Y * (1f + (float)Main.rand.Next(-50, 51) * 0.01f);
															Main.gore[num13].scale *= 1f + (float)Main.rand.Next(-20, 21) * 0.01f;
															Main.gore[num13].velocity.X = Main.gore[num13].velocity.X + (float)Main.rand.Next(-50, 51) * 0.05f;
															Main.gore[num13].velocity.Y = Main.gore[num13].velocity.Y + (float)Main.rand.Next(-50, 51) * 0.05f;
														}
													}
													else
													{
														bool flag17 = Main.player[this.owner].meleeEnchant == 8 && Main.rand.Next(4) == 0;
														if (flag17)
														{
															int num14 = Dust.NewDust(base.position, this.width, this.height, 46, 0f, 0f, 100, default(Color), 1f);
															Main.dust[num14].noGravity = true;
															Main.dust[num14].fadeIn = 1.5f;
															Main.dust[num14].velocity *= 0.25f;
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// Next(3) != 0 makes this 2 chances in 3. The dust area is the hitbox
						// grown by 4 on each side, and half of these dust get scale 1.5 instead of
						// 2.
						bool flag18 = this.melee && Main.player[this.owner].magmaStone && !this.noEnchantments && Main.rand.Next(3) != 0;
						if (flag18)
						{
							int num15 = Dust.NewDust(new Vector2(base.position.X - 4f, base.position.Y - 4f), this.width + 8, this.height + 8, 6, this.velocity.X * 0.2f, this.velocity.Y * 0.2f, 100, default(Color), 2f);
							bool flag19 = Main.rand.Next(2) == 0;
							if (flag19)
							{
								Main.dust[num15].scale = 1.5f;
							}
							Main.dust[num15].noGravity = true;
							Main.dust[num15].velocity.X *= 2f;
							Main.dust[num15].velocity.Y *= 2f;
						}
					}
					// Counting happens once per Update, on the last pass, so extra passes don't
					// count the same minion again; types 625 and 628 are never counted here.
					bool flag20 = this.minion && this.numUpdates == -1 && this.type != 625 && this.type != 628;
					if (flag20)
					{
						// minionPos is the owner's count before this minion is added, so the first
						// counted minion gets 0 and the next gets 1. It is set even when the
						// minion is then killed.
						this.minionPos = Main.player[this.owner].numMinions;
						// Only the local owner removes a minion that would go over maxMinions. For
						// example, slotsMinions 2 plus minionSlots 1 against maxMinions 2 gives 3
						// > 2, so this one is killed; other machines just raise the counts.
						bool flag21 = Main.player[this.owner].slotsMinions + (float)this.minionSlots > Main.player[this.owner].maxMinions && Main.player[this.owner].IsLocalPlayer;
						if (flag21)
						{
							// Before a 626 or 627 dies, its two links are joined. If the
							// projectile found through ai[0] is live, owned by the same player and
							// not type 625, it takes this one's localAI[1]. The projectile at slot
							// localAI[1] then takes this one's ai[0], gets ai[1] = 1 and is marked
							// for sync.
							bool flag22 = this.type == 627 || this.type == 626;
							if (flag22)
							{
								int num16 = Projectile.GetByUUID(this.owner, this.ai[0]);
								bool flag23 = num16 != -1;
								if (flag23)
								{
									Projectile projectile2 = Main.projectile[num16];
									bool flag24 = projectile2.type != 625;
									if (flag24)
									{
										projectile2.localAI[1] = this.localAI[1];
									}
									projectile2 = Main.projectile[(int)this.localAI[1]];
									projectile2.ai[0] = this.ai[0];
									projectile2.ai[1] = 1f;
									projectile2.netUpdate = true;
								}
							}
							this.Kill();
						}
						else
						{
							Main.player[this.owner].numMinions++;
							Main.player[this.owner].slotsMinions += (float)this.minionSlots;
						}
					}
					// The easing step is (1 + |velocity.X| / 3) × stepSpeed. With gfxOffY 10,
					// velocity.X 6 and stepSpeed 1, the offset goes 10, 7, 4, 1 and then 0,
					// because the last step stops at 0 instead of crossing it.
					float num17 = 1f + Math.Abs(this.velocity.X) / 3f;
					bool flag25 = this.gfxOffY > 0f;
					if (flag25)
					{
						this.gfxOffY -= num17 * this.stepSpeed;
						bool flag26 = this.gfxOffY < 0f;
						if (flag26)
						{
							this.gfxOffY = 0f;
						}
					}
					else
					{
						bool flag27 = this.gfxOffY < 0f;
						if (flag27)
						{
							this.gfxOffY += num17 * this.stepSpeed;
							bool flag28 = this.gfxOffY > 0f;
							if (flag28)
							{
								this.gfxOffY = 0f;
							}
						}
					}
					// The clamp runs after the easing, so a value set beyond ±16 elsewhere is cut
					// back to the edge in this same pass.
					bool flag29 = this.gfxOffY > 16f;
					if (flag29)
					{
						this.gfxOffY = 16f;
					}
					bool flag30 = this.gfxOffY < -16f;
					if (flag30)
					{
						this.gfxOffY = -16f;
					}
					// vector holds the velocity from before AI and is the distance moved only
					// while wet; the wet collision branch replaces it with a reduced copy of the
					// collided velocity.
					Vector2 vector = this.velocity;
					// oldVelocity is also taken before AI; the aiStyle 99 bounce compares against
					// it rather than against the pre-collision copy.
					this.oldVelocity = this.velocity;
					this.whoAmI = i;
					bool flag31 = this.soundDelay > 0;
					if (flag31)
					{
						this.soundDelay--;
					}
					// Each pass starts with no sync request, so a request made by AI or a wall
					// response in this pass is sent at this pass's end. A request the budget held
					// back survives in netUpdate2.
					this.netUpdate = false;
					int j = 0;
					// Timers are lowered here, before AI and Damage, so a timer set during Damage
					// is first lowered in the next pass.
					while (j < 255)
					{
						bool flag32 = this.playerImmune[j] > 0;
						if (flag32)
						{
							this.playerImmune[j]--;
						}
						j++;
					}
					bool flag33 = this.updatedNPCImmunity;
					if (flag33)
					{
						int k = 0;
						while (k < 200)
						{
							bool flag34 = this.npcImmune[k] > 0;
							if (flag34)
							{
								this.npcImmune[k]--;
							}
							k++;
						}
					}
					this.AI();
					// A projectile whose owner slot is below 255 and whose player is inactive is
					// killed here. The pass still runs liquid, collision and movement before the
					// active check stops it.
					bool flag35 = this.owner < 255 && !Main.player[this.owner].active;
					if (flag35)
					{
						this.Kill();
					}
					// These kinds drop last pass's wet flag. While in liquid, every pass takes the
					// entry branch below, and wetCount, which is only set on leaving, stays 0.
					bool flag36 = this.type == 242 || this.type == 302 || this.type == 638;
					if (flag36)
					{
						this.wet = false;
					}
					// The liquid step tests the position after AI but before this pass's movement.
					bool flag37 = !this.ignoreWater;
					if (flag37)
					{
						bool flag38;
						bool flag39;
						// Any exception from the liquid checks frees the slot and ends the whole
						// call, as at the world edge.
						try
						{
							flag38 = Collision.LavaCollision(this.position, this.width, this.height);
							flag39 = Collision.WetCollision(this.position, this.width, this.height);
							bool flag40 = flag38;
							if (flag40)
							{
								// lavaWet and honeyWet are only raised here; they are lowered
								// further down once the projectile is no longer wet.
								this.lavaWet = true;
							}
							bool honey = Collision.honey;
							if (honey)
							{
								this.honeyWet = true;
							}
						}
						catch
						{
							this.active = false;
							return;
						}
						// wet here is still last pass's value. Kinds 85, 15, 34 and 188 die in
						// non-lava liquid, and type 2 becomes type 1 with its light set to 0.
						bool flag41 = this.wet && !this.lavaWet;
						if (flag41)
						{
							bool flag42 = this.type == 85 || this.type == 15 || this.type == 34 || this.type == 188;
							if (flag42)
							{
								this.Kill();
							}
							bool flag43 = this.type == 2;
							if (flag43)
							{
								this.type = 1;
								this.light = 0f;
							}
						}
						// Type 80 never counts as wet: its liquid result is dropped, and lava
						// kills it while ai[0] is 0 or more.
						bool flag44 = this.type == 80;
						if (flag44)
						{
							flag39 = false;
							this.wet = false;
							bool flag45 = flag38 && this.ai[0] >= 0f;
							if (flag45)
							{
								this.Kill();
							}
						}
						// On entering liquid, 10 dust and a sound are made only if wetCount is 0
						// and the projectile wasn't wet last pass; type 155 never splashes. Lava
						// is tested first, then honey, then water. Lava pushes its dust up by 1.5,
						// honey by 1 and water by 4.
						bool flag46 = flag39;
						if (flag46)
						{
							bool flag47 = this.type != 155 && this.wetCount == 0 && !this.wet;
							if (flag47)
							{
								bool flag48 = !flag38;
								if (flag48)
								{
									bool flag49 = this.honeyWet;
									if (flag49)
									{
										for (int l = 0; l < 10; l++)
										{
											int num18 = Dust.NewDust(new Vector2(base.position.X - 6f, base.position.Y + (float)(this.height / 2) - 8f), this.width + 12, 24, 152, 0f, 0f, 0, default(Color), 1f);
											Main.dust[num18].velocity.Y -= 1f;
											Main.dust[num18].velocity.X *= 2.5f;
											Main.dust[num18].scale = 1.3f;
											Main.dust[num18].alpha = 100;
											Main.dust[num18].noGravity = true;
										}
										Main.PlaySound(19, (int)base.position.X, (int)base.position.Y, 1);
									}
									else
									{
										for (int m = 0; m < 10; m++)
										{
											int num19 = Dust.NewDust(new Vector2(base.position.X - 6f, base.position.Y + (float)(this.height / 2) - 8f), this.width + 12, 24, Dust.dustWater(), 0f, 0f, 0, default(Color), 1f);
											Main.dust[num19].velocity.Y -= 4f;
											Main.dust[num19].velocity.X *= 2.5f;
											Main.dust[num19].scale = 1.3f;
											Main.dust[num19].alpha = 100;
											Main.dust[num19].noGravity = true;
										}
										Main.PlaySound(19, (int)base.position.X, (int)base.position.Y, 1);
									}
								}
								else
								{
									for (int n = 0; n < 10; n++)
									{
										int num20 = Dust.NewDust(new Vector2(base.position.X - 6f, base.position.Y + (float)(this.height / 2) - 8f), this.width + 12, 24, 35, 0f, 0f, 0, default(Color), 1f);
										Main.dust[num20].velocity.Y -= 1.5f;
										Main.dust[num20].velocity.X *= 2.5f;
										Main.dust[num20].scale = 1.3f;
										Main.dust[num20].alpha = 100;
										Main.dust[num20].noGravity = true;
									}
									Main.PlaySound(19, (int)base.position.X, (int)base.position.Y, 1);
								}
							}
							this.wet = true;
						}
						else
						{
							// On leaving liquid, type 155 loses half its vertical speed. Other
							// kinds splash only if wetCount is 0 and then set it to 10. Since
							// wetCount falls by 1 at the end of every pass, the next entry or exit
							// splash can come 10 passes later.
							bool flag50 = this.wet;
							if (flag50)
							{
								this.wet = false;
								bool flag51 = this.type == 155;
								if (flag51)
								{
									this.velocity.Y = this.velocity.Y * 0.5f;
								}
								else
								{
									bool flag52 = this.wetCount == 0;
									if (flag52)
									{
										this.wetCount = 10;
										bool flag53 = !this.lavaWet;
										if (flag53)
										{
											bool honeyWet = this.honeyWet;
											if (honeyWet)
											{
												for (int num21 = 0; num21 < 10; num21++)
												{
													int num22 = Dust.NewDust(new Vector2(this.position.X - 6f, this.position.Y + (float)(this.height / 2) - 8f), this.width + 12, 24, 152, 0f, 0f, 0, default(Color), 1f);
													Main.dust[num22].velocity.Y -= 1f;
													Main.dust[num22].velocity.X *= 2.5f;
													Main.dust[num22].scale = 1.3f;
													Main.dust[num22].alpha = 100;
													Main.dust[num22].noGravity = true;
												}
												Main.PlaySound(19, (int)this.position.X, (int)this.position.Y, 1);
											}
											else
											{
												for (int num23 = 0; num23 < 10; num23++)
												{
													int num24 = Dust.NewDust(new Vector2(this.position.X - 6f, this.position.Y + (float)(this.height / 2)), this.width + 12, 24, Dust.dustWater(), 0f, 0f, 0, default(Color), 1f);
													Main.dust[num24].velocity.Y -= 4f;
													Main.dust[num24].velocity.X *= 2.5f;
													Main.dust[num24].scale = 1.3f;
													Main.dust[num24].alpha = 100;
													Main.dust[num24].noGravity = true;
												}
												Main.PlaySound(19, (int)this.position.X, (int)this.position.Y, 1);
											}
										}
										else
										{
											for (int num25 = 0; num25 < 10; num25++)
											{
												int num26 = Dust.NewDust(new Vector2(this.position.X - 6f, this.position.Y + (float)(this.height / 2) - 8f), this.width + 12, 24, 35, 0f, 0f, 0, default(Color), 1f);
												Main.dust[num26].velocity.Y -= 1.5f;
												Main.dust[num26].velocity.X *= 2.5f;
												Main.dust[num26].scale = 1.3f;
												Main.dust[num26].alpha = 100;
												Main.dust[num26].noGravity = true;
											}
											Main.PlaySound(19, (int)this.position.X, (int)this.position.Y, 1);
										}
									}
								}
							}
						}
						// lavaWet and honeyWet stay raised for as long as wet does, so the exit
						// splash above can still tell which liquid was left.
						bool flag54 = !this.wet;
						if (flag54)
						{
							this.lavaWet = false;
							this.honeyWet = false;
						}
						bool flag55 = this.wetCount > 0;
						if (flag55)
						{
							this.wetCount -= 1;
						}
					}
					// oldPosition and oldDirection hold the values from before this pass's
					// collision and movement; type 99's SwitchTiles later uses oldPosition
					// together with the new position.
					this.oldPosition = this.position;
					this.oldDirection = this.direction;
					// flag56 records whether tiles changed the motion this pass. It is set by the
					// slope check, or when the velocity after collision differs from vector2.
					bool flag56 = false;
					bool tileCollide = this.tileCollide;
					if (tileCollide)
					{
						// vector2 is the velocity after AI and before collision. The wall
						// responses compare each axis against it: an axis whose value changed is
						// treated as the side that was struck.
						Vector2 vector2 = this.velocity;
						// flag57 is passed as both flag arguments of TileCollision. It starts true
						// and the checks below set it in order, so a later match overrides an
						// earlier one.
						bool flag57 = true;
						int num27 = -1;
						int num28 = -1;
						bool flag58 = this.type < 9000 && Main.projPet[this.type];
						if (flag58)
						{
							flag57 = false;
							// A pet gets true only while its owner's bottom, less 12, is lower on
							// screen (larger Y) than the pet's bottom.
							bool flag59 = Main.player[this.owner].position.Y + (float)Main.player[this.owner].height - 12f > this.position.Y + (float)this.height;
							if (flag59)
							{
								flag57 = true;
							}
						}
						// Type 500 uses a 4-pixel margin instead. An owner bottom of 200 against
						// its own bottom of 195 gives 200 > 199, so true.
						bool flag60 = this.type == 500;
						if (flag60)
						{
							flag57 = false;
							bool flag61 = Main.player[this.owner].Bottom.Y > this.Bottom.Y + 4f;
							if (flag61)
							{
								flag57 = true;
							}
						}
						// The true cases below are overridden by the later false cases when both
						// match, since the false checks come after them.
						bool flag62 = this.aiStyle == 62;
						if (flag62)
						{
							flag57 = true;
						}
						bool flag63 = this.aiStyle == 66;
						if (flag63)
						{
							flag57 = true;
						}
						bool flag64 = this.type == 317;
						if (flag64)
						{
							flag57 = true;
						}
						bool flag65 = this.type == 373;
						if (flag65)
						{
							flag57 = true;
						}
						bool flag66 = this.aiStyle == 53;
						if (flag66)
						{
							flag57 = false;
						}
						bool flag67 = this.type == 9 || this.type == 12 || this.type == 15 || this.type == 13 || this.type == 31 || this.type == 39 || this.type == 40;
						if (flag67)
						{
							flag57 = false;
						}
						bool flag68 = this.type == 24;
						if (flag68)
						{
							flag57 = false;
						}
						// num27 and num28 size a collision box centred on the hitbox, and -1 keeps
						// the hitbox's own size. Only the first matching case in this chain
						// applies.
						bool flag69 = this.aiStyle == 29 || this.type == 28 || this.aiStyle == 49;
						if (flag69)
						{
							num27 = this.width - 8;
							num28 = this.height - 8;
						}
						else
						{
							bool flag70 = this.type == 250 || this.type == 267 || this.type == 297 || this.type == 323 || this.type == 3;
							if (flag70)
							{
								// A fixed 6×6 box. For a 20×20 hitbox at (100, 50) it sits at
								// (107, 57), since 20 / 2 - 6 / 2 = 7.
								num27 = 6;
								num28 = 6;
							}
							else
							{
								bool flag71 = this.type == 308;
								if (flag71)
								{
									num27 = 26;
									num28 = this.height;
								}
								else
								{
									bool flag72 = this.type == 261 || this.type == 277;
									if (flag72)
									{
										num27 = 26;
										num28 = 26;
									}
									else
									{
										bool flag73 = this.type == 481 || this.type == 491 || this.type == 106 || this.type == 262 || this.type == 271 || this.type == 270 || this.type == 272 || this.type == 273 || this.type == 274 || this.type == 280 || this.type == 288 || this.type == 301 || this.type == 320 || this.type == 333 || this.type == 335 || this.type == 343 || this.type == 344 || this.type == 497 || this.type == 496 || this.type == 6 || this.type == 19 || this.type == 113 || this.type == 520 || this.type == 523 || this.type == 585 || this.type == 598 || this.type == 599 || this.type == 636;
										if (flag73)
										{
											num27 = 10;
											num28 = 10;
										}
										else
										{
											bool flag74 = this.type == 514;
											if (flag74)
											{
												num27 = 4;
												num28 = 4;
											}
											else
											{
												bool flag75 = this.type == 248 || this.type == 247 || this.type == 507 || this.type == 508;
												if (flag75)
												{
													num27 = this.width - 12;
													num28 = this.height - 12;
												}
												else
												{
													bool flag76 = this.aiStyle == 18 || this.type == 254;
													if (flag76)
													{
														// The box shrinks by 36 on each axis, so a 50×50
														// hitbox collides as a 14×14 box.
														num27 = this.width - 36;
														num28 = this.height - 36;
													}
													else
													{
														bool flag77 = this.type == 182 || this.type == 190 || this.type == 33 || this.type == 229 || this.type == 237 || this.type == 243;
														if (flag77)
														{
															num27 = this.width - 20;
															num28 = this.height - 20;
														}
														else
														{
															bool flag78 = this.aiStyle == 27;
															if (flag78)
															{
																num27 = this.width - 12;
																num28 = this.height - 12;
															}
															else
															{
																// Type 533 at ai[0] 6 or more uses a box 6 larger
																// than its hitbox, so it meets tiles 3 pixels before
																// its hitbox does.
																bool flag79 = this.type == 533 && this.ai[0] >= 6f;
																if (flag79)
																{
																	num27 = this.width + 6;
																	num28 = this.height + 6;
																}
																else
																{
																	bool flag80 = this.type == 582 || this.type == 634 || this.type == 635;
																	if (flag80)
																	{
																		num27 = 8;
																		num28 = 8;
																	}
																	else
																	{
																		bool flag81 = this.type == 617;
																		if (flag81)
																		{
																			// Type 617's box follows its scale: scale 1.5 gives
																			// 30 and scale 1.25 gives 25.
																			num27 = (int)(20f * this.scale);
																			num28 = (int)(20f * this.scale);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// By operator precedence this reads (not 440, 449 or 606) || ai[1] != 1,
						// so those kinds skip collision once ai[1] is 1. The nested checks skip it
						// for 466 at localAI[1] 1, and for 580 and 640 once localAI[1] is above 0.
						bool flag82 = this.type != 440 && this.type != 449 && this.type != 606 || this.ai[1] != 1f;
						if (flag82)
						{
							bool flag83 = this.type != 466 || this.localAI[1] != 1f;
							if (flag83)
							{
								bool flag84 = this.type != 580 || this.localAI[1] <= 0f;
								if (flag84)
								{
									bool flag85 = this.type != 640 || this.localAI[1] <= 0f;
									if (flag85)
									{
										// aiStyle 10 ignores the custom box. Types 42, 65, 68 and
										// 354, and type 31 only while ai[0] is 2, use
										// TileCollision with flag57; the rest use AnyCollision on
										// the full hitbox.
										bool flag86 = this.aiStyle == 10;
										if (flag86)
										{
											bool flag87 = this.type == 42 || this.type == 65 || this.type == 68 || this.type == 354 || (this.type == 31 && this.ai[0] == 2f);
											if (flag87)
											{
												this.velocity = Collision.TileCollision(this.position, this.velocity, this.width, this.height, flag57, flag57, 1);
											}
											else
											{
												this.velocity = Collision.AnyCollision(this.position, this.velocity, this.width, this.height, true);
											}
										}
										else
										{
											// position here is the collision box's corner; it
											// equals this.position when no custom size applies.
											Vector2 position = this.position;
											int num29 = (num27 != -1) ? num27 : this.width;
											int num30 = (num28 != -1) ? num28 : this.height;
											bool flag88 = num28 != -1 || num27 != -1;
											if (flag88)
											{
												position = new Vector2(this.position.X + (float)(this.width / 2) - (float)(num29 / 2), this.position.Y + (float)(this.height / 2) - (float)(num30 / 2));
											}
											// In liquid only the move is cut, while velocity keeps
											// its full collided value. Honey moves a quarter and
											// water half of it, but an axis that collision changed
											// moves by its full value. With velocity (4, 2) in
											// water and no hit, the move is (2, 1).
											bool flag89 = this.wet;
											if (flag89)
											{
												bool honeyWet2 = this.honeyWet;
												if (honeyWet2)
												{
													Vector2 velocity = this.velocity;
													this.velocity = Collision.TileCollision(position, this.velocity, num29, num30, flag57, flag57, 1);
													vector = this.velocity * 0.25f;
													bool flag90 = this.velocity.X != velocity.X;
													if (flag90)
													{
														vector.X = this.velocity.X;
													}
													bool flag91 = this.velocity.Y != velocity.Y;
													if (flag91)
													{
														vector.Y = this.velocity.Y;
													}
												}
												else
												{
													Vector2 velocity2 = this.velocity;
													this.velocity = Collision.TileCollision(position, this.velocity, num29, num30, flag57, flag57, 1);
													vector = this.velocity * 0.5f;
													bool flag92 = this.velocity.X != velocity2.X;
													if (flag92)
													{
														vector.X = this.velocity.X;
													}
													bool flag93 = this.velocity.Y != velocity2.Y;
													if (flag93)
													{
														vector.Y = this.velocity.Y;
													}
												}
											}
											else
											{
												// Out of liquid, non-pet kinds also run
												// SlopeCollision on the box. vector4 is the hitbox's
												// offset from the box, so the corrected box corner
												// is shifted back onto this.position. Any change in
												// position or velocity from the slope check counts
												// as a hit.
												this.velocity = Collision.TileCollision(position, this.velocity, num29, num30, flag57, flag57, 1);
												bool flag94 = this.type < 9000 && !Main.projPet[this.type];
												if (flag94)
												{
													Vector4 vector3 = Collision.SlopeCollision(position, this.velocity, num29, num30, 0f, true);
													Vector2 vector4 = this.position - position;
													bool flag95 = position.X != vector3.X;
													if (flag95)
													{
														flag56 = true;
													}
													bool flag96 = position.Y != vector3.Y;
													if (flag96)
													{
														flag56 = true;
													}
													bool flag97 = this.velocity.X != vector3.Z;
													if (flag97)
													{
														flag56 = true;
													}
													bool flag98 = this.velocity.Y != vector3.W;
													if (flag98)
													{
														flag56 = true;
													}
													position.X = vector3.X;
													position.Y = vector3.Y;
													this.position = position + vector4;
													this.velocity.X = vector3.Z;
													this.velocity.Y = vector3.W;
												}
											}
										}
									}
								}
							}
						}
						// A velocity change from TileCollision counts as a hit too, so flag56
						// covers both walls and slopes.
						bool flag99 = vector2 != this.velocity;
						if (flag99)
						{
							flag56 = true;
						}
						// On a hit, at most one response below runs, chosen by type or aiStyle in
						// this order. A type matched early is never seen by an aiStyle case
						// further down. Most responses reverse only a struck axis with a factor:
						// vector2.X 5 with factor -0.6 leaves velocity.X at -3.
						bool flag100 = flag56;
						if (flag100)
						{
							// Type 434 steps onto the wall, and numUpdates is set to 0. That makes
							// the 434 check after Damage fire in this same pass and gives one more
							// pass after this one.
							bool flag101 = this.type == 434;
							if (flag101)
							{
								this.position += this.velocity;
								this.numUpdates = 0;
							}
							else
							{
								// Only the owner's machine hands the velocities from before and
								// after the hit to PortalHelper; every machine then steps the
								// projectile onto the wall and kills it.
								bool flag102 = this.type == 601;
								if (flag102)
								{
									bool flag103 = Main.player[this.owner].IsLocalPlayer;
									if (flag103)
									{
										PortalHelper.TryPlacingPortal(this, vector2, this.velocity);
									}
									this.position += this.velocity;
									this.Kill();
								}
								else
								{
									// Type 451 switches to ai[0] 1, ai[1] 0 and keeps going at
									// half its pre-collision velocity, whatever collision left.
									bool flag104 = this.type == 451;
									if (flag104)
									{
										this.ai[0] = 1f;
										this.ai[1] = 0f;
										this.netUpdate = true;
										this.velocity = vector2 / 2f;
									}
									else
									{
										// Type 645 sets ai[0] to 0 and ai[1] to -1 and keeps the
										// collided velocity.
										bool flag105 = this.type == 645;
										if (flag105)
										{
											this.ai[0] = 0f;
											this.ai[1] = -1f;
											this.netUpdate = true;
										}
										else
										{
											// Type 584 keeps 75% on each struck axis. Y reverses
											// only when it was falling faster than 2, or whenever
											// it ended at 0. The velocity is then divided by
											// |vector2| / |velocity|: if (4, 3) is left as (0, 3)
											// by a side wall, X becomes -3, the ratio is 5 / 4.24
											// ≈ 1.18 and the result is about (-2.55, 2.55). Each
											// bounce also lowers penetrate by 1.
											bool flag106 = this.type == 584;
											if (flag106)
											{
												bool flag107 = false;
												bool flag108 = this.velocity.X != vector2.X;
												if (flag108)
												{
													this.velocity.X = vector2.X * -0.75f;
													flag107 = true;
												}
												bool flag109 = (this.velocity.Y != vector2.Y && vector2.Y > 2f) || this.velocity.Y == 0f;
												if (flag109)
												{
													this.velocity.Y = vector2.Y * -0.75f;
													flag107 = true;
												}
												bool flag110 = flag107;
												if (flag110)
												{
													float num31 = vector2.Length() / this.velocity.Length();
													bool flag111 = num31 == 0f;
													if (flag111)
													{
														num31 = 1f;
													}
													this.velocity /= num31;
													this.penetrate--;
												}
											}
											else
											{
												// Type 532 bounces the same way and also calls
												// HitTiles with the pre-collision velocity.
												bool flag112 = this.type == 532;
												if (flag112)
												{
													bool flag113 = false;
													bool flag114 = this.velocity.X != vector2.X;
													if (flag114)
													{
														this.velocity.X = vector2.X * -0.75f;
														flag113 = true;
													}
													bool flag115 = (this.velocity.Y != vector2.Y && vector2.Y > 2f) || this.velocity.Y == 0f;
													if (flag115)
													{
														this.velocity.Y = vector2.Y * -0.75f;
														flag113 = true;
													}
													bool flag116 = flag113;
													if (flag116)
													{
														float num32 = vector2.Length() / this.velocity.Length();
														bool flag117 = num32 == 0f;
														if (flag117)
														{
															num32 = 1f;
														}
														this.velocity /= num32;
														this.penetrate--;
														Collision.HitTiles(this.position, vector2, this.width, this.height);
													}
												}
												else
												{
													// Type 533 keeps full speed on a side hit but half
													// on Y, with the same rescale, and its Y reverse has
													// no falling-speed limit. At ai[0] 7, an upward
													// bounce faster than -0.1 is eased by 0.1, and ai[0]
													// from 6 up to, but not including, 9 calls HitTiles.
													bool flag118 = this.type == 533;
													if (flag118)
													{
														float num33 = 1f;
														bool flag119 = false;
														bool flag120 = this.velocity.X != vector2.X;
														if (flag120)
														{
															this.velocity.X = vector2.X * -num33;
															flag119 = true;
														}
														bool flag121 = this.velocity.Y != vector2.Y || this.velocity.Y == 0f;
														if (flag121)
														{
															this.velocity.Y = vector2.Y * -num33 * 0.5f;
															flag119 = true;
														}
														bool flag122 = flag119;
														if (flag122)
														{
															float num34 = vector2.Length() / this.velocity.Length();
															bool flag123 = num34 == 0f;
															if (flag123)
															{
																num34 = 1f;
															}
															this.velocity /= num34;
															bool flag124 = this.ai[0] == 7f && (double)this.velocity.Y < -0.1;
															if (flag124)
															{
																this.velocity.Y = this.velocity.Y + 0.1f;
															}
															bool flag125 = this.ai[0] >= 6f && this.ai[0] < 9f;
															if (flag125)
															{
																Collision.HitTiles(this.position, vector2, this.width, this.height);
															}
														}
													}
													else
													{
														// Type 502 counts bounces in ai[0]. The fifth bounce
														// kills it after a step onto the wall; earlier ones
														// reverse each struck axis at full speed. Either
														// way, the sound, dust ring and area hit below
														// follow.
														bool flag126 = this.type == 502;
														if (flag126)
														{
															this.ai[0] += 1f;
															Main.PlaySound(37, (int)this.position.X, (int)this.position.Y, 5 + (int)this.ai[0]);
															bool flag127 = this.ai[0] >= 5f;
															if (flag127)
															{
																this.position += this.velocity;
																this.Kill();
															}
															else
															{
																bool flag128 = this.velocity.Y != vector2.Y;
																if (flag128)
																{
																	this.velocity.Y = -vector2.Y;
																}
																bool flag129 = this.velocity.X != vector2.X;
																if (flag129)
																{
																	this.velocity.X = -vector2.X;
																}
															}
															// A ring of 10 + 4 × ai[0] dust, 18 after the second
															// bounce. Dust k starts from a vector of length 3 +
															// ai[0], turned by a shared random angle of up to π
															// and then by 2πk/n. It is stretched 5% in X, scaled
															// by 0.8 to 1.2 and given hue k/n.
															Vector2 vector5 = new Vector2(0f, -3f - this.ai[0]).RotatedByRandom(3.1415927410125732);
															float num35 = 10f + this.ai[0] * 4f;
															Vector2 vector6 = new Vector2(1.05f, 1f);
															float num36 = 0f;
															while (num36 < num35)
															{
																int num37 = Dust.NewDust(this.Center, 0, 0, 66, 0f, 0f, 0, Color.Transparent, 1f);
																Main.dust[num37].position = this.Center;
																Main.dust[num37].velocity = vector5.RotatedBy((double)(MathHelper.TwoPi * num36 / num35)) * vector6 * (0.8f + Utils.NextFloat(Main.rand) * 0.4f);
																Main.dust[num37].color = Main.hslToRgb(num36 / num35, 1f, 0.5f);
																Main.dust[num37].noGravity = true;
																Main.dust[num37].scale = 1f + this.ai[0] / 3f;
																num36 += 1f;
															}
															// On the owner's machine the hitbox becomes a square
															// of 40 + 8 × ai[0] (56 after the second bounce).
															// Damage then runs with penetrate -1, so every
															// overlapped target that isn't immune is hit. Size
															// and penetrate are then put back, and position
															// briefly holds the centre so each resize keeps the
															// centre still.
															bool flag130 = Main.player[this.owner].IsLocalPlayer;
															if (flag130)
															{
																int num39 = this.width;
																int num40 = this.height;
																int num41 = this.penetrate;
																this.position = this.Center;
																this.height = (this.width = 40 + 8 * (int)this.ai[0]);
																this.Center = this.position;
																this.penetrate = -1;
																this.Damage();
																this.penetrate = num41;
																this.position = this.Center;
																this.width = num39;
																this.height = num40;
																this.Center = this.position;
															}
														}
														else
														{
															// Type 444 reverses each struck axis and stores the
															// new heading angle in ai[0].
															bool flag131 = this.type == 444;
															if (flag131)
															{
																bool flag132 = this.velocity.X != vector2.X;
																if (flag132)
																{
																	this.velocity.X = -vector2.X;
																}
																bool flag133 = this.velocity.Y != vector2.Y;
																if (flag133)
																{
																	this.velocity.Y = -vector2.Y;
																}
																this.ai[0] = this.velocity.ToRotation();
															}
															else
															{
																// Type 617 keeps 35% of its speed on each struck
																// axis.
																bool flag134 = this.type == 617;
																if (flag134)
																{
																	bool flag135 = this.velocity.X != vector2.X;
																	if (flag135)
																	{
																		this.velocity.X = vector2.X * -0.35f;
																	}
																	bool flag136 = this.velocity.Y != vector2.Y;
																	if (flag136)
																	{
																		this.velocity.Y = vector2.Y * -0.35f;
																	}
																}
																else
																{
																	// On their first hit these kinds set ai[1] to 1,
																	// step onto the wall and keep the pre-collision
																	// velocity. From then on ai[1] 1 skips both the
																	// collision step and the movement step, so they stay
																	// where they struck.
																	bool flag137 = this.type == 440 || this.type == 449 || this.type == 606;
																	if (flag137)
																	{
																		bool flag138 = this.ai[1] != 1f;
																		if (flag138)
																		{
																			this.ai[1] = 1f;
																			this.position += this.velocity;
																			this.velocity = vector2;
																		}
																	}
																	else
																	{
																		// These kinds stop dead on the wall: localAI[1]
																		// grows by 2 and velocity becomes zero. For 580 and
																		// 640, localAI[1] above 0 then skips tile collision,
																		// and the trail step adds dust for a stopped 466 or
																		// 580 in trailing mode 1.
																		bool flag139 = this.type == 466 || this.type == 580 || this.type == 640;
																		if (flag139)
																		{
																			bool flag140 = this.localAI[1] < 1f;
																			if (flag140)
																			{
																				this.localAI[1] += 2f;
																				this.position += this.velocity;
																				this.velocity = Vector2.Zero;
																			}
																		}
																		else
																		{
																			// aiStyle 54 keeps 60% on each struck axis.
																			bool flag141 = this.aiStyle == 54;
																			if (flag141)
																			{
																				bool flag142 = this.velocity.X != vector2.X;
																				if (flag142)
																				{
																					this.velocity.X = vector2.X * -0.6f;
																				}
																				bool flag143 = this.velocity.Y != vector2.Y;
																				if (flag143)
																				{
																					this.velocity.Y = vector2.Y * -0.6f;
																				}
																			}
																			else
																			{
																				// Pets, types 500 and 650, and types 9000 or above
																				// get no response from here on.
																				bool flag144 = this.type < 9000 && !Main.projPet[this.type] && this.type != 500 && this.type != 650;
																				if (flag144)
																				{
																					// aiStyle 99 responds only for types 556 to 561.
																					// Each axis that differs from oldVelocity is
																					// reversed from it; then a quarter of the speed is
																					// aimed at the owner, the rest is cut to 75%, and a
																					// result over 6 is halved. A bounced speed of 8
																					// aimed straight at the owner gives 6 + 2 = 8, then
																					// 4.
																					bool flag145 = this.aiStyle == 99;
																					if (flag145)
																					{
																						bool flag146 = this.type >= 556 && this.type <= 561;
																						if (flag146)
																						{
																							bool flag147 = false;
																							bool flag148 = this.velocity.X != this.oldVelocity.X;
																							if (flag148)
																							{
																								flag147 = true;
																								this.velocity.X = this.oldVelocity.X * -1f;
																							}
																							bool flag149 = this.velocity.Y != this.oldVelocity.Y;
																							if (flag149)
																							{
																								flag147 = true;
																								this.velocity.Y = this.oldVelocity.Y * -1f;
																							}
																							bool flag150 = flag147;
																							if (flag150)
																							{
																								Vector2 vector8 = Main.player[this.owner].Center - this.Center;
																								vector8.Normalize();
																								vector8 *= this.velocity.Length();
																								vector8 *= 0.25f;
																								this.velocity *= 0.75f;
																								this.velocity += vector8;
																								bool flag151 = this.velocity.Length() > 6f;
																								if (flag151)
																								{
																									this.velocity *= 0.5f;
																								}
																							}
																						}
																					}
																					else
																					{
																						// Type 604 reverses each struck axis at full speed.
																						bool flag152 = this.type == 604;
																						if (flag152)
																						{
																							bool flag153 = this.velocity.X != vector2.X;
																							if (flag153)
																							{
																								this.velocity.X = -vector2.X;
																							}
																							bool flag154 = this.velocity.Y != vector2.Y;
																							if (flag154)
																							{
																								this.velocity.Y = -vector2.Y;
																							}
																						}
																						else
																						{
																							// Type 379 keeps 60%, but Y reverses only when it
																							// was moving down faster than 2, so a slower landing
																							// just stops.
																							bool flag155 = this.type == 379;
																							if (flag155)
																							{
																								bool flag156 = this.velocity.X != vector2.X;
																								if (flag156)
																								{
																									this.velocity.X = vector2.X * -0.6f;
																								}
																								bool flag157 = this.velocity.Y != vector2.Y && vector2.Y > 2f;
																								if (flag157)
																								{
																									this.velocity.Y = vector2.Y * -0.6f;
																								}
																							}
																							else
																							{
																								// Type 491 forces ai[0] to -10 when it was 0 or
																								// less, and reverses only axes that were moving
																								// before the hit.
																								bool flag158 = this.type == 491;
																								if (flag158)
																								{
																									bool flag159 = this.ai[0] <= 0f;
																									if (flag159)
																									{
																										this.ai[0] = -10f;
																									}
																									bool flag160 = this.velocity.X != vector2.X && Math.Abs(vector2.X) > 0f;
																									if (flag160)
																									{
																										this.velocity.X = vector2.X * -1f;
																									}
																									bool flag161 = this.velocity.Y != vector2.Y && Math.Abs(vector2.Y) > 0f;
																									if (flag161)
																									{
																										this.velocity.Y = vector2.Y * -1f;
																									}
																								}
																								else
																								{
																									// These kinds keep 90% and reverse only axes that
																									// were moving faster than 1.
																									bool flag162 = (this.type >= 515 && this.type <= 517) || this.type == 637;
																									if (flag162)
																									{
																										bool flag163 = this.velocity.X != vector2.X && Math.Abs(vector2.X) > 1f;
																										if (flag163)
																										{
																											this.velocity.X = vector2.X * -0.9f;
																										}
																										bool flag164 = this.velocity.Y != vector2.Y && Math.Abs(vector2.Y) > 1f;
																										if (flag164)
																										{
																											this.velocity.Y = vector2.Y * -0.9f;
																										}
																									}
																									else
																									{
																										bool flag165 = this.type == 409;
																										if (flag165)
																										{
																											bool flag166 = this.velocity.X != vector2.X;
																											if (flag166)
																											{
																												this.velocity.X = vector2.X * -1f;
																											}
																											bool flag167 = this.velocity.Y != vector2.Y;
																											if (flag167)
																											{
																												this.velocity.Y = vector2.Y * -1f;
																											}
																										}
																										else
																										{
																											// Type 254 stops colliding, keeps its pre-collision
																											// velocity and is left at most 30 passes.
																											bool flag168 = this.type == 254;
																											if (flag168)
																											{
																												this.tileCollide = false;
																												this.velocity = vector2;
																												bool flag169 = this.timeLeft > 30;
																												if (flag169)
																												{
																													this.timeLeft = 30;
																												}
																											}
																											else
																											{
																												// Type 225 reverses both axes, whichever was struck,
																												// while penetrate is above 0, lowering it by 1 each
																												// time. At 0 or -1 this case is passed and a later
																												// one decides.
																												bool flag170 = this.type == 225 && this.penetrate > 0;
																												if (flag170)
																												{
																													this.velocity.X = -vector2.X;
																													this.velocity.Y = -vector2.Y;
																													this.penetrate--;
																												}
																												else
																												{
																													// When ai[1] is above 10, type 155 shows the message
																													// where netMode is 0, or sends it as message 25
																													// where netMode is 2. ai[1] is reset on every hit,
																													// and the bounce keeps 60%, with Y reversing only
																													// when falling faster than 2.
																													bool flag171 = this.type == 155;
																													if (flag171)
																													{
																														bool flag172 = this.ai[1] > 10f;
																														if (flag172)
																														{
																															string text = string.Concat(new object[] { this.name, " was hit ", this.ai[1], " times before touching the ground!" });
																															bool flag173 = Main.netMode == 0;
																															if (flag173)
																															{
																																Main.NewText(text, byte.MaxValue, 240, 20, false);
																															}
																															else
																															{
																																bool flag174 = Main.netMode == 2;
																																if (flag174)
																																{
																																	NetMessage.SendData(25, -1, -1, text, byte.MaxValue, byte.MaxValue, 240f, 20f, 0, 0, 0);
																																}
																															}
																														}
																														this.ai[1] = 0f;
																														bool flag175 = this.velocity.X != vector2.X;
																														if (flag175)
																														{
																															this.velocity.X = vector2.X * -0.6f;
																														}
																														bool flag176 = this.velocity.Y != vector2.Y && vector2.Y > 2f;
																														if (flag176)
																														{
																															this.velocity.Y = vector2.Y * -0.6f;
																														}
																													}
																													else
																													{
																														// aiStyle 33 sticks on its first hit: it moves by
																														// the pre-collision velocity (half of it in liquid),
																														// stops and sets localAI[0] to 1. Later hits do
																														// nothing.
																														bool flag177 = this.aiStyle == 33;
																														if (flag177)
																														{
																															bool flag178 = this.localAI[0] == 0f;
																															if (flag178)
																															{
																																bool wet = this.wet;
																																if (wet)
																																{
																																	this.position += vector2 / 2f;
																																}
																																else
																																{
																																	this.position += vector2;
																																}
																																this.velocity *= 0f;
																																this.localAI[0] = 1f;
																															}
																														}
																														else
																														{
																															// Type 308 gets no wall response at all.
																															bool flag179 = this.type != 308;
																															if (flag179)
																															{
																																// Type 477 lowers penetrate by 1 per hit and is
																																// killed at 0, then reverses the struck axes.
																																bool flag180 = this.type == 477;
																																if (flag180)
																																{
																																	bool flag181 = this.velocity.Y != vector2.Y || this.velocity.X != vector2.X;
																																	if (flag181)
																																	{
																																		this.penetrate--;
																																		bool flag182 = this.penetrate <= 0;
																																		if (flag182)
																																		{
																																			this.Kill();
																																		}
																																		bool flag183 = this.velocity.X != vector2.X;
																																		if (flag183)
																																		{
																																			this.velocity.X = -vector2.X;
																																		}
																																		bool flag184 = this.velocity.Y != vector2.Y;
																																		if (flag184)
																																		{
																																			this.velocity.Y = -vector2.Y;
																																		}
																																	}
																																	bool flag185 = this.penetrate > 0 && Main.player[this.owner].IsLocalPlayer;
																																	if (flag185)
																																	{
																																		// On the owner's machine, with penetrate left, up to
																																		// 9 chase-able NPCs are gathered in slot order. Each
																																		// must be farther than 20 and nearer than 700
																																		// pixels, with a clear line from this centre. One is
																																		// picked at random, and the velocity is turned
																																		// toward it at the same speed, with a sync.
																																		int[] array = new int[10];
																																		int num42 = 0;
																																		int num43 = 700;
																																		int num44 = 20;
																																		for (int num45 = 0; num45 < 200; num45++)
																																		{
																																			bool flag186 = Main.npc[num45].CanBeChasedBy(this, false);
																																			if (flag186)
																																			{
																																				Vector2 vector9 = this.Center - Main.npc[num45].Center;
																																				float num46 = vector9.Length();
																																				bool flag187 = num46 > (float)num44 && num46 < (float)num43 && Collision.CanHitLine(this.Center, 1, 1, Main.npc[num45].Center, 1, 1);
																																				if (flag187)
																																				{
																																					array[num42] = num45;
																																					num42++;
																																					bool flag188 = num42 >= 9;
																																					if (flag188)
																																					{
																																						break;
																																					}
																																				}
																																			}
																																		}
																																		bool flag189 = num42 > 0;
																																		if (flag189)
																																		{
																																			num42 = Main.rand.Next(num42);
																																			Vector2 vector10 = Main.npc[array[num42]].Center - this.Center;
																																			float length = this.velocity.Length();
																																			vector10.Normalize();
																																			this.velocity = vector10 * length;
																																			this.netUpdate = true;
																																		}
																																	}
																																}
																																else
																																{
																																	// Types 94 and 496 reverse a struck axis only when
																																	// its collided speed is under 1; otherwise they die.
																																	bool flag190 = this.type == 94 || this.type == 496;
																																	if (flag190)
																																	{
																																		bool flag191 = this.velocity.X != vector2.X;
																																		if (flag191)
																																		{
																																			bool flag192 = Math.Abs(this.velocity.X) < 1f;
																																			if (flag192)
																																			{
																																				this.velocity.X = -vector2.X;
																																			}
																																			else
																																			{
																																				this.Kill();
																																			}
																																		}
																																		bool flag193 = this.velocity.Y != vector2.Y;
																																		if (flag193)
																																		{
																																			bool flag194 = Math.Abs(this.velocity.Y) < 1f;
																																			if (flag194)
																																			{
																																				this.velocity.Y = -vector2.Y;
																																			}
																																			else
																																			{
																																				this.Kill();
																																			}
																																		}
																																	}
																																	else
																																	{
																																		// Type 311 adds 1 to ai[1] per struck axis, so a
																																		// corner hit counts twice, and it dies once ai[1]
																																		// passes 4.
																																		bool flag195 = this.type == 311;
																																		if (flag195)
																																		{
																																			bool flag196 = this.velocity.X != vector2.X;
																																			if (flag196)
																																			{
																																				this.velocity.X = -vector2.X;
																																				this.ai[1] += 1f;
																																			}
																																			bool flag197 = this.velocity.Y != vector2.Y;
																																			if (flag197)
																																			{
																																				this.velocity.Y = -vector2.Y;
																																				this.ai[1] += 1f;
																																			}
																																			bool flag198 = this.ai[1] > 4f;
																																			if (flag198)
																																			{
																																				this.Kill();
																																			}
																																		}
																																		else
																																		{
																																			// Type 312 counts the same way but isn't killed
																																			// here.
																																			bool flag199 = this.type == 312;
																																			if (flag199)
																																			{
																																				bool flag200 = this.velocity.X != vector2.X;
																																				if (flag200)
																																				{
																																					this.velocity.X = -vector2.X;
																																					this.ai[1] += 1f;
																																				}
																																				bool flag201 = this.velocity.Y != vector2.Y;
																																				if (flag201)
																																				{
																																					this.velocity.Y = -vector2.Y;
																																					this.ai[1] += 1f;
																																				}
																																			}
																																			else
																																			{
																																				// Types 522 and 620 reverse each struck axis at full
																																				// speed.
																																				bool flag202 = this.type == 522 || this.type == 620;
																																				if (flag202)
																																				{
																																					bool flag203 = this.velocity.X != vector2.X;
																																					if (flag203)
																																					{
																																						this.velocity.X = -vector2.X;
																																					}
																																					bool flag204 = this.velocity.Y != vector2.Y;
																																					if (flag204)
																																					{
																																						this.velocity.Y = -vector2.Y;
																																					}
																																				}
																																				else
																																				{
																																					// Type 524 adds 100 to ai[0] on every hit, then
																																					// reverses the struck axes.
																																					bool flag205 = this.type == 524;
																																					if (flag205)
																																					{
																																						this.ai[0] += 100f;
																																						bool flag206 = this.velocity.X != vector2.X;
																																						if (flag206)
																																						{
																																							this.velocity.X = -vector2.X;
																																						}
																																						bool flag207 = this.velocity.Y != vector2.Y;
																																						if (flag207)
																																						{
																																							this.velocity.Y = -vector2.Y;
																																						}
																																					}
																																					else
																																					{
																																						// aiStyle 93 ends its flight on a hit: ai[0] becomes
																																						// 1, ai[1] becomes 0, tile collision turns off and
																																						// it steps onto the wall. It then moves along its
																																						// pre-collision direction at speed 3.
																																						bool flag208 = this.aiStyle == 93;
																																						if (flag208)
																																						{
																																							bool flag209 = this.velocity != vector2;
																																							if (flag209)
																																							{
																																								this.ai[1] = 0f;
																																								this.ai[0] = 1f;
																																								this.netUpdate = true;
																																								this.tileCollide = false;
																																								this.position += this.velocity;
																																								this.velocity = vector2;
																																								this.velocity.Normalize();
																																								this.velocity *= 3f;
																																							}
																																						}
																																						else
																																						{
																																							// Type 281 stops bouncing for good once ai[1] is 2.
																																							// That is set when |vx| + |vy| drops under 2, for
																																							// example 1.2 + 0.5 = 1.7; until then it reverses at
																																							// half speed.
																																							bool flag210 = this.type == 281;
																																							if (flag210)
																																							{
																																								float num47 = Math.Abs(this.velocity.X) + Math.Abs(this.velocity.Y);
																																								bool flag211 = num47 < 2f || this.ai[1] == 2f;
																																								if (flag211)
																																								{
																																									this.ai[1] = 2f;
																																								}
																																								else
																																								{
																																									bool flag212 = this.velocity.X != vector2.X;
																																									if (flag212)
																																									{
																																										this.velocity.X = -vector2.X * 0.5f;
																																									}
																																									bool flag213 = this.velocity.Y != vector2.Y;
																																									if (flag213)
																																									{
																																										this.velocity.Y = -vector2.Y * 0.5f;
																																									}
																																								}
																																							}
																																							else
																																							{
																																								// Types 290 and 294 step each struck axis onto the
																																								// wall before reversing it.
																																								bool flag214 = this.type == 290 || this.type == 294;
																																								if (flag214)
																																								{
																																									bool flag215 = this.velocity.X != vector2.X;
																																									if (flag215)
																																									{
																																										this.position.X = this.position.X + this.velocity.X;
																																										this.velocity.X = -vector2.X;
																																									}
																																									bool flag216 = this.velocity.Y != vector2.Y;
																																									if (flag216)
																																									{
																																										this.position.Y = this.position.Y + this.velocity.Y;
																																										this.velocity.Y = -vector2.Y;
																																									}
																																								}
																																								else
																																								{
																																									// These kinds lower penetrate on each bounce while
																																									// it is above 0. Type 357 also loses 10% of its
																																									// damage, truncated, so 25 becomes 22.
																																									bool flag217 = (this.type == 181 || this.type == 189 || this.type == 357 || this.type == 566) && this.penetrate > 0;
																																									if (flag217)
																																									{
																																										bool flag218 = this.type == 357;
																																										if (flag218)
																																										{
																																											this.damage = (int)((double)this.damage * 0.9);
																																										}
																																										this.penetrate--;
																																										bool flag219 = this.velocity.X != vector2.X;
																																										if (flag219)
																																										{
																																											this.velocity.X = -vector2.X;
																																										}
																																										bool flag220 = this.velocity.Y != vector2.Y;
																																										if (flag220)
																																										{
																																											this.velocity.Y = -vector2.Y;
																																										}
																																									}
																																									else
																																									{
																																										// Type 307 reverses up to 5 times, counting in
																																										// ai[1]; from the sixth hit a later case decides.
																																										bool flag221 = this.type == 307 && this.ai[1] < 5f;
																																										if (flag221)
																																										{
																																											this.ai[1] += 1f;
																																											bool flag222 = this.velocity.X != vector2.X;
																																											if (flag222)
																																											{
																																												this.velocity.X = -vector2.X;
																																											}
																																											bool flag223 = this.velocity.Y != vector2.Y;
																																											if (flag223)
																																											{
																																												this.velocity.Y = -vector2.Y;
																																											}
																																										}
																																										else
																																										{
																																											// Type 99 bounces off a landing at 20% only when
																																											// falling faster than 5, with tile dust and a sound,
																																											// and dies on any side hit.
																																											bool flag224 = this.type == 99;
																																											if (flag224)
																																											{
																																												bool flag225 = this.velocity.Y != vector2.Y && vector2.Y > 5f;
																																												if (flag225)
																																												{
																																													Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																													Main.PlaySound(0, (int)this.position.X, (int)this.position.Y, 1);
																																													this.velocity.Y = -vector2.Y * 0.2f;
																																												}
																																												bool flag226 = this.velocity.X != vector2.X;
																																												if (flag226)
																																												{
																																													this.Kill();
																																												}
																																											}
																																											else
																																											{
																																												// Type 36 bounces while penetrate is above 1,
																																												// lowering it by 1 each time. A hit that finds
																																												// penetrate at 1 or less, including -1, kills it.
																																												bool flag227 = this.type == 36;
																																												if (flag227)
																																												{
																																													bool flag228 = this.penetrate > 1;
																																													if (flag228)
																																													{
																																														Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																														Main.PlaySound(2, (int)this.position.X, (int)this.position.Y, 10);
																																														this.penetrate--;
																																														bool flag229 = this.velocity.X != vector2.X;
																																														if (flag229)
																																														{
																																															this.velocity.X = -vector2.X;
																																														}
																																														bool flag230 = this.velocity.Y != vector2.Y;
																																														if (flag230)
																																														{
																																															this.velocity.Y = -vector2.Y;
																																														}
																																													}
																																													else
																																													{
																																														this.Kill();
																																													}
																																												}
																																												else
																																												{
																																													// aiStyle 21 reverses each struck axis at full
																																													// speed.
																																													bool flag231 = this.aiStyle == 21;
																																													if (flag231)
																																													{
																																														bool flag232 = this.velocity.X != vector2.X;
																																														if (flag232)
																																														{
																																															this.velocity.X = -vector2.X;
																																														}
																																														bool flag233 = this.velocity.Y != vector2.Y;
																																														if (flag233)
																																														{
																																															this.velocity.Y = -vector2.Y;
																																														}
																																													}
																																													else
																																													{
																																														// aiStyle 17 keeps 75% sideways and 70% vertically,
																																														// the latter only when falling faster than 1.5.
																																														bool flag234 = this.aiStyle == 17;
																																														if (flag234)
																																														{
																																															bool flag235 = this.velocity.X != vector2.X;
																																															if (flag235)
																																															{
																																																this.velocity.X = vector2.X * -0.75f;
																																															}
																																															bool flag236 = this.velocity.Y != vector2.Y && vector2.Y > 1.5;
																																															if (flag236)
																																															{
																																																this.velocity.Y = vector2.Y * -0.7f;
																																															}
																																														}
																																														else
																																														{
																																															// aiStyle 15 steps onto the wall and returns at 20%.
																																															// A struck axis faster than 4 also syncs and makes
																																															// tile dust and a sound. ai[0] is set to 1 on any
																																															// hit, and in liquid the move uses the full collided
																																															// velocity.
																																															bool flag237 = this.aiStyle == 15;
																																															if (flag237)
																																															{
																																																bool flag238 = false;
																																																bool flag239 = vector2.X != this.velocity.X;
																																																if (flag239)
																																																{
																																																	bool flag240 = Math.Abs(vector2.X) > 4f;
																																																	if (flag240)
																																																	{
																																																		flag238 = true;
																																																	}
																																																	this.position.X = this.position.X + this.velocity.X;
																																																	this.velocity.X = -vector2.X * 0.2f;
																																																}
																																																bool flag241 = vector2.Y != this.velocity.Y;
																																																if (flag241)
																																																{
																																																	bool flag242 = Math.Abs(vector2.Y) > 4f;
																																																	if (flag242)
																																																	{
																																																		flag238 = true;
																																																	}
																																																	this.position.Y = this.position.Y + this.velocity.Y;
																																																	this.velocity.Y = -vector2.Y * 0.2f;
																																																}
																																																this.ai[0] = 1f;
																																																bool flag243 = flag238;
																																																if (flag243)
																																																{
																																																	this.netUpdate = true;
																																																	Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																																	Main.PlaySound(0, (int)this.position.X, (int)this.position.Y, 1);
																																																}
																																																bool wet2 = this.wet;
																																																if (wet2)
																																																{
																																																	vector = this.velocity;
																																																}
																																															}
																																															else
																																															{
																																																// aiStyle 39 always makes tile dust, a sync and a
																																																// sound. Types 33 and 106 reverse the struck axes;
																																																// the rest set ai[0] to 1.
																																																bool flag244 = this.aiStyle == 39;
																																																if (flag244)
																																																{
																																																	Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																																	bool flag245 = this.type == 33 || this.type == 106;
																																																	if (flag245)
																																																	{
																																																		bool flag246 = this.velocity.X != vector2.X;
																																																		if (flag246)
																																																		{
																																																			this.velocity.X = -vector2.X;
																																																		}
																																																		bool flag247 = this.velocity.Y != vector2.Y;
																																																		if (flag247)
																																																		{
																																																			this.velocity.Y = -vector2.Y;
																																																		}
																																																	}
																																																	else
																																																	{
																																																		this.ai[0] = 1f;
																																																		bool flag248 = this.aiStyle == 3;
																																																		if (flag248)
																																																		{
																																																			this.velocity.X = -vector2.X;
																																																			this.velocity.Y = -vector2.Y;
																																																		}
																																																	}
																																																	this.netUpdate = true;
																																																	Main.PlaySound(0, (int)this.position.X, (int)this.position.Y, 1);
																																																}
																																																else
																																																{
																																																	// These families also make dust, a sync and a sound.
																																																	// Apart from types 33 and 106 they set ai[0] to 1,
																																																	// and aiStyles 3 and 109 (except type 383) turn
																																																	// fully round. With ai[0] 1, aiStyles 3 and 13 also
																																																	// keep their direction in the step below.
																																																	bool flag249 = this.aiStyle == 3 || this.aiStyle == 13 || this.aiStyle == 69 || this.aiStyle == 109;
																																																	if (flag249)
																																																	{
																																																		Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																																		bool flag250 = this.type == 33 || this.type == 106;
																																																		if (flag250)
																																																		{
																																																			bool flag251 = this.velocity.X != vector2.X;
																																																			if (flag251)
																																																			{
																																																				this.velocity.X = -vector2.X;
																																																			}
																																																			bool flag252 = this.velocity.Y != vector2.Y;
																																																			if (flag252)
																																																			{
																																																				this.velocity.Y = -vector2.Y;
																																																			}
																																																		}
																																																		else
																																																		{
																																																			this.ai[0] = 1f;
																																																			bool flag253 = (this.aiStyle == 3 || this.aiStyle == 109) && this.type != 383;
																																																			if (flag253)
																																																			{
																																																				this.velocity.X = -vector2.X;
																																																				this.velocity.Y = -vector2.Y;
																																																			}
																																																		}
																																																		this.netUpdate = true;
																																																		Main.PlaySound(0, (int)this.position.X, (int)this.position.Y, 1);
																																																	}
																																																	else
																																																	{
																																																		// aiStyle 8 (except type 96) counts bounces in ai[0]
																																																		// with a sound, and dies on the fifth, or the eighth
																																																		// for type 253. Before that, Y reverses at full
																																																		// speed, except type 15 with collided velocity.Y
																																																		// above 4, which keeps 80%; X reverses at full
																																																		// speed.
																																																		bool flag254 = this.aiStyle == 8 && this.type != 96;
																																																		if (flag254)
																																																		{
																																																			Main.PlaySound(2, (int)this.position.X, (int)this.position.Y, 10);
																																																			this.ai[0] += 1f;
																																																			bool flag255 = (this.ai[0] >= 5f && this.type != 253) || (this.type == 253 && this.ai[0] >= 8f);
																																																			if (flag255)
																																																			{
																																																				this.position += this.velocity;
																																																				this.Kill();
																																																			}
																																																			else
																																																			{
																																																				bool flag256 = this.type == 15 && this.velocity.Y > 4f;
																																																				if (flag256)
																																																				{
																																																					bool flag257 = this.velocity.Y != vector2.Y;
																																																					if (flag257)
																																																					{
																																																						this.velocity.Y = -vector2.Y * 0.8f;
																																																					}
																																																				}
																																																				else
																																																				{
																																																					bool flag258 = this.velocity.Y != vector2.Y;
																																																					if (flag258)
																																																					{
																																																						this.velocity.Y = -vector2.Y;
																																																					}
																																																				}
																																																				bool flag259 = this.velocity.X != vector2.X;
																																																				if (flag259)
																																																				{
																																																					this.velocity.X = -vector2.X;
																																																				}
																																																			}
																																																		}
																																																		else
																																																		{
																																																			// aiStyle 61 keeps 30%, with Y reversing only when
																																																			// falling faster than 1.
																																																			bool flag260 = this.aiStyle == 61;
																																																			if (flag260)
																																																			{
																																																				bool flag261 = this.velocity.X != vector2.X;
																																																				if (flag261)
																																																				{
																																																					this.velocity.X = vector2.X * -0.3f;
																																																				}
																																																				bool flag262 = this.velocity.Y != vector2.Y && vector2.Y > 1f;
																																																				if (flag262)
																																																				{
																																																					this.velocity.Y = vector2.Y * -0.3f;
																																																				}
																																																			}
																																																			else
																																																			{
																																																				// aiStyle 14 bounces by type: 400–402 and 450 only
																																																				// reverse X at 10%, 50 keeps 20%, and 185 and 277
																																																				// keep 90% (Y only when falling faster than 1 and
																																																				// 3). 480 does nothing, and the rest keep 50%, with
																																																				// Y reversing only when falling faster than 1. Type
																																																				// 261 makes tile dust and a sound on a hit faster
																																																				// than 3.
																																																				bool flag263 = this.aiStyle == 14;
																																																				if (flag263)
																																																				{
																																																					bool flag264 = this.type == 261 && ((this.velocity.X != vector2.X && (vector2.X < -3f || vector2.X > 3f)) || (this.velocity.Y != vector2.Y && (vector2.Y < -3f || vector2.Y > 3f)));
																																																					if (flag264)
																																																					{
																																																						Collision.HitTiles(this.position, this.velocity, this.width, this.height);
																																																						Main.PlaySound(0, (int)this.Center.X, (int)this.Center.Y, 1);
																																																					}
																																																					bool flag265 = this.type >= 326 && this.type <= 328 && this.velocity.X != vector2.X;
																																																					if (flag265)
																																																					{
																																																						this.velocity.X = vector2.X * -0.1f;
																																																					}
																																																					bool flag266 = this.type >= 400 && this.type <= 402;
																																																					if (flag266)
																																																					{
																																																						bool flag267 = this.velocity.X != vector2.X;
																																																						if (flag267)
																																																						{
																																																							this.velocity.X = vector2.X * -0.1f;
																																																						}
																																																					}
																																																					else
																																																					{
																																																						bool flag268 = this.type == 50;
																																																						if (flag268)
																																																						{
																																																							bool flag269 = this.velocity.X != vector2.X;
																																																							if (flag269)
																																																							{
																																																								this.velocity.X = vector2.X * -0.2f;
																																																							}
																																																							bool flag270 = this.velocity.Y != vector2.Y && vector2.Y > 1.5;
																																																							if (flag270)
																																																							{
																																																								this.velocity.Y = vector2.Y * -0.2f;
																																																							}
																																																						}
																																																						else
																																																						{
																																																							bool flag271 = this.type == 185;
																																																							if (flag271)
																																																							{
																																																								bool flag272 = this.velocity.X != vector2.X;
																																																								if (flag272)
																																																								{
																																																									this.velocity.X = vector2.X * -0.9f;
																																																								}
																																																								bool flag273 = this.velocity.Y != vector2.Y && vector2.Y > 1f;
																																																								if (flag273)
																																																								{
																																																									this.velocity.Y = vector2.Y * -0.9f;
																																																								}
																																																							}
																																																							else
																																																							{
																																																								bool flag274 = this.type == 277;
																																																								if (flag274)
																																																								{
																																																									bool flag275 = this.velocity.X != vector2.X;
																																																									if (flag275)
																																																									{
																																																										this.velocity.X = vector2.X * -0.9f;
																																																									}
																																																									bool flag276 = this.velocity.Y != vector2.Y && vector2.Y > 3f;
																																																									if (flag276)
																																																									{
																																																										this.velocity.Y = vector2.Y * -0.9f;
																																																									}
																																																								}
																																																								else
																																																								{
																																																									bool flag277 = this.type != 480;
																																																									if (flag277)
																																																									{
																																																										bool flag278 = this.type == 450;
																																																										if (flag278)
																																																										{
																																																											bool flag279 = this.velocity.X != vector2.X;
																																																											if (flag279)
																																																											{
																																																												this.velocity.X = vector2.X * -0.1f;
																																																											}
																																																										}
																																																										else
																																																										{
																																																											bool flag280 = this.velocity.X != vector2.X;
																																																											if (flag280)
																																																											{
																																																												this.velocity.X = vector2.X * -0.5f;
																																																											}
																																																											bool flag281 = this.velocity.Y != vector2.Y && vector2.Y > 1f;
																																																											if (flag281)
																																																											{
																																																												this.velocity.Y = vector2.Y * -0.5f;
																																																											}
																																																										}
																																																									}
																																																								}
																																																							}
																																																						}
																																																					}
																																																				}
																																																				else
																																																				{
																																																					// aiStyle 16 keeps 40% (32% for type 29), with Y
																																																					// reversing only when falling faster than 0.7 and
																																																					// never for type 102. The listed types then stop,
																																																					// turn fully transparent and get 3 passes left.
																																																					bool flag315 = this.aiStyle == 16;
																																																					if (flag315)
																																																					{
																																																						bool flag316 = this.velocity.X != vector2.X;
																																																						if (flag316)
																																																						{
																																																							this.velocity.X = vector2.X * -0.4f;
																																																							bool flag317 = this.type == 29;
																																																							if (flag317)
																																																							{
																																																								this.velocity.X = this.velocity.X * 0.8f;
																																																							}
																																																						}
																																																						bool flag318 = this.velocity.Y != vector2.Y && vector2.Y > 0.7 && this.type != 102;
																																																						if (flag318)
																																																						{
																																																							this.velocity.Y = vector2.Y * -0.4f;
																																																							bool flag319 = this.type == 29;
																																																							if (flag319)
																																																							{
																																																								this.velocity.Y = this.velocity.Y * 0.8f;
																																																							}
																																																						}
																																																						bool flag320 = this.type == 134 || this.type == 137 || this.type == 140 || this.type == 143 || this.type == 303 || (this.type >= 338 && this.type <= 341);
																																																						if (flag320)
																																																						{
																																																							this.velocity *= 0f;
																																																							this.alpha = 255;
																																																							this.timeLeft = 3;
																																																						}
																																																					}
																																																					else
																																																					{
																																																						// aiStyle 68 stops, turns fully transparent and gets
																																																						// 3 passes left on any hit.
																																																						bool flag321 = this.aiStyle == 68;
																																																						if (flag321)
																																																						{
																																																							this.velocity *= 0f;
																																																							this.alpha = 255;
																																																							this.timeLeft = 3;
																																																						}
																																																						else
																																																						{
																																																							// Any other kind steps onto the wall and dies.
																																																							// aiStyle 9 does so only on its owner's machine;
																																																							// elsewhere it keeps the collided velocity.
																																																							bool flag322 = this.aiStyle != 9 || Main.player[this.owner].IsLocalPlayer;
																																																							if (flag322)
																																																							{
																																																								this.position += this.velocity;
																																																								this.Kill();
																																																							}
																																																						}
																																																					}
																																																				}
																																																			}
																																																		}
																																																	}
																																																}
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// The velocity, or the reduced vector while wet, is added unless the kind
					// holds still. That is aiStyles 4, 38 and 84, aiStyle 7 at ai[0] 2, the
					// stopped 440/449/606, aiStyle 93 while ai[0] is negative, and type 540.
					bool flag282 = this.aiStyle != 4 && this.aiStyle != 38 && this.aiStyle != 84 && (this.aiStyle != 7 || this.ai[0] != 2f) && (this.type != 440 && this.type != 449 && this.type != 606 || this.ai[1] != 1f) && (this.aiStyle != 93 || this.ai[0] >= 0f) && this.type != 540;
					if (flag282)
					{
						bool wet3 = this.wet;
						if (wet3)
						{
							this.position += vector;
						}
						else
						{
							this.position += this.velocity;
						}
						// Pets that collide run SlopeCollision on the full hitbox after moving,
						// since they skipped the slope check during collision.
						bool flag283 = this.type < 9000 && Main.projPet[this.type] && this.tileCollide;
						if (flag283)
						{
							Vector4 vector11 = Collision.SlopeCollision(this.position, this.velocity, this.width, this.height, 0f, false);
							this.position.X = vector11.X;
							this.position.Y = vector11.Y;
							this.velocity.X = vector11.Z;
							this.velocity.Y = vector11.W;
						}
					}
					// direction follows the sign of velocity.X, with 0 giving 1. The listed styles
					// and states, and manualDirectionChange, keep it unchanged.
					bool flag284 = ((this.aiStyle != 3 || this.ai[0] != 1f) && (this.aiStyle != 7 || this.ai[0] != 1f) && (this.aiStyle != 13 || this.ai[0] != 1f) && this.aiStyle != 65 && this.aiStyle != 69 && this.aiStyle != 114 && this.aiStyle != 123 && this.aiStyle != 112 && !this.manualDirectionChange && this.aiStyle != 67) && this.aiStyle != 26 && this.aiStyle != 15;
					if (flag284)
					{
						bool flag285 = this.velocity.X < 0f;
						if (flag285)
						{
							this.direction = -1;
						}
						else
						{
							this.direction = 1;
						}
					}
					// Only a live projectile goes on: a Kill anywhere above in this pass ends the
					// whole call here, so hits, trail, aging and sync are skipped.
					bool flag286 = this.active;
					if (flag286)
					{
						this.ProjLight();
						// A friendly arrow whose owner has magicQuiver gets one extra pass.
						// extraUpdates is read only at the start of Update, so the change takes
						// effect from the next call.
						bool flag287 = !this.npcProj && this.friendly && Main.player[this.owner].magicQuiver && this.extraUpdates < 1 && this.arrow;
						if (flag287)
						{
							this.extraUpdates = 1;
						}
						// These kinds leave their own dust each pass. Type 4 does so one pass in
						// 5, type 5 picks one of three dust kinds at random, and 103 and 278 make
						// half their dust gravity-free and larger.
						bool flag288 = this.type == 2 || this.type == 82;
						if (flag288)
						{
							Dust.NewDust(new Vector2(base.position.X, base.position.Y), this.width, this.height, 6, 0f, 0f, 100, default(Color), 1f);
						}
						else
						{
							bool flag289 = this.type == 172;
							if (flag289)
							{
								Dust.NewDust(new Vector2(base.position.X, base.position.Y), this.width, this.height, 135, 0f, 0f, 100, default(Color), 1f);
							}
							else
							{
								bool flag290 = this.type == 103;
								if (flag290)
								{
									int num48 = Dust.NewDust(new Vector2(base.position.X, base.position.Y), this.width, this.height, 75, 0f, 0f, 100, default(Color), 1f);
									bool flag291 = Main.rand.Next(2) == 0;
									if (flag291)
									{
										Main.dust[num48].noGravity = true;
										Main.dust[num48].scale *= 2f;
									}
								}
								else
								{
									bool flag292 = this.type == 278;
									if (flag292)
									{
										int num49 = Dust.NewDust(new Vector2(base.position.X, base.position.Y), this.width, this.height, 169, 0f, 0f, 100, default(Color), 1f);
										bool flag293 = Main.rand.Next(2) == 0;
										if (flag293)
										{
											Main.dust[num49].noGravity = true;
											Main.dust[num49].scale *= 1.5f;
										}
									}
									else
									{
										bool flag294 = this.type == 4;
										if (flag294)
										{
											bool flag295 = Main.rand.Next(5) == 0;
											if (flag295)
											{
												Dust.NewDust(new Vector2(base.position.X, base.position.Y), this.width, this.height, 14, 0f, 0f, 150, default(Color), 1.1f);
											}
										}
										else
										{
											bool flag296 = this.type == 5;
											if (flag296)
											{
												int num50 = Main.rand.Next(3);
												bool flag297 = num50 == 0;
												if (flag297)
												{
													num50 = 15;
												}
												else
												{
													bool flag298 = num50 == 1;
													if (flag298)
													{
														num50 = 57;
													}
													else
													{
														num50 = 58;
													}
												}
												Dust.NewDust(base.position, this.width, this.height, num50, this.velocity.X * 0.5f, this.velocity.Y * 0.5f, 150, default(Color), 1.2f);
											}
										}
									}
								}
							}
						}
						// Hits are tested after movement, on the new position, once per pass, so
						// extra passes also give extra chances to hit.
						this.Damage();
						// A type 434 that hasn't yet set localAI[0], on a pass with numUpdates 0,
						// stops, takes one extra pass per call from then on, and syncs. localAI[0]
						// 1 keeps this from repeating.
						bool flag299 = this.type == 434 && this.localAI[0] == 0f && this.numUpdates == 0;
						if (flag299)
						{
							this.extraUpdates = 1;
							this.velocity = Vector2.Zero;
							this.localAI[0] = 1f;
							this.localAI[1] = 0.9999f;
							this.netUpdate = true;
						}
						// Type 99 triggers tile switches along its path from oldPosition to the
						// new position, except where netMode is 1.
						bool flag300 = Main.netMode != 1 && this.type == 99;
						if (flag300)
						{
							Collision.SwitchTiles(base.position, this.width, this.height, this.oldPosition, 3);
						}
						// Trailing mode 0 shifts the ten stored positions back every pass,
						// dropping the oldest, and puts the new position at index 0; the mode is
						// read only for types below 9000.
						bool flag301 = this.type < 9000 && ProjectileID.Sets.TrailingMode[this.type] == 0;
						if (flag301)
						{
							int num = this.oldPos.Length - 1;
							while (num > 0)
							{
								this.oldPos[num] = this.oldPos[num - 1];
								num--;
							}
							this.oldPos[0] = base.position;
						}
						else
						{
							// Mode 1 records only when frameCounter is 0 or the newest entry is
							// still (0, 0), so a trail whose newest entry is still zero takes a
							// point at once.
							bool flag302 = this.type < 9000 && ProjectileID.Sets.TrailingMode[this.type] == 1;
							if (flag302)
							{
								bool flag303 = this.frameCounter == 0 || this.oldPos[0] == Vector2.Zero;
								if (flag303)
								{
									int num = this.oldPos.Length - 1;
									while (num > 0)
									{
										this.oldPos[num] = this.oldPos[num - 1];
										num--;
									}
									this.oldPos[0] = base.position;
									// A stopped 466 or 580 throws a dust from the oldest trail
									// point at speed 2 to 4. rotation + π/2 ± π/2 gives either
									// rotation or rotation + π, so the dust heads along the
									// rotation or opposite to it.
									bool flag304 = this.velocity == Vector2.Zero && this.type == 466;
									if (flag304)
									{
										float x;
										x = this.rotation + MathHelper.PiOver2 + ((Main.rand.Next(2) == 1) ? -1f : 1f) * MathHelper.PiOver2;
										float num51 = (float)Main.rand.NextDouble() * 2f + 2f;
										Vector2 vector13 = new Vector2((float)Math.Cos(x) * num51, (float)Math.Sin(x) * num51);
										int num52 = Dust.NewDust(this.oldPos[this.oldPos.Length - 1], 0, 0, 229, vector13.X, vector13.Y, 0, default(Color), 1f);
										Main.dust[num52].noGravity = true;
										Main.dust[num52].scale = 1.7f;
									}
									bool flag305 = this.velocity == Vector2.Zero && this.type == 580;
									if (flag305)
									{
										float x;
										x = this.rotation + MathHelper.PiOver2 + ((Main.rand.Next(2) == 1) ? -1f : 1f) * MathHelper.PiOver2;
										float num53 = (float)Main.rand.NextDouble() * 2f + 2f;
										Vector2 vector14 = new Vector2((float)Math.Cos(x) * num53, (float)Math.Sin(x) * num53);
										int num54 = Dust.NewDust(this.oldPos[this.oldPos.Length - 1], 0, 0, 229, vector14.X, vector14.Y, 0, default(Color), 1f);
										Main.dust[num54].noGravity = true;
										Main.dust[num54].scale = 1.7f;
									}
								}
							}
							else
							{
								// Mode 2 shifts the rotation and sprite direction in step with the
								// positions every pass.
								bool flag306 = this.type < 9000 && ProjectileID.Sets.TrailingMode[this.type] == 2;
								if (flag306)
								{
									int num = this.oldPos.Length - 1;
									while (num > 0)
									{
										this.oldPos[num] = this.oldPos[num - 1];
										this.oldRot[num] = this.oldRot[num - 1];
										this.oldSpriteDirection[num] = this.oldSpriteDirection[num - 1];
										num--;
									}
									this.oldPos[0] = base.position;
									this.oldRot[0] = this.rotation;
									this.oldSpriteDirection[0] = this.spriteDirection;
								}
							}
						}
						// timeLeft falls once per pass, so with extraUpdates 1 the default 3600
						// runs out after 1800 calls.
						this.timeLeft--;
						bool flag307 = this.timeLeft <= 0;
						if (flag307)
						{
							this.Kill();
						}
						// penetrate 0, used up by Damage or a bounce, kills here; -1 never does.
						bool flag308 = this.penetrate == 0;
						if (flag308)
						{
							this.Kill();
						}
						// Only the owner's machine sends, and only for a live projectile. A
						// held-back request in netUpdate2 is raised again each pass until it goes
						// out.
						bool flag309 = !this.active || !Main.player[this.owner].IsLocalPlayer;
						if (!flag309)
						{
							bool flag310 = this.netUpdate2;
							if (flag310)
							{
								this.netUpdate = true;
							}
							bool flag311 = !this.active;
							if (flag311)
							{
								this.netSpam = 0;
							}
							bool flag312 = this.netUpdate;
							if (flag312)
							{
								// When sending every pass, netSpam goes up by 5 and then down by
								// 1, so after k sends it is 4k. Sends 1 to 15 go out, the 16th
								// finds 60 and is held, and after that about one pass in five
								// sends.
								bool flag313 = this.netSpam < 60;
								if (flag313)
								{
									this.netSpam += 5;
									// The message names the projectile by its slot i.
									NetMessage.SendData(27, -1, -1, "", i, 0f, 0f, 0f, 0, 0, 0);
									this.netUpdate2 = false;
								}
								else
								{
									this.netUpdate2 = true;
								}
							}
							bool flag314 = this.netSpam > 0;
							if (flag314)
							{
								this.netSpam--;
							}
						}
					}
					else
					{
						return;
					}
				}
			}
			// Clearing netUpdate after the last pass leaves no request standing between calls;
			// only netUpdate2 carries one over. A return from inside a pass skips this line.
			this.netUpdate = false;
		}
	}
}
