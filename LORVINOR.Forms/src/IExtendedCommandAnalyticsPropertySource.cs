/*
 * Supplies the analytics properties to attach to a given ExtendedCommand.
 */
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public interface IExtendedCommandAnalyticsPropertySource
    {
        AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command);
    }
}
