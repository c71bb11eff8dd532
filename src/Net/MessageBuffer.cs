namespace Terraria.Net
{
	/// <summary>
	/// What a server keeps per client slot about the messages it receives.
	/// </summary>
	public class MessageBuffer
	{
		// Messages counted for spam control; the server console shows it beside the slot.
		public int spamCount;
	}
}
