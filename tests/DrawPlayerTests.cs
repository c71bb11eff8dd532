using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NTModded;
using Terraria.DataStructures;
using Xunit;

namespace Terraria.Tests
{
	public class DrawPlayerTests
	{
		// A texture of its own, so a test can tell where it was queued.
		private static Texture2D Marked()
		{
			return new Texture2D(TestGame.Get().GraphicsDevice, 40, 1120);
		}

		// Queues and draws the player as the menu preview does, in an Immediate batch; returns the queued textures.
		private static List<Texture2D> Draw(Player player)
		{
			Main main = TestGame.Get();
			Main.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
			main.DrawPlayer(player, player.position, 0f, Vector2.Zero, 0f);
			Main.spriteBatch.End();
			return Main.playerDrawData.Select(d => d.texture).ToList();
		}

		// Gives the skin variant's 15 sheets textures of their own; returns the originals.
		private static Texture2D[] MarkSkinVariant(int v, Texture2D[] marks)
		{
			Texture2D[] originals = new Texture2D[15];
			for (int n = 0; n < 15; n++)
			{
				originals[n] = Main.playerTextures[v, n];
				Main.playerTextures[v, n] = marks[n];
			}
			return originals;
		}

		private static void RestoreSkinVariant(int v, Texture2D[] originals)
		{
			for (int n = 0; n < 15; n++)
			{
				Main.playerTextures[v, n] = originals[n];
			}
		}

		private static ModSprite[] MarkFox()
		{
			ModSprite[] originals = (ModSprite[])Procs.FoxSprites.Clone();
			for (int i = 0; i < Procs.FoxSprites.Length; i++)
			{
				Procs.FoxSprites[i] = new ModSprite(Marked());
			}
			return originals;
		}

		[Fact]
		public void DefaultHuman_QueuesItsLayersInOrderAndDraws()
		{
			TestGame.Get();
			Texture2D[] marks = Enumerable.Range(0, 15).Select(n => Marked()).ToArray();
			Texture2D[] originals = MarkSkinVariant(0, marks);
			Texture2D hair = Main.playerHairTexture[0];
			Main.playerHairTexture[0] = null;
			try
			{
				Player player = new Player();
				player.PlayerFrame();
				List<Texture2D> queued = Draw(player);

				// LoadHair fills the empty slot; the filled ones keep their textures.
				Assert.NotNull(Main.playerHairTexture[0]);
				Texture2D[] expected = new Texture2D[]
				{
					marks[3], marks[10], marks[11], marks[12], marks[4], marks[6], marks[5],
					marks[0], marks[1], marks[2], Main.playerHairTexture[0], marks[7], marks[8], marks[13]
				};
				Assert.Equal(expected, queued);
			}
			finally
			{
				RestoreSkinVariant(0, originals);
				Main.playerHairTexture[0] = hair;
			}
		}

		[Fact]
		public void Fox_QueuesItsOwnTailHeadAndEarsWithTheirOverlays()
		{
			TestGame.Get();
			ModSprite[] originals = MarkFox();
			try
			{
				Player player = new Player();
				player.race = Race.Races[7];
				List<Texture2D> queued = Draw(player);
				Texture2D[] fox = Procs.FoxSprites.Select(s => s.GetSprite()).ToArray();

				// Tail then its overlay behind the torso, the race head and its overlay in place of the
				// human head, the ears and their overlay after the hair.
				int tail = queued.IndexOf(fox[4]);
				int torso = queued.IndexOf(Main.playerTextures[0, 3]);
				Assert.True(tail >= 0 && tail < torso);
				Assert.Equal(fox[6], queued[tail + 1]);
				int head = queued.IndexOf(fox[0]);
				Assert.Equal(fox[3], queued[head + 1]);
				int ears = queued.IndexOf(fox[1]);
				Assert.True(ears > head);
				Assert.Equal(fox[2], queued[ears + 1]);
				Assert.DoesNotContain(fox[5], queued);
			}
			finally
			{
				Procs.FoxSprites = originals;
			}
		}

		[Fact]
		public void Skin_ReplacesAPartAndDropsTheFoxOverlay_NullHidesARacePartButNeverALayer()
		{
			TestGame.Get();
			ModSprite[] originals = MarkFox();
			try
			{
				Texture2D skinTail = Marked();
				CharacterSkin skin = new CharacterSkin();
				skin.Textures[390] = skinTail;
				skin.Textures[389] = null;
				skin.Textures[1] = null;
				Player player = new Player();
				player.race = Race.Races[7];
				player.CharacterSkin = skin;
				List<Texture2D> queued = Draw(player);
				Texture2D[] fox = Procs.FoxSprites.Select(s => s.GetSprite()).ToArray();

				Assert.Contains(skinTail, queued);
				Assert.DoesNotContain(fox[4], queued);
				Assert.DoesNotContain(fox[6], queued);
				// Ears hidden, with their overlay; the hidden eye whites (a value-form layer) keep the original.
				Assert.DoesNotContain(fox[1], queued);
				Assert.DoesNotContain(fox[2], queued);
				Assert.Contains(Main.playerTextures[0, 1], queued);
				Assert.DoesNotContain(null, queued);
				// The head was not swapped, so its overlay stays.
				Assert.Equal(fox[3], queued[queued.IndexOf(fox[0]) + 1]);
			}
			finally
			{
				Procs.FoxSprites = originals;
			}
		}

		[Fact]
		public void BurningPlayer_SpawnsFlamesInFreeDustSlots_AndAFullPoolStillGivesASlot()
		{
			TestGame.Get();
			System.Random rand = Main.rand;
			Main.rand = new System.Random(1);
			try
			{
				Player player = new Player();
				player.onFire = true;
				HashSet<int> spawned = new HashSet<int>();
				for (int i = 0; i < 40; i++)
				{
					Draw(player);
					foreach (int d in Main.playerDrawDust)
					{
						Assert.True(spawned.Add(d));
						Assert.True(Main.dust[d].active);
						Assert.Equal(6, Main.dust[d].type);
					}
				}
				Assert.NotEmpty(spawned);
				foreach (Dust dust in Main.dust)
				{
					dust.active = true;
				}
				Assert.Equal(Main.dust.Length - 1, Dust.NewDust(Vector2.Zero, 4, 4, 6));
			}
			finally
			{
				Main.rand = rand;
				foreach (Dust dust in Main.dust)
				{
					dust.active = false;
				}
			}
		}
	}
}
