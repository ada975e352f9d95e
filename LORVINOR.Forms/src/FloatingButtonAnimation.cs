using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Slides a floating button out of sight while the list scrolls down and back when it
    /// scrolls up, for as long as the page is shown.
    /// </summary>
    public class FloatingButtonAnimation
    {
        const uint Duration = 250;

        readonly View _button;
        readonly ScrollView _scrollView;
        double _lastScrollY;
        bool _hidden;

        public FloatingButtonAnimation(View button, ScrollView scrollView, Page page)
        {
            _button = button;
            _scrollView = scrollView;
            if (_button == null || _scrollView == null)
                return;
            page.Appearing += (s, e) =>
            {
                _scrollView.Scrolled -= OnScrolled;
                _scrollView.Scrolled += OnScrolled;
            };
            page.Disappearing += (s, e) => _scrollView.Scrolled -= OnScrolled;
            _scrollView.Scrolled += OnScrolled;
        }

        void OnScrolled(object sender, ScrolledEventArgs e)
        {
            var scrollingDown = e.ScrollY > _lastScrollY && e.ScrollY > 0;
            _lastScrollY = e.ScrollY;
            if (scrollingDown == _hidden)
                return;
            _hidden = scrollingDown;
            var offset = _hidden ? _button.Height + _button.Margin.Bottom : 0;
            _button.TranslateTo(0, offset, Duration, Easing.CubicInOut);
        }
    }
}
