/*
 * Shared dialogs: a loading indicator shown asynchronously and hidden synchronously, error popups
 * for connection, service and general failures, and day pass dialogs that answer with a
 * DialogResult. Most methods take an optional caller argument that defaults to null.
 */
using System;
using System.Threading.Tasks;

namespace LORVINOR.Core;

public interface ICoreDialogService
{
    Task ShowLoading(string message = null);
    void HideLoading();
    Task ShowConnectionErrorPopup(object caller = null, bool ignoreClickOutside = true, bool hidesNavigationBar = false);
    Task ShowServiceErrorPopup(object caller = null);
    Task ShowErrorPopup(string title, string message, object caller = null, bool ignoreClickOutside = true, string buttonText = null);
    Task ShowGeneralErrorPopup(object caller = null);
    Task<DialogResult> ShowDayPassUnableToClaimDialog(object caller = null);
    Task<DialogResult> ShowDayPassTooYoungClaimDialog(DateTime birthdate, object caller = null);
    Task<DialogResult> ShowDayPassRedeemNowDialog(string clubName, object caller = null);
    Task ShowVirtualDeviceErrorPopup();
    Task ShowRegionInfoPopupIfNeeded();
}
