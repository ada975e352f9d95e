/*
 * XAML-compiled layout that exposes one bindable ICommand, DeleteMessageCommand, so markup or a
 * parent binding can supply the command.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteButtonView : AbsoluteLayout
    {
        public DeleteButtonView()
        {
            InitializeComponent();
        }
        
		/// <summary>
		/// Created without a default value, so the command reads as null until something sets or
		/// binds it.
		/// </summary>
		public static readonly BindableProperty DeleteMessageCommandProperty =
            BindableProperty.Create(nameof(DeleteMessageCommand), typeof(ICommand), typeof(DeleteButtonView));

        public ICommand DeleteMessageCommand
        {
            get => (ICommand)GetValue(DeleteMessageCommandProperty);
            set => SetValue(DeleteMessageCommandProperty, value);
        }
    }
}
