/*
 * States the member guests list screen can be in: guest list shown, empty list, connection error,
 * or list unavailable.
 */
namespace LORVINOR.Forms
{
    public enum BCMemberGuestsListVisibilityScreenState
    {
        None,
        GuestsList,
        EmptyList,
        ConnectionError,
        UnavailableGuestList
    }
}
