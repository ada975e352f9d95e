using System.IO;
using System.Threading.Tasks;
using LORVINOR.Core;
using Xamarin.Essentials;

namespace LORVINOR.OSDepend.Android
{
    /// <summary>
    /// Shares a file through the system share sheet; stream content is first written to the cache
    /// folder under its name and type extension.
    /// </summary>
    public class ShareService : IShareService
    {
        public async Task Share(Stream content, string name, ShareFileType fileType)
        {
            var filePath = Path.Combine(FileSystem.CacheDirectory, $"{name}.{fileType.ToString().ToLowerInvariant()}");
            using (var file = File.Create(filePath))
            {
                await content.CopyToAsync(file);
            }

            await Share(filePath);
        }

        public Task Share(string filePath)
        {
            return Xamarin.Essentials.Share.RequestAsync(new ShareFileRequest
            {
                Title = Path.GetFileNameWithoutExtension(filePath),
                File = new ShareFile(filePath)
            });
        }
    }
}
