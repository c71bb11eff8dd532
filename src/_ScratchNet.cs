using System.Diagnostics;
using Microsoft.Xna.Framework;
using Terraria.Net;

// Scratch: what the menu, proj and draw branches declare; delete when they are merged.
namespace Terraria
{
	public partial class Main : Game
	{
		public static int netMode;
		public static int menuMode;
		public static string statusText = "";
		public static bool autoPass;
		public static string[] recentWorld = new string[7];
		public static string[] recentIP = new string[7];
		public static int[] recentPort = new int[7];
		public static Process tServer = new Process();
		public static Projectile[] projectile = new Projectile[1000];

		public static void SaveSettings()
		{
		}
	}

	public partial class Projectile : Entity
	{
		public int type;
		public int owner;
		public float[] ai = new float[2];
	}

	public class NetMessage
	{
		public static MessageBuffer[] buffer = new MessageBuffer[8];

		public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, string text = "", int number = 0, float number2 = 0, float number3 = 0, float number4 = 0, int number5 = 0, int number6 = 0, int number7 = 0)
		{
			Netplay.SendToServer(msgType, text, number, number2, number3, number4);
		}
	}
}
