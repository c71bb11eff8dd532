namespace Terraria
{
	/// <summary>
	/// Messages to the other programs of a game (27: a projectile's state, 25: a chat line).
	/// </summary>
	public static class NetMessage
	{
		// The server's incoming messages, one buffer a client.
		public static Terraria.Net.MessageBuffer[] buffer = new Terraria.Net.MessageBuffer[257];

		// A single player game has no one to send to, so nothing is sent.
		public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, string text = "", int number = 0, float number2 = 0f, float number3 = 0f, float number4 = 0f, int number5 = 0, int number6 = 0, int number7 = 0)
		{
			if (Main.netMode == 1)
			{
				Netplay.SendToServer(msgType, text, number, number2, number3, number4);
			}
		}
	}
}
