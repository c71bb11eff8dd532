using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Terraria.IO;
using Terraria.Net;
using Terraria.Social;
using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class SocialTests : IDisposable
	{
		private static TestGame game;

		// An empty save folder, on a frame with the mouse away from every item.
		public SocialTests()
		{
			game = Start("social-tests");
			// A small world is made in a moment.
			Main.maxTilesX = 200;
			Main.maxTilesY = 100;
		}

		// A press at (x, from the centre; y) on one frame, released on the next with the mouse away.
		private static void ClickAwayAt(int x, int y)
		{
			Main.mouseX = Main.screenWidth / 2 + x;
			Main.mouseY = y;
			Main.mouseLeft = true;
			game.Frame();
			Main.mouseLeft = false;
			Main.mouseX = -100;
			Main.mouseY = -100;
			game.Frame();
		}

		// Mode 7: the name, then Accept; the world is made in the background and the menu goes to the list.
		private static void CreateWorld(string name)
		{
			Main.menuMode = 7;
			Main.newWorldName = name;
			game.Frame();
			Click(2);
			WaitFor(() => Main.menuMode == 6);
		}

		public void Dispose()
		{
			Netplay.disconnect = true;
			WaitFor(() => Main.netMode == 0);
			try
			{
				Main.tServer.Kill();
			}
			catch (InvalidOperationException)
			{
			}
			Main.tServer = new Process();
			SocialAPI.Network = null;
			SocialAPI.Cloud = null;
			SocialAPI.Friends = null;
			Main.MenuServerMode = ServerMode.None;
			Main.menuServer = false;
			Main.menuMultiplayer = false;
			Main.autoPass = false;
			Netplay.ServerPassword = "";
			Netplay.ListenPort = 7777;
			Main.menuMode = 0;
			Main.statusText = "";
			Main.player[Main.myPlayer] = new Player();
			// Joining the hosted world put it on the recent list.
			Array.Clear(Main.recentWorld);
			Array.Clear(Main.recentIP);
			Array.Clear(Main.recentPort);
			Main.maxTilesX = 4200;
			Main.maxTilesY = 1200;
			WorldGen.setWorldSize();
		}

		[Fact]
		public void NewWorld_IsSavedAsACloudWorldInTheCloudFolder()
		{
			// Started as Program does with -social.
			SocialAPI.Initialize();
			CreateWorld("Sky");
			string folder = Path.Combine(Main.SavePath, "Cloud", "Worlds");
			Assert.True(Main.ActiveWorldFileData.IsCloudSave);
			Assert.Equal(Path.Combine(folder, "Sky.wld"), Main.ActiveWorldFileData.Path);
			Assert.True(File.Exists(Main.ActiveWorldFileData.Path));
			// The world list reads it back from the cloud folder.
			Assert.Single(Main.WorldList);
			Assert.True(Main.WorldList[0].IsCloudSave);
			Assert.Equal("Sky", Main.WorldList[0].Name);
		}

		[Fact]
		public void HostAndPlay_PassesThroughTheHostOptions_TheServerGetsThem()
		{
			SocialAPI.Initialize();
			Player bo = new Player();
			bo.name = "Bo";
			PlayerFileData.CreateAndSave(bo);
			CreateWorld("Sky");
			// Mode 12 with a platform: join, join a friend, host, back.
			Main.menuMode = 12;
			game.Frame();
			Click(2);
			Assert.Equal(1, Main.menuMode);
			Assert.True(Main.menuServer);
			// Play on the character list, then on the world list: hosting opens the host options.
			game.Frame();
			ClickAwayAt(190, 240);
			ClickAwayAt(190, 240);
			Assert.Equal(889, Main.menuMode);
			game.Frame();
			Assert.Equal(ServerMode.None, Main.MenuServerMode);
			Click(1);
			Click(2);
			Assert.Equal(ServerMode.Lobby | ServerMode.FriendsCanJoin, Main.MenuServerMode);
			Main.autoPass = true;
			Click(4);
			Assert.Equal(30, Main.menuMode);
			Assert.False(Main.autoPass);
			// The server's output is read here; the menu starts it through the platform on Accept.
			Main.tServer.StartInfo.RedirectStandardOutput = true;
			game.Frame();
			Click(2);
			Assert.Equal(10, Main.menuMode);
			Assert.Equal("Host options: Lobby, FriendsCanJoin.", Main.tServer.StandardOutput.ReadLine());
			Assert.Contains("-cloudworld \"" + Main.WorldList[0].Path + "\"", Main.tServer.StartInfo.Arguments);
			// The server read the cloud world and the host joined it.
			WaitFor(() => ("" + Main.statusText).Contains("Joined Sky"));
		}

		[Fact]
		public void JoinAFriend_ShowsMode882_ThenJoinsLikeAnAddress_CancelEndsAPendingJoin()
		{
			SocialAPI.Initialize();
			Netplay.ListenPort = FreePort();
			string world = Path.Combine(Directory.CreateDirectory(Main.SavePath).FullName, "friend.wld");
			using (BinaryWriter writer = new BinaryWriter(File.Create(world)))
			{
				writer.Write("Friend World");
			}
			Process server = new Process();
			server.StartInfo.FileName = typeof(Main).Namespace + "Server.exe";
			server.StartInfo.Arguments = "-autoshutdown -password \"secret\" -world \"" + world + "\" -port " + Netplay.ListenPort;
			server.StartInfo.UseShellExecute = false;
			server.Start();
			// A password left from hosting is not sent by itself: the server's request opens mode 31.
			Main.autoPass = true;
			Netplay.ServerPassword = "secret";
			Main.menuMode = 12;
			game.Frame();
			Click(1);
			Assert.Equal(882, Main.menuMode);
			WaitFor(() => Main.menuMode == 31);
			Assert.Equal(1, Main.netMode);
			Netplay.disconnect = true;
			WaitFor(() => Main.netMode == 0);
			Assert.True(server.WaitForExit(10000));

			// No server now: the join waits in mode 882 with the client's status until Cancel.
			Main.menuMode = 12;
			game.Frame();
			Click(1);
			WaitFor(() => ("" + Main.statusText).StartsWith("Connecting to 127.0.0.1:" + Netplay.ListenPort));
			Assert.Equal(882, Main.menuMode);
			game.Frame();
			Click(1);
			Assert.Equal(0, Main.menuMode);
			// The cancelled join no longer tries: a server that comes up now gets no one.
			Thread.Sleep(500);
			TcpListener listener = new TcpListener(IPAddress.Loopback, Netplay.ListenPort);
			listener.Start();
			Thread.Sleep(2000);
			Assert.False(listener.Pending());
			listener.Stop();
			Assert.Equal(0, Main.menuMode);
			Assert.Equal(0, Main.netMode);
		}

		[Fact]
		public void WithoutThePlatform_ModulesAreNullAndTheMenusTakeThePlainPaths()
		{
			Assert.Null(SocialAPI.Network);
			Assert.Null(SocialAPI.Cloud);
			Assert.Null(SocialAPI.Friends);
			// Mode 12: join, host, back.
			Main.menuMode = 12;
			game.Frame();
			Click(1);
			Assert.True(Main.menuServer);
			// A new world is local; a file in the cloud folder is not listed.
			Directory.CreateDirectory(Path.Combine(Main.SavePath, "Cloud", "Worlds"));
			File.WriteAllText(Path.Combine(Main.SavePath, "Cloud", "Worlds", "Old.wld"), "");
			CreateWorld("Ground");
			Assert.False(Main.ActiveWorldFileData.IsCloudSave);
			Assert.Equal(Path.Combine(Main.SavePath, "Worlds", "Ground.wld"), Main.ActiveWorldFileData.Path);
			Assert.Single(Main.WorldList);
			// The host password's Back goes to the world list, not to the host options.
			Main.menuMode = 30;
			game.Frame();
			Click(3);
			Assert.Equal(6, Main.menuMode);
			// Cancel in mode 882 has no pending join to end.
			Main.menuMode = 882;
			game.Frame();
			Click(1);
			Assert.Equal(0, Main.menuMode);
		}
	}
}
