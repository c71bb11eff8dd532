namespace Terraria.Social
{
	/// <summary>
	/// The social platform's friends: joining a friend's game.
	/// </summary>
	public abstract class FriendsSocialModule
	{
		// A join chosen there shows in mode 882 until it connects or is cancelled.
		public abstract void OpenJoinInterface();
	}
}
