/*
 * Shares a stream, a file path or a link. The link case has a default body that hands the URL and
 * text to the Xamarin.Essentials share sheet.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend
{
    public interface IShareService
    {
        Task Share(Stream content, string name, ShareFileType fileType);
        Task Share(string filePath);

        /// <summary>
        /// As a default interface member, this is reached only through an IShareService reference
        /// unless an implementer declares its own.
        /// </summary>
        public Task ShareLink(string url, string attendantText)
        {
            return Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareTextRequest { Uri = url, Text = attendantText });
        }
    }
}
