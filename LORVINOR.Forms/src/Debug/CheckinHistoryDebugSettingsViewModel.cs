/*
 * Backs a debug settings page whose main effect is switching which IPFX implementation
 * Dependencies holds. The IsMockCheckinHistoryServiceEnabled toggle reads the current registration
 * and re-registers either the real GALDALINServices or MockServices. MockServices is given the
 * MobileServiceMock instance this view model owns, so every switch to the mock reuses that one
 * instance. The other public properties hold bound text, date, time and club values and raise
 * PropertyChanged only when a value differs from the stored one.
 */
using System;
using LORVINOR.APIProxy.Mock;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms.Debug
{
    public class CheckinHistoryDebugSettingsViewModel : ViewModelBase
    {
        MobileServiceMock MobileServiceMock
        {
            get => mobileServiceMock;
            set
            {
                if (object.Equals(mobileServiceMock, value))
                    return;

                mobileServiceMock = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created once per view model with 200 as its only constructor argument; it is the
        /// instance passed to MockServices whenever the mock is switched on.
        /// </summary>
        MobileServiceMock mobileServiceMock = new MobileServiceMock(200);

        /// <summary>
        /// Held as a string and starts as the text of 1; nothing here parses it.
        /// </summary>
        string generatedCheckinEntriesCount = 1.ToString();

        DateTime checkinDate;
        TimeSpan checkinTime;
        string clubId;

        public CheckinHistoryDebugSettingsViewModel(ContentPageBase pageBase) : base(pageBase)
        {
        }

        public Command AppearingCommand
        {
            get => new Command(() =>
            {
            });
        }

        public Command GenerateCheckinEntriesCommand
        {
            get => new Command(() =>
            {
            });
        }

        public Command CreateCustomCheckinCommand
        {
            get => new Command(() =>
            {
            });
        }

        public bool IsMockCheckinHistoryServiceEnabled
        {
            // No backing field: the value comes from the type of the object currently registered,
            // so a registration changed elsewhere in Dependencies shows up here too.
            get => Dependencies.GALDALINServices is MockServices;
            set
            {
                // Assigning the current state again returns early, so there is no re-registration
                // and no notification.
                if (IsMockCheckinHistoryServiceEnabled == value)
                    return;

                // Branches on the current state: turning the mock off registers the real
                // GALDALINServices, turning it on registers MockServices.
                if (IsMockCheckinHistoryServiceEnabled)
                {
                    Dependencies.Register<IPFX, GALDALINServices>();
                    // As at start (InitialState, then LoggingInState): a token handler for the stored session, then
                    // the new instance's services on it.
                    AuthenticationManager.HasValidSession();
                    Dependencies.GALDALINServices.InitializeServices();
                }
                else
                {
                    // After registering, the cast reads back the new MockServices, which receives
                    // null and the shared MobileServiceMock.
                    Dependencies.Register<IPFX, MockServices>();

                    (Dependencies.GALDALINServices as MockServices).InitializeServices(null, MobileServiceMock);
                }

                // Raised after either branch so bindings re-read the getter, which now reflects
                // the new registration.
                OnPropertyChanged();
            }
        }

        public string GeneratedCheckinEntriesCount
        {
            get => generatedCheckinEntriesCount;
            set
            {
                // Ordinal comparison, so "a" replacing "A" counts as a change.
                if (string.Equals(generatedCheckinEntriesCount, value, StringComparison.Ordinal))
                    return;

                generatedCheckinEntriesCount = value;
                OnPropertyChanged();
            }
        }

        public DateTime CheckinDate
        {
            get => checkinDate;
            set
            {
                // Compares full ticks, so the same day with a different time of day still counts
                // as a change.
                if (DateTime.Equals(checkinDate, value))
                    return;

                checkinDate = value;
                OnPropertyChanged();
            }
        }

        public TimeSpan CheckinTime
        {
            get => checkinTime;
            set
            {
                if (TimeSpan.Equals(checkinTime, value))
                    return;

                checkinTime = value;
                OnPropertyChanged();
            }
        }

        public string ClubId
        {
            get => clubId;
            set
            {
                if (string.Equals(clubId, value, StringComparison.Ordinal))
                    return;

                clubId = value;
                OnPropertyChanged();
            }
        }
    }
}
