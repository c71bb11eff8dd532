namespace Terraria.Social
{
	/// <summary>
	/// The social platform's modules. Without the platform they stay null, as the menu's checks expect.
	/// </summary>
	public static class SocialAPI
	{
		public static NetSocialModule Network;
		public static CloudSocialModule Cloud;
		public static FriendsSocialModule Friends;
	}
}
