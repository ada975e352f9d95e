using System;

namespace LORVINOR.Core
{
    /// <summary>
    /// The Class which incapsulates the required infromation for the display of in club page
    /// </summary>
    public class InClubJoinModel
    {
        /// <summary>
        /// Public setters with internal getters: other assemblies can set these values but cannot
        /// read them.
        /// </summary>
        private bool _isNeedShowJoinFlow;

        public bool IsNeedShowJoinFlow
        {
            internal get => _isNeedShowJoinFlow;
            set => _isNeedShowJoinFlow = value;
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _expirationDate;

        public DateTime ExpirationDate
        {
            internal get => _expirationDate;
            set => _expirationDate = value;
        }
    }
}
