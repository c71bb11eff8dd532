namespace Terraria.Net
{
	/// <summary>
	/// A client's incoming messages; the server console shows how many it counted for spam.
	/// </summary>
	public class MessageBuffer
	{
		public int spamCount;
	}
}
