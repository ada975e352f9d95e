using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoKeyTagCheckInView : KeyTagBaseView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.NoKeyTagCheckInView"/> class.
        /// </summary>
        public NoKeyTagCheckInView()
        {
            // Unlike the page overload, this leaves the hosting page's navigation bar setting
            // unchanged.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.NoKeyTagCheckInView"/> class.
        /// </summary>
        /// <param name="page">Page.</param>
        public NoKeyTagCheckInView(ContentPageBase page)
        {
            // A null page throws here, before any controls are created. The flag is set on the
            // hosting page, not on this view.
            page.HasTranslucentNavigationBar = true;
            InitializeComponent();
        }

        #endregion

        #region Overriden Methods
        
        /// <summary>
        /// Gets the key tag image.
        /// </summary>
        /// <value>
        /// Always null; this view has no key tag image.
        /// </value>
        public override Image KeyTagImage => null;

        /// <summary>
        /// Does Nothing.
        /// </summary>
        public override void StartAnimation()
        {
        }

        /// <summary>
        /// Does Nothing.
        /// </summary>
        public override void StopAnimation()
        {
        }
        #endregion
    }
}
