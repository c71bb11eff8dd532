// Stand-in for the dedicated game server that Host & Play starts (Main.DrawMenu.cs, mode 30).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Terraria.Net;

namespace Terraria.Stubs
{
	/// <summary>
	/// Listens on loopback, asks a joining client for the password when one is set, refuses a wrong
	/// one with a reason, approves the rest with the world's name, and with -autoshutdown ends when
	/// its last client leaves. Messages: 1 join (client), 37 password request, 38 password (client),
	/// 2 refusal with its reason, 3 approval with the world's name.
	/// </summary>
	public static class Server
	{
		private static string password = "";
		private static string worldName;
		private static bool autoShutdown;
		private static int clients;
		private static readonly object clientsLock = new object();

		public static void Main(string[] args)
		{
			int port = 7777;
			string worldPath = null;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "-autoshutdown":
						autoShutdown = true;
						break;
					case "-password":
						password = args[++i];
						break;
					case "-port":
						port = Convert.ToInt32(args[++i]);
						break;
					// The cloud is a folder on this machine: a cloud world is read from its path like a local one.
					case "-world":
					case "-cloudworld":
						worldPath = args[++i];
						break;
					// The host options of the social platform's stand-in: reported, as no lobby exists to open.
					case "-servermode":
						Console.WriteLine("Host options: " + (ServerMode)Convert.ToInt32(args[++i]) + ".");
						break;
					// The language and the extra library change nothing here.
					case "-lang":
					case "-loadlib":
						i++;
						break;
				}
			}
			// The world file starts with the world's name, as BinaryWriter.Write(string) writes it.
			using (BinaryReader reader = new BinaryReader(File.OpenRead(worldPath)))
			{
				worldName = reader.ReadString();
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("Serving " + worldName + " on port " + port + ".");
			while (true)
			{
				Socket socket = listener.AcceptSocket();
				lock (clientsLock)
				{
					clients++;
				}
				new Thread(Serve).Start(socket);
			}
		}

		private static void Serve(object socket)
		{
			NetworkStream stream = new NetworkStream((Socket)socket, true);
			try
			{
				while (true)
				{
					int msgType;
					BinaryReader reader = MessageFrame.Read(stream, out msgType);
					if (msgType == 1 && password != "")
					{
						stream.Write(MessageFrame.Pack(37, (BinaryWriter writer) => { }));
					}
					else if (msgType == 38 && reader.ReadString() != password)
					{
						stream.Write(MessageFrame.Pack(2, (BinaryWriter writer) => writer.Write("Incorrect password.")));
						break;
					}
					else if (msgType == 1 || msgType == 38)
					{
						stream.Write(MessageFrame.Pack(3, (BinaryWriter writer) => writer.Write(worldName)));
					}
					// Chat (25) and projectile states (27) are dropped: the stand-in runs no world.
				}
			}
			catch (IOException)
			{
			}
			stream.Close();
			lock (clientsLock)
			{
				clients--;
				if (autoShutdown && clients == 0)
				{
					Environment.Exit(0);
				}
			}
		}
	}
}
