using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace Terraria.Tests
{
	// The real game for the whole run, made on first use and never disposed: making and dropping
	// GL contexts and games in one process can hang in SDL or Mesa. Frame() draws as the program does.
	public class TestGame : Main
	{
		private static TestGame game;

		// Its first frame makes the GraphicsDevice and runs LoadContent.
		public static TestGame Get()
		{
			if (game == null)
			{
				game = new TestGame();
				game.RunOneFrame();
			}
			return game;
		}

		public void Frame()
		{
			Draw(new GameTime());
		}

		// An empty save folder of the class's own, read as LoadContent reads it, in English, on a frame
		// with the mouse away from every item.
		public static TestGame Start(string folder)
		{
			Main.SavePath = Path.Combine(Path.GetTempPath(), folder + "-" + Environment.ProcessId);
			if (Directory.Exists(Main.SavePath))
			{
				Directory.Delete(Main.SavePath, true);
			}
			TestGame started = Get();
			Main.LoadSettings();
			Main.LoadPlayers();
			Main.LoadWorlds();
			Lang.lang = 1;
			Lang.setLang(false);
			Main.hasFocus = true;
			Main.mouseLeft = false;
			Main.mouseX = -100;
			Main.mouseY = -100;
			return started;
		}

		// A left click on menu row n, as the previous frame's hit test leaves it.
		public static void Click(int row)
		{
			Main.selectedMenu = row;
			game.Frame();
		}

		// A press at (x, from the centre; y) on one frame, released on the next.
		public static void ClickAt(int x, int y)
		{
			Main.mouseX = Main.screenWidth / 2 + x;
			Main.mouseY = y;
			Main.mouseLeft = true;
			game.Frame();
			Main.mouseLeft = false;
			game.Frame();
		}

		// A loopback port that nothing listens on.
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public static void WaitFor(Func<bool> condition)
		{
			for (int t = 0; t < 300 && !condition(); t++)
			{
				Thread.Sleep(50);
			}
			Assert.True(condition(), "gave up waiting; statusText: " + Main.statusText);
		}
	}
}
