/*
 * Runs the given action at most once; later Run calls return without invoking it.
 */
using System;
using System.Threading;

namespace LORVINOR.Utilities
{
	public class SingleJob
	{
		readonly Action _job;
		readonly Func<string> _nameFunc;
		readonly Lock _lock = new Lock();

		bool _isAlreadyCalled;

		public SingleJob(Action job, Func<string> nameFunc)
		{
			_job = job;
			_nameFunc = nameFunc;
		}

		public void Run()
		{
			lock (_lock)
			{
				if (_isAlreadyCalled)
				{
					return;
				}

				// Set before invoking, so a job that throws is not retried.
				_isAlreadyCalled = true;
				_job?.Invoke();
			}
		}
	}
}
