// Stands in for the framework's java.io.InputStream.
namespace java.io
{
	public abstract class InputStream
	{
		// The next byte (0-255), or -1 at the end of the stream.
		public abstract int Read();

		public virtual void Close()
		{
		}
	}
}
