using Terraria.Net;

namespace Terraria
{
	/// <summary>
	/// The client's connection to its server.
	/// </summary>
	public class RemoteServer
	{
		public ISocket Socket;
	}
}
