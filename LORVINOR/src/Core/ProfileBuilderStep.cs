/*
 * Profile builder steps in declared order, with None as zero ahead of Motivation.
 */
namespace LORVINOR.Core
{
    public enum ProfileBuilderStep
    {
        None,
        Motivation,
        Target,
        Level,
        Height,
        Weight
    }
}
