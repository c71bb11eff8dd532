namespace Terraria.Net
{
	/// <summary>
	/// A client slot of the server, as its console lists it.
	/// </summary>
	public class RemoteClient
	{
		public string StatusText = "";
		public bool IsActive;
	}
}
