/*
 * Lets any async relay command await the shared static TaskToRun delegate; nothing runs while it
 * is null.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;

namespace LORVINOR.Utilities
{
	public static class TaskDelayer
	{
		public static Func<Task> TaskToRun;

		public static async Task TryRunTask(this IAsyncRelayCommand<Action> command)
		{
			if (TaskToRun == null)
			{
				return;
			}

			await TaskToRun();
		}
	}
}
