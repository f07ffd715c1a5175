// Stands in for the framework's jar reader: opens a zip held in memory (System.IO.Compression) and hands out its entries.
using System.IO;
using System.IO.Compression;
using java.io;

namespace bririlin.unity.io
{
	public class JarInflater
	{
		private ZipArchive zip_;

		public JarInflater(byte[] data)
		{
			zip_ = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
		}

		// The entry's bytes as a stream; throws FileNotFoundException when the jar has no such entry.
		public InputStream GetInputStream(string name)
		{
			ZipArchiveEntry entry = zip_.GetEntry(name);
			if (entry == null)
			{
				throw new FileNotFoundException("no entry " + name + " in jar");
			}
			MemoryStream buf = new MemoryStream();
			using (Stream s = entry.Open())
			{
				s.CopyTo(buf);
			}
			return new ByteArrayInputStream(buf.ToArray());
		}

		public void Close()
		{
			zip_.Dispose();
		}
	}
}
