// Stands in for the framework's java.io.ByteArrayInputStream.
namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf_;
		private int pos_;

		public ByteArrayInputStream(byte[] buf)
		{
			buf_ = buf;
		}

		public override int Read()
		{
			return (pos_ < buf_.Length) ? buf_[pos_++] : -1;
		}
	}
}
