/*
 * Video source holding an address string. VideoSourceConverter creates it for absolute URIs whose
 * scheme is not file.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.OSDepend
{
    public class UriVideoSource : VideoSource
    {
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(UriVideoSource));
        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }
    }
}
