/*
 * Link analytics stages, numbered in order: Entered 0, Handled 1, Navigating 2.
 */
namespace LORVINOR.Core;

public enum AnalyticsLinkAction
{
    Entered = 0,
    Handled = 1,
    Navigating = 2
}
