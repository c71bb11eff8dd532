namespace Terraria.Social
{
	/// <summary>
	/// The social platform's friend list; written with the multiplayer issue.
	/// </summary>
	public abstract class FriendsSocialModule
	{
		public abstract void OpenJoinInterface();
	}
}
