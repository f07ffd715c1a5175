// Stands in for the framework's java.io.OutputStream.
namespace java.io
{
	public abstract class OutputStream
	{
		// Writes the low 8 bits of b.
		public abstract void Write(int b);
	}
}
