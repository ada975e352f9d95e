// Stand-in for the Xamarin.Essentials package (handing off to other apps): the dialer, browser, share sheet
// and camera have no app here, so what would be opened is printed as a line "[phone] ...".
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>
        /// Reports true for every URI without checking it, whereas Xamarin.Essentials returns false
        /// when no app on the device can open the URI.
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Console.WriteLine($"[phone] open {uri}");
            return Task.FromResult(true);
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[phone] open {uri}");
            return Task.FromResult(true);
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Console.WriteLine($"[phone] dial {number}");
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Subject { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[phone] share: {request.Title} {request.Text} {request.Uri}".TrimEnd());
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            if (!System.IO.File.Exists(request.File?.FullPath))
                throw new FileNotFoundException("The file to share does not exist.", request.File?.FullPath);
            Console.WriteLine($"[phone] share file: {request.Title} {request.File.FullPath}");
            return Task.CompletedTask;
        }
    }

    public class FileResult
    {
        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }

    public static class MediaPicker
    {
        /// <summary>There is no camera here: the capture ends as if the user had cancelled it.</summary>
        public static Task<FileResult> CapturePhotoAsync()
        {
            Console.WriteLine("[phone] camera: no camera, capture cancelled");
            return Task.FromResult<FileResult>(null);
        }
    }
}
