using Microsoft.Xna.Framework;

namespace Terraria
{
	public partial class Main : Game
	{
		public static int netMode;

		public static void PlaySound(int type, int x = -1, int y = -1, int Style = 1, float volumeScale = 1f, float pitchOffset = 0f)
		{
		}

		public static Color hslToRgb(float Hue, float Saturation, float Luminosity)
		{
			return Color.White;
		}
	}

	public class NetMessage
	{
		public static MessageBuffer[] buffer = new MessageBuffer[257];

		public static void SendData(int msgType, int remoteClient = -1, int ignoreClient = -1, string text = "", int number = 0, float number2 = 0f, float number3 = 0f, float number4 = 0f, int number5 = 0, int number6 = 0, int number7 = 0)
		{
		}
	}
}
