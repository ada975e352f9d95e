/*
 * Builds, in code, a loading placeholder for a club's basic info: an absolute layout with a dark
 * background, a vertical stack of styled frames shaped like text lines plus an avatar row, and a
 * shimmer overlay stretched across the whole area. Every style and colour comes from
 * FindStaticResource. It searches the given elements first, then parentValues, then application
 * resources, and throws if the key is found in none of them.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class ClubInfoPage : ContentPageBase
    {
        private sealed partial class BasicInfoPlaceholderTemplate
        {
            /// <summary>
            /// Searched after the explicitly passed elements in FindStaticResource. It must be set
            /// before LoadDataTemplate runs, because Concat throws ArgumentNullException on a null
            /// sequence.
            /// </summary>
            internal object[] parentValues;

            #region Load DataTemplate

            /// <summary>
            /// Builds a new element tree on each call and returns its root.
            /// </summary>
            internal object LoadDataTemplate()
            {
                AbsoluteLayout _roomBasicInfo = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                // Only the root itself is offered as a lookup scope here. Unless it has its own
                // Resources entry, the colour is resolved from parentValues or the application.
                _roomBasicInfo.BackgroundColor = (Color)FindStaticResource("Global-Colors-PlaceholderContent-Background-Dark", _roomBasicInfo);

                StackLayout placeholderContent = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(10)
                };
                // With All flags, the bounds (0, 0, 1, 1) are proportional, so the stack fills the
                // whole absolute layout.
                AbsoluteLayout.SetLayoutFlags(placeholderContent, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(placeholderContent, new Rectangle(0.0, 0.0, 1.0, 1.0));

                // Each bar keeps a left margin of 10, while the right margin shortens it to give
                // ragged, text-like lines. For example, a right margin of 200 leaves a bar 210
                // units narrower than the stack.
                placeholderContent.Children.Add(CreatePlaceholderFrame(50, new Thickness(10, 0, 30, 0), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(35, new Thickness(10, 20, 200, 20), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(15, new Thickness(10, 0, 175, 0), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(15, new Thickness(10, 5, 200, 0), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(15, new Thickness(10, 5, 250, 0), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(15, new Thickness(10, 10, 225, 0), placeholderContent, _roomBasicInfo));

                StackLayout avatarRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 15, 0, 0)
                };

                Frame avatar = new Frame();
                // Elements are passed innermost first, so a resource defined closer to the frame
                // wins over one defined further out.
                avatar.Style = (Style)FindStaticResource("Global-Styles-Placeholder-SecondaryText", avatar, avatarRow, placeholderContent, _roomBasicInfo);
                avatar.HeightRequest = 30;
                avatar.WidthRequest = 30;
                // A corner radius of half the 30 size rounds the square frame into a circle.
                avatar.CornerRadius = 15f;
                avatar.Margin = new Thickness(10, 0, 10, 0);
                avatarRow.Children.Add(avatar);

                Frame avatarText = new Frame();
                avatarText.Style = (Style)FindStaticResource("Global-Styles-Placeholder-SecondaryText", avatarText, avatarRow, placeholderContent, _roomBasicInfo);
                avatarText.HeightRequest = 15;
                avatarText.WidthRequest = 150;
                avatarText.Margin = new Thickness(0);
                avatarRow.Children.Add(avatarText);

                placeholderContent.Children.Add(avatarRow);

                placeholderContent.Children.Add(CreatePlaceholderFrame(35, new Thickness(10, 20, 250, 15), placeholderContent, _roomBasicInfo));
                // Thickness(10, 0) means 10 on the left and right and 0 on the top and bottom, so
                // this bar spans nearly the full width.
                placeholderContent.Children.Add(CreatePlaceholderFrame(20, new Thickness(10, 0), placeholderContent, _roomBasicInfo));
                placeholderContent.Children.Add(CreatePlaceholderFrame(20, new Thickness(10, 0, 40, 10), placeholderContent, _roomBasicInfo));

                _roomBasicInfo.Children.Add(placeholderContent);

                // Added after the placeholder stack, so it is drawn on top of the bars and covers
                // the same full area.
                ShimmerControl shimmer = new ShimmerControl();
                AbsoluteLayout.SetLayoutFlags(shimmer, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(shimmer, new Rectangle(0.0, 0.0, 1.0, 1.0));
                _roomBasicInfo.Children.Add(shimmer);

                return _roomBasicInfo;
            }

            Frame CreatePlaceholderFrame(double height, Thickness margin, params object[] ancestors)
            {
                Frame frame = new Frame();
                // Prepends the new frame to the caller's ancestor chain, so the lookup order runs
                // from the frame itself outward.
                frame.Style = (Style)FindStaticResource("Global-Styles-Placeholder-SecondaryText", new object[] { frame }.Concat(ancestors).ToArray());
                frame.HeightRequest = height;
                frame.Margin = margin;
                return frame;
            }

            object FindStaticResource(string key, params object[] ancestors)
            {
                // The first element whose Resources contain the key wins. Non-visual entries and
                // elements with null Resources are skipped.
                foreach (object ancestor in ancestors.Concat(parentValues))
                {
                    if (ancestor is VisualElement provider && provider.Resources != null && provider.Resources.TryGetValue(key, out object value))
                        return value;
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object applicationValue))
                    return applicationValue;

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            #endregion
        }
    }
}
