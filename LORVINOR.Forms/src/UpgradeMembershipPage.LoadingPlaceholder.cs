/*
 * Builds a placeholder skeleton for the upgrade-membership page from grey placeholder frames, with
 * a shimmer overlay on top. One method does all the work. It stacks a tall block, two centred
 * short blocks, two wider bars and six icon-plus-text rows in a vertical StackLayout. It then
 * places that stack and a ShimmerControl at the same full-size proportional bounds inside an
 * AbsoluteLayout, so the shimmer lies over the frames. No fields or shared state are touched; each
 * call creates a fresh tree of views.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class UpgradeMembershipPage : ContentPageBase
    {
        /// <summary>
        /// Returns a new AbsoluteLayout each time it is called, so callers must not expect the same
        /// instance back. Each Application.Current.Resources lookup needs Application.Current to be
        /// set and the named key to exist. A missing key, or a value of the wrong type for the
        /// Style or Color cast, throws instead of building the view.
        /// </summary>
        private View InflateLayout()
        {
            // The vertical stack holding every placeholder block; its children appear top to
            // bottom in the order they are added, so the six benefit rows appended further down
            // always come last.
            StackLayout availUnavailbleLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new Frame()
                    {
                        // The tallest block, at 337 high, leads the stack and is pinned to the
                        // top. FillAndExpand lets it stretch across the stack's width.
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        HeightRequest=337,
                        WidthRequest=99,
                        Margin=new Thickness(0),
                        VerticalOptions=LayoutOptions.Start,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        HeightRequest=21,
                        WidthRequest=99,
                        Margin=new Thickness(15,10,5,10),
                        VerticalOptions=LayoutOptions.Start,
                        HorizontalOptions=LayoutOptions.Center,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        HeightRequest=51,
                        WidthRequest=88,
                        Margin=new Thickness(15,10,5,10),
                        VerticalOptions=LayoutOptions.Start,
                        HorizontalOptions=LayoutOptions.Center,
                    },
                }
            };

            // A centred 197-wide bar. It overrides its style's background with the faded purple
            // resource, which sets it apart from the plain bars around it. A Color value set
            // directly on the frame takes precedence over a background color supplied by the
            // applied Style.
            availUnavailbleLayout.Children.Add(new Frame()
            {
                Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                HeightRequest = 41,
                WidthRequest = 197,
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            });

            // A second 197-wide bar of the primary placeholder style. It is 49 high with 10 on
            // every side, so it takes 69 of vertical space before stack spacing.
            availUnavailbleLayout.Children.Add(new Frame()
            {
                Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                HeightRequest = 49,
                WidthRequest = 197,
                Margin = new Thickness(10, 10, 10, 10),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            });

            //benifit layout
            StackLayout benifitLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        // Each benefit row pairs a 20 by 20 faded-purple square with a 30-high bar
                        // that expands to take the rest of the row's width. Including its 10 top
                        // and bottom margins, the bar makes each row at least 50 tall. The five
                        // rows that follow repeat this exact shape, so a change to one row's look
                        // has to be copied to all six to keep them matching.
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            //benifit layout
            StackLayout benifitLayout1 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            //benifit layout
            StackLayout benifitLayout2 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            //benifit layout
            StackLayout benifitLayout3 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            //benifit layout
            StackLayout benifitLayout4 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            //benifit layout
            StackLayout benifitLayout5 = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-PrimaryText"],
                        Margin=new Thickness(10,10,10,10),
                        BackgroundColor = (Color)Application.Current.Resources["Global-Colors-PFPurpleFaded"],
                        HeightRequest=20,
                        WidthRequest=20,
                    },
                    new Frame()
                    {
                        Style = (Style)Application.Current.Resources["Global-Styles-Placeholder-SecondaryText"],
                        Margin=new Thickness(10,10,10,10),
                        HeightRequest=30,
                        HorizontalOptions=LayoutOptions.FillAndExpand,
                    },
                }
            };

            // Appending the six rows after the bars keeps them at the bottom of the skeleton.
            // Their order among themselves does not matter visually because they are identical.
            availUnavailbleLayout.Children.Add(benifitLayout);
            availUnavailbleLayout.Children.Add(benifitLayout1);
            availUnavailbleLayout.Children.Add(benifitLayout2);
            availUnavailbleLayout.Children.Add(benifitLayout3);
            availUnavailbleLayout.Children.Add(benifitLayout4);
            availUnavailbleLayout.Children.Add(benifitLayout5);
            // With AbsoluteLayoutFlags.All, every value of the bounds below is read as a
            // proportion of the parent rather than in device units.
            AbsoluteLayout.SetLayoutFlags(availUnavailbleLayout, AbsoluteLayoutFlags.All);
            // Rectangle(0, 0, 1, 1) under proportional flags means full width and height from the
            // top-left corner. On a 360 by 640 parent the stack is laid out at 360 by 640,
            // whatever the sum of its children's requests.
            AbsoluteLayout.SetLayoutBounds(availUnavailbleLayout, new Rectangle(0, 0, 1, 1));

            // The absolute layout is the root that is returned. Without it, the shimmer could not
            // sit on top of the stack, since a StackLayout would place the two one after the
            // other.
            AbsoluteLayout absoluteLayout = new AbsoluteLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The stack goes in first so that it is drawn underneath. AbsoluteLayout draws later
            // children over earlier ones.
            absoluteLayout.Children.Add(availUnavailbleLayout);

            // The shimmer gets the same proportional flags and full-size bounds as the stack, so
            // on the same 360 by 640 parent it also covers 360 by 640 and overlaps every
            // placeholder frame exactly.
            ShimmerControl shimmer = new ShimmerControl();
            AbsoluteLayout.SetLayoutFlags(shimmer, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(shimmer, new Rectangle(0, 0, 1, 1));
            // Adding the shimmer after the stack is what places it above the frames. Reversing
            // these two Add calls would hide the shimmer behind the opaque placeholders.
            absoluteLayout.Children.Add(shimmer);
            // The caller receives only the root; the stack and shimmer are reachable through its
            // Children collection, at index 0 and 1 respectively.
            return absoluteLayout;
        }

    }

}
