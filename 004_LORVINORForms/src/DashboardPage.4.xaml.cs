using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class DashboardPage : ContentPageBase
    {
        #region External Functions

        /// <summary>
        /// Builds a fresh ViewCell each time it is called, so every list row gets its own
        /// ContentView, frame and graph instance.
        /// </summary>
        private object LoadDataTemplate()
        {
            // A ContentView with a Frame containing the activity bar graph.
            return new ViewCell
            {
                View = new ContentView
                {
                    Style = FindStyle("ActivityContentViewStyle"),
                    Content = new ExtendedFrame
                    {
                        Style = FindStyle("ActivityFrameStyle"),
                        AutomationId = "ActivityBarGraphViewFrame",
                        Content = new ActivityBarGraphView()
                    }
                }
            };
        }

        /// <summary>
        /// Page resources take priority; only if the key is missing there does lookup fall back to
        /// the application resources.
        /// </summary>
        private Style FindStyle(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return (Style)value;
            // Throws if the key is absent from the application resources too.
            return (Style)Application.Current.Resources[key];
        }
    }

    #endregion Internal Functions
}
