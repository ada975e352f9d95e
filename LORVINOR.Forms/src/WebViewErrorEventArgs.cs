/*
 * Event data that carries a numeric error code and a URI string for a web view error.
 */
using System;

using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class WebViewErrorEventArgs : EventArgs
    {
        #region Public Properties
        public int ErrorCode
        {
            get;
            set;
        }

        public string uri
        {
            get;
            set;
        }
        #endregion
    }
}
