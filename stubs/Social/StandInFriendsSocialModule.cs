// Stand-in for the social platform's friends overlay: no overlay exists, so a join starts as a friend's invitation would.
namespace Terraria.Social.StandIn
{
	/// <summary>
	/// The only friend is the lobby on this machine: a server at the current port on loopback.
	/// </summary>
	public class StandInFriendsSocialModule : FriendsSocialModule
	{
		// Joined like an address typed in mode 13: the password is asked for, not sent by itself.
		public override void OpenJoinInterface()
		{
			Main.autoPass = false;
			Netplay.SetRemoteIP("127.0.0.1");
			Main.menuMode = 882;
			Netplay.StartTcpClient();
		}
	}
}
