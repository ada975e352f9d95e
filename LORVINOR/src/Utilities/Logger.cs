/*
 * Holds the current logger, which can only be set, and a level.
 */
namespace LORVINOR.Utilities
{
	public static class Logger
	{
		static IPFLogger _current;

		public static IPFLogger Current { set => _current = value; }

		public static LogLevel CurrentLevel;
    }
}
