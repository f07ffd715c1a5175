// Stands in for the framework's java.lang.Runnable.
namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}
}
