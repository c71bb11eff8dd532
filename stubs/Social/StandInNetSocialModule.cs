// Stand-in for the social platform's networking: no lobby service exists, the host options only travel to the server.
using System.Diagnostics;
using Terraria.Net;

namespace Terraria.Social.StandIn
{
	/// <summary>
	/// Hosting hands the host options to the server stand-in, which reports them; a join is the
	/// plain client connection of Netplay.
	/// </summary>
	public class StandInNetSocialModule : NetSocialModule
	{
		// The client thread sees the flag, stops trying to connect and ends.
		public override void CancelJoin()
		{
			Netplay.disconnect = true;
		}

		public override void LaunchLocalServer(Process process, ServerMode mode)
		{
			process.StartInfo.Arguments += " -servermode " + (int)mode;
			process.Start();
		}
	}
}
