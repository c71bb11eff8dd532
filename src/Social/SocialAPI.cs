using Terraria.Social.StandIn;

namespace Terraria.Social
{
	/// <summary>
	/// The social platform's modules. Without a platform they stay null, as the menu's checks expect.
	/// </summary>
	public static class SocialAPI
	{
		public static NetSocialModule Network;
		public static CloudSocialModule Cloud;
		public static FriendsSocialModule Friends;

		// The only platform this program knows is the stand-in in stubs/Social.
		public static void Initialize()
		{
			Network = new StandInNetSocialModule();
			Cloud = new StandInCloudSocialModule();
			Friends = new StandInFriendsSocialModule();
		}
	}
}
