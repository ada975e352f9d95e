using Acr.UserDialogs;

using LORVINOR.OSDepend;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyMembershipPage
    {
        #region s_Const

        #endregion s_Const



        #region Fields

        #endregion Fields



        #region Constructors

        #endregion Constructors



        #region Methods

        #endregion Methods



        #region Private Methods

        #endregion Private Methods
    }
}
