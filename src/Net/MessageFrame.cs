using System;
using System.IO;

namespace Terraria.Net
{
	/// <summary>
	/// The program's own message framing, which the server stand-in compiles from this same file.
	/// A message is a 16-bit little-endian length (counting the whole message, these two bytes
	/// included), one byte of message type, then the fields as a BinaryWriter writes them.
	/// </summary>
	public static class MessageFrame
	{
		public static byte[] Pack(int msgType, Action<BinaryWriter> writeFields)
		{
			MemoryStream memory = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(memory);
			writer.Write((ushort)0);
			writer.Write((byte)msgType);
			writeFields(writer);
			writer.Seek(0, SeekOrigin.Begin);
			writer.Write((ushort)memory.Length);
			return memory.ToArray();
		}

		// Blocks until one whole message has arrived; throws EndOfStreamException when the peer
		// closed the connection.
		public static BinaryReader Read(Stream stream, out int msgType)
		{
			byte[] head = new byte[3];
			stream.ReadExactly(head);
			msgType = head[2];
			byte[] fields = new byte[(head[0] | head[1] << 8) - 3];
			stream.ReadExactly(fields);
			return new BinaryReader(new MemoryStream(fields));
		}
	}
}
