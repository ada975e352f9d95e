/*
 * Three expiration lengths, ordered Short 0, Medium 1, Long 2.
 */
namespace LORVINOR.Core;

public enum ExpirationTime
{
    Short = 0,
    Medium = 1,
    Long = 2
}
