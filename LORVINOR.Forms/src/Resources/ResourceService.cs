/*
 * Wraps the static ResourceHelper lookups in an instance service, forwarding each keyed request
 * unchanged.
 */
namespace LORVINOR.Forms.Resources
{
    public class ResourceService : IResourceService
    {
        public object Get(ResourceKeys key)
        {
            return ResourceHelper.Get(key);
        }

        public T Get<T>(ResourceKeys key)
        {
            return ResourceHelper.Get<T>(key);
        }
    }
}
