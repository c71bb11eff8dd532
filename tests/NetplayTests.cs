using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class NetplayTests : IDisposable
	{
		private static readonly string world = Path.Combine(Path.GetTempPath(), "netplay-tests.wld");
		private readonly TestGame game;

		public NetplayTests()
		{
			game = Start("netplay-tests");
			// Earlier tests may have left servers on the recent list.
			Array.Clear(Main.recentWorld);
			Array.Clear(Main.recentIP);
			Array.Clear(Main.recentPort);
			// The world file starts with the world's name, as BinaryWriter.Write(string) writes it.
			using (BinaryWriter writer = new BinaryWriter(File.Create(world)))
			{
				writer.Write("Test World");
				writer.Write(12345);
			}
		}

		public void Dispose()
		{
			Netplay.disconnect = true;
			WaitFor(() => Main.netMode == 0);
			Netplay.ServerPassword = "";
			Netplay.ListenPort = 7777;
			Main.autoPass = false;
			Main.menuMode = 0;
			Main.statusText = "";
			Main.tServer = new Process();
		}

		// The server stand-in by the file name the menu starts, with the menu's arguments, on a free port.
		private static Process StartServer(out int port)
		{
			port = FreePort();
			Process server = new Process();
			server.StartInfo.FileName = typeof(Main).Namespace + "Server.exe";
			server.StartInfo.Arguments = "-autoshutdown -password \"secret\" -lang 1 -world \"" + world + "\" -port " + port;
			server.StartInfo.UseShellExecute = false;
			server.Start();
			return server;
		}

		// Modes 13 and 131: the address, then the port; the client starts.
		private void StartJoin(string address, int port)
		{
			Main.menuMode = 13;
			game.getIP = address;
			game.Frame();
			Click(9);
			Assert.Equal(131, Main.menuMode);
			game.getPort = port.ToString();
			game.Frame();
			Click(2);
		}

		// The join, until the server asks the password.
		private void JoinTo(string address, int port)
		{
			StartJoin(address, port);
			WaitFor(() => Main.menuMode == 31);
			Assert.Equal(1, Main.netMode);
		}

		[Fact]
		public void JoinByAddressAndPort_WithThePasswordIsApprovedWithTheWorldName()
		{
			for (int i = 0; i < 7; i++)
			{
				Main.recentWorld[i] = "W" + i;
				Main.recentIP[i] = "10.0.0." + i;
				Main.recentPort[i] = 7777;
			}
			using Process server = StartServer(out int port);
			Main.recentIP[3] = "127.0.0.1";
			Main.recentPort[3] = port;
			JoinTo("127.0.0.1", port);
			// Mode 31: Accept sends the typed password and waits in mode 14.
			Netplay.ServerPassword = "secret";
			game.Frame();
			Click(2);
			Assert.Equal(14, Main.menuMode);
			WaitFor(() => Main.statusText.Contains("Test World"));
			Assert.Equal(1, Main.netMode);
			// The server moves to the front once; the ones before its old row move down one.
			Assert.Equal(new string[] { "Test World", "W0", "W1", "W2", "W4", "W5", "W6" }, Main.recentWorld);
			Assert.Equal("127.0.0.1", Main.recentIP[0]);
			Assert.Equal(port, Main.recentPort[0]);
			// Cancel: its last client gone, the server ends by itself (-autoshutdown).
			Click(1);
			Assert.Equal(0, Main.netMode);
			Assert.True(server.WaitForExit(10000));
		}

		[Fact]
		public void Refusals_UnusableAddressAndWrongPasswordEndOnMode15WithTheReason()
		{
			Assert.False(Netplay.SetRemoteIP(""));
			Assert.False(Netplay.SetRemoteIP("no such host"));
			Main.menuMode = 131;
			game.getIP = "";
			game.Frame();
			Click(2);
			Assert.Equal(131, Main.menuMode);
			using Process server = StartServer(out int port);
			// A host name resolves; the stand-in listens on IPv4 loopback only.
			JoinTo("localhost", port);
			Netplay.ServerPassword = "wrong";
			game.Frame();
			Click(2);
			WaitFor(() => Main.menuMode == 15);
			Assert.Equal("Incorrect password.", Main.statusText);
			Assert.Equal(0, Main.netMode);
			Assert.Null(Main.recentWorld[0]);
			Assert.True(server.WaitForExit(10000));
		}

		[Fact]
		public void JoinToNoServer_CancelWhileConnectingEndsIt_LeftAloneItFailsWithTheReason()
		{
			int port = FreePort();
			StartJoin("127.0.0.1", port);
			WaitFor(() => Main.netMode == 1);
			game.Frame();
			// Row 1 of the connecting screen is Cancel.
			Click(1);
			Assert.Equal(0, Main.menuMode);
			Assert.Equal(0, Main.netMode);
			// No refusal comes when the attempt's 10 s would have run out.
			Thread.Sleep(10500);
			Assert.Equal(0, Main.menuMode);
			Assert.Equal(0, Main.netMode);

			StartJoin("127.0.0.1", port);
			WaitFor(() => Main.menuMode == 15);
			Assert.Equal("Could not connect to 127.0.0.1:" + port + ".", Main.statusText);
			Assert.Equal(0, Main.netMode);
		}

		[Fact]
		public void HostAndPlay_StartsTheServerConnectsAndCancelKillsIt()
		{
			Main.worldPathName = world;
			Main.ActiveWorldFileData = new IO.WorldFileData();
			Main.menuMode = 30;
			Netplay.ServerPassword = "secret";
			// As a join to another port leaves it: the server is started on that port too.
			Netplay.ListenPort = FreePort();
			game.Frame();
			Click(2);
			Assert.Equal(10, Main.menuMode);
			WaitFor(() => Main.statusText.Contains("Test World"));
			Assert.Equal(1, Main.netMode);
			Process server = Main.tServer;
			Click(1);
			Assert.True(server.WaitForExit(10000));
			// The closed socket is no lost connection: the menu stays where Cancel put it.
			Thread.Sleep(300);
			Assert.Equal(0, Main.menuMode);
			Assert.Equal(0, Main.netMode);
		}
	}
}
