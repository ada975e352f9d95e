/*
 * Supplies the page's cell template, a styled content view wrapping a styled frame that holds the
 * activity bar graph.
 */
using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class DashboardPage : ContentPageBase
    {
        #region External Functions

        /// <summary>
        /// Each call builds a new cell tree and looks up both styles by key at that moment; the
        /// frame's AutomationId gives UI tests a fixed handle.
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

    }

    #endregion Internal Functions
}
