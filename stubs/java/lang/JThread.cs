// Stands in for the framework's java.lang.Thread; JoinAll lets the host wait for every started thread each frame.
using System;
using System.Collections.Generic;
using System.Threading;

namespace java.lang
{
	public class JThread
	{
		private static readonly List<Thread> running_ = new List<Thread>();

		private readonly JRunnable target_;

		public JThread(JRunnable target)
		{
			target_ = target;
		}

		public void Start()
		{
			Thread th = new Thread(Body);
			th.IsBackground = true;
			lock (running_)
			{
				running_.Add(th);
			}
			th.Start();
		}

		private void Body()
		{
			try
			{
				target_.Run();
			}
			catch (Exception e)
			{
				// As in Java, an uncaught exception ends only this thread.
				Console.Error.WriteLine("Exception in thread: " + e);
			}
		}

		public static void Sleep(long millis)
		{
			Thread.Sleep((int)millis);
		}

		// Host: waits until every thread started so far (and any they start) has finished.
		public static void JoinAll()
		{
			while (true)
			{
				Thread th;
				lock (running_)
				{
					if (running_.Count == 0)
					{
						return;
					}
					th = running_[0];
					running_.RemoveAt(0);
				}
				th.Join();
			}
		}
	}
}
