// Stands in for the framework's stream helper: Java DataInput/DataOutputStream encoding (big-endian, modified UTF-8 strings).
using System.IO;
using System.Text;
using java.io;

namespace bririlin.unity.util
{
	public static class StreamUtil
	{
		// Everything left in the stream.
		public static byte[] Read(InputStream s)
		{
			MemoryStream buf = new MemoryStream();
			int b;
			while ((b = s.Read()) != -1)
			{
				buf.WriteByte((byte)b);
			}
			return buf.ToArray();
		}

		private static int ReadUnsignedByte(InputStream s)
		{
			int b = s.Read();
			if (b < 0)
			{
				// At the end of the stream this throws .NET's EndOfStreamException, where Java's
				// DataInputStream throws java.io.EOFException.
				throw new EndOfStreamException();
			}
			return b;
		}

		private static long ReadBigEndian(InputStream s, int bytes)
		{
			long v = 0;
			for (int i = 0; i < bytes; i++)
			{
				v = (v << 8) | (long)ReadUnsignedByte(s);
			}
			return v;
		}

		private static void WriteBigEndian(OutputStream s, long v, int bytes)
		{
			for (int i = bytes - 1; i >= 0; i--)
			{
				s.Write((int)(v >> (i * 8)) & 0xFF);
			}
		}

		public static bool ReadBoolean(InputStream s)
		{
			return ReadUnsignedByte(s) != 0;
		}

		public static sbyte ReadByte(InputStream s)
		{
			return (sbyte)ReadUnsignedByte(s);
		}

		public static short ReadShort(InputStream s)
		{
			return (short)ReadBigEndian(s, 2);
		}

		public static int ReadInt(InputStream s)
		{
			return (int)ReadBigEndian(s, 4);
		}

		public static long ReadLong(InputStream s)
		{
			return ReadBigEndian(s, 8);
		}

		// readUTF: a 2-byte length, then that many bytes of modified UTF-8.
		public static string ReadString(InputStream s)
		{
			int len = (int)ReadBigEndian(s, 2);
			StringBuilder sb = new StringBuilder(len);
			int i = 0;
			while (i < len)
			{
				int a = ReadUnsignedByte(s);
				i++;
				if ((a & 0x80) == 0)
				{
					sb.Append((char)a);
				}
				else if ((a & 0xE0) == 0xC0 && i + 1 <= len)
				{
					// Unlike Java's readUTF, which throws UTFDataFormatException when a following
					// byte lacks the 10xxxxxx prefix, this stub takes the low six bits of each
					// following byte without checking it, here and in the three-byte case below.
					int b = ReadUnsignedByte(s);
					i++;
					sb.Append((char)(((a & 0x1F) << 6) | (b & 0x3F)));
				}
				else if ((a & 0xF0) == 0xE0 && i + 2 <= len)
				{
					int b = ReadUnsignedByte(s);
					int c = ReadUnsignedByte(s);
					i += 2;
					sb.Append((char)(((a & 0x0F) << 12) | ((b & 0x3F) << 6) | (c & 0x3F)));
				}
				else
				{
					throw new IOException("malformed input around byte " + i);
				}
			}
			return sb.ToString();
		}

		public static void WriteBoolean(OutputStream s, bool v)
		{
			s.Write(v ? 1 : 0);
		}

		public static void WriteByte(OutputStream s, int v)
		{
			s.Write(v);
		}

		public static void WriteShort(OutputStream s, int v)
		{
			WriteBigEndian(s, v, 2);
		}

		public static void WriteInt(OutputStream s, int v)
		{
			WriteBigEndian(s, v, 4);
		}

		public static void WriteLong(OutputStream s, long v)
		{
			WriteBigEndian(s, v, 8);
		}

		// writeUTF: a 2-byte length, then modified UTF-8 (U+0000 as two bytes, surrogates one by one).
		public static void WriteString(OutputStream s, string str)
		{
			MemoryStream buf = new MemoryStream();
			foreach (char c in str)
			{
				if (c >= 0x0001 && c <= 0x007F)
				{
					buf.WriteByte((byte)c);
				}
				else if (c <= 0x07FF)
				{
					buf.WriteByte((byte)(0xC0 | (c >> 6)));
					buf.WriteByte((byte)(0x80 | (c & 0x3F)));
				}
				else
				{
					buf.WriteByte((byte)(0xE0 | (c >> 12)));
					buf.WriteByte((byte)(0x80 | ((c >> 6) & 0x3F)));
					buf.WriteByte((byte)(0x80 | (c & 0x3F)));
				}
			}
			if (buf.Length > 0xFFFF)
			{
				throw new IOException("encoded string too long: " + buf.Length + " bytes");
			}
			WriteBigEndian(s, buf.Length, 2);
			foreach (byte b in buf.ToArray())
			{
				s.Write(b);
			}
		}
	}
}
