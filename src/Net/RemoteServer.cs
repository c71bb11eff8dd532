using System.Net.Sockets;

namespace Terraria.Net
{
	/// <summary>
	/// The client's connection to its server; the menu's Cancel closes its socket.
	/// </summary>
	public class RemoteServer
	{
		public Socket Socket;
	}
}
