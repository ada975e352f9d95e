/*
 * Alternates the guest initials colours row by row: two resource colours are loaded once in either
 * constructor, then reapplied each time a cell is set up, swapping circle and label colours
 * between even and odd rows.
 */
using LORVINOR.Forms.BlackCard;
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    public partial class BlackCardGuestsListView : ListView
    {
        readonly Color _color1;
        readonly Color _color2;

        public BlackCardGuestsListView()
        {
            _color1 = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            _color2 = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold);
        }

        public BlackCardGuestsListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
            _color1 = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            _color2 = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold);
        }

        protected override void SetupContent(Cell content, int index)
        {
            base.SetupContent(content, index);

            // Index 0 gives even, so the circle gets _color1 and the label _color2; index 1 swaps
            // them.
            var isEven = index % 2 == 0;

            // Cells of any other type keep their default colours.
            if (content is BCMemberGuestsListCell cell)
            {
                cell.View.FindByName<BoxView>("GuestInitialsCircleView").BackgroundColor = isEven ? _color1 : _color2;
                cell.View.FindByName<Label>("GuestInitialsLabel").TextColor = isEven ? _color2 : _color1;
            }
        }
    }
}
