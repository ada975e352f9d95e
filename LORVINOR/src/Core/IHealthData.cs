/*
 * Stores and reads the user's height and weight as integers.
 */
namespace LORVINOR.Core
{
    public interface IHealthData
    {
        void SetHeight(int value);

        int GetHeight();

        void SetWeight(int value);

        int GetWeight();
    }
}
