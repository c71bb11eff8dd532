namespace Terraria.Net
{
	/// <summary>
	/// One row of the server console: a client slot of a server this program runs.
	/// </summary>
	public class RemoteClient
	{
		public string StatusText = "";
		public bool IsActive;
	}
}
