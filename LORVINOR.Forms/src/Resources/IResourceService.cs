namespace LORVINOR.Forms.Resources
{
    /// <summary>
    /// Looks up the app's resources (colours, fonts, sizes) by key.
    /// </summary>
    public interface IResourceService
    {
        object Get(ResourceKeys key);

        T Get<T>(ResourceKeys key);
    }
}
