/*
 * Card pages take a transition percentage and height, and have appearing and disappearing
 * callbacks.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public interface ICardPage
    {
        void SetTransition(double percentage, double height);
        void OnAppearing();
        void OnDisappearing();
    }
}
