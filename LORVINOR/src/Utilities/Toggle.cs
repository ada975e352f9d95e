/*
 * Runs activate on construction and deactivate on every Dispose, so a using block brackets a
 * state.
 */
using System;

namespace LORVINOR.Utilities
{
	public sealed class Toggle : IDisposable
	{
		private readonly Action _deactivate;

		public Toggle(Action activate, Action deactivate)
		{
			_deactivate = deactivate;
			activate?.Invoke();
		}

		public void Dispose()
		{
			_deactivate?.Invoke();
		}
	}
}
