namespace Terraria.Net
{
	/// <summary>
	/// A connection that the menu's Cancel closes.
	/// </summary>
	public interface ISocket
	{
		void Close();
	}
}
