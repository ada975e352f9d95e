/*
 * Wraps a failure with flags saying whether the video player and listener were empty; only the
 * inner exception's message text is kept, inside the new message.
 */
using System;

namespace LORVINOR.Models.Exceptions
{
    public class ChromeCastException : Exception
    {
        /// <summary>
        /// Placeholder order must match the argument order in GetMessage: video flag, listener
        /// flag, inner message.
        /// </summary>
        const string MessageFormat = "isVideoEmpty: {0}; isListenerEmpty: {1}; Message: {2}";

        public ChromeCastException(bool isVideoPlayerEmpty, bool isListenerEmpty, Exception innerException)
            : base(GetMessage(isVideoPlayerEmpty, isListenerEmpty, innerException))
        {
        }

        private static string GetMessage(bool isVideoPlayerEmpty, bool isListenerEmpty, Exception innerException)
        {
            // Reads innerException.Message, so a null innerException throws here. Example:
            // "isVideoEmpty: True; isListenerEmpty: False; Message: timeout".
            return string.Format(MessageFormat, isVideoPlayerEmpty, isListenerEmpty, innerException.Message);
        }
    }
}
