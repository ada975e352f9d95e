/*
 * Frame that fades in and out as ShowLoading changes; the property callback queues each change
 * through a TaskThrottler, which runs OnShowLoadingChanged.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class LoadingFrame : Frame
	{
		public static readonly BindableProperty ShowLoadingProperty =
			BindableProperty.Create(
				nameof(ShowLoading), typeof(bool), typeof(ExtendedFlexLayout), null, BindingMode.Default, null, QueueUpdates);

		public LoadingFrame()
		{
			taskThrottler = new TaskThrottler(default, 500);
		}

		public bool ShowLoading
		{
			get => (bool)GetValue(ShowLoadingProperty);
			set => SetValue(ShowLoadingProperty, value);
		}

		static void QueueUpdates(BindableObject b, object o, object n)
		{
			//we intentionally block update kicked in during setup
			if (o == null || n == null)
			{
				return;
			}

			((LoadingFrame)b).taskThrottler.RequestExecution(
				async cancellation =>
				{
					await ((LoadingFrame)b).OnShowLoadingChanged(o, n);
				}, false);
		}
		TaskThrottler taskThrottler;

		/// <summary>
		/// Hiding waits 500 ms and then fades to transparent over 500 ms; showing starts a 250 ms
		/// fade to opaque without waiting for it; an unchanged value does nothing, and the result
		/// is always true.
		/// </summary>
		public async Task<bool> OnShowLoadingChanged(object o, object n)
		{
			var before = (bool)o;
			// Both casts throw if either value is not a bool.
			var current = (bool)n;

			if (before)
			{
				if (!current)
				{
					await Task.Delay(500);
					await this.FadeTo(0, 500);
				}
			}
			else
			{
				if (current)
				{
					this.FadeTo(1, 250).DoNotAwait();
				}
			}
			return true;
		}
	}
}
