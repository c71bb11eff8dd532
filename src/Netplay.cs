using Terraria.Net;

namespace Terraria
{
	/// <summary>
	/// The connection to a server; written with the multiplayer issue. Until then no address is
	/// accepted and no connection starts.
	/// </summary>
	public class Netplay
	{
		public static RemoteClient[] Clients = new RemoteClient[256];
		public static int ListenPort = 7777;
		public static bool disconnect;
		public static string ServerPassword = "";
		public static RemoteServer Connection = new RemoteServer();

		public static bool SetRemoteIP(string remoteAddress)
		{
			return false;
		}

		public static void StartTcpClient()
		{
		}
	}
}
