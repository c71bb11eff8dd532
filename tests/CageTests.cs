/*
 * Checks Main.CritterCages, the per-tick step that animates the frame arrays of caged animals. The
 * test seeds Main.rand and runs ticks with critterCage off, expecting every array to stay
 * unchanged. It then runs ticks with critterCage on, checking after each tick that every frame
 * stays within 0 to the animal's last frame. It also expects each animal's array to differ from
 * its start at least once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Terraria.Tests
{
	public class CageTests
	{
		// Every frame array with the last frame its animal's sheet holds.
		private static IEnumerable<(string name, Func<int[]> frames, int last)> Animals()
		{
			// Each getter reads the Main field afresh on every call, so even an array that
			// CritterCages replaces is still the one checked.
			yield return ("bunny", () => Main.bunnyCageFrame, 21);
			yield return ("squirrel", () => Main.squirrelCageFrame, 17);
			yield return ("squirrelOrange", () => Main.squirrelCageFrameOrange, 17);
			yield return ("mallard", () => Main.mallardCageFrame, 23);
			yield return ("duck", () => Main.duckCageFrame, 23);
			yield return ("bird", () => Main.birdCageFrame, 18);
			yield return ("blueBird", () => Main.blueBirdCageFrame, 18);
			yield return ("redBird", () => Main.redBirdCageFrame, 18);
			yield return ("penguin", () => Main.penguinCageFrame, 15);
			yield return ("snail", () => Main.snailCageFrame, 20);
			yield return ("snail2", () => Main.snail2CageFrame, 20);
			yield return ("frog", () => Main.frogCageFrame, 23);
			yield return ("mouse", () => Main.mouseCageFrame, 19);
			yield return ("worm", () => Main.wormCageFrame, 18);
			yield return ("grasshopper", () => Main.grasshopperCageFrame, 11);
			yield return ("fishBowl", () => Main.fishBowlFrame, 16);
			yield return ("scorpion", () => Flat(Main.scorpionCageFrame), 17);
			yield return ("butterfly", () => Flat(Main.butterflyCageFrame), 15);
			yield return ("jellyfish", () => Flat(Main.jellyfishCageFrame), 9);
			yield return ("slug", () => Flat(Main.slugCageFrame), 33);
		}

		private static int[] Flat(int[,] a)
		{
			// Cast<int> walks a two-dimensional array in row-major order: a [2,3] array gives
			// a[0,0], a[0,1], a[0,2], a[1,0] and so on, which is enough for range checks.
			return a.Cast<int>().ToArray();
		}

		[Fact]
		public void CritterCages_AdvancesWithinEachRangeOnlyWhileOn()
		{
			Main.rand = new Random(7);
			Main.critterCage = false;
			// The snapshot is cloned because CritterCages may write into the arrays in place,
			// which would otherwise change the baseline too.
			Dictionary<string, int[]> before = Animals().ToDictionary(a => a.name, a => (int[])a.frames().Clone());
			for (int t = 0; t < 2000; t++)
			{
				Main.CritterCages();
			}
			foreach (var a in Animals())
			{
				Assert.Equal(before[a.name], a.frames());
			}

			Main.critterCage = true;
			HashSet<string> moved = new HashSet<string>();
			for (int t = 0; t < 30000; t++)
			{
				Main.CritterCages();
				foreach (var a in Animals())
				{
					int[] frames = a.frames();
					foreach (int f in frames)
					{
						Assert.InRange(f, 0, a.last);
					}
					if (!frames.SequenceEqual(before[a.name]))
					{
						moved.Add(a.name);
					}
				}
			}
			// Both name lists are sorted, so the order in which animals first moved does not
			// matter; the test fails if any animal never moved in 30000 ticks.
			Assert.Equal(Animals().Select(a => a.name).OrderBy(n => n), moved.OrderBy(n => n));
			Main.critterCage = false;
		}
	}
}
