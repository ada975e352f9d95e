namespace LORVINOR.Forms
{
    using System;
    using System.Linq;

    using LORVINOR.Utilities.Enum;
    using LORVINOR.ViewModel;

    using Xamarin.Forms;

    using static LORVINOR.Utilities.Enum.EnumClub;

    using LORVINOR.ViewModel.Utilities;

    using Xamarin.Forms.Xaml;

    using Frame = Xamarin.Forms.Frame;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseAClubPage : ContentPageBase
    {
        /// <summary>
        /// Page resources take precedence over application resources. The result is null when
        /// neither holds the key or the value is not a Style, and the view then keeps its default
        /// look.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out object localValue))
            {
                return localValue as Style;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object globalValue))
            {
                return globalValue as Style;
            }

            return null;
        }

        /// <summary>
        /// Each access returns a new DataTemplate, and its factory runs each time a cell is
        /// created, so no placeholder view is shared between rows.
        /// </summary>
        private DataTemplate LoadDataTemplate
        {
            get
            {
                return new DataTemplate(() =>
                {
                    ExtendedContentView parent = new ExtendedContentView()
                    {
                        Style = FindStyle("Local-Styles-ExtendedContentView-DataContainer")
                    };
                    AbsoluteLayout.SetLayoutFlags(parent, AbsoluteLayoutFlags.All);
                    // Proportional bounds of 0,0,1,1 with all flags proportional make the row fill
                    // the whole AbsoluteLayout, and so the cell.
                    AbsoluteLayout.SetLayoutBounds(parent, new Rectangle(0d, 0d, 1d, 1d));

                    // Drawing Layout
                    StackLayout parentStack = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        Margin = new Thickness(0),
                        Children =
                        {
                            new Frame()
                            {
                                // Every placeholder block shares this style and differs only in
                                // size, so the grey blocks can be restyled in one place.
                                Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                                HeightRequest = 25,
                                WidthRequest = 160,
                                HorizontalOptions = (LayoutOptions.Start),
                                Margin = (new Thickness(0))
                            },
                            new Frame()
                            {
                                Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                                HeightRequest = 20,
                                HorizontalOptions = (LayoutOptions.FillAndExpand),
                                Margin = (new Thickness(0))
                            },
                            new Frame()
                            {
                                Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                                HeightRequest = 20,
                                WidthRequest = 100,
                                HorizontalOptions = (LayoutOptions.Start),
                                Margin = (new Thickness(0))
                            },
                            new StackLayout()
                            {
                                Orientation = StackOrientation.Vertical,
                                HorizontalOptions = (LayoutOptions.FillAndExpand),
                                VerticalOptions = (LayoutOptions.End),
                                Children =
                                {
                                    new Frame()
                                    {
                                        Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                                        HeightRequest = 25,
                                        WidthRequest = 150,
                                        HorizontalOptions = (LayoutOptions.Start),
                                        VerticalOptions = (LayoutOptions.End)
                                    },
                                    new Frame()
                                    {
                                        Style = FindStyle("Global-Styles-Placeholder-PrimaryText"),
                                        WidthRequest = 110,
                                        HeightRequest = 35,
                                        HorizontalOptions = (LayoutOptions.EndAndExpand),
                                    }
                                }
                            }
                        }
                    };

                    parent.Content = parentStack;

                    // The wrapping AbsoluteLayout is what gives the flags and bounds set above
                    // their effect; placed straight in the cell, the view would ignore them.
                    AbsoluteLayout parentLayout = new AbsoluteLayout();
                    parentLayout.Children.Add(parent);

                    // The template must produce a Cell for the list, so the layout goes inside a
                    // ViewCell.
                    ViewCell parentView = new ViewCell()
                    {
                        View = parentLayout
                    };

                    return parentView;
                });
            }
        }
    }
}
