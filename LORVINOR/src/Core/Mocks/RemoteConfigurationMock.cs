/*
 * Keeps a caller-supplied dictionary of remote configuration values for an IRemoteConfiguration
 * implementation; the reference is stored, not copied.
 */
using LORVINOR.Core.Interfaces;
using System.Collections.Generic;

namespace LORVINOR.Core.Mocks
{
    public partial class RemoteConfigurationMock : IRemoteConfiguration
    {
        private Dictionary<string, string> remoteValues;

        public RemoteConfigurationMock(Dictionary<string, string> values)
        {
            this.remoteValues = values;
        }
    }
}
