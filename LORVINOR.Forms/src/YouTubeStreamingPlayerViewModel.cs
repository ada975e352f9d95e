/*
 * Builds the player page's HTML by reading an embedded template and putting the video id into it.
 * It also exposes a dismiss command and a fixed dismiss button image.
 */
using System;
using System.Linq;
using System.IO;
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class YouTubeStreamingPlayerViewModel : ViewModelBase
    {
        #region Private Read-only vars
        private readonly string _videoId;
        #endregion

        #region Initialization
        public YouTubeStreamingPlayerViewModel(ContentPageBase pageBase, string videoId) : base(pageBase)
        {
            _videoId = videoId;
        }
        #endregion

        #region Private methods
        private string ReadPlayerHTML()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Single throws unless exactly one embedded resource name ends with
            // "youtubePlayerHTML.html".
            var resourceName = assembly.GetManifestResourceNames().Single(str => str.EndsWith("youtubePlayerHTML.html"));
            using (var stream = assembly.GetManifestResourceStream(resourceName))

            using (var reader = new StreamReader(stream))
            {
                // Only read errors are caught here and turned into an empty result. A missing
                // resource still throws from the lines above.
                try
                {
                    return reader.ReadToEnd();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return string.Empty;
        }
        #endregion

        #region Public Commands
        /// <summary>
        /// Every read of this property creates a new Command. Each one calls DismissPage with true.
        /// </summary>
        public Command DismissCommand => new Command(() => DismissPage(true));
        #endregion

        #region Public methods
        public string GetHtml()
        {
            var html = ReadPlayerHTML();
            if (!string.IsNullOrEmpty(html))
            {
                // Every occurrence of the literal placeholder VIDEO_ID is replaced. For example,
                // id "abc" turns "embed/VIDEO_ID" into "embed/abc".
                html = html.Replace("VIDEO_ID", _videoId);
            }

            return html;
        }
        #endregion

        /// <summary>
        /// Uses the English resource path directly, so this image is not localized.
        /// </summary>
        public ImageSource DismissButtonImage => ImageSource.FromResource("LORVINOR.Forms.Resources.Images.en.android-dismiss.png");
    }
}
