/*
 * Builds the My Membership page in code: it sets the title and navigation bar color, registers
 * page-level resources (a corner radius constant, two label styles, a gold button style and two
 * converters), then nests a ContentView inside a ScrollView. A StatefulContentViewBehavior on that
 * ContentView is bound to MembershipDetailsState and given a loading and a default template. Every
 * lookup goes through FindStaticResource, so each resource must be added before any later setter
 * reads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LORVINOR.Forms
{   [XamlFilePath("MyMembership/MyMembershipPage.xaml")]
    public partial class MyMembershipPage : ContentPageBase
    {
        void InitializeComponent ()
        {
            Title = "My Membership";
            // Resolved through FindStaticResource, so a page-level key of this name would take
            // precedence over the application one.
            NavigationBarTextColor = (Color)FindStaticResource ("Global-Colors-TextDark-Primary");
            // Must stay above the button style, whose corner radius setter reads this key; if it
            // were moved below, the lookup would fall through to application resources.
            Resources.Add ("Local-Constants-CornerRadius", 6d);

            var headingStyle = new Style (typeof(ExtendedLabel));
            headingStyle.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource ("Global-Fonts-FontName-BodyBold") });
            headingStyle.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = FindStaticResource ("Global-Fonts-Size-H3") });
            headingStyle.Setters.Add (new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            Resources.Add ("Local-Styles-Label-Heading", headingStyle);

            var smallStyle = new Style (typeof(ExtendedLabel));
            smallStyle.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource ("Global-Fonts-FontName-Body") });
            smallStyle.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = FindStaticResource ("Global-Fonts-Size-Body") });
            Resources.Add ("Local-Styles-Label-Small", smallStyle);

            var yellowButtonStyle = new Style (typeof(GradientButton));
            yellowButtonStyle.Setters.Add (new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource ("Global-Colors-PFGold") });
            yellowButtonStyle.Setters.Add (new Setter { Property = Button.TextColorProperty, Value = FindStaticResource ("Global-Colors-TextLight") });
            yellowButtonStyle.Setters.Add (new Setter { Property = Button.CornerRadiusProperty, Value = FindStaticResource ("Local-Constants-CornerRadius") });
            // Start and end are given the same color, so the two gradient ends match.
            yellowButtonStyle.Setters.Add (new Setter { Property = GradientButton.GradientStartProperty, Value = FindStaticResource ("Global-Colors-PFGold") });
            yellowButtonStyle.Setters.Add (new Setter { Property = GradientButton.GradientEndProperty, Value = FindStaticResource ("Global-Colors-PFGold") });
            Resources.Add ("YellowButton", yellowButtonStyle);

            // Registered under keys matching their type names.
            Resources.Add ("InverseBoolConverter", new InverseBoolConverter ());
            Resources.Add ("IsStringNotEmptyConverter", new IsStringNotEmptyConverter ());

            // The inner padding of 15 on every side insets the whole page content from the screen
            // edges.
            var scrollViewElement = new ScrollView
            {
                Margin = new Thickness (0),
                Padding = new Thickness (15),
                BackgroundColor = Color.Transparent
            };
            var contentViewElement = new ContentView { Margin = new Thickness (0) };

            var statefulContentViewBehavior = new StatefulContentViewBehavior ();
            // The path is relative to the behavior's binding context, so the state comes from the
            // MembershipDetailsState property of that context.
            statefulContentViewBehavior.SetBinding (StatefulContentViewBehavior.StateProperty, "MembershipDetailsState");

            var loadingContent = new rd { root = this };
            // The template is created before the array below so that it can be the array's first
            // element.
            var loadingTemplate = new ControlTemplate (loadingContent.LoadDataTemplate);
            // Holds, in order, the template, the behavior, the content view, the scroll view and
            // the page, from innermost to outermost.
            loadingContent.parentValues = new object[] { loadingTemplate, statefulContentViewBehavior, contentViewElement, scrollViewElement, this };
            statefulContentViewBehavior.SetValue (StatefulContentViewBehavior.LoadingTemplateProperty, loadingTemplate);

            var defaultContent = new re { root = this };
            var defaultTemplate = new ControlTemplate (defaultContent.LoadDataTemplate);
            defaultContent.parentValues = new object[] { defaultTemplate, statefulContentViewBehavior, contentViewElement, scrollViewElement, this };
            statefulContentViewBehavior.SetValue (StatefulContentViewBehavior.DefaultTemplateProperty, defaultTemplate);

            // The tree is wired inside out, and the page's Content is assigned only once it is
            // complete.
            contentViewElement.Behaviors.Add (statefulContentViewBehavior);
            scrollViewElement.Content = contentViewElement;
            Content = scrollViewElement;
        }

        /// <summary>
        /// Returns the page's own entry when present and otherwise indexes the application
        /// dictionary, which throws when the key is missing there too.
        /// </summary>
        object FindStaticResource (string key)
        {
            if (Resources.TryGetValue (key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
