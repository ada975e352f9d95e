/*
 * Dialog outcomes; Cancel is 0, so default(DialogResult) reads as Cancel.
 */
namespace LORVINOR.Core;

public enum DialogResult
{
    Cancel = 0,
    Yes = 1,
    No = 2
}
