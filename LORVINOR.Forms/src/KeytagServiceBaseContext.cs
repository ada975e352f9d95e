/*
 * Maps each membership type to one key tag strategy instance, created once in the constructor and
 * reused. Callers either ask by membership type (GetCurrentView, SetBackgroundView) or pick a
 * strategy with SetHelperContext and call the HelperContext methods. The reused instances keep
 * their IsShowHomeKeytag flag between calls.
 */
using LORVINOR.Core;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class KeytagServiceBaseContext
    {
        /// <summary>
        /// Holds the view from the latest GetCurrentView; it is written here but never read.
        /// </summary>
        private KeyTagBaseView _keyTagCurrentView;
        /// <summary>
        /// Strategy picked by SetHelperContext; null until that is called.
        /// </summary>
        private KeytagServiceBase _keytagServiceBaseContext;
        private readonly IUserManager _userManager;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each membership type may be registered only
        /// once.
        /// </summary>
        private readonly Dictionary<UserMembershipType, KeytagServiceBase> _operationStrategy = new Dictionary<UserMembershipType, KeytagServiceBase>();

        public KeytagServiceBaseContext(IUserManager userManager)
        {
            _userManager = userManager;
            _operationStrategy.Add(UserMembershipType.AnyBlackCard, new AnyBlackCardKeytagService(userManager));
            // A separate instance of the same class as AnyBlackCard, so the two types keep their
            // own IsShowHomeKeytag flags.
            _operationStrategy.Add(UserMembershipType.BlackCardClubMember, new AnyBlackCardKeytagService(userManager));
            _operationStrategy.Add(UserMembershipType.Classic, new ClassicKeytagService(userManager));
            _operationStrategy.Add(UserMembershipType.ClassicPlus, new ClassicPlusKeytagService(userManager));
            _operationStrategy.Add(UserMembershipType.Digital, new DigitalOnlyKeytagService(userManager));
            _operationStrategy.Add(UserMembershipType.Guest, new GuestOnlyKeytagService(userManager));
            _operationStrategy.Add(UserMembershipType.None, new NoMembershipKeytagService(userManager));
        }

        public void SetHelperContext(KeytagServiceBase keytagServiceBase)
        {
            _keytagServiceBaseContext = keytagServiceBase;
        }

        public void SetBackgroundViewHelperContext(ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            // Does nothing when no strategy has been set.
            _keytagServiceBaseContext?.SetBackgroundView(contentPage, backgroundView, view);
        }

        public KeyTagBaseView GetHelperContextCurrentView(MainCheckInViewModel mainCheckInViewModel, ContentPageBase contentPageBase)
        {
            // Throws NullReferenceException if SetHelperContext has not supplied a strategy.
            return _keytagServiceBaseContext.GetView(mainCheckInViewModel, contentPageBase);
        }

        public KeyTagBaseView GetCurrentView(UserMembershipType searchType, MainCheckInViewModel mainCheckInViewModel, ContentPageBase contentPageBase)
        {
            // Passing false clears any home flag left on that strategy by an earlier call.
            return GetCurrentView(searchType, mainCheckInViewModel, contentPageBase, false);
        }

        public KeyTagBaseView GetCurrentView(UserMembershipType searchType, MainCheckInViewModel mainCheckInViewModel, ContentPageBase contentPageBase, bool isShowHomeKeytag)
        {
            try
            {
                // The flag must be set before GetView because the classic services read it there.
                // For example, Classic with true and an unlocked black card guest gives
                // ClassicKeytagView instead of BCGuestUnlockedView.
                _operationStrategy[searchType].IsShowHomeKeytag = isShowHomeKeytag;
                _keyTagCurrentView = _operationStrategy[searchType].GetView(mainCheckInViewModel, contentPageBase);
            }
            catch (KeyNotFoundException)
            {
                _keyTagCurrentView = new DefaultNoKeytagService(_userManager).GetView(mainCheckInViewModel, contentPageBase);

            }
            return _keyTagCurrentView;
        }

        public void SetBackgroundView(UserMembershipType searchType, ContentPageBase contentPage, ContentView backgroundView, ContentView view)
        {
            // No fallback here: an unmapped type throws KeyNotFoundException to the caller.
            _operationStrategy[searchType].SetBackgroundView(contentPage, backgroundView, view);
        }
    }
}
