using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Terraria.Net;

namespace Terraria
{
	/// <summary>
	/// The client side of multiplayer: one connection to a server, run on a background thread that
	/// reports to the menu through Main.statusText, Main.netMode and Main.menuMode. Messages
	/// (MessageFrame): 1 join, 37 password request, 38 password, 2 refusal with its reason,
	/// 3 approval with the world's name, 25 chat, 27 a projectile's state.
	/// </summary>
	public class Netplay
	{
		public static int ListenPort = 7777;
		public static string ServerPassword = "";
		// Set by the menu to drop the connection; the client thread then ends.
		public static bool disconnect;
		public static RemoteServer Connection = new RemoteServer();
		// The server console's rows. This program runs no server, so they stay empty.
		public static RemoteClient[] Clients = new RemoteClient[8];
		public static IPAddress ServerIP;
		// The address as typed, for the recent-server list.
		public static string ServerIPText;
		// A server started just now gets this long to come up.
		private const int ConnectMilliseconds = 10000;
		private static readonly object sendLock = new object();
		private static Thread clientThread;

		static Netplay()
		{
			for (int i = 0; i < Clients.Length; i++)
			{
				Clients[i] = new RemoteClient();
			}
		}

		public static bool SetRemoteIP(string remoteAddress)
		{
			IPAddress address;
			if (!IPAddress.TryParse(remoteAddress, out address))
			{
				// An empty name would resolve to this machine's own addresses.
				if (string.IsNullOrWhiteSpace(remoteAddress))
				{
					return false;
				}
				try
				{
					// A server listening on loopback is reached through IPv4.
					IPAddress[] addresses = Dns.GetHostAddresses(remoteAddress);
					address = Array.Find(addresses, (IPAddress a) => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses[0];
				}
				catch
				{
					return false;
				}
			}
			ServerIP = address;
			ServerIPText = remoteAddress;
			return true;
		}

		public static void StartTcpClient()
		{
			// A client still running would go on with the new connection's flag: it ends first.
			if (clientThread != null)
			{
				disconnect = true;
				clientThread.Join();
			}
			disconnect = false;
			clientThread = new Thread(TcpClientLoop);
			clientThread.IsBackground = true;
			clientThread.Start();
		}

		// The client's half of NetMessage.SendData: one message to the server, when connected.
		public static void SendToServer(int msgType, string text, int number, float number2, float number3, float number4)
		{
			Socket socket = Connection.Socket;
			if (socket == null || !socket.Connected)
			{
				return;
			}
			byte[] message = MessageFrame.Pack(msgType, (BinaryWriter writer) =>
			{
				if (msgType == 25)
				{
					// Chat: the text, the sender, then the colour.
					writer.Write(text);
					writer.Write((byte)number);
					writer.Write((byte)number2);
					writer.Write((byte)number3);
					writer.Write((byte)number4);
				}
				else if (msgType == 27)
				{
					Projectile projectile = Main.projectile[number];
					writer.Write((short)number);
					writer.Write((short)projectile.type);
					writer.Write((byte)projectile.owner);
					writer.Write(projectile.position.X);
					writer.Write(projectile.position.Y);
					writer.Write(projectile.velocity.X);
					writer.Write(projectile.velocity.Y);
					writer.Write(projectile.ai[0]);
					writer.Write(projectile.ai[1]);
				}
				else
				{
					writer.Write(text);
				}
			});
			try
			{
				lock (sendLock)
				{
					socket.Send(message);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				// The client thread reports the lost connection.
			}
		}

		private static void TcpClientLoop()
		{
			Socket socket = Connect();
			if (socket == null)
			{
				if (!disconnect)
				{
					Refuse("Could not connect to " + ServerIPText + ":" + ListenPort + ".");
				}
				// A try that started as Cancel came may have set netMode to 1 again.
				Main.netMode = 0;
				return;
			}
			Main.statusText = "Connected to " + ServerIPText + ":" + ListenPort + ", asking to join...";
			try
			{
				SendToServer(1, "", 0, 0f, 0f, 0f);
				NetworkStream stream = new NetworkStream(socket);
				while (!disconnect)
				{
					if (!socket.Poll(100000, SelectMode.SelectRead))
					{
						continue;
					}
					int msgType;
					BinaryReader reader = MessageFrame.Read(stream, out msgType);
					// The password screen's Accept sends 38 and only then sets mode 14, so a reply
					// waits for the screen to close rather than be overwritten.
					while (Main.menuMode == 31 && !disconnect)
					{
						Thread.Sleep(10);
					}
					if (msgType == 37 && Main.autoPass)
					{
						SendToServer(38, ServerPassword, 0, 0f, 0f, 0f);
					}
					else if (msgType == 37)
					{
						ServerPassword = "";
						Main.menuMode = 31;
					}
					else if (msgType == 2)
					{
						Refuse(reader.ReadString());
						break;
					}
					else if (msgType == 3)
					{
						string worldName = reader.ReadString();
						Main.statusText = "Joined " + worldName + " on " + ServerIPText + ":" + ListenPort + ".";
						AddRecentServer(worldName);
					}
				}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
			{
				if (!disconnect)
				{
					Refuse("Lost connection to " + ServerIPText + ":" + ListenPort + ".");
				}
			}
			socket.Close();
			// Mode 31's Back leaves netMode to this thread.
			if (disconnect)
			{
				Main.netMode = 0;
			}
		}

		// Tries until the server accepts or the time is up; null when it never did.
		private static Socket Connect()
		{
			Main.statusText = "Connecting to " + ServerIPText + ":" + ListenPort + "...";
			DateTime deadline = DateTime.UtcNow.AddMilliseconds(ConnectMilliseconds);
			while (!disconnect)
			{
				Socket socket = new Socket(ServerIP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				Connection.Socket = socket;
				// From the first try the client counts as connecting: the menu offers Cancel, which
				// closes this socket.
				Main.netMode = 1;
				try
				{
					if (socket.ConnectAsync(ServerIP, ListenPort).Wait(1000))
					{
						return socket;
					}
				}
				catch (Exception e) when (e is AggregateException || e is ObjectDisposedException)
				{
				}
				socket.Close();
				if (DateTime.UtcNow > deadline)
				{
					return null;
				}
				Thread.Sleep(250);
			}
			return null;
		}

		// netMode goes to 0 first: the connecting screen is tested before mode 15.
		private static void Refuse(string reason)
		{
			Main.statusText = reason;
			Main.netMode = 0;
			Main.menuMode = 15;
		}

		// The server just joined goes to the front of the recent list, once.
		private static void AddRecentServer(string worldName)
		{
			int last = Main.recentWorld.Length - 1;
			for (int i = 0; i < last; i++)
			{
				if (Main.recentIP[i] == ServerIPText && Main.recentPort[i] == ListenPort)
				{
					last = i;
					break;
				}
			}
			for (int i = last; i > 0; i--)
			{
				Main.recentWorld[i] = Main.recentWorld[i - 1];
				Main.recentIP[i] = Main.recentIP[i - 1];
				Main.recentPort[i] = Main.recentPort[i - 1];
			}
			Main.recentWorld[0] = worldName;
			Main.recentIP[0] = ServerIPText;
			Main.recentPort[0] = ListenPort;
			Main.SaveSettings();
		}
	}
}
