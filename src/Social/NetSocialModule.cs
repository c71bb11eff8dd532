using System.Diagnostics;
using Terraria.Net;

namespace Terraria.Social
{
	/// <summary>
	/// Hosting and joining through the social platform.
	/// </summary>
	public abstract class NetSocialModule
	{
		// Ends a join that is still waiting for its server (mode 882).
		public abstract void CancelJoin();

		// Starts the local server with the host options as the platform runs it.
		public abstract void LaunchLocalServer(Process process, ServerMode mode);
	}
}
