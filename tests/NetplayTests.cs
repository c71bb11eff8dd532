using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Terraria.Tests
{
	public class NetplayTests : IDisposable
	{
		// Starts the server stand-in by its bare file name, as the menu does (mode 30), on a free port.
		private static Process StartServer(out int port)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string world = Path.Combine(Path.GetTempPath(), "netplay-tests.wld");
			using (BinaryWriter writer = new BinaryWriter(File.Create(world)))
			{
				writer.Write("Test World");
				writer.Write(12345);
			}
			Process server = new Process();
			server.StartInfo.FileName = typeof(Main).Namespace + "Server.exe";
			server.StartInfo.Arguments = "-autoshutdown -password \"secret\" -lang 1 -world \"" + world + "\" -port " + port;
			server.StartInfo.UseShellExecute = false;
			server.StartInfo.CreateNoWindow = true;
			server.Start();
			return server;
		}

		private static void WaitFor(Func<bool> condition)
		{
			for (int t = 0; t < 300 && !condition(); t++)
			{
				Thread.Sleep(50);
			}
			Assert.True(condition(), "gave up waiting; statusText: " + Main.statusText);
		}

		public void Dispose()
		{
			Netplay.disconnect = true;
			Netplay.ServerPassword = "";
			Netplay.ListenPort = 7777;
			Main.autoPass = false;
			Main.menuMode = 0;
			Main.statusText = "";
			Array.Clear(Main.recentWorld);
			Array.Clear(Main.recentIP);
			Array.Clear(Main.recentPort);
			WaitFor(() => Main.netMode == 0);
		}

		[Fact]
		public void JoinByAddressAndPort_AsksThePasswordThenApprovesWithTheWorldName()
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
			// Modes 13 and 131: the address, then the port.
			Main.autoPass = false;
			Netplay.ListenPort = port;
			Assert.True(Netplay.SetRemoteIP("127.0.0.1"));
			Netplay.StartTcpClient();
			// Mode 31: the server asked; Accept sends the typed password and waits in mode 14.
			WaitFor(() => Main.menuMode == 31);
			Assert.Equal(1, Main.netMode);
			Netplay.ServerPassword = "secret";
			NetMessage.SendData(38, -1, -1, Netplay.ServerPassword, 0, 0f, 0f, 0f, 0, 0, 0);
			Main.menuMode = 14;
			WaitFor(() => ("" + Main.statusText).Contains("Test World"));
			Assert.Equal(1, Main.netMode);
			// The server moves to the front once; the ones before its old row move down one.
			Assert.Equal(new string[] { "Test World", "W0", "W1", "W2", "W4", "W5", "W6" }, Main.recentWorld);
			Assert.Equal("127.0.0.1", Main.recentIP[0]);
			Assert.Equal(port, Main.recentPort[0]);
			// Mode 31's Back only sets disconnect: the client drops netMode and the server, its
			// last client gone, ends by itself (-autoshutdown).
			Netplay.disconnect = true;
			WaitFor(() => Main.netMode == 0);
			Assert.True(server.WaitForExit(10000));
			Assert.Equal(14, Main.menuMode);
		}

		[Fact]
		public void Refusals_UnusableAddressAndWrongPasswordEndOnMode15WithTheReason()
		{
			Assert.False(Netplay.SetRemoteIP(""));
			Assert.False(Netplay.SetRemoteIP("no such host"));
			using Process server = StartServer(out int port);
			// A host name resolves; the stand-in listens on IPv4 loopback only.
			Assert.True(Netplay.SetRemoteIP("localhost"));
			Netplay.ListenPort = port;
			Main.autoPass = true;
			Netplay.ServerPassword = "wrong";
			Netplay.StartTcpClient();
			WaitFor(() => Main.menuMode == 15);
			Assert.Equal("Incorrect password.", Main.statusText);
			Assert.Equal(0, Main.netMode);
			Assert.Null(Main.recentWorld[0]);
			Assert.True(server.WaitForExit(10000));
		}

		[Fact]
		public void Cancel_ClosesTheSocketAndKillsTheLocalServer()
		{
			Main.tServer = StartServer(out int port);
			Netplay.ListenPort = port;
			Netplay.SetRemoteIP("127.0.0.1");
			Main.autoPass = true;
			Netplay.ServerPassword = "secret";
			Main.menuMode = 10;
			Netplay.StartTcpClient();
			WaitFor(() => ("" + Main.statusText).Contains("Test World"));
			// Cancel (mode 14 / netMode 1), as the menu does it.
			Netplay.disconnect = true;
			Netplay.Connection.Socket.Close();
			Main.menuMode = 0;
			Main.netMode = 0;
			Main.tServer.Kill();
			Assert.True(Main.tServer.WaitForExit(10000));
			// The closed socket is no lost connection: the menu stays where Cancel put it.
			Thread.Sleep(300);
			Assert.Equal(0, Main.menuMode);
			Assert.Equal(0, Main.netMode);
			Main.tServer = new Process();
		}
	}
}
