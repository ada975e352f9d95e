/*
 * A compiled-XAML content view that exposes two one-way bindable string properties, LeftContent
 * and RightContent, each with a CLR wrapper over its BindableProperty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.BillingInfo
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CellForBillingInfoPage : ExtendedContentView
  {
    /// <summary>
    /// No propertyChanged callback is given, so setting RightContent runs no code in this class. No
    /// default value is passed, so it starts as null.
    /// </summary>
    public static readonly BindableProperty RightContentProperty =BindableProperty.Create(propertyName: "RightContent",returnType: typeof(string),declaringType: typeof(CellForBillingInfoPage),defaultBindingMode: BindingMode.OneWay,propertyChanged: null);
    public string RightContent
    {
      // The cast holds because the property is registered with returnType string.
      get => (string) GetValue(RightContentProperty);
      set => SetValue(RightContentProperty, value);
    }

    /// <summary>
    /// Registered like RightContentProperty: one-way by default, null initial value, and no change
    /// callback.
    /// </summary>
    public static readonly BindableProperty LeftContentProperty =BindableProperty.Create(propertyName: "LeftContent",returnType: typeof(string),declaringType: typeof(CellForBillingInfoPage),defaultBindingMode: BindingMode.OneWay,propertyChanged: null);
    public string LeftContent
    {
      get => (string) GetValue(LeftContentProperty);
      set => SetValue(LeftContentProperty, value);
    }

    public CellForBillingInfoPage()
    {
      // Builds the elements declared in the XAML.
      InitializeComponent();
    }
  }
}
