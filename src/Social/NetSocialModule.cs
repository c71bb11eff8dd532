using System.Diagnostics;
using Terraria.Net;

namespace Terraria.Social
{
	/// <summary>
	/// Joining and hosting through the social platform; written with the multiplayer issue.
	/// </summary>
	public abstract class NetSocialModule
	{
		public abstract void CancelJoin();

		public abstract void LaunchLocalServer(Process process, ServerMode mode);
	}
}
