/*
 * Compile-time constants for a seed name, a seed value and a build tag.
 */
namespace LORVINOR.Core
{
    public static class Secrets
    {
        public const string SeedName = "AppStore";
        public const string Seed = "YOUR_SEED_HERE";
        public const string BuildTag = "AS/Dev";
    }
}
