/*
 * Sets default request headers; the constant names the preview-mode header.
 */
namespace LORVINOR.Core
{
    public interface IHeaderManageable
    {
        public const string PreviewModeHeaderName = "mobile-app-preview-mode";
        void AddOrUpdateDefaultRequestHeader(string name, string value);
    }
}
