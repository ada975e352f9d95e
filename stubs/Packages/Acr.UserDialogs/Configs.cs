// Stands in for Acr.UserDialogs' dialog configurations (AlertConfig, ConfirmConfig, ToastConfig and
// their enums): only the properties LORVINOR sets.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public Color? BackgroundColor { get; set; }
        public Color? MessageTextColor { get; set; }
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(3);
        public ToastPosition Position { get; set; }
    }

    public enum ToastPosition
    {
        Bottom
    }

    /// <summary>
    /// Has no members here, while the library's MaskType lists progress masks such as Black, Clear
    /// and None.
    /// </summary>
    public enum MaskType
    {
    }
}
