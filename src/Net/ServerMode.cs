using System;

namespace Terraria.Net
{
	/// <summary>
	/// Who may join a hosted game; the host-options screen toggles the flags.
	/// </summary>
	[Flags]
	public enum ServerMode
	{
		None = 0,
		Lobby = 1,
		FriendsCanJoin = 2,
		FriendsOfFriends = 4
	}
}
