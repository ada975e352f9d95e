/*
 * Exposes the Settings object that configuration lambdas select values from.
 */
namespace LORVINOR.Core
{
    public interface IConfigurationProperties
    {
        Settings Settings
        {
            get;
            set;
        }
    }
}
