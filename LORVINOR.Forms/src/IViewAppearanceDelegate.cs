/*
 * Contract that exposes a single OnAppearing callback.
 */
namespace LORVINOR.Forms
{
    public interface IViewAppearanceDelegate
    {
        void OnAppearing();
    }
}
