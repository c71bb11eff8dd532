using System.Net.Sockets;

namespace Terraria
{
	/// <summary>
	/// The client's connection to its server.
	/// </summary>
	public class RemoteServer
	{
		public Socket Socket;
	}
}
