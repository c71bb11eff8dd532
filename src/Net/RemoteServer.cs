using System.Net.Sockets;

namespace Terraria.Net
{
	/// <summary>
	/// The client's connection to the server it joins.
	/// </summary>
	public class RemoteServer
	{
		public Socket Socket;
	}
}
