/*
 * Turns off parallel test runs for the whole assembly, since tests share Main's static state, and
 * checks that BannerToNPC maps ids, giving 0 for gaps and out-of-range ids.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Terraria.Tests
{
	public class ItemTests
	{
		[Fact]
		public void BannerToNPC_MatchesNegativeIdsAndGivesZeroForGapsAndOutOfRange()
		{
			Assert.Equal(102, Item.BannerToNPC(1));
			Assert.Equal(-6, Item.BannerToNPC(90));
			Assert.Equal(220, Item.BannerToNPC(250));
			Assert.Equal(0, Item.BannerToNPC(93));
			Assert.Equal(0, Item.BannerToNPC(0));
			Assert.Equal(0, Item.BannerToNPC(251));
		}
	}
}
