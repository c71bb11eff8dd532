namespace Terraria.UI.Chat
{
	/// <summary>
	/// One line of the chat history; the title screen empties them all.
	/// </summary>
	public class ChatLine
	{
	}
}
