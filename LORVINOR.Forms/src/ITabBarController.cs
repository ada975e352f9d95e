using System;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Interface for controlling the state of the Bottom Tabbar Navigation.
    /// </summary>
    public interface ITabBarController
    {
        /// <summary>
        /// Current hidden state of the bottom tab bar. It can also be set directly, apart from
        /// ToggleTabBarVisibility.
        /// </summary>
        bool IsTabBarHidden { get; set; }

        /// <summary>
        /// Raised with a bool argument when tab bar visibility is toggled.
        /// </summary>
        event EventHandler<bool> TabBarVisibilityToggled;

        /// <summary>
        /// Toggles the visibility of the bottom tab bar.
        /// </summary>
        /// <param name="hideBottomBar">Determines whether to show or hide the bottom tab bar.</param>
        void ToggleTabBarVisibility(bool hideBottomBar);

        void SendPageItemTapped(Page page);
    }
}
